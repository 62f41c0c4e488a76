/*
 * Collects a SQL Server's connection details, trace paths, load interval and chosen databases, and
 * registers them through the profiler factory. It either adds a new server or edits the DTO passed
 * to the constructor. In edit mode OnLoad copies that DTO into the controls with Read. On OK,
 * Write copies the controls back into the DTO, building a fresh one when adding. The factory then
 * adds or edits the server, and each selected database not already attached is added. On success
 * the main window's tree is rebuilt with its previous view state and the form closes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.UI.Properties;
using mibeDex.Profiler.Service;
using System.Data.SqlClient;
using Ixrovia.Common;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Dialog built on BaseDialogForm, which supplies the header panel and the OK and Cancel
    /// buttons that InitializeComponent repositions and wires.
    /// </summary>
    public class AddServerForm : BaseDialogForm
    {
        #region Fields

        /// <summary>
        /// Starts true and is changed only by IsValid, which runs from OnClosing. btnOk_Click
        /// therefore sees the result of the most recent validation.
        /// </summary>
        private bool isUserInputValid;
        /// <summary>
        /// True only when built with an existing server. It decides whether Write creates a new
        /// DTO, whether OK edits or adds, and whether OnLoad calls Read.
        /// </summary>
        private bool isInEditMode;
        /// <summary>
        /// In edit mode this is the caller's DTO, which Write changes in place. In add mode it
        /// stays null until Write assigns the factory's new DTO.
        /// </summary>
        private ISqlServerDto server;

        #endregion

        #region Constructor

        public AddServerForm()
        {
            InitializeComponent();

            // The designer sets Windows authentication as checked before attaching its
            // CheckedChanged handler, so the handler never fires for it. This call disables the
            // login boxes to match that default.
            this.ToggleLogin(!rWindowsAuthentication.Checked);

            isUserInputValid = true;
            isInEditMode = false;
        }

        /// <summary>
        /// Chains to the default constructor so the controls exist, then turns on edit mode, which
        /// that constructor had left off.
        /// </summary>
        public AddServerForm(ISqlServerDto editingServer)
            : this()
        {
            isInEditMode = true;
            server = editingServer;
        }

        #endregion

        #region Event Handlers

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!isUserInputValid) return;
            try
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                // Write must run first, because the duplicate check and the add both work on the
                // DTO it fills from the controls.
                Write(factory);
                if (!isInEditMode)
                {
                    // A duplicate is only reported. The method returns before databases are added
                    // and before the form closes.
                    if (factory.ServerExists(server))
                    {
                        Program.MainWindow.OutputMessage(String.Format(Properties.Resources.ServerExists, server.ServerName), SeverityLevel.Info);
                        return;
                    }
                    if (!factory.AddSqlServer(server))
                    {
                        Program.MainWindow.OutputMessage(String.Format(Properties.Resources.ServerAddedFailed, server.ServerName), SeverityLevel.Error);
                        MessageBox.Show(String.Format(Resources.ServerAddedFailed, cmbServers.Text), Resources.MessageBoxTitle);
                        return;
                    }
                }
                else
                    factory.EditSqlserver(server);

                // Runs in both add and edit mode. The list allows several selections, and
                // AddDatabase skips names the server already has.
                foreach (object item in lbDatabases.SelectedItems)
                    AddDatabase(server, item.ToString(), factory);
            }
            catch (ProfilerException ex)
            {
                // Any ProfilerException from the factory steps is shown in the output pane, a
                // message box and the log. The return leaves the dialog open.
                Program.MainWindow.OutputMessage(String.Format(Resources.ServerAddedFailed, cmbServers.Text), SeverityLevel.Error);
                MessageBox.Show(String.Format(Resources.ServerAddedFailed, cmbServers.Text), Resources.MessageBoxTitle);
                LogUtils.Write(System.Diagnostics.TraceLevel.Error, String.Format(Resources.ServerAddedFailed, cmbServers.Text), ex);
                return;
            }

            Program.MainWindow.OutputMessage(Resources.ServerAddedSuccessfully, SeverityLevel.Info);
            Program.MainWindow.statusBar.Text = Resources.ServerAddedSuccessfully;
            // The state is captured before RefreshTree rebuilds the tree, so it can be applied
            // again to the rebuilt nodes.
            var state = Program.MainWindow.Tree.GetTreeViewState();
            Program.MainWindow.Tree.RefreshTree();
            Program.MainWindow.Tree.SetTreeViewState(state);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            ToggleLogin(!rWindowsAuthentication.Checked);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            var factory = FactoryProvider.GetProfilerFactory();
            StringCollection cor = factory.DiscoverSQLServers();
            cmbServers.DataSource = cor;
        }

        /// <summary>
        /// Server discovery runs again every time the list drops down, so each opening replaces the
        /// data source with a fresh StringCollection.
        /// </summary>
        private void cmbServers_DropDown(object sender, EventArgs e)
        {
            var factory = FactoryProvider.GetProfilerFactory();

            StringCollection cor = factory.DiscoverSQLServers();
            cmbServers.DataSource = cor;
        }

        private void btnRefreshDatabases_Click(object sender, EventArgs e)
        {
            string serverName = cmbServers.Text;

            // Uses the parameterless overload, which sends the typed credentials. A null result is
            // treated as a failed connection.
            StringCollection cor = GetDatabases();
            if (cor == null)
            {
                MessageBox.Show(String.Format(Resources.ServerConnectionFailed, serverName), Resources.MessageBoxTitle);
                return;
            }
            lbDatabases.DataSource = cor;
        }

        private void cmbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnServerPath_Click(object sender, EventArgs e)
        {
            // The credentials are tested against master before the browse dialog opens.
            // ServerPathForm receives the same connection string.
            string connectionString = GetConnectionString();
            if (!IsValidConnectionString(connectionString))
            {
                MessageBox.Show(String.Format(Resources.ServerConnectionFailed, cmbServers.Text), Resources.MessageBoxTitle);
                return;
            }

            var serverPathForm = new ServerPathForm(connectionString);
            var result = serverPathForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtTracePath.Text = serverPathForm.txtServerPath.Text;
            }
            else if (result == DialogResult.Cancel && serverPathForm.NotEnoughPermissions)
            {
                MessageBox.Show(Resources.AccessDeniedOnServerFileSystem, Resources.MessageBoxTitle);
            }
        }

        private void cmbServers_Leave(object sender, EventArgs e)
        {
            // Leaving the server box always overwrites Name with the server text, replacing
            // anything already typed there.
            txtName.Text = cmbServers.Text;
        }

        #endregion

        #region Methods

        protected override void OnClosing(CancelEventArgs e)
        {
            // Validation runs only for an OK result. Setting Cancel keeps the dialog open after
            // IsValid has shown its message.
            if (DialogResult == DialogResult.OK && !IsValid())
                e.Cancel = true;
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Read runs after base.OnLoad, so edit values replace any defaults set while the base
            // form loads.
            if (isInEditMode)
                Read();
        }

        private void Write(IProfilerFactory factory)
        {
            if (!isInEditMode)
                server = factory.CreateSqlServer();
            server.Name = txtName.Text;
            server.ServerName = cmbServers.Text;
            server.UseWindowsAuthentication = rWindowsAuthentication.Checked;
            server.Username = txtUsername.Text;
            server.Password = txtPassword.Text;
            // Adds a missing trailing backslash to a non-empty path, in both the text box and the
            // DTO. For example, C:\Traces becomes C:\Traces\. An empty load path stays empty.
            if (!String.IsNullOrEmpty(txtLoadDataPath.Text) && txtLoadDataPath.Text.Substring(txtLoadDataPath.Text.Length - 1) != @"\")
                txtLoadDataPath.Text = txtLoadDataPath.Text + @"\";
            server.LoadDataTracePath = txtLoadDataPath.Text;
            if (txtTracePath.Text.Substring(txtTracePath.Text.Length - 1) != @"\")
                txtTracePath.Text = txtTracePath.Text + @"\";
            server.TracePath = txtTracePath.Text;
            // Only a parsed value above zero is stored. For example, "30" gives 30, while "0",
            // "-5" or "abc" leave the DTO's existing interval in place.
            if (txtLoadDataFrequency.Text.Length > 0)
            {
                int freq = 0;
                if (int.TryParse(txtLoadDataFrequency.Text, out freq))
                {
                    if (freq > 0)
                        server.DefaultLoadIntervalInSeconds = freq;
                }
            }
        }

        private void Read()
        {

            txtName.Text = server.Name;
            cmbServers.Text = server.ServerName;
            // Checking the SQL Server radio unchecks the Windows one in the same group, which
            // fires its CheckedChanged and enables the login boxes.
            if (server.UseWindowsAuthentication)
                rWindowsAuthentication.Checked = true;
            else
                rSQLServerAuthentication.Checked = true;
            txtUsername.Text = server.Username;
            txtPassword.Text = server.Password;
            txtTracePath.Text = server.TracePath;
            txtLoadDataPath.Text = server.LoadDataTracePath;
            // With no stored interval the frequency box keeps whatever text it already had.
            if (server.DefaultLoadIntervalInSeconds.HasValue)
                txtLoadDataFrequency.Text = server.DefaultLoadIntervalInSeconds.Value.ToString();
        }

        /// <summary>
        /// Asks the factory for databases by server name alone, without passing any credentials.
        /// </summary>
        private StringCollection GetDatabases(string serverName)
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            var databases = new StringCollection();
            databases = factory.GetServerDatabases(serverName);
            return databases;
        }

        /// <summary>
        /// Builds a master-database connection string from the server box, the login boxes and the
        /// authentication choice, for IsValidConnectionString and ServerPathForm.
        /// </summary>
        private string GetConnectionString()
        {
            SqlConnectionStringBuilder bldr = new SqlConnectionStringBuilder();
            bldr.DataSource = cmbServers.Text;
            bldr.InitialCatalog = "master";
            bldr.Password = txtPassword.Text;
            bldr.UserID = txtUsername.Text;
            bldr.IntegratedSecurity = rWindowsAuthentication.Checked;

            return bldr.ConnectionString;
        }

        /// <summary>
        /// Uses the same builder settings as GetConnectionString and passes both the server name
        /// and the connection string to the factory.
        /// </summary>
        private StringCollection GetDatabases()
        {
            SqlConnectionStringBuilder bldr = new SqlConnectionStringBuilder();
            bldr.DataSource = cmbServers.Text;
            bldr.InitialCatalog = "master";
            bldr.Password = txtPassword.Text;
            bldr.UserID = txtUsername.Text;
            bldr.IntegratedSecurity = rWindowsAuthentication.Checked;

            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            var databases = new StringCollection();
            databases = factory.GetServerDatabases(cmbServers.Text, bldr.ConnectionString);
            return databases;
        }

        /// <summary>
        /// Enables or disables both credential boxes together. Callers pass the inverse of the
        /// Windows authentication choice.
        /// </summary>
        protected void ToggleLogin(bool enable)
        {
            txtUsername.Enabled = enable;
            txtPassword.Enabled = enable;
        }

        private void AddDatabase(ISqlServerDto server, string databaseName, IProfilerFactory factory)
        {
            IDatabaseDto databaseDto = factory.CreateDatabase();
            databaseDto.Name = databaseName;
            bool exists = false;
            // Names are compared with exact, case-sensitive string equality against the server's
            // current Databases collection. The first match ends the loop.
            foreach (IDatabaseDto db in server.Databases)
            {
                if (db.Name == databaseName)
                {
                    exists = true;
                    Program.MainWindow.OutputMessage(String.Format(Resources.DatabaseExists, databaseName), SeverityLevel.Warning);
                    Program.MainWindow.statusBar.Text = Resources.DatabaseAddedSuccessfully;
                    break;
                }
            }
            if (!exists)
            {
                factory.AddDatabaseTo(server, databaseDto);
                Program.MainWindow.OutputMessage(Resources.DatabaseAddedSuccessfully, SeverityLevel.Info);
            }
        }

        private bool IsValid()
        {
            isUserInputValid = true;
            // The checks run in order and stop at the first failure, so only one message box
            // appears. A whitespace-only server name counts as empty.
            if (cmbServers.Text.Trim() == String.Empty)
            {
                isUserInputValid = false;
                MessageBox.Show(Resources.ServerNameIsNotCorrect, Resources.MessageBoxTitle);
                return false;
            }
            if (txtTracePath.Text == null || txtTracePath.Text.Trim() == String.Empty)
            {
                isUserInputValid = false;
                MessageBox.Show(Resources.TracePathIsNotCorrect, Resources.MessageBoxTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a real connection as the test. Any exception counts as invalid, and the finally
        /// block closes the connection only if the open succeeded.
        /// </summary>
        private bool IsValidConnectionString(string connectionString)
        {
            var isValid = false;
            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = connectionString;

            try
            {
                connection.Open();
                isValid = true;
            }
            catch
            {
                isValid = false;
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                    connection.Close();
            }

            return isValid;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer container, which holds the two tooltips.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private Label lblName;
        private TextBox txtName;
        private TextBox txtUsername;
        private Label lblLogin;
        private TextBox txtPassword;
        private Label label4;
        private TextBox txtTracePath;
        private Label label5;
        protected GroupBox gbSecurity;
        private RadioButton rSQLServerAuthentication;
        private RadioButton rWindowsAuthentication;
        private Label lblServer;
        private ComboBox cmbServers;
        private Button btnRefreshServers;
        private Label lblNote1;
        private Label lblDatabases;
        private ListBox lbDatabases;
        private Button btnRefreshDatabases;
        private ToolTip tltExtra;
        private Button btnServerPath;
        private TextBox txtLoadDataPath;
        private Label label1;
        private ToolTip ttlHelp;
        private PictureBox pbTracePathHelp;
        private PictureBox pbLoadDataHelp;
        private Label label2;
        private TextBox txtLoadDataFrequency;

        /// <summary>
        /// Designer layout. lbDatabases uses MultiSimple, so each click toggles one database in or
        /// out of the selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddServerForm));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTracePath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbSecurity = new System.Windows.Forms.GroupBox();
            this.rSQLServerAuthentication = new System.Windows.Forms.RadioButton();
            this.rWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.lblServer = new System.Windows.Forms.Label();
            this.cmbServers = new System.Windows.Forms.ComboBox();
            this.btnRefreshServers = new System.Windows.Forms.Button();
            this.lblNote1 = new System.Windows.Forms.Label();
            this.lblDatabases = new System.Windows.Forms.Label();
            this.lbDatabases = new System.Windows.Forms.ListBox();
            this.btnRefreshDatabases = new System.Windows.Forms.Button();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.btnServerPath = new System.Windows.Forms.Button();
            this.txtLoadDataPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ttlHelp = new System.Windows.Forms.ToolTip(this.components);
            this.pbTracePathHelp = new System.Windows.Forms.PictureBox();
            this.pbLoadDataHelp = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLoadDataFrequency = new System.Windows.Forms.TextBox();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.gbSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTracePathHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadDataHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(453, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(86, 16);
            this.lblHeaderTitle.Text = "Add Server";
            // 
            // pbObject
            // 
            this.pbObject.Image = ((System.Drawing.Image)(resources.GetObject("pbObject.Image")));
            this.pbObject.Location = new System.Drawing.Point(410, 9);
            this.pbObject.Size = new System.Drawing.Size(37, 35);
            // 
            // lblObject
            // 
            this.lblObject.Size = new System.Drawing.Size(355, 22);
            this.lblObject.Text = "Add a new server to trace";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-1, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(478, 3);
            this.gbHeaderLine.TabIndex = 0;
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContent.Location = new System.Drawing.Point(-1, 488);
            this.gbContent.Size = new System.Drawing.Size(478, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(291, 504);
            this.btnOk.TabIndex = 12;
            this.tltExtra.SetToolTip(this.btnOk, "Add sql server to workspace");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(372, 504);
            this.btnCancel.TabIndex = 13;
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(16, 83);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(100, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(144, 83);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(222, 20);
            this.txtName.TabIndex = 2;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(140, 174);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(226, 20);
            this.txtUsername.TabIndex = 4;
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(16, 177);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(91, 20);
            this.lblLogin.TabIndex = 5;
            this.lblLogin.Text = "Login Name";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(140, 200);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(226, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 203);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password";
            // 
            // txtTracePath
            // 
            this.txtTracePath.Location = new System.Drawing.Point(140, 225);
            this.txtTracePath.Name = "txtTracePath";
            this.txtTracePath.Size = new System.Drawing.Size(226, 20);
            this.txtTracePath.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "Temp Traces Path";
            // 
            // gbSecurity
            // 
            this.gbSecurity.Controls.Add(this.rSQLServerAuthentication);
            this.gbSecurity.Controls.Add(this.rWindowsAuthentication);
            this.gbSecurity.Location = new System.Drawing.Point(16, 106);
            this.gbSecurity.Name = "gbSecurity";
            this.gbSecurity.Size = new System.Drawing.Size(350, 63);
            this.gbSecurity.TabIndex = 3;
            this.gbSecurity.TabStop = false;
            // 
            // rSQLServerAuthentication
            // 
            this.rSQLServerAuthentication.Location = new System.Drawing.Point(8, 35);
            this.rSQLServerAuthentication.Name = "rSQLServerAuthentication";
            this.rSQLServerAuthentication.Size = new System.Drawing.Size(333, 23);
            this.rSQLServerAuthentication.TabIndex = 1;
            this.rSQLServerAuthentication.Text = "Use SQL Server Authentication";
            this.rSQLServerAuthentication.UseVisualStyleBackColor = true;
            // 
            // rWindowsAuthentication
            // 
            this.rWindowsAuthentication.Checked = true;
            this.rWindowsAuthentication.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rWindowsAuthentication.Location = new System.Drawing.Point(8, 16);
            this.rWindowsAuthentication.Name = "rWindowsAuthentication";
            this.rWindowsAuthentication.Size = new System.Drawing.Size(333, 24);
            this.rWindowsAuthentication.TabIndex = 0;
            this.rWindowsAuthentication.TabStop = true;
            this.rWindowsAuthentication.Text = "Use Windows Authentication*";
            this.rWindowsAuthentication.UseVisualStyleBackColor = true;
            this.rWindowsAuthentication.CheckedChanged += new System.EventHandler(this.rWindowsAuthentication_CheckedChanged);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(16, 60);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(69, 15);
            this.lblServer.TabIndex = 1;
            this.lblServer.Text = "SQL Server";
            // 
            // cmbServers
            // 
            this.cmbServers.FormattingEnabled = true;
            this.cmbServers.Location = new System.Drawing.Point(144, 60);
            this.cmbServers.Name = "cmbServers";
            this.cmbServers.Size = new System.Drawing.Size(222, 21);
            this.cmbServers.TabIndex = 0;
            this.cmbServers.SelectedIndexChanged += new System.EventHandler(this.cmbServers_SelectedIndexChanged);
            this.cmbServers.Leave += new System.EventHandler(this.cmbServers_Leave);
            this.cmbServers.DropDown += new System.EventHandler(this.cmbServers_DropDown);
            // 
            // btnRefreshServers
            // 
            this.btnRefreshServers.Location = new System.Drawing.Point(372, 60);
            this.btnRefreshServers.Name = "btnRefreshServers";
            this.btnRefreshServers.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshServers.TabIndex = 1;
            this.btnRefreshServers.Text = "Refresh";
            this.tltExtra.SetToolTip(this.btnRefreshServers, "Refresh servers list");
            this.btnRefreshServers.UseVisualStyleBackColor = true;
            this.btnRefreshServers.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblNote1
            // 
            this.lblNote1.Location = new System.Drawing.Point(16, 448);
            this.lblNote1.Name = "lblNote1";
            this.lblNote1.Size = new System.Drawing.Size(422, 32);
            this.lblNote1.TabIndex = 25;
            this.lblNote1.Text = "* When Windows Authentication is selected the identity of the account under which" +
                " the mibeDex Profiler Service is executed will be used.";
            // 
            // lblDatabases
            // 
            this.lblDatabases.Location = new System.Drawing.Point(16, 312);
            this.lblDatabases.Name = "lblDatabases";
            this.lblDatabases.Size = new System.Drawing.Size(91, 20);
            this.lblDatabases.TabIndex = 11;
            this.lblDatabases.Text = "Databases";
            // 
            // lbDatabases
            // 
            this.lbDatabases.FormattingEnabled = true;
            this.lbDatabases.Location = new System.Drawing.Point(140, 312);
            this.lbDatabases.Name = "lbDatabases";
            this.lbDatabases.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbDatabases.Size = new System.Drawing.Size(226, 134);
            this.lbDatabases.TabIndex = 10;
            // 
            // btnRefreshDatabases
            // 
            this.btnRefreshDatabases.Location = new System.Drawing.Point(372, 312);
            this.btnRefreshDatabases.Name = "btnRefreshDatabases";
            this.btnRefreshDatabases.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDatabases.TabIndex = 11;
            this.btnRefreshDatabases.Text = "Refresh";
            this.tltExtra.SetToolTip(this.btnRefreshDatabases, "Refresh databases list");
            this.btnRefreshDatabases.UseVisualStyleBackColor = true;
            this.btnRefreshDatabases.Click += new System.EventHandler(this.btnRefreshDatabases_Click);
            // 
            // btnServerPath
            // 
            this.btnServerPath.Location = new System.Drawing.Point(372, 224);
            this.btnServerPath.Name = "btnServerPath";
            this.btnServerPath.Size = new System.Drawing.Size(28, 23);
            this.btnServerPath.TabIndex = 7;
            this.btnServerPath.Text = "...";
            this.tltExtra.SetToolTip(this.btnServerPath, "Refresh databases list");
            this.btnServerPath.UseVisualStyleBackColor = true;
            this.btnServerPath.Click += new System.EventHandler(this.btnServerPath_Click);
            // 
            // txtLoadDataPath
            // 
            this.txtLoadDataPath.Location = new System.Drawing.Point(140, 253);
            this.txtLoadDataPath.Name = "txtLoadDataPath";
            this.txtLoadDataPath.Size = new System.Drawing.Size(226, 20);
            this.txtLoadDataPath.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 256);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 28;
            this.label1.Text = "Load Data Path";
            // 
            // ttlHelp
            // 
            this.ttlHelp.AutoPopDelay = 30000;
            this.ttlHelp.InitialDelay = 500;
            this.ttlHelp.IsBalloon = true;
            this.ttlHelp.ReshowDelay = 100;
            this.ttlHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttlHelp.ToolTipTitle = "Help";
            // 
            // pbTracePathHelp
            // 
            this.pbTracePathHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbTracePathHelp.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_help16x16;
            this.pbTracePathHelp.Location = new System.Drawing.Point(408, 228);
            this.pbTracePathHelp.Name = "pbTracePathHelp";
            this.pbTracePathHelp.Size = new System.Drawing.Size(16, 16);
            this.pbTracePathHelp.TabIndex = 31;
            this.pbTracePathHelp.TabStop = false;
            this.ttlHelp.SetToolTip(this.pbTracePathHelp, resources.GetString("pbTracePathHelp.ToolTip"));
            // 
            // pbLoadDataHelp
            // 
            this.pbLoadDataHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLoadDataHelp.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_help16x16;
            this.pbLoadDataHelp.Location = new System.Drawing.Point(376, 254);
            this.pbLoadDataHelp.Name = "pbLoadDataHelp";
            this.pbLoadDataHelp.Size = new System.Drawing.Size(16, 16);
            this.pbLoadDataHelp.TabIndex = 32;
            this.pbLoadDataHelp.TabStop = false;
            this.ttlHelp.SetToolTip(this.pbLoadDataHelp, resources.GetString("pbLoadDataHelp.ToolTip"));
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 284);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 33;
            this.label2.Text = "Load Data Freq. (s)";
            // 
            // txtLoadDataFrequency
            // 
            this.txtLoadDataFrequency.Location = new System.Drawing.Point(140, 281);
            this.txtLoadDataFrequency.Name = "txtLoadDataFrequency";
            this.txtLoadDataFrequency.Size = new System.Drawing.Size(226, 20);
            this.txtLoadDataFrequency.TabIndex = 9;
            // 
            // AddServerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 536);
            this.Controls.Add(this.txtLoadDataFrequency);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pbLoadDataHelp);
            this.Controls.Add(this.pbTracePathHelp);
            this.Controls.Add(this.txtLoadDataPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnServerPath);
            this.Controls.Add(this.btnRefreshDatabases);
            this.Controls.Add(this.lbDatabases);
            this.Controls.Add(this.lblDatabases);
            this.Controls.Add(this.lblNote1);
            this.Controls.Add(this.btnRefreshServers);
            this.Controls.Add(this.cmbServers);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.gbSecurity);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtTracePath);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtUsername);
            this.Name = "AddServerForm";
            this.Text = "Add SQL Server";
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.txtUsername, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.txtPassword, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.txtTracePath, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblLogin, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.gbSecurity, 0);
            this.Controls.SetChildIndex(this.lblServer, 0);
            this.Controls.SetChildIndex(this.cmbServers, 0);
            this.Controls.SetChildIndex(this.btnRefreshServers, 0);
            this.Controls.SetChildIndex(this.lblNote1, 0);
            this.Controls.SetChildIndex(this.lblDatabases, 0);
            this.Controls.SetChildIndex(this.lbDatabases, 0);
            this.Controls.SetChildIndex(this.btnRefreshDatabases, 0);
            this.Controls.SetChildIndex(this.btnServerPath, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtLoadDataPath, 0);
            this.Controls.SetChildIndex(this.pbTracePathHelp, 0);
            this.Controls.SetChildIndex(this.pbLoadDataHelp, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtLoadDataFrequency, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.gbSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTracePathHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadDataHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
