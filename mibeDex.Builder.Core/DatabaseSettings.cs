using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The source database.
    /// </summary>
    public class SourceDatabase
    {
        #region Fields

        private string name;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The source database of that name.
        /// </summary>
        public SourceDatabase(string name)
        {
            this.name = name == null ? string.Empty : name;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The database name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// The destination database, and what the package does with it before synchronizing it.
    /// </summary>
    public class DestinationDatabase
    {
        #region Fields

        private string name;
        private DatabaseActionType actionType;
        private bool backupExistingDatabase;
        private BackupSettings backupSettings;
        private NewDatabaseSettings newDatabaseSettings;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// An existing database, synchronized without a backup.
        /// </summary>
        public DestinationDatabase(string name)
        {
            this.name = name == null ? string.Empty : name;
            this.actionType = DatabaseActionType.DestinationExists;
            this.backupExistingDatabase = false;
            this.backupSettings = new BackupSettings();
            this.newDatabaseSettings = new NewDatabaseSettings();
        }

        /// <summary>
        /// An existing database, backed up to backupFile before it is synchronized.
        /// </summary>
        public DestinationDatabase(string name, BackupType backupType, string backupFile, bool overwrite)
            : this(name)
        {
            this.backupExistingDatabase = true;
            this.backupSettings.FileName = backupFile;
            this.backupSettings.BackupType = backupType;
            this.backupSettings.OverwriteBackup = overwrite;
        }

        /// <summary>
        /// A new database restored from the backup sets (positions, comma separated) of backupFile, its
        /// files placed in creationPath; embedded puts the backup file into the package.
        /// </summary>
        public DestinationDatabase(string name, string creationPath, string backupFile, string backupSets, bool embedded)
            : this(name)
        {
            this.actionType = DatabaseActionType.DestinationCreateBackup;
            this.newDatabaseSettings.DatabaseCreationPath = creationPath;
            this.newDatabaseSettings.SourceBackupFile = backupFile;
            this.newDatabaseSettings.BackupSets = backupSets;
            this.newDatabaseSettings.EmbeddedBackupFile = embedded;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The database name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Whether the database exists or how it is created.
        /// </summary>
        public DatabaseActionType ActionType
        {
            get { return this.actionType; }
            set { this.actionType = value; }
        }

        /// <summary>
        /// Whether an existing database is backed up before synchronization (see BackupSettings).
        /// </summary>
        public bool BackupExistingDatabase
        {
            get { return this.backupExistingDatabase; }
            set { this.backupExistingDatabase = value; }
        }

        /// <summary>
        /// The backup taken before synchronization.
        /// </summary>
        public BackupSettings BackupSettings
        {
            get { return this.backupSettings; }
        }

        /// <summary>
        /// How a new database is created.
        /// </summary>
        public NewDatabaseSettings NewDatabaseSettings
        {
            get { return this.newDatabaseSettings; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Database");
            writer.WriteAttributeString("name", this.name);
            writer.WriteAttributeString("action", this.actionType.ToString());
            XmlSettings.WriteBool(writer, "backupExistingDatabase", this.backupExistingDatabase);
            writer.WriteStartElement("Backup");
            writer.WriteAttributeString("fileName", this.backupSettings.FileName);
            writer.WriteAttributeString("type", this.backupSettings.BackupType.ToString());
            XmlSettings.WriteBool(writer, "overwrite", this.backupSettings.OverwriteBackup);
            writer.WriteEndElement();
            writer.WriteStartElement("NewDatabase");
            writer.WriteAttributeString("creationPath", this.newDatabaseSettings.DatabaseCreationPath);
            writer.WriteAttributeString("backupFile", this.newDatabaseSettings.SourceBackupFile);
            writer.WriteAttributeString("backupSets", this.newDatabaseSettings.BackupSets);
            XmlSettings.WriteBool(writer, "embeddedBackupFile", this.newDatabaseSettings.EmbeddedBackupFile);
            writer.WriteAttributeString("scriptFile", this.newDatabaseSettings.ScriptFile);
            XmlSettings.WriteBool(writer, "embeddedScriptFile", this.newDatabaseSettings.EmbeddedScriptFile);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        internal static DestinationDatabase ReadXml(XmlElement element)
        {
            DestinationDatabase database = new DestinationDatabase(XmlSettings.GetString(element, "name", string.Empty));
            database.actionType = (DatabaseActionType)XmlSettings.GetEnum(element, "action", typeof(DatabaseActionType), DatabaseActionType.DestinationExists);
            database.backupExistingDatabase = XmlSettings.GetBool(element, "backupExistingDatabase", false);
            XmlElement backup = XmlSettings.GetChild(element, "Backup");
            database.backupSettings.FileName = XmlSettings.GetString(backup, "fileName", string.Empty);
            database.backupSettings.BackupType = (BackupType)XmlSettings.GetEnum(backup, "type", typeof(BackupType), BackupType.Full);
            database.backupSettings.OverwriteBackup = XmlSettings.GetBool(backup, "overwrite", true);
            XmlElement create = XmlSettings.GetChild(element, "NewDatabase");
            database.newDatabaseSettings.DatabaseCreationPath = XmlSettings.GetString(create, "creationPath", string.Empty);
            database.newDatabaseSettings.SourceBackupFile = XmlSettings.GetString(create, "backupFile", string.Empty);
            database.newDatabaseSettings.BackupSets = XmlSettings.GetString(create, "backupSets", string.Empty);
            database.newDatabaseSettings.EmbeddedBackupFile = XmlSettings.GetBool(create, "embeddedBackupFile", false);
            database.newDatabaseSettings.ScriptFile = XmlSettings.GetString(create, "scriptFile", string.Empty);
            database.newDatabaseSettings.EmbeddedScriptFile = XmlSettings.GetBool(create, "embeddedScriptFile", false);
            return database;
        }

        #endregion Methods
    }

    /// <summary>
    /// The backup of the destination database taken before synchronization.
    /// </summary>
    public class BackupSettings
    {
        #region Fields

        private string fileName;
        private BackupType backupType;
        private bool overwriteBackup;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A full backup that overwrites the backup media.
        /// </summary>
        public BackupSettings()
        {
            this.fileName = string.Empty;
            this.backupType = BackupType.Full;
            this.overwriteBackup = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The backup file, on the destination server.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Full or differential.
        /// </summary>
        public BackupType BackupType
        {
            get { return this.backupType; }
            set { this.backupType = value; }
        }

        /// <summary>
        /// True to overwrite the backup sets the file holds, false to append a set.
        /// </summary>
        public bool OverwriteBackup
        {
            get { return this.overwriteBackup; }
            set { this.overwriteBackup = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// How the package creates a new destination database.
    /// </summary>
    public class NewDatabaseSettings
    {
        #region Fields

        private string databaseCreationPath;
        private string sourceBackupFile;
        private string backupSets;
        private bool embeddedBackupFile;
        private string scriptFile;
        private bool embeddedScriptFile;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Settings with no path or file.
        /// </summary>
        public NewDatabaseSettings()
        {
            this.databaseCreationPath = string.Empty;
            this.sourceBackupFile = string.Empty;
            this.backupSets = string.Empty;
            this.scriptFile = string.Empty;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The folder, on the destination server, for the new database's files; empty for the server's
        /// default.
        /// </summary>
        public string DatabaseCreationPath
        {
            get { return this.databaseCreationPath; }
            set { this.databaseCreationPath = value; }
        }

        /// <summary>
        /// The backup file the database is restored from.
        /// </summary>
        public string SourceBackupFile
        {
            get { return this.sourceBackupFile; }
            set { this.sourceBackupFile = value; }
        }

        /// <summary>
        /// The positions of the backup sets to restore, comma separated, in order.
        /// </summary>
        public string BackupSets
        {
            get { return this.backupSets; }
            set { this.backupSets = value; }
        }

        /// <summary>
        /// Whether the backup file travels inside the package.
        /// </summary>
        public bool EmbeddedBackupFile
        {
            get { return this.embeddedBackupFile; }
            set { this.embeddedBackupFile = value; }
        }

        /// <summary>
        /// The script that creates the database (DestinationCreateScript).
        /// </summary>
        public string ScriptFile
        {
            get { return this.scriptFile; }
            set { this.scriptFile = value; }
        }

        /// <summary>
        /// Whether the creation script travels inside the package.
        /// </summary>
        public bool EmbeddedScriptFile
        {
            get { return this.embeddedScriptFile; }
            set { this.embeddedScriptFile = value; }
        }

        #endregion Properties
    }
}
