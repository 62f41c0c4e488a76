using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The run of a package on a target: it reads the configuration the package carries, creates the
    /// destination database (blank, from a backup or from a script) or backs up the existing one, runs
    /// the pre-synchronization scripts, brings the destination's schema in line with the snapshot of
    /// the source, runs the post-synchronization scripts, writes the logs and sends the e-mail.
    /// </summary>
    public sealed partial class PackageRunner
    {
        #region Constants

        /// <summary>
        /// The resource that holds the configuration.
        /// </summary>
        public const string CONFIG_RESOURCE = "Package.config";

        /// <summary>
        /// The resource that holds the source's schema snapshot.
        /// </summary>
        public const string SNAPSHOT_RESOURCE = "Package.snapshot";

        /// <summary>
        /// The resource that holds the embedded backup file.
        /// </summary>
        public const string BACKUP_RESOURCE = "Database.bak";

        /// <summary>
        /// The resource that holds the embedded creation script.
        /// </summary>
        public const string CREATION_SCRIPT_RESOURCE = "Database.sql";

        #endregion Constants

        #region Fields

        private Assembly package;
        private BuilderContext context;
        private string workFolder;
        private LogWriter operationLog;
        private LogWriter syncLog;
        private LogWriter errorLog;
        private StringBuilder report;

        #endregion Fields

        #region Constructors

        private PackageRunner(Assembly package)
        {
            this.package = package;
            this.workFolder = Path.Combine(Path.GetTempPath(), "mibeDexPackage." + Guid.NewGuid().ToString("N"));
            this.report = new StringBuilder();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs the package whose resources the assembly holds; 0 when every step succeeded, 1 otherwise.
        /// </summary>
        public static int Run(Assembly package)
        {
            return new PackageRunner(package).Execute();
        }

        /// <summary>
        /// The resource name of the k-th file of the i-th custom script.
        /// </summary>
        public static string GetScriptResource(int scriptIndex, int fileIndex)
        {
            return string.Format("Script.{0}.{1:D3}.sql", scriptIndex, fileIndex);
        }

        /// <summary>
        /// The files of a custom script: its file, or the .sql files of its folder in name order.
        /// </summary>
        public static List<string> GetScriptFiles(CustomScriptItem script)
        {
            List<string> files = new List<string>();
            if (script.SourceType == ScriptSourceType.File)
            {
                files.Add(script.Name);
                return files;
            }
            if (!Directory.Exists(script.Name))
            {
                throw new BuilderOperationException(string.Format("The script folder {0} was not found.", script.Name));
            }
            files.AddRange(Directory.GetFiles(script.Name, "*.sql"));
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        private int Execute()
        {
            bool failed = false;
            try
            {
                Directory.CreateDirectory(this.workFolder);
                this.context = BuilderContext.FromXml(this.ReadResourceText(CONFIG_RESOURCE));
                this.OpenLogs();
                DestinationServer destination = this.context.DestinationServer;
                this.Write(string.Format("Package started: database {0} on {1}", destination.Database.Name, destination.Name));
                this.PrepareDatabase();
                this.RunScripts(ScriptExecutionType.PreSync);
                this.Synchronize();
                this.RunScripts(ScriptExecutionType.PostSync);
                this.Write(string.Format("The database {0} on {1} is in line with the package.", destination.Database.Name, destination.Name));
            }
            catch (Exception ex)
            {
                failed = true;
                this.WriteError(ex);
            }
            finally
            {
                List<string> logs = this.CloseLogs();
                this.SendEmail(failed, logs);
                try
                {
                    Directory.Delete(this.workFolder, true);
                }
                catch (IOException)
                {
                }
            }
            return failed ? 1 : 0;
        }

        /// <summary>
        /// Backs up the existing destination database, or creates it as configured.
        /// </summary>
        private void PrepareDatabase()
        {
            DestinationDatabase database = this.context.DestinationServer.Database;
            switch (database.ActionType)
            {
                case DatabaseActionType.DestinationCreateBlank:
                    this.Write(string.Format("Creating the database {0}", database.Name));
                    this.Execute("master", PackageRunner.GetCreateDatabase(database), null);
                    break;
                case DatabaseActionType.DestinationCreateBackup:
                    this.Restore(database);
                    break;
                case DatabaseActionType.DestinationCreateScript:
                    this.Write(string.Format("Creating the database {0} with its script", database.Name));
                    this.RunBatches("master", this.GetScriptText(database.NewDatabaseSettings.ScriptFile, database.NewDatabaseSettings.EmbeddedScriptFile, CREATION_SCRIPT_RESOURCE), false);
                    break;
                default:
                    if (database.BackupExistingDatabase)
                    {
                        this.Backup(database);
                    }
                    break;
            }
        }

        /// <summary>
        /// CREATE DATABASE, with its files in the creation path when one is set (a statement that takes
        /// no parameters: the name and paths are quoted).
        /// </summary>
        private static string GetCreateDatabase(DestinationDatabase database)
        {
            string sql = "CREATE DATABASE " + PackageRunner.QuoteName(database.Name);
            string path = database.NewDatabaseSettings.DatabaseCreationPath;
            if (!string.IsNullOrEmpty(path))
            {
                sql += string.Format(" ON PRIMARY (NAME = {0}, FILENAME = {1}) LOG ON (NAME = {2}, FILENAME = {3})",
                    PackageRunner.QuoteString(database.Name), PackageRunner.QuoteString(Path.Combine(path, database.Name + ".mdf")),
                    PackageRunner.QuoteString(database.Name + "_log"), PackageRunner.QuoteString(Path.Combine(path, database.Name + "_log.ldf")));
            }
            return sql;
        }

        private void Backup(DestinationDatabase database)
        {
            BackupSettings backup = database.BackupSettings;
            this.Write(string.Format("Backing up the database {0} to {1}", database.Name, backup.FileName));
            string sql = "BACKUP DATABASE @database TO DISK = @file WITH "
                + (backup.BackupType == BackupType.Differential ? "DIFFERENTIAL, " : string.Empty)
                + (backup.OverwriteBackup ? "INIT" : "NOINIT");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@database", database.Name);
            parameters.Add("@file", backup.FileName);
            this.Execute("master", sql, parameters);
        }

        /// <summary>
        /// Restores the chosen backup sets in order, the last one with recovery; the files go to the
        /// creation path when one is set.
        /// </summary>
        private void Restore(DestinationDatabase database)
        {
            NewDatabaseSettings create = database.NewDatabaseSettings;
            string file = create.SourceBackupFile;
            if (create.EmbeddedBackupFile)
            {
                file = this.ExtractResource(BACKUP_RESOURCE);
            }
            List<string> sets = new List<string>();
            foreach (string set in create.BackupSets.Split(','))
            {
                if (set.Trim().Length > 0)
                {
                    sets.Add(set.Trim());
                }
            }
            if (sets.Count == 0)
            {
                sets.Add("1");
            }
            for (int i = 0; i < sets.Count; i++)
            {
                this.Write(string.Format("Restoring backup set {0} of {1} into {2}", sets[i], create.SourceBackupFile, database.Name));
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("@database", database.Name);
                parameters.Add("@file", file);
                parameters.Add("@position", int.Parse(sets[i]));
                StringBuilder sql = new StringBuilder("RESTORE DATABASE @database FROM DISK = @file WITH FILE = @position, ");
                sql.Append(i == sets.Count - 1 ? "RECOVERY" : "NORECOVERY");
                if (i == 0 && !string.IsNullOrEmpty(create.DatabaseCreationPath))
                {
                    this.AddMoves(sql, parameters, create.DatabaseCreationPath);
                }
                this.Execute("master", sql.ToString(), parameters);
            }
        }

        /// <summary>
        /// MOVE clauses that put each file of the backup set (RESTORE FILELISTONLY) into the folder.
        /// </summary>
        private void AddMoves(StringBuilder sql, Dictionary<string, object> parameters, string folder)
        {
            DataTable files = new DataTable();
            using (SqlConnection connection = Utils.CreateConnection(this.context.DestinationServer, "master").OpenConnection())
            {
                SqlCommand command = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @file WITH FILE = @position", connection);
                command.Parameters.AddWithValue("@file", parameters["@file"]);
                command.Parameters.AddWithValue("@position", parameters["@position"]);
                new SqlDataAdapter(command).Fill(files);
            }
            for (int i = 0; i < files.Rows.Count; i++)
            {
                string physical = Convert.ToString(files.Rows[i]["PhysicalName"]);
                string name = physical.Substring(Math.Max(physical.LastIndexOf('\\'), physical.LastIndexOf('/')) + 1);
                sql.AppendFormat(", MOVE @logical{0} TO @physical{0}", i);
                parameters.Add("@logical" + i, Convert.ToString(files.Rows[i]["LogicalName"]));
                parameters.Add("@physical" + i, Path.Combine(folder, name));
            }
        }

        /// <summary>
        /// Runs the custom scripts of one execution order on the destination database.
        /// </summary>
        private void RunScripts(ScriptExecutionType executionOrder)
        {
            List<CustomScriptItem> scripts = this.context.CustomScripts.Scripts;
            for (int i = 0; i < scripts.Count; i++)
            {
                CustomScriptItem script = scripts[i];
                if (script.ExecutionOrder != executionOrder)
                {
                    continue;
                }
                List<string> texts = new List<string>();
                if (script.Embedded)
                {
                    for (int k = 0; this.package.GetManifestResourceInfo(PackageRunner.GetScriptResource(i, k)) != null; k++)
                    {
                        texts.Add(this.ReadResourceText(PackageRunner.GetScriptResource(i, k)));
                    }
                }
                else
                {
                    foreach (string file in PackageRunner.GetScriptFiles(script))
                    {
                        texts.Add(this.GetScriptText(file, false, null));
                    }
                }
                this.Write(string.Format("Running the {0} script {1}", executionOrder == ScriptExecutionType.PreSync ? "pre-synchronization" : "post-synchronization", script.Name));
                this.RunBatches(this.context.DestinationServer.Database.Name, string.Join(Environment.NewLine + "GO" + Environment.NewLine, texts.ToArray()), script.Transactional);
            }
        }

        private string GetScriptText(string file, bool embedded, string resourceName)
        {
            if (embedded)
            {
                return this.ReadResourceText(resourceName);
            }
            if (!FileHelper.FileExists(file))
            {
                throw new BuilderOperationException(string.Format("The script {0} was not found.", file));
            }
            return File.ReadAllText(file);
        }

        /// <summary>
        /// Runs a script's batches (split at the lines that read GO) on a database of the destination
        /// server; transactional runs them in one transaction, rolled back on an error.
        /// </summary>
        private void RunBatches(string database, string script, bool transactional)
        {
            using (SqlConnection connection = Utils.CreateConnection(this.context.DestinationServer, database).OpenConnection())
            {
                SqlTransaction transaction = transactional ? connection.BeginTransaction() : null;
                try
                {
                    foreach (string batch in PackageRunner.SplitBatches(script))
                    {
                        SqlCommand command = new SqlCommand(batch, connection, transaction);
                        command.CommandTimeout = this.context.DestinationServer.ExecutionTimeout;
                        command.ExecuteNonQuery();
                    }
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception)
                {
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// The batches of a script, split at the lines that hold only GO; blank batches are dropped.
        /// </summary>
        public static List<string> SplitBatches(string script)
        {
            List<string> batches = new List<string>();
            StringBuilder batch = new StringBuilder();
            foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
            {
                if (string.Compare(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    PackageRunner.AddBatch(batches, batch);
                    continue;
                }
                batch.AppendLine(line);
            }
            PackageRunner.AddBatch(batches, batch);
            return batches;
        }

        private static void AddBatch(List<string> batches, StringBuilder batch)
        {
            if (batch.ToString().Trim().Length > 0)
            {
                batches.Add(batch.ToString());
            }
            batch.Length = 0;
        }

        /// <summary>
        /// Runs one statement with its parameters on a database of the destination server.
        /// </summary>
        private void Execute(string database, string sql, Dictionary<string, object> parameters)
        {
            using (SqlConnection connection = Utils.CreateConnection(this.context.DestinationServer, database).OpenConnection())
            {
                SqlCommand command = new SqlCommand(sql, connection);
                command.CommandTimeout = this.context.DestinationServer.ExecutionTimeout;
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                    {
                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                    }
                }
                command.ExecuteNonQuery();
            }
        }

        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private static string QuoteString(string text)
        {
            return "N'" + text.Replace("'", "''") + "'";
        }

        private byte[] ReadResource(string name)
        {
            using (Stream stream = this.package.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new BuilderOperationException(string.Format("The package holds no {0}.", name));
                }
                MemoryStream copy = new MemoryStream();
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>
        /// A text resource; a byte order mark gives its encoding, else UTF-8.
        /// </summary>
        private string ReadResourceText(string name)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(this.ReadResource(name)), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        private string ExtractResource(string name)
        {
            string file = Path.Combine(this.workFolder, name);
            File.WriteAllBytes(file, this.ReadResource(name));
            return file;
        }

        private void OpenLogs()
        {
            this.operationLog = this.OpenLog(LogType.Operation);
            this.syncLog = this.OpenLog(LogType.Sync);
            this.errorLog = this.OpenLog(LogType.Error);
        }

        private LogWriter OpenLog(LogType logType)
        {
            string name = FileHelper.ParseFilenameMacros(this.context.LogSettings.GetLogName(logType));
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return new LogWriter(name, this.context.LogSettings.LogEncoding, !this.context.LogSettings.OverwriteLogs);
        }

        /// <summary>
        /// Closes the logs; the files of those that were open.
        /// </summary>
        private List<string> CloseLogs()
        {
            List<string> files = new List<string>();
            LogWriter[] logs = new LogWriter[] { this.operationLog, this.syncLog, this.errorLog };
            LogType[] types = new LogType[] { LogType.Operation, LogType.Sync, LogType.Error };
            for (int i = 0; i < logs.Length; i++)
            {
                if (logs[i] != null)
                {
                    logs[i].Close();
                    files.Add(FileHelper.ParseFilenameMacros(this.context.LogSettings.GetLogName(types[i])));
                }
            }
            return files;
        }

        /// <summary>
        /// A step: to the console, the operation log and the e-mail's text.
        /// </summary>
        private void Write(string message)
        {
            string line = DateTime.Now.ToString("s") + " " + message;
            Console.WriteLine(message);
            this.report.AppendLine(line);
            if (this.operationLog != null)
            {
                this.operationLog.WriteLine(line);
            }
        }

        /// <summary>
        /// A failure: its message, and the statements the server refused, to the console and the
        /// operation log; the whole of it to the error log.
        /// </summary>
        private void WriteError(Exception ex)
        {
            this.Write("The package failed: " + ex.Message);
            if (this.errorLog != null)
            {
                this.errorLog.WriteLine(DateTime.Now.ToString("s") + " " + ex.ToString());
            }
            ScriptExecutionException scriptException = ex as ScriptExecutionException;
            if (scriptException == null || scriptException.ScriptErrors == null)
            {
                return;
            }
            foreach (ScriptError error in scriptException.ScriptErrors)
            {
                this.Write(error.Message);
                if (this.errorLog != null)
                {
                    this.errorLog.WriteLine(error.ToString());
                }
            }
        }

        /// <summary>
        /// Sends the result with the logs attached, when the configuration asks so; a failure to send is
        /// told on the console.
        /// </summary>
        private void SendEmail(bool failed, List<string> logs)
        {
            if (this.context == null || !this.context.EmailSettings.SendEmail)
            {
                return;
            }
            EmailSettings email = this.context.EmailSettings;
            try
            {
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(email.From);
                    message.To.Add(email.To);
                    message.Subject = string.Format("mibeDex Builder package {0}: {1} on {2}", failed ? "failed" : "succeeded",
                        this.context.DestinationServer.Database.Name, this.context.DestinationServer.Name);
                    message.Body = this.report.ToString();
                    foreach (string log in logs)
                    {
                        message.Attachments.Add(new Attachment(log));
                    }
                    SmtpClient client = new SmtpClient(email.SmtpServer, email.Port);
                    client.EnableSsl = email.EnableSsl;
                    if (email.Username.Length > 0)
                    {
                        client.Credentials = new NetworkCredential(email.Username, email.Password);
                    }
                    client.Send(message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("The e-mail could not be sent: " + ex.Message);
            }
        }

        #endregion Methods
    }
}
