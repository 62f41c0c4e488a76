using System;
using System.IO;
using System.Text;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Binary writer for the snapshot and script files. A string is preceded by a flag, so a
	/// null string is written and read back as null.
	/// </summary>
	public class mibeDexBinaryWriter : BinaryWriter
	{
		public mibeDexBinaryWriter(Stream output)
			: base(output, Encoding.UTF8)
		{
		}

		public override void Write(string value)
		{
			base.Write(value != null);
			if (value != null)
			{
				base.Write(value);
			}
		}
	}

	/// <summary>
	/// Reads what <see cref="mibeDexBinaryWriter"/> wrote.
	/// </summary>
	public class mibeDexBinaryReader : BinaryReader
	{
		public mibeDexBinaryReader(Stream input)
			: base(input, Encoding.UTF8)
		{
		}

		public override string ReadString()
		{
			if (!ReadBoolean())
			{
				return null;
			}
			return base.ReadString();
		}
	}
}
