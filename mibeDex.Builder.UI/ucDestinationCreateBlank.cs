using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.Utils;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Wizard page of a destination database that the package creates blank on the destination
    /// server before it synchronizes it.
    /// </summary>
    public class ucDestinationCreateBlank : UserControl, IWizardPage
    {
        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        private WizardPages.ucSqlServer ucSqlServer1;
        private Label lblName;
        private TextBox txtName;
        private Label lblPath;
        private TextBox txtPath;
        private Button btnBrowseDBPath;

        public ucDestinationCreateBlank()
        {
            this.InitializeComponent();
            this.Reset();
        }

        private void btnBrowseDBPath_Click(object sender, EventArgs e)
        {
            string folder = Utils.BrowseFolderDialog(MessageResource.WZNewDatabasePathCaption);
            if (folder != string.Empty)
            {
                this.txtPath.Text = folder;
            }
        }

        #region IWizardPage Members

        /// <summary>
        /// An empty path leaves the files in the server's default folder.
        /// </summary>
        public void WriteToContext(BuilderContext context)
        {
            DestinationDatabase db = new DestinationDatabase(this.txtName.Text.Trim());
            db.ActionType = DatabaseActionType.DestinationCreateBlank;
            db.NewDatabaseSettings.DatabaseCreationPath = this.txtPath.Text.Trim();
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
            this.txtPath.Text = server.Database.NewDatabaseSettings.DatabaseCreationPath;
        }

        /// <summary>
        /// Server, then user name (SQL Server and Active Directory password logins), then the new
        /// database's name; the first failure is reported.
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

            return true;
        }

        public void Reset()
        {
            this.ucSqlServer1.Reset();
            this.txtName.Text = string.Empty;
            this.txtPath.Text = string.Empty;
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
            get { return "DestinationDatabaseCreateBlank"; }
        }

        #endregion

        private void InitializeComponent()
        {
            this.ucSqlServer1 = new WizardPages.ucSqlServer();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblPath = new Label();
            this.txtPath = new TextBox();
            this.btnBrowseDBPath = new Button();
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
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(49, 231);
            this.lblPath.Name = "lblPath";
            this.lblPath.Text = "Database Path";
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(133, 228);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(383, 20);
            this.txtPath.TabIndex = 2;
            // 
            // btnBrowseDBPath
            // 
            this.btnBrowseDBPath.Location = new Point(520, 226);
            this.btnBrowseDBPath.Name = "btnBrowseDBPath";
            this.btnBrowseDBPath.Size = new Size(75, 23);
            this.btnBrowseDBPath.TabIndex = 3;
            this.btnBrowseDBPath.Text = "Browse...";
            this.btnBrowseDBPath.Click += new EventHandler(this.btnBrowseDBPath_Click);
            // 
            // ucDestinationCreateBlank
            // 
            this.Controls.Add(this.btnBrowseDBPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.ucSqlServer1);
            this.Name = "ucDestinationCreateBlank";
            this.Size = new Size(600, 355);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
