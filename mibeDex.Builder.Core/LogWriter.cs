using System;
using System.IO;
using System.Text;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// A text log: one line per entry, in the chosen encoding, flushed as it is written.
    /// </summary>
    public class LogWriter
    {
        #region Fields

        private StreamWriter writer;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Opens the log file, creating its folder; append keeps what the file holds, otherwise it is
        /// started anew.
        /// </summary>
        public LogWriter(string fileName, EncodingType encoding, bool append)
        {
            string folder = FileHelper.GetDirectoryName(fileName);
            if (folder.Length > 0 && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            this.writer = new StreamWriter(fileName, append, LogWriter.GetEncoding(encoding));
            this.writer.AutoFlush = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The .NET encoding of an EncodingType.
        /// </summary>
        public static Encoding GetEncoding(EncodingType encoding)
        {
            switch (encoding)
            {
                case EncodingType.Ansi:
                    return Encoding.Default;
                case EncodingType.Ascii:
                    return Encoding.ASCII;
                case EncodingType.Utf32:
                    return Encoding.UTF32;
                case EncodingType.Unicode:
                    return Encoding.Unicode;
                default:
                    return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Writes one line; nothing once the log is closed.
        /// </summary>
        public void WriteLine(string text)
        {
            if (this.writer != null)
            {
                this.writer.WriteLine(text);
            }
        }

        /// <summary>
        /// Closes the file; the log can be closed more than once.
        /// </summary>
        public void Close()
        {
            if (this.writer != null)
            {
                this.writer.Close();
                this.writer = null;
            }
        }

        #endregion Methods
    }
}
