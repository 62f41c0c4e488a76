/*
 * Wizard page that collects the source SQL Server connection through the embedded ucSqlServer
 * control and the source database name through an editable combo box. Refresh copies the
 * connection entries into a ThreadData object, lists the server's databases on a BackgroundWorker,
 * and fills the combo box back on the UI thread, so the worker never touches a control.
 * StartBusyState and EndBusyState bracket both this listing and ucSqlServer's own server
 * discovery, and restore the cursor saved at construction. Through IWizardPage the wizard reads
 * and writes a SourceServer in BuilderContext, validates the entries and moves on to the
 * DestinationDatabaseCreateChoice page.
 */
using System;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Utils;
using mibeDex.Builder.UI.Resources.Text;

namespace mibeDex.Builder.UI
{
    public class ucSourceDatabase : UserControl, IWizardPage
    {
        /// <summary>
        /// Seconds the database list waits for the server.
        /// </summary>
        private const int CONNECTION_TIMEOUT = 15;

        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;
        /// <summary>
        /// Cursor in place when the page was built; EndBusyState puts it back in place of the wait
        /// cursor.
        /// </summary>
        private Cursor m_Cursor;
        /// <summary>
        /// Replaced by a newly built worker on every refresh; the busy state disables the Refresh
        /// button while one runs.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Button btnRefreshDatabase;
        /// <summary>
        /// Its trimmed Text is the database name that is validated and written to the context, so a
        /// typed name counts as much as one picked from the list.
        /// </summary>
        private ImageComboBox databasesComboBox;
        /// <summary>
        /// Holds server name, authentication type, credentials, timeouts and pooling; most public
        /// properties of this page read straight through to it.
        /// </summary>
        private mibeDex.Builder.UI.WizardPages.ucSqlServer ucSqlServer;

        public ucSourceDatabase()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            PageNext = null;
            PageBack = null;

            // Captured before any busy state can change it, so EndBusyState returns to the
            // designer's cursor rather than to Cursors.Default.
            this.m_Cursor = this.Cursor;
            this.databasesComboBox.Image = ImageManager.Instance.Database;

            Reset();

            // Server discovery inside ucSqlServer reuses this page's busy state, but with false,
            // so ucSqlServer itself stays enabled.
            this.ucSqlServer.ServerDiscoveryStarting += new System.EventHandler(this.ucSqlServer_ServerDiscoveryStarting);
            this.ucSqlServer.ServerDiscoveryEnded += new System.EventHandler(this.ucSqlServer_ServerDiscoveryEnded);
            this.ucSqlServer.ShowLineDivider = false;
        }

