// Stand-in for the third-party C1.C1Zip library (not the original): the two compression streams
// mibeDex.ObjectSchema's mibeDexCompress uses, over System.IO.Compression's Deflate.
using System;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
	/// <summary>
	/// Write-only stream that compresses what is written to it. Each Flush, and the Close that
	/// callers end with, writes a complete compressed copy of all data so far to the base stream,
	/// in place of the previous one.
	/// </summary>
	public class C1ZStreamWriter : Stream
	{
		private readonly Stream baseStream;
		private readonly long start;
		private readonly MemoryStream data = new MemoryStream();

		public C1ZStreamWriter(Stream baseStream)
		{
			this.baseStream = baseStream;
			start = baseStream.CanSeek ? baseStream.Position : 0;
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return data.Length; } }
		public override long Position { get { return data.Length; } set { throw new NotSupportedException(); } }

		public override void Write(byte[] buffer, int offset, int count)
		{
			data.Write(buffer, offset, count);
		}

		public override void Flush()
		{
			MemoryStream packed = new MemoryStream();
			using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress, true))
				deflate.Write(data.GetBuffer(), 0, (int)data.Length);
			if (baseStream.CanSeek)
			{
				baseStream.Position = start;
				baseStream.SetLength(start);
			}
			packed.WriteTo(baseStream);
			baseStream.Flush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Flush();
			base.Dispose(disposing);
		}

		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}

	/// <summary>
	/// Read-only stream that expands what a <see cref="C1ZStreamWriter"/> wrote.
	/// </summary>
	public class C1ZStreamReader : Stream
	{
		private readonly DeflateStream inflate;

		public C1ZStreamReader(Stream baseStream)
		{
			inflate = new DeflateStream(baseStream, CompressionMode.Decompress, true);
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

		public override int Read(byte[] buffer, int offset, int count)
		{
			return inflate.Read(buffer, offset, count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				inflate.Dispose();
			base.Dispose(disposing);
		}

		public override void Flush() { }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
	}
}
