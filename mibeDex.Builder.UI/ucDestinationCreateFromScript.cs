using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.Utils;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Wizard page of a destination database that a script creates on the destination server
    /// before the package synchronizes it.
    /// </summary>
    public class ucDestinationCreateFromScript : UserControl, IWizardPage
    {
        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        private WizardPages.ucSqlServer ucSqlServer1;
        private Label lblName;
        private TextBox txtName;
        private Label lblScript;
        private TextBox txtScript;
        private Button btnBrowseScript;
        private CheckBox chkEmbeddedScript;

        public ucDestinationCreateFromScript()
        {
            this.InitializeComponent();
            this.Reset();
        }

        private void btnBrowseScript_Click(object sender, EventArgs e)
        {
            string file = Utils.OpenFileDialog(MessageResource.WZNewDatabaseScriptFile, "sql files (*.sql)|*.sql|All files (*.*)|*.*");
            if (file != string.Empty)
            {
                this.txtScript.Text = file;
            }
        }

        #region IWizardPage Members

        public void WriteToContext(BuilderContext context)
        {
            DestinationDatabase db = new DestinationDatabase(this.txtName.Text.Trim());
            db.ActionType = DatabaseActionType.DestinationCreateScript;
            db.NewDatabaseSettings.ScriptFile = this.txtScript.Text.Trim();
            db.NewDatabaseSettings.EmbeddedScriptFile = this.chkEmbeddedScript.Checked;
            DestinationServer server = new DestinationServer(this.ucSqlServer1.ServerName, this.ucSqlServer1.SqlAuthenticationType,
                this.ucSqlServer1.Username, this.ucSqlServer1.Password, db);
            server.ConnectionTimeout = this.ucSqlServer1.ConnectionTimeout;
            server.ExecutionTimeout = this.ucSqlServer1.ExecutionTimeout;
            server.Pooled = this.ucSqlServer1.Pooled;
            context.DestinationServer = server;
        }

        public void ReadFromContext(BuilderContext context)
        {
            DestinationServer server = context.DestinationServer;
            this.ucSqlServer1.ServerName = server.Name;
            this.ucSqlServer1.SqlAuthenticationType = server.SqlAuthenticationType;
            this.ucSqlServer1.Username = server.Username;
            this.ucSqlServer1.Password = server.Password;
            this.ucSqlServer1.ConnectionTimeout = server.ConnectionTimeout;
            this.ucSqlServer1.ExecutionTimeout = server.ExecutionTimeout;
            this.ucSqlServer1.Pooled = server.Pooled;
            this.txtName.Text = server.Database.Name;
            this.txtScript.Text = server.Database.NewDatabaseSettings.ScriptFile;
            this.chkEmbeddedScript.Checked = server.Database.NewDatabaseSettings.EmbeddedScriptFile;
        }

        /// <summary>
        /// Server, then user name (SQL Server and Active Directory password logins), then the new
        /// database's name and its script; the first failure is reported.
        /// </summary>
        public bool ValidateEntry(bool quiet)
        {
            if (this.ucSqlServer1.ServerName == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingDestServer); }
                return false;
            }

            if ((this.ucSqlServer1.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer
                || this.ucSqlServer1.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword)
                && this.ucSqlServer1.Username == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingDestServerUsername); }
                return false;
            }

            if (this.txtName.Text.Trim() == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingNewDatabaseName); }
                return false;
            }

            if (this.txtScript.Text.Trim() == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingNewDatabaseScript); }
                return false;
            }

            return true;
        }

        public void Reset()
        {
            this.ucSqlServer1.Reset();
            this.txtName.Text = string.Empty;
            this.txtScript.Text = string.Empty;
            this.chkEmbeddedScript.Checked = false;
        }

        public void MoveNext()
        {
            if (this.PageNext != null)
            {
                this.PageNext(this, new PageNextEventArgs());
            }
        }

        public void MoveBack()
        {
            if (this.PageBack != null)
            {
                this.PageBack(this, new PageBackEventArgs());
            }
        }

        /// <summary>
        /// Offers the servers found on the source page while this page has found none.
        /// </summary>
        public void PrepareToShow(WizardPageCollection pages)
        {
            if (this.ucSqlServer1.DiscoveredServers.Count == 0)
            {
                this.ucSqlServer1.PrePopulateServers(((ucSourceDatabase)pages["SourceDatabase"].Page).DiscoveredServers);
            }
        }

        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            return pages["CustomScripts"];
        }

        public string PageName
        {
            get { return "DestinationDatabaseCreateFromScript"; }
        }

        #endregion

        private void InitializeComponent()
        {
            this.ucSqlServer1 = new WizardPages.ucSqlServer();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblScript = new Label();
            this.txtScript = new TextBox();
            this.btnBrowseScript = new Button();
            this.chkEmbeddedScript = new CheckBox();
            this.SuspendLayout();
            // 
            // ucSqlServer1
            // 
            this.ucSqlServer1.Dock = DockStyle.Top;
            this.ucSqlServer1.Name = "ucSqlServer1";
            this.ucSqlServer1.Size = new Size(600, 190);
            this.ucSqlServer1.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(43, 205);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Database Name";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(133, 202);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(206, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblScript
            // 
            this.lblScript.AutoSize = true;
            this.lblScript.Location = new Point(54, 231);
            this.lblScript.Name = "lblScript";
            this.lblScript.Text = "Script File";
            // 
            // txtScript
            // 
            this.txtScript.Location = new Point(133, 228);
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new Size(383, 20);
            this.txtScript.TabIndex = 2;
            // 
            // btnBrowseScript
            // 
            this.btnBrowseScript.Location = new Point(520, 226);
            this.btnBrowseScript.Name = "btnBrowseScript";
            this.btnBrowseScript.Size = new Size(75, 23);
            this.btnBrowseScript.TabIndex = 3;
            this.btnBrowseScript.Text = "Browse...";
            this.btnBrowseScript.Click += new EventHandler(this.btnBrowseScript_Click);
            // 
            // chkEmbeddedScript
            // 
            this.chkEmbeddedScript.AutoSize = true;
            this.chkEmbeddedScript.Location = new Point(133, 254);
            this.chkEmbeddedScript.Name = "chkEmbeddedScript";
            this.chkEmbeddedScript.TabIndex = 4;
            this.chkEmbeddedScript.Text = "Embed the script into the executable package";
            // 
            // ucDestinationCreateFromScript
            // 
            this.Controls.Add(this.chkEmbeddedScript);
            this.Controls.Add(this.btnBrowseScript);
            this.Controls.Add(this.txtScript);
            this.Controls.Add(this.lblScript);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.ucSqlServer1);
            this.Name = "ucDestinationCreateFromScript";
            this.Size = new Size(600, 355);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
