using System;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a stream in the <see cref="Index" />.
	/// </summary>
	public sealed class IndexFileStream : FileStreamBase
	{
		/// <summary>
		/// The owning index, fixed at construction. No constructor here checks it for null.
		/// </summary>
		private Index parent;

		internal IndexFileStream(Index parent)
			: base()
		{
			this.parent = parent;
		}

		/// <summary>
		/// Loading constructor: the base reads the stream settings from the snapshot, and only the
		/// owning index is set here.
		/// </summary>
		internal IndexFileStream(Index parent, mibeDexBinaryReader reader, byte options, string version)
			: base(reader, options, version)
		{
			this.parent = parent;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IndexFileStream"/> class.
		/// </summary>
		/// <param name="parent">The parent object.</param>
		/// <param name="fileGroup">The file group.</param>
		/// <param name="partitionScheme">The partition scheme.</param>
		public IndexFileStream(Index parent, string fileGroup, string partitionScheme)
			: base(fileGroup, partitionScheme)
		{
			this.parent = parent;
		}
	}
}
