using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using mibeDex.ObjectSchema;
using mibeDex.Utils;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Reads the backup sets of a backup file, on the server that can read the file.
    /// </summary>
    public class DatabaseCreaterUtil
    {
        #region Constructors

        /// <summary>
        /// Creates the helper.
        /// </summary>
        public DatabaseCreaterUtil()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The backup sets of the file (RESTORE HEADERONLY), in file order.
        /// </summary>
        public List<BackupHeaderItem> GetBackupHeader(string server, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password, string backupFile)
        {
            List<BackupHeaderItem> headers = new List<BackupHeaderItem>();
            Connection connection = Utils.CreateConnection(server, "master", sqlAuthenticationType, username, password, 60, 1200);
            using (SqlConnection sqlConnection = connection.OpenConnection())
            {
                SqlCommand command = new SqlCommand("RESTORE HEADERONLY FROM DISK = @file", sqlConnection);
                command.CommandTimeout = connection.CommandTimeout;
                command.Parameters.AddWithValue("@file", backupFile);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        headers.Add(new BackupHeaderItem(
                            DatabaseCreaterUtil.GetText(reader, "BackupName"),
                            DatabaseCreaterUtil.GetText(reader, "BackupTypeDescription"),
                            DatabaseCreaterUtil.GetText(reader, "ServerName"),
                            DatabaseCreaterUtil.GetText(reader, "DatabaseName"),
                            DatabaseCreaterUtil.GetText(reader, "BackupStartDate"),
                            DatabaseCreaterUtil.GetText(reader, "BackupFinishDate"),
                            DatabaseCreaterUtil.GetText(reader, "ExpirationDate"),
                            Convert.ToInt32(reader["Position"], CultureInfo.InvariantCulture)));
                    }
                }
            }
            return headers;
        }

        /// <summary>
        /// A column as text (dates in the current culture); empty for NULL.
        /// </summary>
        private static string GetText(IDataRecord reader, string column)
        {
            object value = reader[column];
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        #endregion Methods
    }

    /// <summary>
    /// One backup set of a backup file.
    /// </summary>
    public class BackupHeaderItem
    {
        #region Fields

        private string name;
        private string backupTypeDescription;
        private string server;
        private string database;
        private string startDateFormatted;
        private string finishDateFormatted;
        private string expiryDateFormatted;
        private int position;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A backup set as RESTORE HEADERONLY describes it.
        /// </summary>
        public BackupHeaderItem(string name, string backupTypeDescription, string server, string database, string startDate, string finishDate, string expiryDate, int position)
        {
            this.name = name;
            this.backupTypeDescription = backupTypeDescription;
            this.server = server;
            this.database = database;
            this.startDateFormatted = startDate;
            this.finishDateFormatted = finishDate;
            this.expiryDateFormatted = expiryDate;
            this.position = position;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The backup set's name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Database, Database Differential, Transaction Log ...
        /// </summary>
        public string BackupTypeDescription
        {
            get { return this.backupTypeDescription; }
        }

        /// <summary>
        /// The server the backup was taken on.
        /// </summary>
        public string Server
        {
            get { return this.server; }
        }

        /// <summary>
        /// The database that was backed up.
        /// </summary>
        public string Database
        {
            get { return this.database; }
        }

        /// <summary>
        /// When the backup started, as text.
        /// </summary>
        public string StartDateFormatted
        {
            get { return this.startDateFormatted; }
        }

        /// <summary>
        /// When the backup finished, as text.
        /// </summary>
        public string FinishDateFormatted
        {
            get { return this.finishDateFormatted; }
        }

        /// <summary>
        /// When the backup set expires, as text; empty when it does not.
        /// </summary>
        public string ExpiryDateFormatted
        {
            get { return this.expiryDateFormatted; }
        }

        /// <summary>
        /// The set's position in the file (RESTORE ... WITH FILE = Position).
        /// </summary>
        public int Position
        {
            get { return this.position; }
        }

        #endregion Properties
    }
}
