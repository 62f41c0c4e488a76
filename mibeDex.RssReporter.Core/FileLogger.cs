/*
 * Appends log lines to a UTF-8 text file, by default a uniquely named file in the system temp
 * folder. Before each write, Write calls CheckFileSizeAndRename. That method moves a file of 100
 * KB or more aside under a tick-stamped name, so the next write starts a fresh file. Any failure
 * during rotation or writing is swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;
using System.Text;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// General file logger.
    /// </summary>
    public sealed class FileLogger : Logger
    {       
        #region Private methods 

        private void CheckFileSizeAndRename()
        {
            if (File.Exists(this.filename) == false)
                return;

            string newFilename;
            FileInfo fi = new FileInfo(this.filename);

            // 102400 bytes is 100 KB. For example, a log.txt of 102400 bytes becomes
            // log_<ticks>.txt in the same folder.
            if (fi.Length >= 102400)
            {
                newFilename = Path.Combine(Path.GetDirectoryName(this.filename), String.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(this.filename), DateTime.Now.Ticks, fi.Extension));
                // Deletes any file already at the target name, so MoveTo does not fail because the
                // destination exists.
                File.Delete(newFilename);
                fi.MoveTo(newFilename);
            }
        }

        #endregion

        #region Class Members

        private string filename;

        #endregion

        #region Constructor

        public FileLogger()
        {
            this.filename = Path.Combine(Path.GetTempPath(), "rss_" + Guid.NewGuid().ToString("D") + ".log");
        }

        public FileLogger(string filename)
        {
            this.filename = filename;
        }

        #endregion

        #region Public methods 

        /// <summary>
        /// Saves specified text into the file.
        /// </summary>
        public override void Write(string text, bool includeTimestamp)
        {
            try
            {
                // Null or empty text writes nothing, not even a newline, and does not trigger
                // rotation.
                if (String.IsNullOrEmpty(text))
                    return;

                CheckFileSizeAndRename();

                using (FileStream fs = new FileStream(this.filename, FileMode.Append, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        if (includeTimestamp)
                            sw.Write(String.Format("{0}: {1}{2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), text, Environment.NewLine));
                        else
                            sw.Write(String.Format("{0}{1}", text, Environment.NewLine));
                    }
                }
            }
            catch (Exception)
            {
                // NOTE: NEVER make exception here because it can 
                //       break the business logic.
            }
        }

        #endregion
    }
}
