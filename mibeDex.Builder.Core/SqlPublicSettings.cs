using System;
using System.IO;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Settings a program hands the builder: the folder where builds also log their progress.
    /// </summary>
    public sealed class SqlPublicSettings
    {
        #region Fields

        private static SqlPublicSettings instance = new SqlPublicSettings();

        private string userLogFolder;

        #endregion Fields

        #region Constructors

        private SqlPublicSettings()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The one instance.
        /// </summary>
        public static SqlPublicSettings Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The folder of Builder.log, to which SnapshotBuilder appends each progress message; null
        /// for no log.
        /// </summary>
        public string UserLogFolder
        {
            get { return this.userLogFolder; }
            set { this.userLogFolder = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Appends a line to Builder.log in UserLogFolder, when it is set; a log that cannot be
        /// written is skipped.
        /// </summary>
        internal void Log(string message)
        {
            if (string.IsNullOrEmpty(this.userLogFolder))
            {
                return;
            }

            try
            {
                File.AppendAllText(Path.Combine(this.userLogFolder, "Builder.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        #endregion Methods
    }
}