        /// <summary>
        /// Set the controls in busy state (individual controls)
        /// </summary>
        private void StartBusyState(bool includeSqlServerControl = false)
        {
            // True is passed while databases are listed, so the connection entries cannot change
            // under the running worker; server discovery passes false.
            if (includeSqlServerControl)
            {
                this.ucSqlServer.Enabled = false;
            }

            this.databasesComboBox.Enabled = false;
            this.btnRefreshDatabase.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Reset controls in normal state (individual controls)
        /// </summary>
        private void EndBusyState(bool includeSqlServerControl = false)
        {
            if (includeSqlServerControl)
            {
                this.ucSqlServer.Enabled = true;
            }

            this.databasesComboBox.Enabled = true;
            this.btnRefreshDatabase.Enabled = true;
            // Restores the saved cursor, which also undoes a wait cursor set by either kind of
            // busy state.
            this.Cursor = this.m_Cursor;
        }

        /// <summary>
        /// Start database discovery thread
        /// </summary>
        private void StartDatabaseThread()
        {
            // Does nothing, with no message, when the entries cannot form a connection: an empty
            // server name, or an empty user name under SqlServer or ActiveDirectoryPassword
            // authentication. ValidateEntry applies the same two checks but reports them.
            if (this.ucSqlServer.ServerName == String.Empty)
            {
                return;
            }
            else
            {
                if (this.ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer
                    || this.ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword)
                {
                    if(this.ucSqlServer.Username == String.Empty)
                    {
                        return;
                    }
                }
            }
            
            // Values are copied here on the UI thread because bgWorker_DoWork runs on another
            // thread and reads only this object.
            ThreadData pThreadData = new ThreadData();
            pThreadData.SqlServer = this.ucSqlServer.ServerName;
            pThreadData.SqlAuthenticationType = this.ucSqlServer.SqlAuthenticationType;
            pThreadData.Username = this.ucSqlServer.Username;
            pThreadData.Password = this.ucSqlServer.Password;
        
            // Each refresh builds and wires a new worker instead of reusing the previous one.
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = false;
            this.bgWorker.WorkerSupportsCancellation = false;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // Also disables the Refresh button, so no second refresh can start from it until
            // RunWorkerCompleted calls EndBusyState.
            this.StartBusyState(true);
            // Cleared before the work starts, so after a failure the list holds no names from an
            // earlier server.
            this.databasesComboBox.Items.Clear();
            this.bgWorker.RunWorkerAsync(pThreadData);
        }

        /// <summary>
        /// Use a background worker to discover 
        /// database on a specified SQL server
        /// </summary>
        private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread; both catch blocks record the failure instead of
                // rethrowing, so RunWorkerCompleted learns the outcome only from the ThreadData
                // flags.
                ThreadData pThreadData = e.Argument as ThreadData;
                // Connects with the fixed CONNECTION_TIMEOUT, not with the timeout set in
                // ucSqlServer.
                SQLServer pSqlServer = mibeDex.Builder.Core.Utils.CreateSqlServer(pThreadData.SqlServer, string.Empty,
                    pThreadData.SqlAuthenticationType, pThreadData.Username, pThreadData.Password, CONNECTION_TIMEOUT, false);

                // The schema library gives null, not an empty collection, for a server without
                // databases.
                DBObjectCollection pDatabases = pSqlServer.ReadDatabases();
                if (pDatabases != null)
                {
                    // On null, SqlDatabase keeps the empty collection from the ThreadData
                    // constructor, so the completed handler adds no items.
                    pThreadData.SqlDatabase = pDatabases;
                }
            }
            catch (SchemaDataException ex)
            {
                ThreadData pThreadData = e.Argument as ThreadData;
                pThreadData.HasException = true;
                // Schema errors keep the whole ToString text, with exception type and stack trace;
                // any other error gets the resource message followed by ex.Message only.
                pThreadData.ExceptionMessage = ex.ToString();
            }
            catch (Exception ex)
            {
                ThreadData pThreadData = e.Argument as ThreadData;
                pThreadData.HasException = true;
                pThreadData.ExceptionMessage = MessageResource.WZFailedLoadingDatabase
                    + Environment.NewLine + ex.Message;
            }
            finally
            {
                // Set in finally so the same ThreadData reaches RunWorkerCompleted as e.Result
                // whether the listing worked or failed.
                e.Result = e.Argument;
            }
        }

        /// <summary>
        /// Background worker finished so end the busy state
        /// and fill database combo box with list of databases
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Whichever branch runs, EndBusyState at the end re-enables the page.
            if (e.Result != null)
            {
                ThreadData pThreadData = e.Result as ThreadData;
                if (pThreadData.HasException == true)
                {
                    // An error text naming adalsql.dll, matched case-insensitively, opens
                    // MissingAdalSqlForm as a modal dialog instead of the plain message box.
                    if(pThreadData.ExceptionMessage.IndexOf("adalsql.dll", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        MissingAdalSqlForm pMissingAdalSqlForm = new MissingAdalSqlForm();
                        pMissingAdalSqlForm.ShowDialog(this);
                    }
                    else
                    {
                        Utils.ShowMessageBox(pThreadData.ExceptionMessage, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // BeginUpdate and EndUpdate hold off repainting until every name is added.
                    this.databasesComboBox.BeginUpdate();
                    this.databasesComboBox.Items.Clear();
                    foreach (DBObject pDatabase in pThreadData.SqlDatabase)
                    {
                        this.databasesComboBox.Items.Add(pDatabase.Name);
                    }
                    this.databasesComboBox.EndUpdate();

                    // With at least one database, the first is selected and the list dropped open
                    // so the user sees the result; with none, nothing is selected.
                    if (this.databasesComboBox.Items.Count > 0)
                    {
                        this.databasesComboBox.SelectedIndex = 0;
                        this.databasesComboBox.DroppedDown = true;
                    }
                }
            }

            // Passes true to re-enable ucSqlServer too, matching StartBusyState(true) in
            // StartDatabaseThread.
            this.EndBusyState(true);
        }

        private void btnRefreshDatabase_Click(object sender, EventArgs e)
        {
            this.StartDatabaseThread();
        }

        private void ucSqlServer_ServerDiscoveryStarting(object sender, EventArgs e)
        {
            this.StartBusyState(false);
        }

        private void ucSqlServer_ServerDiscoveryEnded(object sender, EventArgs e)
        {
            this.EndBusyState(false);
        }

        /// <summary>
        /// Carries the connection inputs to the worker and its database list or error text back;
        /// the worker fills in this same object and returns it as e.Result.
        /// </summary>
        private class ThreadData
        {
            public string SqlServer;
            public SqlAuthenticationTypeEnum SqlAuthenticationType;
            public string Username;
            public string Password;
            /// <summary>
            /// Starts as an empty collection so the completed handler can loop over it without a
            /// null check.
            /// </summary>
            public DBObjectCollection SqlDatabase;
            /// <summary>
            /// When true, ExceptionMessage holds the text shown to the user and SqlDatabase is not
            /// read.
            /// </summary>
            public Boolean HasException;
            public string ExceptionMessage;

            public ThreadData()
            {
                SqlServer = String.Empty;
                SqlAuthenticationType = SqlAuthenticationTypeEnum.Windows;
                Username = String.Empty;
                Password = String.Empty;
                SqlDatabase = new DBObjectCollection();
                HasException = false;
                ExceptionMessage = String.Empty;
            }
        }

        #region IWizardPage Interface Methods and Properties
        /// <summary>
        /// Write page data to the context
        /// </summary>
        public void WriteToContext(BuilderContext context)
        {
            // Builds a new SourceServer that replaces the context's, holding the trimmed database
            // name and every ucSqlServer setting, timeouts and pooling included.
            SourceDatabase pDatabase = new SourceDatabase(this.databasesComboBox.Text.Trim());
            SourceServer pServer = new SourceServer(this.ucSqlServer.ServerName,
                this.ucSqlServer.SqlAuthenticationType, this.ucSqlServer.Username, this.ucSqlServer.Password, pDatabase);
            pServer.ConnectionTimeout = this.ucSqlServer.ConnectionTimeout;
            pServer.ExecutionTimeout = this.ucSqlServer.ExecutionTimeout;
            pServer.Pooled = this.ucSqlServer.Pooled;

            context.SourceServer = pServer;
        }

        /// <summary>
        /// Read page data from the context
        /// </summary>
        public void ReadFromContext(BuilderContext context)
        {
            // Reads context.SourceServer and its Database without null checks, so both must be set
            // before this is called.
            this.ucSqlServer.ServerName = context.SourceServer.Name;
            this.ucSqlServer.SqlAuthenticationType = context.SourceServer.SqlAuthenticationType;
            // For Windows and ActiveDirectoryIntegrated authentication the stored credentials are
            // not shown; both fields are blanked.
            if (context.SourceServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.Windows
                || context.SourceServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryIntegrated)
            {
                this.ucSqlServer.Username = String.Empty;
                this.ucSqlServer.Password = String.Empty;
            }
            else
            {
                this.ucSqlServer.Username = context.SourceServer.Username;
                this.ucSqlServer.Password = context.SourceServer.Password;
            }
            this.ucSqlServer.ConnectionTimeout = context.SourceServer.ConnectionTimeout;
            this.ucSqlServer.ExecutionTimeout = context.SourceServer.ExecutionTimeout;
            this.ucSqlServer.Pooled = context.SourceServer.Pooled;
            // Sets only the text; the list itself stays as it was until the next refresh.
            this.databasesComboBox.Text = context.SourceServer.Database.Name;
        }

        /// <summary>
        /// Validate entries on page
        /// </summary>
        public Boolean ValidateEntry(Boolean quiet)
        {
            // Checks run in this order and the first failure returns false; quiet set to true
            // suppresses the message box but not the result.
            if (this.ucSqlServer.ServerName == String.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingSourceServer); }
                return false;
            }

            if (this.ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer
                || this.ucSqlServer.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword)
            {
                if (this.ucSqlServer.Username == String.Empty)
                {
                    if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingSourceServerUsername); }
                    return false;
                }
            }

            // A name of only spaces fails, in line with the trimming in WriteToContext and
            // Database.
            if (this.databasesComboBox.Text.Trim() == String.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingSourceDatabase); }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reset the page to its initial state
        /// </summary>
        public void Reset()
        {
            // Clears only the combo box text, not the items already listed.
            this.ucSqlServer.Reset();
            this.databasesComboBox.Text = String.Empty;
        }

        /// <summary>
        /// Perform events when user moves to next page
        /// </summary>
        public void MoveNext()
        {
            if (this.PageNext != null)
            {
                this.PageNext.Invoke(this, new PageNextEventArgs());
            }
        }

        /// <summary>
        /// Perform events when user moves to previous page
        /// </summary>
        public void MoveBack()
        {
            if (this.PageBack != null)
            {
                this.PageBack.Invoke(this, new PageBackEventArgs());
            }
        }

        /// <summary>
        /// Prepare the control to be displayed
        /// </summary>
        public void PrepareToShow(WizardPageCollection pages)
        {
            // nothing to do
        }

        /// <summary>
        /// Determines which page to display next
        /// </summary>
        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            // Always leads to DestinationDatabaseCreateChoice; this key must equal that page's
            // PageName.
            return pages["DestinationDatabaseCreateChoice"];
        }

        /// <summary>
        /// Get the logical name of the wizard page
        /// </summary>
        public String PageName
        {
            get
            {
                // ucStartPage.GetNextPage finds this page by this exact name.
                return "SourceDatabase";
            }
        }

        /// <summary>
        /// These read-only properties read the controls at call time, so they reflect unsaved
        /// edits.
        /// </summary>
        public String Server
        {
            get
            {
                return this.ucSqlServer.ServerName;
            }
        }

        public String Username
        {
            get
            {
                return this.ucSqlServer.Username;
            }
        }

        public String Password
        {
            get
            {
                return this.ucSqlServer.Password;
            }
        }

        public SqlAuthenticationTypeEnum SqlAuthenticationType
        {
            get
            {
                return this.ucSqlServer.SqlAuthenticationType;
            }
        }

        public String Database
        {
            get
            {
                return this.databasesComboBox.Text.Trim();
            }
        }

        /// <summary>
        /// Servers found the last time the servers were discovered
        /// </summary>
        public System.Collections.Generic.List<String> DiscoveredServers
        {
            get
            {
                return this.ucSqlServer.DiscoveredServers;
            }
        }
        #endregion

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check keeps Dispose
        /// from failing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: ucSqlServer docks at the top with the database label, combo box and
        /// Refresh button below it, and starts with Windows authentication, empty server and
        /// credentials, and ConnectionTimeout 15.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDatabase = new System.Windows.Forms.Label();
            this.btnRefreshDatabase = new System.Windows.Forms.Button();
            this.databasesComboBox = new ImageComboBox();
            this.ucSqlServer = new mibeDex.Builder.UI.WizardPages.ucSqlServer();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(74, 218);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabase.TabIndex = 7;
            this.lblDatabase.Text = "Database";
            // 
            // btnRefreshDatabase
            // 
            this.btnRefreshDatabase.Location = new System.Drawing.Point(449, 213);
            this.btnRefreshDatabase.Name = "btnRefreshDatabase";
            this.btnRefreshDatabase.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDatabase.TabIndex = 9;
            this.btnRefreshDatabase.Text = "R&efresh";
            this.btnRefreshDatabase.UseVisualStyleBackColor = true;
            this.btnRefreshDatabase.Click += new System.EventHandler(this.btnRefreshDatabase_Click);
            // 
            // databasesComboBox
            // 
            this.databasesComboBox.FirstItemExcluded = false;
            this.databasesComboBox.Font = new System.Drawing.Font("Arial", 9F);
            this.databasesComboBox.FormattingEnabled = true;
            this.databasesComboBox.Location = new System.Drawing.Point(133, 214);
            this.databasesComboBox.Name = "databasesComboBox";
            this.databasesComboBox.Size = new System.Drawing.Size(310, 23);
            this.databasesComboBox.TabIndex = 8;
            // 
            // ucSqlServer
            // 
            this.ucSqlServer.ConnectionTimeout = 15;
            this.ucSqlServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucSqlServer.ExecutionTimeout = 1200;
            this.ucSqlServer.Location = new System.Drawing.Point(0, 0);
            this.ucSqlServer.Name = "ucSqlServer";
            this.ucSqlServer.Password = "";
            this.ucSqlServer.Pooled = false;
            this.ucSqlServer.ServerName = "";
            this.ucSqlServer.Size = new System.Drawing.Size(600, 190);
            this.ucSqlServer.SqlAuthenticationType = SqlAuthenticationTypeEnum.Windows;
            this.ucSqlServer.TabIndex = 10;
            this.ucSqlServer.Username = "";
            // 
            // ucSourceDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucSqlServer);
            this.Controls.Add(this.databasesComboBox);
            this.Controls.Add(this.btnRefreshDatabase);
            this.Controls.Add(this.lblDatabase);
            this.Name = "ucSourceDatabase";
            this.Size = new System.Drawing.Size(600, 355);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
