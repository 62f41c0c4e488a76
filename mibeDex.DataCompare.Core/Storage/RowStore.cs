using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace mibeDex.DataCompare.Core.Storage
{
    /// <summary>
    /// Keeps the values of rows past the row serialization threshold (InternalSettings) in a
    /// temporary file instead of memory; a row is read back when asked for.
    /// </summary>
    public sealed class RowStore : IDisposable
    {
        #region Fields

        private readonly BinaryFormatter formatter = new BinaryFormatter();
        private readonly List<long> offsets = new List<long>();
        private FileStream stream;

        #endregion

        #region Properties

        /// <summary>The number of rows stored.</summary>
        public int Count
        {
            get { return this.offsets.Count; }
        }

        #endregion

        #region Methods

        /// <summary>Writes a row's values at the end of the temporary file (made at the first row).</summary>
        /// <param name="rightValues">The right side's values of a different row, or null.</param>
        public void Add(object[] values, object[] rightValues)
        {
            try
            {
                if (this.stream == null)
                {
                    this.stream = new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
                }
                this.stream.Seek(0, SeekOrigin.End);
                this.offsets.Add(this.stream.Position);
                this.formatter.Serialize(this.stream, new object[][] { values, rightValues });
            }
            catch (Exception ex)
            {
                throw new SerializationException("A row could not be written to the row store.", ex);
            }
        }

        /// <summary>The values of the row at index: [0] its values, [1] the right side's or null.</summary>
        public object[][] Read(int index)
        {
            try
            {
                this.stream.Seek(this.offsets[index], SeekOrigin.Begin);
                return (object[][])this.formatter.Deserialize(this.stream);
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Row {0} could not be read from the row store.", index), ex);
            }
        }

        /// <summary>Closes and so deletes the temporary file.</summary>
        public void Dispose()
        {
            if (this.stream != null)
            {
                this.stream.Dispose();
                this.stream = null;
            }
        }

        #endregion
    }
}
