/*
 * Shows the registered SQL servers as top-level nodes, with each server's databases as child
 * nodes, and offers a right-click menu to add, edit, remove and refresh them. RefreshTree fetches
 * the server list from the profiler factory into the servers field, and AddNodes rebuilds every
 * node from that field. A right mouse button selects the node under the cursor, PopupContext shows
 * only the menu items that fit that node's type, and the menu handlers either call the delegates a
 * host assigns or act through the factory and then change the tree. Node and menu icons are
 * indexes into an image list that is built in the same order as imageNames.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.UI.Properties;
using TD.SandBar;

namespace mibeDex.Profiler.UI.ObjectTree
{ 
    public class ObjectTree : TreeView
    {
        private IContainer components;
        /// <summary>
        /// Holds the last list RefreshTree fetched. It starts as an empty list and keeps its old
        /// contents when a fetch fails.
        /// </summary>
        private List<ISqlServerDto> servers;
        /// <summary>
        /// Order matters here. A name's position is both its index in the ImageList that
        /// InitializeImages fills and the value Array.IndexOf returns for node and menu icons, so
        /// adding or reordering names shifts every icon.
        /// </summary>
        private readonly string[] imageNames = new string[] { "SQLServer.bmp", "Database.bmp", "ServerAdd.bmp", "DatabaseAdd.bmp" };
        private SandBarManager sandBar;
        private ContextMenuBarItem treeContexMenu;
        private MenuBar mContextMenu;
        private MenuButtonItem mnuAddDatabase;
        private MenuButtonItem mnuAddSqlServer;
        private MenuButtonItem mnuRemoveDatabase;
        private MenuButtonItem mnuRemoveSqlServer;
        private MenuButtonItem mnuEditSqlServer;
        private MenuButtonItem mnuRefresh;

        /// <summary>
        /// Both default to true in the constructor. LoadObjectsOnCreate gates the first RefreshTree
        /// in OnCreateControl, and ShowContextMenu gates the right-click menu in
        /// ObjectTree_MouseDown.
        /// </summary>
        private bool loadObjectsOnCreate;
        private bool showContextMenu;

        /// <summary>
        /// AddDatabaseToServer calls AddDatabaseFunction when a node is selected and
        /// AddDatabaseFromAnyServerFunction when none is, with no null check on either, so a host
        /// assigns both before the Add Database item can be used. AddServerFunction is checked and
        /// may stay unset.
        /// </summary>
        public AddDatabaseDelegate AddDatabaseFunction;
        public AddDatabaseFromAnyServerDelegate AddDatabaseFromAnyServerFunction;
        public AddServerDelegate AddServerFunction;

        /// <summary>
        /// Called once after the load in OnCreateControl, whether or not that load succeeded.
        /// </summary>
        private AfterLoading finishedLoading;
        public AfterLoading FinishedLoading
        {
            get { return finishedLoading; }
            set { finishedLoading = value; }
        }

        public delegate void AfterLoading();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
                
            this.ResumeLayout(false);

        }

        public ObjectTree()
        {            
            loadObjectsOnCreate = true;
            showContextMenu = true;
            servers = new List<ISqlServerDto>();

            // Images are loaded first because InitializeContexMenu hands this.ImageList to the
            // menu bar; in the other order the menu bar would get no image list.
            InitializeImages();
            InitializeContexMenu();

            // Right-click handling lives in MouseDown, which picks the node under the cursor
            // before the menu is shown.
            this.MouseDown += new MouseEventHandler(ObjectTree_MouseDown);
        }

        [Description("Set this value to enable/disable loading workspace objects on load of the object")]
        public bool LoadObjectsOnCreate
        {
            get { return loadObjectsOnCreate; }
            set { loadObjectsOnCreate = value; }
        }

        [Description("Set this value to enable/disable context menu on the tree object")]
        public bool ShowContextMenu
        {
            get { return showContextMenu; }
            set { showContextMenu = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The load runs only at run time, not in the designer, and only when
            // LoadObjectsOnCreate is true. A failing load goes to the program-wide error handler
            // instead of stopping control creation.
            if (!DesignMode && loadObjectsOnCreate)
            {
                try
                {
                    RefreshTree();                
                }
                catch (Exception ex)
                {
                    Program.HandleUnhandledExceptions(ex);
                }
                if (FinishedLoading != null)
                {
                    FinishedLoading();
                }
                
            }

        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);

            EntityNode node = e.Node as EntityNode;
            if (node == null)
                return;

            // Switches to the collapsed icon that the node names. Array.IndexOf gives -1 for a
            // name missing from imageNames, and nodes that aren't EntityNode keep their icons.
            node.ImageIndex = Array.IndexOf(imageNames, node.ImageNameCollapsed);
            node.SelectedImageIndex = Array.IndexOf(imageNames, node.ImageNameCollapsed);
        }

        /// <summary>
        /// Builds the six menu items, wires each Click to its handler, and adds them to
        /// treeContexMenu in the order they appear in the menu. PopupContext later hides the items
        /// that don't fit the selection.
        /// </summary>
        private void InitializeContexMenu()
        {
            this.sandBar = new SandBarManager();

            this.mContextMenu = new MenuBar();
            this.treeContexMenu = new ContextMenuBarItem();
            
            this.SuspendLayout();

            // 
            // mnuAddSqlServer
            // 
            this.mnuAddSqlServer = new MenuButtonItem();
            // Menu icons reuse the tree's image indexes, which resolve through the ImageList set
            // on mContextMenu below.
            this.mnuAddSqlServer.ImageIndex = Array.IndexOf(imageNames, "ServerAdd.bmp");
            this.mnuAddSqlServer.Text = Resources.TreeResources.TreeResources.AddServer;            
            this.mnuAddSqlServer.BeginGroup = true;
            this.mnuAddSqlServer.Click += new EventHandler(AddServer);
            // 
            // mnuAddDatabase
            // 
            this.mnuAddDatabase = new MenuButtonItem();
            this.mnuAddDatabase.ImageIndex = Array.IndexOf(imageNames, "DatabaseAdd.bmp");
            this.mnuAddDatabase.Text = Resources.TreeResources.TreeResources.AddDatabase;
            this.mnuAddDatabase.Click += new EventHandler(AddDatabaseToServer);
            // 
            // mnuRemoveDatabase
            // 
            this.mnuRemoveDatabase = new MenuButtonItem();            
            this.mnuRemoveDatabase.Text = Resources.TreeResources.TreeResources.RemoveDatabase;
            this.mnuRemoveDatabase.BeginGroup = true;
            this.mnuRemoveDatabase.Click += new EventHandler(RemoveDatabase);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh = new MenuButtonItem();            
            this.mnuRefresh.Text = Resources.TreeResources.TreeResources.Refresh;
            this.mnuRefresh.BeginGroup = true;
            this.mnuRefresh.Click += new EventHandler(Refresh);
            // 
            // mnuRemoveSqlServer
            // 
            this.mnuRemoveSqlServer = new MenuButtonItem();            
            this.mnuRemoveSqlServer.Text = Resources.TreeResources.TreeResources.RemoveServer;
            this.mnuRemoveSqlServer.BeginGroup = true;
            this.mnuRemoveSqlServer.Click += new EventHandler(RemoveServer);
            // 
            // mnuEditSqlServer
            // 
            this.mnuEditSqlServer = new MenuButtonItem();
            this.mnuEditSqlServer.Text = Resources.TreeResources.TreeResources.EditServer;
            this.mnuEditSqlServer.BeginGroup = true;
            this.mnuEditSqlServer.Click += new EventHandler(EditServer);
            // 
            //  treeContextMenu
            // 
            this.treeContexMenu.Items.AddRange(new MenuButtonItem[]
            {this.mnuRemoveSqlServer,
             this.mnuEditSqlServer,
             this.mnuRemoveDatabase,
             this.mnuAddSqlServer,
             this.mnuAddDatabase,
             this.mnuRefresh});
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.Add(this.treeContexMenu);
            this.mContextMenu.Guid = new Guid("afe429b2-ae98-400f-90c3-81bbbeba62fd");
            this.mContextMenu.Location = new System.Drawing.Point(2, 0);
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new System.Drawing.Size(590, 24);
            this.mContextMenu.TabIndex = 0;
            // The bar itself stays hidden and is added to Controls only to host treeContexMenu,
            // which ObjectTree_MouseDown shows at the cursor.
            this.mContextMenu.Visible = false;
            this.mContextMenu.ImageList = this.ImageList;
            this.mContextMenu.Renderer = new Office2003Renderer();

            this.Controls.Add(this.mContextMenu);

            this.ResumeLayout(false);
        }
                
        private void Refresh(object sender, EventArgs e)
        {
            RefreshTree();
        }
        
        private void AddServer(object sender, EventArgs e)
        {
            if (AddServerFunction != null)
            {
                AddServerFunction();
            }
        }

        /// <summary>
        /// A selected database node's parent is its server, and a selected top-level node is cast
        /// to a server itself, so either selection adds the database to that server. With no
        /// selection, the host chooses the server.
        /// </summary>
        private void AddDatabaseToServer(object sender, EventArgs e)
        {
            if (SelectedNode != null)
            {
                SqlServerNode serverNode;
                if (SelectedNode.Parent != null)
                    serverNode = SelectedNode.Parent as SqlServerNode;
                else
                    serverNode = SelectedNode as SqlServerNode;

                AddDatabaseFunction(serverNode.Server);                
            }
            else
            {
                AddDatabaseFromAnyServerFunction();
            }
        }

        /// <summary>
        /// Removal is refused while any trace is defined on the server. The tree node is removed
        /// only after the factory reports success, so a thrown exception and a false result both
        /// leave the tree unchanged and print the same error to the main window.
        /// </summary>
        private void RemoveServer(object sender, EventArgs e)
        {
            SqlServerNode node = SelectedNode as SqlServerNode;
            bool removeSuccesfull = true;
            if (node != null)
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                List<ITraceDto> traces = factory.GetTracesForThisServer(node.Server);
                
                if (traces.Count == 0)
                {
                    try
                    {
                        removeSuccesfull = factory.RemoveSqlServer(node.Server);
                    }catch
                    {
                        Program.MainWindow.OutputMessage("Could not remove server: " + node.Text + " refer to the Profiler log file for details", SeverityLevel.Error);
                        return;
                    }

                    if (!removeSuccesfull)
                    {
                        Program.MainWindow.OutputMessage("Could not remove server: " + node.Text + " refer to the Profiler log file for details", SeverityLevel.Error); 
                        return;
                    }

                    SelectedNode.Remove();
                }
                else
                {
                    // Each trace name goes on its own tab-indented line; for traces A and B this
                    // gives newline, tab, A, newline, tab, B, and that text fills the placeholder
                    // in the resource message.
                    StringBuilder message = new StringBuilder();

                    foreach (ITraceDto trace in traces)
                    {
                        message.Append("\n");
                        message.Append("\t");
                        message.Append(trace.Name);
                    }


                    MessageBox.Show(String.Format(Properties.Resources.ServerCannotBeRemovedBecauseThereAreTracesDefinedOnThisServer, message.ToString()),
                                             Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void EditServer(object sender, EventArgs e)
        {
            SqlServerNode node = SelectedNode as SqlServerNode;
            if (node != null)
            {
                Program.MainWindow.EditSqlServer(node.Server);
            }
        }

        /// <summary>
        /// Only a database node under a server node can be removed, and only when no trace contains
        /// the database. The factory removal runs before the node is removed, so the tree follows
        /// the stored state.
        /// </summary>
        private void RemoveDatabase(object sender, EventArgs e)
        {
            DatabaseNode databaseNode = SelectedNode as DatabaseNode;
            if (databaseNode != null)
            {
                SqlServerNode serverNode = databaseNode.Parent as SqlServerNode;
                if (serverNode != null)
                {
                    IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                    List<ITraceDto> traces = factory.GetTracesForThisDatabase(databaseNode.Database);

                    if (traces.Count == 0)
                    {
                        factory.RemoveDatabaseFrom(serverNode.Server, databaseNode.Database);
                        databaseNode.Remove();
                    }
                    else
                    {
                        // Builds the trace list the same way RemoveServer does.
                        StringBuilder message = new StringBuilder();

                        foreach (ITraceDto trace in traces)
                        {
                            message.Append("\n");
                            message.Append("\t");
                            message.Append(trace.Name);
                        }


                        MessageBox.Show(String.Format(Properties.Resources.DatabaseCannotBeRemovedBecauseIsContainedInTraces, message.ToString()),
                                             Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

        }
                
        private void InitializeImages()
        {
            ImageList imageList = new ImageList();
            // Red pixels in the bitmaps are drawn as transparent.
            imageList.TransparentColor = Color.Red;
            imageList.ColorDepth = ColorDepth.Depth24Bit;

            Stream imageStream;
            Assembly assembly = Assembly.GetExecutingAssembly();
            for (int i = 0; i < imageNames.Length; i++)
            {
                // Each name is looked up as an embedded resource under Resources.Images. A name
                // with no resource is skipped with nothing put in its place, so every later image
                // then sits one index lower than its position in imageNames.
                imageStream = assembly.GetManifestResourceStream("mibeDex.Profiler.UI.Resources.Images." + imageNames[i]);
                if (imageStream != null)
                    imageList.Images.Add(Image.FromStream(imageStream));
            }

            ImageList = imageList;
        }
                
        /// <summary>
        /// Adds nodes from the servers field only and doesn't clear first. RefreshTree clears the
        /// tree before calling it, so a call on its own would add duplicates.
        /// </summary>
        private void AddNodes()
        {
            foreach (ISqlServerDto sqlServer in servers)
            {
                SqlServerNode serverNode = new SqlServerNode(sqlServer);
                serverNode.SelectedImageIndex = Array.IndexOf(imageNames, "SQLServer.bmp");
                serverNode.ImageIndex = Array.IndexOf(imageNames, "SQLServer.bmp");
                Nodes.Add(serverNode);

                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                foreach (IDatabaseDto databaseDto in sqlServer.Databases)
                {
                    DatabaseNode databaseNode = new DatabaseNode(databaseDto);
                    databaseNode.SelectedImageIndex = Array.IndexOf(imageNames, "Database.bmp");
                    databaseNode.ImageIndex = Array.IndexOf(imageNames, "Database.bmp");                    
                    serverNode.Nodes.Add(databaseNode);
                }
            }
        }
        
        public void RefreshTree()
        {            
            // Nodes are cleared before the fetch, and a failed fetch only logs a warning. AddNodes
            // then rebuilds from the last list that loaded, which is the empty list from the
            // constructor if no fetch has ever succeeded.
            Nodes.Clear();
            
            try
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                servers = profilerFactory.GetServers();
            }
            catch (Exception ex)
            {
                Program.MainWindow.OutputMessage(ex.Message, SeverityLevel.Warning);
            }
            
            AddNodes();
        }

        public List<TreeNode> GetTreeViewState()
        {
            // Holds the top-level node objects themselves, not copies. Their Text and IsExpanded
            // are what SetTreeViewState reads back.
            List<TreeNode> state = new List<TreeNode>();
            foreach (TreeNode node in Nodes)
            {
                state.Add(node);
            }

            return state;
        }

        /// <summary>
        /// Matches current top-level nodes to saved ones by Text, so it still works after
        /// RefreshTree has replaced the node objects; for example, a saved expanded node named SRV1
        /// expands the new SRV1. Only the first saved match counts, child nodes are left alone, and
        /// nothing is collapsed.
        /// </summary>
        public void SetTreeViewState(List<TreeNode> treeNodes)
        {
            foreach (TreeNode node in Nodes)
            {
                bool found = false;
                for (int i = 0; i < treeNodes.Count && !found; i++)
                {
                    if (node.Text == treeNodes[i].Text)
                    {
                        found = true;
                        if (treeNodes[i].IsExpanded)
                        {
                            node.Expand();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add Server, Add Database and Refresh always show. The remove and edit server items show
        /// only for a server node, and Remove Database only for a database node. With no selection,
        /// all three remove and edit items are hidden.
        /// </summary>
        private void PopupContext(object sender, EventArgs e)
        {
            if (SelectedNode != null)
            {
                mnuAddSqlServer.Visible = true;
                mnuAddDatabase.Visible = true;
                mnuRefresh.Visible = true;
                
                EntityNode node = (EntityNode)SelectedNode;

                SqlServerNode serverNode = node as SqlServerNode;
                DatabaseNode databaseNode = node as DatabaseNode;

                mnuRemoveSqlServer.Visible = serverNode != null;
                mnuEditSqlServer.Visible = serverNode != null;
                mnuRemoveDatabase.Visible = databaseNode != null;
            }
            else
            {
                mnuRefresh.Visible = true;
                mnuAddSqlServer.Visible = true;
                mnuAddDatabase.Visible = true;                
                mnuRemoveDatabase.Visible = false;
                mnuRemoveSqlServer.Visible = false;
                mnuEditSqlServer.Visible = false;
            }
        }

        private void ObjectTree_MouseDown(object sender, MouseEventArgs e)
        {                        
            // Any exception while selecting the node or showing the menu is dropped silently.
            try
            {
                if (e.Button == MouseButtons.Right && showContextMenu)
                {                    
                    // GetNodeAt returns null over empty space, so a right-click there clears the
                    // selection and PopupContext takes its no-selection branch.
                    TreeNode node = GetNodeAt(e.X, e.Y);
                    SelectedNode = node;
                    PopupContext(this, EventArgs.Empty);
                    treeContexMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
            catch 
            {            
            }
        }
        
    }
}
