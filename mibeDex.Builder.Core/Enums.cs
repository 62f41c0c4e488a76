namespace mibeDex.Builder.Core
{
    /// <summary>
    /// What the package does with the destination database before it synchronizes it.
    /// </summary>
    public enum DatabaseActionType
    {
        /// <summary>
        /// The database exists; it is synchronized as it is.
        /// </summary>
        DestinationExists = 0,

        /// <summary>
        /// A blank database is created first.
        /// </summary>
        DestinationCreateBlank = 1,

        /// <summary>
        /// The database is restored from a backup file first.
        /// </summary>
        DestinationCreateBackup = 2,

        /// <summary>
        /// The database is created by a script first.
        /// </summary>
        DestinationCreateScript = 3
    }

    /// <summary>
    /// The kind of backup taken of the destination database before synchronization, in the order the
    /// wizard lists them.
    /// </summary>
    public enum BackupType
    {
        /// <summary>
        /// A full database backup.
        /// </summary>
        Full = 0,

        /// <summary>
        /// A differential backup.
        /// </summary>
        Differential = 1
    }

    /// <summary>
    /// When a custom script runs.
    /// </summary>
    public enum ScriptExecutionType
    {
        /// <summary>
        /// Before the synchronization.
        /// </summary>
        PreSync = 0,

        /// <summary>
        /// After the synchronization.
        /// </summary>
        PostSync = 1
    }

    /// <summary>
    /// Whether a custom script names one file or a folder of .sql files.
    /// </summary>
    public enum ScriptSourceType
    {
        /// <summary>
        /// One script file.
        /// </summary>
        File = 0,

        /// <summary>
        /// Every .sql file of a folder, in name order.
        /// </summary>
        Folder = 1
    }

    /// <summary>
    /// The logs the package writes.
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Every step of the run.
        /// </summary>
        Operation = 0,

        /// <summary>
        /// The synchronization script that was run.
        /// </summary>
        Sync = 1,

        /// <summary>
        /// The errors.
        /// </summary>
        Error = 2
    }

    /// <summary>
    /// The encoding of the log files, in the order the wizard lists them.
    /// </summary>
    public enum EncodingType
    {
        /// <summary>
        /// The system's ANSI code page.
        /// </summary>
        Ansi = 0,

        /// <summary>
        /// 7-bit ASCII.
        /// </summary>
        Ascii = 1,

        /// <summary>
        /// UTF-8.
        /// </summary>
        Utf8 = 2,

        /// <summary>
        /// UTF-32.
        /// </summary>
        Utf32 = 3,

        /// <summary>
        /// UTF-16 (little endian).
        /// </summary>
        Unicode = 4
    }
}
