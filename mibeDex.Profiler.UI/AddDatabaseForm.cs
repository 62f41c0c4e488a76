using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.Service;

namespace mibeDex.Profiler.UI
{
    public partial class AddDatabaseForm : BaseDialogForm
    {
        /// <summary>
        /// Server name given to the constructor. OnLoad copies it into the combo text so the dialog
        /// opens on that server. It stays empty when the parameterless constructor is used.
        /// </summary>
        String selectedServer = "";
        public AddDatabaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The database list is filled here, before OnLoad binds the server combo.
        /// </summary>
        public AddDatabaseForm(ISqlServerDto server):this()
        {
            selectedServer = server.ServerName;
            try
            {
                // Get databases of the selected server
                StringCollection databases = GetServerDatabases(server.ServerName);
                // Set databases resource of database list
                lbDatabases.DataSource = databases;
            }
            catch
            {
                Program.MainWindow.OutputMessage(String.Format(Properties.Resources.ServerConnectionFailed, server.ServerName), SeverityLevel.Error);
                Ixrovia.Common.LogUtils.Write(System.Diagnostics.TraceLevel.Error, String.Format(Properties.Resources.ServerConnectionFailed, server.ServerName));
            }
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Form.Load event.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        /// <remarks>Fill with available sql servers after form load.</remarks>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //Get profiler factory reference
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // Fill servers combo with available sql servers
            List<ISqlServerDto> servers = factory.GetServers();
            // Text is assigned after DataSource and DisplayMember so it selects the entry whose
            // ServerName matches. The DropDownList style lets the combo hold no free text.
            cmbServers.DataSource = servers;
            cmbServers.DisplayMember = "ServerName";
            // Select server displayed by tree node
            cmbServers.Text = selectedServer;
        }

        /// <summary>
        /// Fill databases list on refresh button click.
        /// </summary>
        /// <param name="sender">Refresh databases button</param>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        private void btnRefreshDatabases_Click(object sender, EventArgs e)
        {
            // The wait cursor is set on the main window, not on this dialog.
            Program.MainWindow.Cursor = Cursors.WaitCursor;
            try
            {
                // Get selected server name
                String serverName = cmbServers.Text;
                // Get databases of the selected server
                StringCollection databases = GetServerDatabases(serverName);
                // Set databases resource of database list
                this.lbDatabases.DataSource = databases;
            }
            catch
            {
                // Any exception while fetching is reported as a connection failure for the server
                // shown in the combo. The list keeps its previous contents.
                Program.MainWindow.OutputMessage(String.Format(Properties.Resources.ServerConnectionFailed, cmbServers.Text), SeverityLevel.Error);
                Ixrovia.Common.LogUtils.Write(System.Diagnostics.TraceLevel.Error, String.Format(Properties.Resources.ServerConnectionFailed, cmbServers.Text));
            }
            Program.MainWindow.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Add databases to the selected server
        /// </summary>
        /// <param name="sender">Ok button</param>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Declared outside the loop so the catch can name the database that was being added
            // when it failed.
            String databaseName = "";
            try
            {
                //Get profiler factory reference
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                //Get selected sql server object
                ISqlServerDto server = factory.GetServerDtoByName(cmbServers.Text);
                // Databases are added one at a time. A ProfilerException ends the loop, so earlier
                // databases stay added and later ones are skipped.
                foreach (Object item in lbDatabases.SelectedItems)
                {
                    databaseName = item.ToString();
                    AddDatabase(server, databaseName, factory);
                }
            }
            catch (ProfilerException ex)
            {
                Program.MainWindow.OutputMessage(String.Format(Properties.Resources.DatabaseAddFailed, databaseName), SeverityLevel.Error);
                Ixrovia.Common.LogUtils.Write(System.Diagnostics.TraceLevel.Error, String.Format(Properties.Resources.DatabaseAddFailed, databaseName), ex);
            }
            {
                // Get a list of expanded tree nodes before refresh
                List<TreeNode> nodeList = Program.MainWindow.Tree.GetTreeViewState();
                // Refresh tree
                Program.MainWindow.Tree.RefreshTree();
                // Expand actual
                Program.MainWindow.Tree.SetTreeViewState(nodeList);
                // Reached after the loop finishes or after a handled ProfilerException, once the
                // tree is rebuilt with its expanded nodes restored.
                this.Close();
            }
        }

        /// <summary>
        /// Adds one database unless the server already lists that name. The name comparison is
        /// exact and case-sensitive. A duplicate produces a warning instead of an add.
        /// </summary>
        private void AddDatabase(ISqlServerDto server, string databaseName, IProfilerFactory factory)
        {
            IDatabaseDto database = factory.CreateDatabase();
            database.Name = databaseName;
            bool isDatabaseExist = false;
            foreach (IDatabaseDto db in server.Databases)
            {
                if (db.Name == databaseName)
                {
                    isDatabaseExist = true;
                    Program.MainWindow.OutputMessage(String.Format(Properties.Resources.DatabaseExists, databaseName), SeverityLevel.Warning);
                    Program.MainWindow.statusBar.Text = Properties.Resources.DatabaseAddedSuccessfully;
                    break;
                }
            }
            if (!isDatabaseExist)
            {
                factory.AddDatabaseTo(server, database);
                Program.MainWindow.OutputMessage(Properties.Resources.DatabaseAddedSuccessfully, SeverityLevel.Info);
            }
        }

        /// <summary>
        /// Retrieve databases of the selected server 
        /// </summary>
        /// <param name="serverName">Server name string</param>
        /// <returns>Databases of the selected server</returns>
        /// <remarks>Uses profiler factory to retrieve databases</remarks>
        private StringCollection GetServerDatabases(String serverName)
        {
            //Get profiler factory reference
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // Create sql server object
            ISqlServerDto sqlserver = factory.CreateSqlServer();
            StringCollection resourceList = new StringCollection();
            // Get databases in server(s)
            resourceList = factory.GetServerDatabases(serverName);
            return resourceList;
        }
    }
}
