using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using mibeDex;
using mibeDex.telneLio;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a file of a managed assembly. 
	/// </summary>
	public class ManagedAssemblyFile : Entity
	{
		private byte[] fileBytes;
		/// <summary>
		/// This holds a SHA-1 hash of fileBytes. Only the FileBytes setter and the reading
		/// constructor refresh it.
		/// </summary>
		private byte[] hashSingature;

		/// <summary>
		///  Represents the instance of the ManagedAssemblyFile class.
		/// </summary>
		public ManagedAssemblyFile(): base()
		{
			objectType = ObjectType.ASSEMBLY_FILE;
			// While fileBytes is null, GetFileContent returns an empty string and GetHashValue
			// returns null.
			fileBytes = null;
			comparer = new ManagedAssemblyFileComparer();
		}

		/// <summary>
		///  Represents the instance of the ManagedAssemblyFile class with given parameters
		/// </summary>
		/// <param name="parentAssembly">The parent managed assembly</param>
		/// <param name="name">The file name of this file</param>
		public ManagedAssemblyFile(ManagedAssembly parentAssembly, string name) : base(String.Empty, name, ObjectType.ASSEMBLY_FILE)
		{
			parent = parentAssembly;
			fileBytes = null;
			comparer = new ManagedAssemblyFileComparer();
		}

		#region public member functions

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal byte[] FileBytes
		{
			set
			{
				fileBytes = value;
				// Calculate a hash value for this object
				System.Security.Cryptography.SHA1 shaMd = new System.Security.Cryptography.SHA1Managed();
				// The hash is recomputed on every assignment, so GetHashValue tracks the current
				// bytes. A SHA-1 hash is always 20 bytes.
				hashSingature = shaMd.ComputeHash(fileBytes);
			}
		}

		/// <summary>
		/// Returns the file bytes for this file instance
		/// </summary>
		/// <returns>Byte array containing the file bytes for this file</returns>
		public byte[] GetFileBytes()
		{
			return fileBytes;
		}

		/// <summary>
		/// Returns the current hash value for the assebly file
		/// </summary>
		/// <returns>Hash value for the current assembly file</returns>
		public byte[] GetHashValue()
		{
			return hashSingature;
		}

		/// <summary>
		/// Returns the hexadecimal file content of the file
		/// </summary>
		/// <returns>Hexadecimal string of the file content</returns>
		public string GetFileContent()
		{
			if ( fileBytes == null )
				return String.Empty;
 
			// The result has the form 0x followed by the hex digits, e.g. bytes {10, 255} give
			// "0x0AFF".
			System.Text.StringBuilder hexBinString = new System.Text.StringBuilder(fileBytes.Length + 2);
			hexBinString.Append("0x");
			for( int i=0; i<fileBytes.Length; i++ )
			{
				// X2 always gives two uppercase digits, keeping the leading zero, e.g. 10 becomes
				// "0A".
				hexBinString.Append(fileBytes[i].ToString("X2", CultureInfo.InvariantCulture));
			}
			return hexBinString.ToString();
		}

		/// <summary>
		/// Serializes the element in binary format to the specified stream
		/// </summary>
		/// <param name="oWriter">The writer to serialize to</param>
		/// <param name="iOptions">The serialization options</param>
		/// <param name="oLog">An optional log file to write log informations</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			if (oLog != null)
				oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "assembly file " + this.FullName));

			// Layout: name, Int32 length, then the bytes. The reader must be given the same
			// SerializeCompact flag to parse this back.
			oWriter.Write(name);
			if ((iOptions & (byte)mibeDexSerializeOptions.SerializeCompact) != 0)
			{
				// In compact mode the stored length is the compressed size, not the file size.
				byte[] compressValue = mibeDexCompress.CompressData(fileBytes);
				oWriter.Write(compressValue.Length);
				oWriter.Write(compressValue);
			}
			else
			{
				oWriter.Write(fileBytes.Length);
				oWriter.Write(fileBytes);
			}
		}

		/// <summary>
		/// Reads a ManagedAssemblyFile from the underlying binary reader
		/// </summary>
		/// <param name="oReader">The binary reader</param>
		/// <param name="iOptions">Specification of the serialization mode</param>
		/// <param name="parent">The parent managed assembly of this entity</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ManagedAssemblyFile(mibeDexBinaryReader oReader, byte iOptions, ManagedAssembly parent)
		{
			int iCount;
			byte[] compressedValue;
			
			System.Security.Cryptography.SHA1 shaMd = new System.Security.Cryptography.SHA1Managed();

			objectType = ObjectType.ASSEMBLY_FILE;
			this.parent = parent;
			// parent must not be null; the version is taken from it.
			version = parent.SqlServerVersion;
			owner = String.Empty;

			name = oReader.ReadString();
			// The hash is not stored in the stream. It is rebuilt from the expanded bytes.
			if ((iOptions & (byte)mibeDexSerializeOptions.SerializeCompact) != 0)
			{
				iCount = oReader.ReadInt32();
				compressedValue = oReader.ReadBytes(iCount); 
				fileBytes = mibeDexCompress.ExpandDataArray(compressedValue);

				// Calculate a hash value for this object
				hashSingature = shaMd.ComputeHash(fileBytes);
			}
			else
			{
				iCount = oReader.ReadInt32();
				fileBytes = oReader.ReadBytes(iCount); 

				// Calculate a hash value for this object
				hashSingature = shaMd.ComputeHash(fileBytes);
			}
		}
		#endregion
	}
}
