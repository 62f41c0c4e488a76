/*
 * Wizard page that gathers the destination SQL Server connection, the target database name and
 * optional backup settings, and stores them in the builder context as a DestinationServer. The
 * refresh button copies the connection fields into a ThreadData and lists the server's databases
 * on a BackgroundWorker. The completion handler fills the database combo, and the page stays in a
 * busy state until it runs. Server discovery events from the embedded server control use the same
 * busy state. WriteToContext and ReadFromContext map the controls to and from the context,
 * ValidateEntry gates moving on, and Reset restores the defaults that the constructor also
 * applies.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.ObjectSchema;
using mibeDex.Utils;

namespace mibeDex.Builder.UI
{
    public partial class ucDestinationDatabase : UserControl, IWizardPage
    {
        #region Local Declarations

        /// <summary>
        /// Seconds the database list waits for the server.
        /// </summary>
        private const int CONNECTION_TIMEOUT = 15;

        /// <summary>
        /// Cursor captured in InitMembers before any busy state; EndBusyState puts it back after
        /// the wait cursor.
        /// </summary>
        Cursor m_Cursor = null;
        /// <summary>
        /// Holds the worker from the latest refresh; each StartDatabaseThread call replaces it with
        /// a new instance that has its own handlers.
        /// </summary>
        private BackgroundWorker bgWorker;

        #endregion

        #region Constructor

        public ucDestinationDatabase()
        {
            // Designer controls must exist before InitMembers, which reads and sets them.
            InitializeComponent();
            InitMembers();
        }
                
        /// <summary>
        /// Drops any page event subscribers, resets the controls to their defaults, then hooks the
        /// server control's discovery events.
        /// </summary>
        private void InitMembers()
        {
            // Setup pages
            PageNext = null;
            PageBack = null;
            
            // Set images
            cmbDatabases.Image = ImageManager.Instance.Database;
            // Taken before Reset and before any busy state, so the saved cursor is the control's
            // normal one.
            m_Cursor = this.Cursor;
                
            // Initial Reset
            Reset();

            // These handlers lock only the rest of the page while the server control runs
            // discovery.
            ucSqlServer.ServerDiscoveryStarting += new EventHandler(ucSqlServer_ServerDiscoveryStarting);
            ucSqlServer.ServerDiscoveryEnded += new EventHandler(ucSqlServer_ServerDiscoveryEnded);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disables the reachability box and the bottom panel (database combo, refresh and backup
        /// controls) and shows the wait cursor. Passing true also locks the server control, so the
        /// connection details cannot change while a database list is loading.
        /// </summary>
        private void StartBusyState(bool includeSqlServerControl = false)
        {
            if (includeSqlServerControl)
                ucSqlServer.Enabled = false;

            unreachableCheckBox.Enabled = false;
            bottomPanel.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Undoes StartBusyState without checking the earlier state. The backup panel's own Enabled
        /// flag lives inside bottomPanel and so survives, and refresh keeps whatever the
        /// reachability box last gave it.
        /// </summary>
        private void EndBusyState(bool includeSqlServerControl = false)
        {
            if (includeSqlServerControl)
                ucSqlServer.Enabled = true;

            unreachableCheckBox.Enabled = true;
            bottomPanel.Enabled = true;
            this.Cursor = m_Cursor;
        }

        /// <summary>
        /// Starts a database list load only when a server name is present and, for logins that need
        /// one, a username; otherwise it does nothing and shows no message.
        /// </summary>
        private void StartDatabaseThread()
        {
            // Check if we have enough credentials

            if (ucSqlServer.ServerName == string.Empty) return;
            // SQL Server and Active Directory password logins need a username; the others do not. Unlike
            // ValidateEntry, this returns silently.
            if ((ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer) ||
                (ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword))
            {
                if (ucSqlServer.Username == string.Empty) return;
            }
            // Everything seems OK, get databases
            ThreadData thrData = new ThreadData();

            // Values are copied here on the UI thread because the worker must not read WinForms
            // controls.
            thrData.SqlServer = ucSqlServer.ServerName;
            thrData.SqlAuthenticationType = ucSqlServer.SqlAuthenticationType;
            thrData.Username = ucSqlServer.Username;
            thrData.Password = ucSqlServer.Password;

            // A new worker per call. The page stays locked until completion, so the refresh button
            // cannot start a second, overlapping load.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = false;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            StartBusyState(true);
            
            // Emptied before the load, so a stale list is not shown while the worker runs or after
            // a failure.
            cmbDatabases.Items.Clear();
            bgWorker.RunWorkerAsync(thrData);

        }

        /// <summary>
        /// Runs on the worker thread and lets no exception escape: failures are recorded in the
        /// ThreadData, and the finally block hands it back as the result.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This is the object passed to RunWorkerAsync.
            ThreadData thrData = e.Argument as ThreadData;

            try
            {
                // Call SqlServer object to connect and retrieve databases
                // Any exceptions will return this as result

                SQLServer sqlServer = mibeDex.Builder.Core.Utils.CreateSqlServer(thrData.SqlServer, string.Empty, thrData.SqlAuthenticationType, thrData.Username, thrData.Password, CONNECTION_TIMEOUT, false);
                // The schema library gives null, not an empty collection, for a server without
                // databases.
                DBObjectCollection databases = sqlServer.ReadDatabases();
                // When null, SqlDatabase keeps the empty collection made by the ThreadData
                // constructor.
                if (databases != null)
                    thrData.SqlDatabase = databases;
            }
            catch (mibeDex.telneLio.SchemaDataException schemaEx)
            {
                thrData.HasException = true;
                // Schema errors keep the full exception text, including its type name and stack
                // trace.
                thrData.ExceptionMessage = schemaEx.ToString();
            }
            catch (Exception ex)
            {
                thrData.HasException = true;
                // Other errors get the localized failure message plus only the exception's
                // message.
                thrData.ExceptionMessage = MessageResource.WZFailedLoadingDatabase + Environment.NewLine + ex.Message;
            }
            finally
            {
                // Set result
                e.Result = thrData;
            }
        }

        /// <summary>
        /// Raised back on the UI thread, where the controls may be touched. An error shows either
        /// the missing-component dialog or a warning; success fills the database combo.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                ThreadData thrData = e.Result as ThreadData;

                // Check if we encountered an error
                if (thrData.HasException)
                {
                    // Special case: ADALSQL.DLL is missing ...
                    if (thrData.ExceptionMessage.IndexOf("adalsql.dll", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        // .. so, InstallAdal
                        MissingAdalSqlForm form = new MissingAdalSqlForm();
                        // Shown modally over this page when a case-insensitive search finds
                        // adalsql.dll after the first character of the error text; other error
                        // text goes to the warning box.
                        form.ShowDialog(this);
                    }
                    else
                    {
                        // Just a regular connection error
                        Utils.ShowMessageBox(thrData.ExceptionMessage, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Populate names of databases
                    cmbDatabases.BeginUpdate();
                    // Cleared again inside BeginUpdate so the combo holds exactly this server's
                    // list.
                    cmbDatabases.Items.Clear();

                    // SqlDatabase is either the constructor's empty collection or the read result,
                    // never null; an empty collection leaves the combo empty.
                    foreach (DBObject sqlDb in thrData.SqlDatabase)
                        cmbDatabases.Items.Add(sqlDb.Name);

                    cmbDatabases.EndUpdate();

                    // With results, the first name is selected and the list dropped open. For
                    // example, three databases show the first name with all three listed. No
                    // results leave the combo blank.
                    if (cmbDatabases.Items.Count > 0)
                    {
                        cmbDatabases.SelectedIndex = 0;
                        cmbDatabases.DroppedDown = true;
                    }
                }
            }

            // Reached on success, on failure and on a null result, unlocking both the page and the
            // server control.
            EndBusyState(true);
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries the connection inputs to the worker and brings the database list or error text
        /// back. Its constructor defaults keep SqlDatabase non-null and HasException false until
        /// the worker sets them.
        /// </summary>
        private class ThreadData
        {
            public string SqlServer;
            public SqlAuthenticationTypeEnum SqlAuthenticationType;
            public string Username;
            public string Password;
            public DBObjectCollection SqlDatabase;
            public bool HasException;
            public string ExceptionMessage;

            public ThreadData()
            {
                SqlServer = string.Empty;
                SqlAuthenticationType = SqlAuthenticationTypeEnum.Windows;
                Username = string.Empty;
                Password = string.Empty;
                SqlDatabase = new DBObjectCollection();
                HasException = false; 
                ExceptionMessage = string.Empty;
            }
        }

        /// <summary>
        /// Enabled only while the reachability box is unchecked.
        /// </summary>
        private void btnRefreshDatabase_Click(object sender, EventArgs e)
        {
            StartDatabaseThread();
        }

        /// <summary>
        /// An empty name from the dialog leaves the current backup path as it was.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //save
            string filename = Utils.SaveFileDialog(MessageResource.WZBackupFileDlgCaption, "All files (*.*)|*.*");
            if (filename != string.Empty)
            {
                txtBackupName.Text = filename;
            }
        }

        private void chkBackup_CheckedChanged(object sender, EventArgs e)
        {
            // The backup type, file, overwrite and browse controls follow this box.
            backupPanel.Enabled = chkBackup.Checked;
        }

        private void unreachableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh is offered only when the server is marked as reachable.
            btnRefreshDatabase.Enabled = !unreachableCheckBox.Checked;
        }
        #endregion

        #region IWizardPage Members

        /// <summary>
        /// Builds a DestinationServer from the controls and replaces the context's destination.
        /// Without backup, only the trimmed database name is stored; with backup, the type, the
        /// trimmed file name and the overwrite flag go along.
        /// </summary>
        public void WriteToContext(BuilderContext context)
        {
            // Add settings to context
            DestinationDatabase destinationDatabase = null;
            if (!chkBackup.Checked)
            {
                //1: Without backup
                destinationDatabase = new DestinationDatabase(cmbDatabases.Text.Trim());
            }
            else
            {
                //2: with backup
                // Get backup type
                BackupType backupType = (BackupType)(Enum.GetValues(typeof(BackupType)).GetValue(cmbBackupType.SelectedIndex));
                // The backup type is the BackupType value at the combo's position in
                // Enum.GetValues order, so index 1, Differential, gives the second value. The
                // index must be 0 or more, which Reset and ReadFromContext ensure. ReadFromContext
                // maps back with an int cast, so the two directions agree only when the values run
                // 0, 1 and so on.
                destinationDatabase = new DestinationDatabase(cmbDatabases.Text.Trim(), backupType, txtBackupName.Text.Trim(), chkOverwriteBackupMedia.Checked);
            }
            
            DestinationServer destinationServer = new DestinationServer(ucSqlServer.ServerName, ucSqlServer.SqlAuthenticationType, ucSqlServer.Username, ucSqlServer.Password, destinationDatabase);
            destinationServer.ConnectionTimeout = ucSqlServer.ConnectionTimeout;
            destinationServer.ExecutionTimeout = ucSqlServer.ExecutionTimeout;
            destinationServer.Pooled = ucSqlServer.Pooled;
            // Reachable is the inverse of the checkbox; checked means the server cannot be reached
            // from here.
            destinationServer.Reachable = !unreachableCheckBox.Checked;
            context.DestinationServer = destinationServer;

        }

        /// <summary>
        /// Expects the context to hold a destination server with a database. Stored credentials are
        /// shown only for logins that use them. Setting the checkboxes raises their CheckedChanged
        /// handlers when the value changes, which updates the refresh button and the backup panel.
        /// </summary>
        public void ReadFromContext(BuilderContext context)
        {
            // Read settings from context
            DestinationServer destinationServer = context.DestinationServer;
            ucSqlServer.ServerName = destinationServer.Name;
            ucSqlServer.SqlAuthenticationType = destinationServer.SqlAuthenticationType;
            // Windows and Active Directory integrated logins clear any stored credentials instead of showing unused
            // ones.
            if ((destinationServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.Windows) ||
                (destinationServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryIntegrated))
            {
                ucSqlServer.Username = string.Empty;
                ucSqlServer.Password = string.Empty;
            }
            else
            {
                ucSqlServer.Username = destinationServer.Username;
                ucSqlServer.Password = destinationServer.Password;
            }

            ucSqlServer.ConnectionTimeout = destinationServer.ConnectionTimeout;
            ucSqlServer.ExecutionTimeout = destinationServer.ExecutionTimeout;
            ucSqlServer.Pooled = destinationServer.Pooled;
            unreachableCheckBox.Checked = !destinationServer.Reachable;

            // Show the database
            cmbDatabases.Text = destinationServer.Database.Name;

            if (destinationServer.Database.BackupExistingDatabase)
            {
                chkBackup.Checked = true;
                txtBackupName.Text = destinationServer.Database.BackupSettings.FileName;
                // The enum's numeric value is used directly as the combo index.
                cmbBackupType.SelectedIndex = (int)destinationServer.Database.BackupSettings.BackupType;
                chkOverwriteBackupMedia.Checked = destinationServer.Database.BackupSettings.OverwriteBackup;
            }
            else
            {
                // The fields return to the same defaults Reset uses, so switching backup on later
                // starts from Full Backup, an empty path and overwrite on.
                chkBackup.Checked = false;
                txtBackupName.Text = string.Empty;
                cmbBackupType.SelectedIndex = 0;
                chkOverwriteBackupMedia.Checked = true;
            }
        }

        /// <summary>
        /// Checks in order: server name, a username for SQL Server and Active Directory password
        /// logins, a non-blank trimmed database name, and a backup file when backup is on. Returns
        /// false at the first failure and shows its message only when quiet is false.
        /// </summary>
        public bool ValidateEntry(bool quiet)
        {
            // Do sanity check of the entries on this page
            // Note: if quiet is true, no messages should be displayed
            
            // 1. Check if server is empty
            if (ucSqlServer.ServerName == string.Empty)
            {
                if (!quiet) Utils.ShowMessageBox(MessageResource.WZMissingDestServer);
                return false;
            }

            // 2. Check username/password if needed
            if ((ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer) ||
                (ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword))
            {
                if (ucSqlServer.Username == string.Empty)
                {
                    if (!quiet) Utils.ShowMessageBox(MessageResource.WZMissingDestServerUsername);
                    return false;
                }
            }

            // Check if database is empty
            if (cmbDatabases.Text.Trim() == string.Empty)
            {
                if (!quiet) Utils.ShowMessageBox(MessageResource.WZMissingDestDatabase);
                return false;
            }

            // Check if backup name is empty

            if (chkBackup.Checked && (txtBackupName.Text.Trim() == string.Empty))
            {
                if (!quiet) Utils.ShowMessageBox(MessageResource.WZMissingBackupName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Defaults are an empty database and the server marked unreachable, so refresh stays off.
        /// Backup is off, with Full Backup, no file and overwrite on.
        /// </summary>
        public void Reset()
        {
            ucSqlServer.Reset();
            cmbDatabases.Text = string.Empty;
            unreachableCheckBox.Checked = true;
            chkBackup.Checked = false;
            txtBackupName.Text = string.Empty;
            cmbBackupType.SelectedIndex = 0;
            chkOverwriteBackupMedia.Checked = true;
        }

        /// <summary>
        /// Raises PageNext only when something has subscribed; MoveBack does the same for PageBack.
        /// </summary>
        public void MoveNext()
        {
            if (PageNext != null) PageNext(this, new PageNextEventArgs());
        }

        public void MoveBack()
        {
            if (PageBack != null) PageBack(this, new PageBackEventArgs());
        }

        /// <summary>
        /// Copies the servers found on the source page, which must be a ucSourceDatabase, while
        /// this page has none of its own. Once the list is non-empty, it is kept.
        /// </summary>
        public void PrepareToShow(WizardPageCollection pages)
        {
            // Populate discovered servers
            if (ucSqlServer.DiscoveredServers.Count == 0)
            {
                PageHelper source = pages["SourceDatabase"];
                ucSqlServer.PrePopulateServers(((ucSourceDatabase)source.Page).DiscoveredServers);
            }
        }

        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            // Always continues to the custom scripts page.
            return pages["CustomScripts"];
        }

        public string PageName
        {
            // This is the key the destination type page uses to reach this page for an existing
            // database.
            get { return "DestinationDatabaseExisting"; }
        }

        public event PageNextEventHandler PageNext;

        public event PageBackEventHandler PageBack;

        #endregion

        #region Background Worker

        private void ucSqlServer_ServerDiscoveryStarting(object sender, EventArgs e)
        {
            // Only the rest of the page is locked; the server control's Enabled state is not
            // changed.
            StartBusyState(false);
        }

        private void ucSqlServer_ServerDiscoveryEnded(object sender, EventArgs e)
        {
            EndBusyState(false);

        }
        #endregion
    }
}
