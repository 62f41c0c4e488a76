/*
 * A wizard page that gathers the settings for creating a destination database by restoring a
 * backup file: the server connection, the new database name and folder, the backup file, whether
 * to embed it, and which backup sets to restore. ReadFromContext fills the controls from the
 * BuilderContext and then reloads the backup's set list without messages, and WriteToContext
 * builds a new DestinationServer and DestinationDatabase from the controls. The backup header is
 * read through DatabaseCreaterUtil, against either the destination server typed on this page or
 * the source server details captured in PrepareToShow or ReadFromContext, as chosen by the
 * BackupFileValidationServer app setting. Chosen sets are passed around as a comma-separated list
 * of backup positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.WizardPages;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.Utils;
using System.Configuration;

namespace mibeDex.Builder.UI
{
    public partial class ucDestinationCreateFromBackup : UserControl, IWizardPage
    {
        /// <summary>
        /// Comma-separated backup positions to check the next time the grid is filled; it is
        /// emptied on browse, Reset, MoveNext and MoveBack.
        /// </summary>
        private string preSelectedBackupSets;
        /// <summary>
        /// Source connection details used to read the backup header unless the app setting names
        /// the destination; filled by PrepareToShow and ReadFromContext.
        /// </summary>
        private string sourceServer;
        private string sourceUserName;
        private string sourcePassword;
        private SqlAuthenticationTypeEnum sourceAuthType;

        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        private void InitMembers()
        {
            Reset();
        }

        private void ClearBackupGrid()
        {
            this.listViewBackupInfo.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the grid with one checkable row per header and checks each row whose Position
        /// appears in preSelectedSets. For example, "2,3," splits into "2" and "3" (the empty tail
        /// is dropped), so with headers at positions 1, 2 and 3 the last two rows are checked.
        /// Entries that do not parse as integers are ignored.
        /// </summary>
        private void PopulateBackupGrid(List<BackupHeaderItem> headers, string preSelectedSets)
        {
            ListViewItem lvItem;
            int i = 0;
            string[] preSelectedSetCollection;
            int intPreSelectedSet;
            bool foundPreSelectedSet = false;

            // An empty string means nothing is preselected.
            if (preSelectedSets == string.Empty)
            {
                preSelectedSetCollection = null;
            }
            else
            {
                preSelectedSetCollection = preSelectedSets.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            }

            // BeginUpdate and EndUpdate wrap the clear and refill so the list redraws once, and
            // the old rows are replaced rather than appended to.
            this.listViewBackupInfo.BeginUpdate();
            ClearBackupGrid();

            foreach (BackupHeaderItem header in headers)
            {
                lvItem = new ListViewItem(header.Name);
                lvItem.Checked = false;

                lvItem.SubItems.AddRange(new string[] {
                    header.BackupTypeDescription,
                    header.Server,
                    header.Database,
                    header.Position.ToString(),
                    header.StartDateFormatted,
                    header.FinishDateFormatted,
                    header.ExpiryDateFormatted });
                // The header is kept on the row so GetSelectedBackupSets and ValidateEntry can
                // read Position and Database back from the checked rows.
                lvItem.Tag = header;

                if (preSelectedSetCollection != null)
                {
                    foreach (string set in preSelectedSetCollection)
                    {
                        if (int.TryParse(set, out intPreSelectedSet))
                        {
                            if (intPreSelectedSet == header.Position)
                            {
                                lvItem.Checked = true;
                                foundPreSelectedSet = true;
                            }
                        }
                    }
                }

                this.listViewBackupInfo.Items.Add(lvItem);
                i++;
            }

            // A backup with a single set gets it checked automatically when no preselection
            // matched, e.g. one header at position 1 with preselection "5" still ends up checked;
            // with two or more sets and no match, nothing is checked.
            if ((this.listViewBackupInfo.Items.Count == 1) && (!foundPreSelectedSet))
            {
                this.listViewBackupInfo.Items[0].Checked = true;
            }

            this.listViewBackupInfo.EndUpdate();
        }

        /// <summary>
        /// Reads the headers of the backup file in txtBackup and fills the grid. When quiet is true
        /// no message boxes are shown. Each failure path (no file, exception while reading, no
        /// headers) clears the grid so rows from an earlier file do not remain.
        /// </summary>
        private void GetBackupInfo(string preSelectedSets, bool quiet)
        {
            DatabaseCreaterUtil ctor = new DatabaseCreaterUtil();
            List<BackupHeaderItem> headers = null;
            // The current cursor is saved so the finally block can restore it whether the read
            // succeeds or throws.
            Cursor cursor = this.Cursor;

            if (this.txtBackup.Text.Trim() == string.Empty)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZMissingNewDatabaseBackupFile);
                ClearBackupGrid();
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A comparison result of 0 means the setting equals "Destination", so the header
                // is read with this page's connection; any other result uses the source server
                // details.
                if (StringHelper.CompareStrings(ConfigurationManager.AppSettings["BackupFileValidationServer"], "Destination") == 0)
                {
                    headers = ctor.GetBackupHeader(ucSqlServer1.ServerName, ucSqlServer1.SqlAuthenticationType, ucSqlServer1.Username, ucSqlServer1.Password, this.txtBackup.Text.Trim());
                }
                else
                {
                    headers = ctor.GetBackupHeader(sourceServer, sourceAuthType, sourceUserName, sourcePassword, this.txtBackup.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                if (!quiet)
                    Utils.ShowMessageBox(string.Format(MessageResource.WZFailedReadingBackupHeader, Environment.NewLine, ex.Message));
                ClearBackupGrid();
                return;
            }
            finally
            {
                this.Cursor = cursor;
            }

            // A read that returns no headers is treated as an invalid backup file.
            if (headers.Count == 0)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZInvalidBackupFile);
                ClearBackupGrid();
                return;
            }

            this.PopulateBackupGrid(headers, preSelectedSets);
        }

        /// <summary>
        /// Returns the Position of each checked row followed by a comma, e.g. checked positions 1
        /// and 3 give "1,3,"; with nothing checked it returns an empty string, which ValidateEntry
        /// relies on.
        /// </summary>
        private string GetSelectedBackupSets()
        {
            string selectedSets = string.Empty;

            foreach (ListViewItem item in this.listViewBackupInfo.CheckedItems)
            {
                selectedSets += ((BackupHeaderItem)item.Tag).Position.ToString() + ",";
            }
            return selectedSets;
        }

        /// <summary>
        /// Picking a new file drops any preselection and loads the sets with messages shown, so
        /// read errors reach the user.
        /// </summary>
        private void btnBrowseBackupFile_Click(object sender, EventArgs e)
        {
            string backupFile = Utils.OpenFileDialog(MessageResource.WZNewDatabaseBackupFile,
                "Backup files (*.bak)|*.bak|All files (*.*)|*.*");
            if (!string.IsNullOrEmpty(backupFile))
            {
                this.txtBackup.Text = backupFile;
                preSelectedBackupSets = string.Empty;
                this.GetBackupInfo(string.Empty, false);
            }
        }

        private void btnBrowseDBPath_Click(object sender, EventArgs e)
        {
            string folder = Utils.BrowseFolderDialog(MessageResource.WZNewDatabasePathCaption);
            if (!string.IsNullOrEmpty(folder))
            {
                this.txtPath.Text = folder;
            }
        }

        #region IWizardPage Members

        public ucDestinationCreateFromBackup()
        {
            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// Each call replaces context.DestinationServer with a new object built from the current
        /// control values and the checked sets.
        /// </summary>
        public void WriteToContext(BuilderContext context)
        {
            DestinationDatabase db = new DestinationDatabase(txtName.Text.Trim(), txtPath.Text.Trim(), txtBackup.Text.Trim(), 
                GetSelectedBackupSets(), chkEmbeddedBackup.Checked);
            DestinationServer server = new DestinationServer(this.ucSqlServer1.ServerName, this.ucSqlServer1.SqlAuthenticationType,
                this.ucSqlServer1.Username, this.ucSqlServer1.Password, db);
            server.ConnectionTimeout = this.ucSqlServer1.ConnectionTimeout;
            server.ExecutionTimeout = this.ucSqlServer1.ExecutionTimeout;
            server.Pooled = this.ucSqlServer1.Pooled;
            context.DestinationServer = server;
        }

        /// <summary>
        /// Dereferences context.DestinationServer, its Database and NewDatabaseSettings, and
        /// context.SourceServer without null checks, so all must be set before this runs.
        /// </summary>
        public void ReadFromContext(BuilderContext context)
        {
            DestinationServer server;
            server = context.DestinationServer;

            this.ucSqlServer1.ServerName = server.Name;
            this.ucSqlServer1.SqlAuthenticationType = server.SqlAuthenticationType;
            // Windows and Active Directory integrated logins discard any stored username and password, so the SQL fields start
            // blank.
            if ((server.SqlAuthenticationType == SqlAuthenticationTypeEnum.Windows) ||
                (server.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryIntegrated))
            {
                this.ucSqlServer1.Username = string.Empty;
                this.ucSqlServer1.Password = string.Empty;
            }
            else
            {
                this.ucSqlServer1.Username = server.Username;
                this.ucSqlServer1.Password = server.Password;
            }
            this.ucSqlServer1.ConnectionTimeout = server.ConnectionTimeout;
            this.ucSqlServer1.ExecutionTimeout = server.ExecutionTimeout;
            this.ucSqlServer1.Pooled = server.Pooled;
            this.txtName.Text = server.Database.Name;
            // A null or empty stored value shows as an empty box.
            this.txtPath.Text = (string.IsNullOrEmpty(server.Database.NewDatabaseSettings.DatabaseCreationPath) ? string.Empty : server.Database.NewDatabaseSettings.DatabaseCreationPath);
            this.txtBackup.Text = (string.IsNullOrEmpty(server.Database.NewDatabaseSettings.SourceBackupFile) ? string.Empty : server.Database.NewDatabaseSettings.SourceBackupFile);
            this.chkEmbeddedBackup.Checked = server.Database.NewDatabaseSettings.EmbeddedBackupFile;
            // Kept so the quiet reload below can re-check the sets saved earlier.
            this.preSelectedBackupSets = server.Database.NewDatabaseSettings.BackupSets;

            // Source details are taken from the context here so the reload below can read the
            // header even if PrepareToShow has not run.
            sourceServer = context.SourceServer.Name;
            sourceUserName = context.SourceServer.Username;
            sourcePassword = context.SourceServer.Password;
            sourceAuthType = context.SourceServer.SqlAuthenticationType;

            this.GetBackupInfo(preSelectedBackupSets, true);
        }

        /// <summary>
        /// Runs the checks in order and returns false at the first failure: backup file, name,
        /// path, at least one checked set, and finally that all checked sets come from one
        /// database. For example, checked sets from databases A and A pass, while A and B fail.
        /// </summary>
        public bool ValidateEntry(bool quiet)
        {
            if (txtBackup.Text.Trim() == string.Empty)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZMissingNewDatabaseBackupFile);
                return false;
            }

            if (txtName.Text.Trim() == string.Empty)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZMissingNewDatabaseName);
                return false;
            }

            if (txtPath.Text.Trim() == string.Empty)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZMissingNewDatabasePath);
                return false;
            }

            if (this.GetSelectedBackupSets() == string.Empty)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZNoBackupSetsSelected);
                return false;
            }

            List<string> databaseNames = new List<string>();

            foreach (ListViewItem item in this.listViewBackupInfo.CheckedItems)
            {
                if (!databaseNames.Contains(((BackupHeaderItem)item.Tag).Database))
                {
                    databaseNames.Add(((BackupHeaderItem)item.Tag).Database);
                }
            }

            if (databaseNames.Count > 1)
            {
                if (!quiet)
                    Utils.ShowMessageBox(MessageResource.WZBackupSetFromDifferentDB);
                return false;
            }

            return true;
        }

        public void Reset()
        {
            this.ucSqlServer1.Reset();            
            this.txtBackup.Text = string.Empty;
            this.chkEmbeddedBackup.Checked = false;
            txtName.Text = string.Empty;
            txtPath.Text = string.Empty;
            preSelectedBackupSets = string.Empty;
            ClearBackupGrid();
        }

        /// <summary>
        /// The preselection is emptied before the PageNext event is raised.
        /// </summary>
        public void MoveNext()
        {
            this.preSelectedBackupSets = string.Empty;
            if (PageNext != null)
                PageNext(this, new PageNextEventArgs());
        }

        /// <summary>
        /// The preselection is emptied before the PageBack event is raised.
        /// </summary>
        public void MoveBack()
        {
            this.preSelectedBackupSets = string.Empty;
            if (PageBack != null)
                PageBack(this, new PageBackEventArgs());
        }

        /// <summary>
        /// Copies the connection details from the page registered as "SourceDatabase", which is
        /// cast to ucSourceDatabase. Discovered servers are copied only while this page's list is
        /// still null, so a list already filled is kept.
        /// </summary>
        public void PrepareToShow(WizardPageCollection pages)
        {
            PageHelper sourcePage;

            // get source server settings
            sourcePage = pages["SourceDatabase"];
            if (this.ucSqlServer1.DiscoveredServers == null)
            {
                ucSqlServer1.PrePopulateServers(((ucSourceDatabase)sourcePage.Page).DiscoveredServers);
            }
            sourceServer = ((ucSourceDatabase)sourcePage.Page).Server;
            sourceUserName = ((ucSourceDatabase)sourcePage.Page).Username;
            sourcePassword = ((ucSourceDatabase)sourcePage.Page).Password;
            sourceAuthType = ((ucSourceDatabase)sourcePage.Page).SqlAuthenticationType;
        }

        /// <summary>
        /// This page always leads to the page registered as "CustomScripts".
        /// </summary>
        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            return pages["CustomScripts"];
        }

        public string PageName
        {
            get
            {
                return "DestinationDatabaseCreateFromBackup";
            }
        }

        #endregion
    }
}
