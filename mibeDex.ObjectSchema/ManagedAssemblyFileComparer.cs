/*
 * Orders ManagedAssemblyFile objects by their hash bytes, for non-generic sorting through
 * IComparer. A null first argument sorts before anything and a null second argument sorts after.
 * Files with a shorter hash sort before files with a longer one. Hashes of equal length are
 * compared byte by byte as unsigned values.
 */
using System;

using System.Collections;

namespace mibeDex.ObjectSchema
{
	internal class ManagedAssemblyFileComparer : IComparer
	{
		public ManagedAssemblyFileComparer()
		{
		}

		public int Compare(object x, object y)
		{
			try
			{
				if (x == null)
					return -1;

				if (y == null)
					return 1;

				ManagedAssemblyFile assemblyFile1 = (ManagedAssemblyFile) x;

				ManagedAssemblyFile assemblyFile2 = (ManagedAssemblyFile) y;
				
				// A file with a hash sorts after one without; two missing hashes compare equal.
				if (assemblyFile1.GetHashValue() == null && assemblyFile2.GetHashValue() == null)
					return 0;

				if (assemblyFile1.GetHashValue() != null && assemblyFile2.GetHashValue() == null)
					return 1;

				if (assemblyFile1.GetHashValue() == null && assemblyFile2.GetHashValue() != null)
					return -1;

				// Length decides before content, so a 16-byte hash sorts before any 20-byte hash.
				if (assemblyFile1.GetHashValue().Length > assemblyFile2.GetHashValue().Length)
					return 1;

				if (assemblyFile1.GetHashValue().Length < assemblyFile2.GetHashValue().Length)
					return -1;

				// For example, hashes {1, 5} and {1, 9} first differ at index 1, and 5 < 9, so the
				// result is -1.
				for (int i = 0; i < assemblyFile1.GetHashValue().Length; i++)
				{
					if ((byte) assemblyFile1.GetHashValue().GetValue(i) < (byte) assemblyFile2.GetHashValue().GetValue(i))
						return - 1;

					if ((byte) assemblyFile1.GetHashValue().GetValue(i) > (byte) assemblyFile2.GetHashValue().GetValue(i))
						return 1;
				}

				return 0;
			}
			catch (Exception)
			{
				// Any failure, such as a non-ManagedAssemblyFile argument, is reported as an
				// invalid argument.
				throw new ArgumentException("Arguments must be ManagedAssemblyFile instances.");
			}
		}
	}
}
