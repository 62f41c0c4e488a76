namespace mibeDex.Profiler.UI
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {            
            this.components = new System.ComponentModel.Container();
            TD.SandDock.DockContainer dockContainer1;
            TD.SandDock.DockContainer dockContainer2;
            TD.SandDock.DocumentContainer mainDockContainer;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dockBottom = new TD.SandDock.DockableWindow();
            this.txtOutput = new System.Windows.Forms.RichTextBox();
            this.sdockMainForm = new TD.SandDock.SandDockManager();
            this.dockLeft = new TD.SandDock.DockableWindow();
            this.tree = new mibeDex.Profiler.UI.ObjectTree.ObjectTree();
            this.tabTraces = new TD.SandDock.TabbedDocument();
            this.cTraces = new mibeDex.Profiler.UI.Traces();
            this.sBarMainForm = new TD.SandBar.SandBarManager(this.components);
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.mainMenu = new TD.SandBar.MenuBar();
            this.mnuWorkspace = new TD.SandBar.MenuBarItem();
            this.mniAddServer = new TD.SandBar.MenuButtonItem();
            this.mniAddDatabase = new TD.SandBar.MenuButtonItem();
            this.mnuRefresh = new TD.SandBar.MenuButtonItem();
            this.mnuExit = new TD.SandBar.MenuButtonItem();
            this.mnuTrace = new TD.SandBar.MenuBarItem();
            this.mnuAddTrace = new TD.SandBar.MenuButtonItem();
            this.mnuEditTrace = new TD.SandBar.MenuButtonItem();
            this.mnuRefreshTrace = new TD.SandBar.MenuButtonItem();
            this.mnuLoadData = new TD.SandBar.MenuButtonItem();
            this.mnuAddTraceDefinition = new TD.SandBar.MenuButtonItem();
            this.mnuEditTraceDefition = new TD.SandBar.MenuButtonItem();
            this.mnuEvents = new TD.SandBar.MenuButtonItem();
            this.mnuReports = new TD.SandBar.MenuBarItem();
            this.mnuViewTraceData = new TD.SandBar.MenuButtonItem();
            this.mnuQueryDatabase = new TD.SandBar.MenuButtonItem();
            this.mnuCustomQueryTemplates = new TD.SandBar.MenuButtonItem();
            this.mnuTools = new TD.SandBar.MenuBarItem();
            this.mniAppSettings = new TD.SandBar.MenuButtonItem();
            this.mnuHelp = new TD.SandBar.MenuBarItem();
            this.mnuHelpDoc = new TD.SandBar.MenuButtonItem();
            this.mnuAbout = new TD.SandBar.MenuButtonItem();
            this.toolBar1 = new TD.SandBar.ToolBar();
            this.btnAddSqlServer = new TD.SandBar.ButtonItem();
            this.btnAddDatabase = new TD.SandBar.ButtonItem();
            this.btnAddTrace = new TD.SandBar.ButtonItem();
            this.btnStartTrace = new TD.SandBar.ButtonItem();
            this.btnStopTrace = new TD.SandBar.ButtonItem();
            this.btnRefresh = new TD.SandBar.ButtonItem();
            this.btnLoadData = new TD.SandBar.ButtonItem();
            this.btnViewTraceData = new TD.SandBar.ButtonItem();
            this.btnQueryDatabase = new TD.SandBar.ButtonItem();
            this.statusBar1 = new TD.SandBar.StatusBar();
            this.statusBar = new TD.SandBar.StatusBarItem();
            this.lblTraceLastRun = new TD.SandBar.StatusBarItem();
            this.lblTraceLastRunValue = new TD.SandBar.StatusBarItem();
            this.lblTraceStatus = new TD.SandBar.StatusBarItem();
            this.lblTraceStatusValue = new TD.SandBar.StatusBarItem();
            this.mniEventCategories = new TD.SandBar.MenuButtonItem();
            dockContainer1 = new TD.SandDock.DockContainer();
            dockContainer2 = new TD.SandDock.DockContainer();
            mainDockContainer = new TD.SandDock.DocumentContainer();
            dockContainer1.SuspendLayout();
            this.dockBottom.SuspendLayout();
            dockContainer2.SuspendLayout();
            this.dockLeft.SuspendLayout();
            mainDockContainer.SuspendLayout();
            this.tabTraces.SuspendLayout();
            this.topSandBarDock.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockContainer1
            // 
            dockContainer1.Controls.Add(this.dockBottom);
            dockContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(792, 123, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(792, 123, new TD.SandDock.DockControl[] {
                        this.dockBottom}, this.dockBottom)});
            dockContainer1.Location = new System.Drawing.Point(0, 421);
            dockContainer1.Manager = this.sdockMainForm;
            dockContainer1.Name = "dockContainer1";
            dockContainer1.Size = new System.Drawing.Size(792, 127);
            dockContainer1.TabIndex = 10;
            // 
            // dockBottom
            // 
            this.dockBottom.AllowClose = false;
            this.dockBottom.AllowDockLeft = false;
            this.dockBottom.AllowDockRight = false;
            this.dockBottom.AllowDockTop = false;
            this.dockBottom.AllowFloat = false;
            this.dockBottom.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dockBottom.Controls.Add(this.txtOutput);
            this.dockBottom.Guid = new System.Guid("e1b9982d-9684-419a-8c20-7c89e1f0e06c");
            this.dockBottom.Location = new System.Drawing.Point(0, 20);
            this.dockBottom.Name = "dockBottom";
            this.dockBottom.Size = new System.Drawing.Size(792, 83);
            this.dockBottom.TabIndex = 0;
            this.dockBottom.Text = "Output";
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.White;
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.Location = new System.Drawing.Point(0, 0);
            this.txtOutput.MaxLength = 0;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(792, 83);
            this.txtOutput.TabIndex = 1;
            this.txtOutput.Text = "";
            // 
            // sdockMainForm
            // 
            this.sdockMainForm.DockSystemContainer = this;
            this.sdockMainForm.OwnerForm = this;
            this.sdockMainForm.ActiveTabbedDocumentChanged += new System.EventHandler(this.sdockMainForm_ActiveTabbedDocumentChanged);
            // 
            // dockContainer2
            // 
            dockContainer2.Controls.Add(this.dockLeft);
            dockContainer2.Dock = System.Windows.Forms.DockStyle.Left;
            dockContainer2.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 366, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(250, 366, new TD.SandDock.DockControl[] {
                        this.dockLeft}, this.dockLeft)});
            dockContainer2.Location = new System.Drawing.Point(0, 55);
            dockContainer2.Manager = this.sdockMainForm;
            dockContainer2.Name = "dockContainer2";
            dockContainer2.Size = new System.Drawing.Size(254, 366);
            dockContainer2.TabIndex = 11;
            // 
            // dockLeft
            // 
            this.dockLeft.AllowClose = false;
            this.dockLeft.AllowDockBottom = false;
            this.dockLeft.AllowDockRight = false;
            this.dockLeft.AllowDockTop = false;
            this.dockLeft.AllowFloat = false;
            this.dockLeft.Controls.Add(this.tree);
            this.dockLeft.Guid = new System.Guid("cb7ae88d-bf61-4d24-8dd3-e04041a736bf");
            this.dockLeft.Location = new System.Drawing.Point(0, 16);
            this.dockLeft.Name = "dockLeft";
            this.dockLeft.Size = new System.Drawing.Size(250, 326);
            this.dockLeft.TabIndex = 1;
            this.dockLeft.Text = "SQLServers";
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.FinishedLoading = null;
            this.tree.ImageIndex = 0;
            this.tree.LoadObjectsOnCreate = true;
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Name = "tree";
            this.tree.SelectedImageIndex = 0;
            this.tree.ShowContextMenu = true;
            this.tree.Size = new System.Drawing.Size(250, 326);
            this.tree.TabIndex = 0;
            // 
            // mainDockContainer
            // 
            mainDockContainer.Controls.Add(this.tabTraces);
            mainDockContainer.LayoutSystem = new TD.SandDock.SplitLayoutSystem(536, 364, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.DocumentLayoutSystem(536, 364, new TD.SandDock.DockControl[] {
                        this.tabTraces}, this.tabTraces)});
            mainDockContainer.Location = new System.Drawing.Point(254, 55);
            mainDockContainer.Manager = this.sdockMainForm;
            mainDockContainer.Name = "mainDockContainer";
            mainDockContainer.Size = new System.Drawing.Size(538, 366);
            mainDockContainer.TabIndex = 12;
            // 
            // tabTraces
            // 
            this.tabTraces.AllowClose = false;
            this.tabTraces.Controls.Add(this.cTraces);
            this.tabTraces.FloatingSize = new System.Drawing.Size(550, 400);
            this.tabTraces.Guid = new System.Guid("312e77ec-6477-40c0-a0dc-e5c59bc7da9f");
            this.tabTraces.Location = new System.Drawing.Point(1, 21);
            this.tabTraces.Name = "tabTraces";
            this.tabTraces.Size = new System.Drawing.Size(536, 344);
            this.tabTraces.TabIndex = 0;
            this.tabTraces.Text = "Traces";
            this.tabTraces.ToolTipText = "Trace list";            
            // 
            // cTraces
            // 
            this.cTraces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTraces.Location = new System.Drawing.Point(0, 0);
            this.cTraces.Name = "cTraces";
            this.cTraces.Size = new System.Drawing.Size(536, 344);
            this.cTraces.TabIndex = 0;            
            // 
            // sBarMainForm
            // 
            this.sBarMainForm.OwnerForm = this;
            this.sBarMainForm.Renderer = new TD.SandBar.WhidbeyRenderer();
            // 
            // leftSandBarDock
            // 
            this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandBarDock.Guid = new System.Guid("fd5087d6-e042-4547-986b-e4d9c8b6fe54");
            this.leftSandBarDock.Location = new System.Drawing.Point(0, 23);
            this.leftSandBarDock.Manager = this.sBarMainForm;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.leftSandBarDock.Size = new System.Drawing.Size(0, 525);
            this.leftSandBarDock.TabIndex = 5;
            // 
            // rightSandBarDock
            // 
            this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandBarDock.Guid = new System.Guid("7655fc4a-bae3-4d90-8b31-a9ea4b71476c");
            this.rightSandBarDock.Location = new System.Drawing.Point(792, 23);
            this.rightSandBarDock.Manager = this.sBarMainForm;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.rightSandBarDock.Size = new System.Drawing.Size(0, 525);
            this.rightSandBarDock.TabIndex = 6;
            // 
            // bottomSandBarDock
            // 
            this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandBarDock.Guid = new System.Guid("136e6c24-8c81-4fc5-a5a9-44d3669deee8");
            this.bottomSandBarDock.Location = new System.Drawing.Point(0, 548);
            this.bottomSandBarDock.Manager = this.sBarMainForm;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.bottomSandBarDock.Size = new System.Drawing.Size(792, 0);
            this.bottomSandBarDock.TabIndex = 7;
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.Controls.Add(this.mainMenu);
            this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandBarDock.Guid = new System.Guid("d00f37e8-f4c0-44d6-aba2-e0a588a36488");
            this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
            this.topSandBarDock.Manager = this.sBarMainForm;
            this.topSandBarDock.Name = "topSandBarDock";
            this.topSandBarDock.Size = new System.Drawing.Size(792, 23);
            this.topSandBarDock.TabIndex = 8;
            // 
            // mainMenu
            // 
            this.mainMenu.Guid = new System.Guid("6764bff4-bcf6-42bd-802d-4f47c060cf32");
            this.mainMenu.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuWorkspace,
            this.mnuTrace,
            this.mnuReports,
            this.mnuTools,
            this.mnuHelp});
            this.mainMenu.Location = new System.Drawing.Point(2, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.OwnerForm = this;
            this.mainMenu.Size = new System.Drawing.Size(790, 23);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "";
            // 
            // mnuWorkspace
            // 
            this.mnuWorkspace.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mniAddServer,
            this.mniAddDatabase,
            this.mnuRefresh,
            this.mnuExit});
            this.mnuWorkspace.Text = "&Workspace";
            // 
            // mniAddServer
            // 
            this.mniAddServer.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_sql_server16x163;
            this.mniAddServer.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mniAddServer.Text = "Add &Sql Server";
            this.mniAddServer.Activate += new System.EventHandler(this.mniAddServer_Activate);
            // 
            // mniAddDatabase
            // 
            this.mniAddDatabase.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_database16x162;
            this.mniAddDatabase.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.mniAddDatabase.Text = "Add &Database";
            this.mniAddDatabase.Activate += new System.EventHandler(this.mniAddDatabase_Activate);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.BeginGroup = true;
            this.mnuRefresh.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_refresh16x16;
            this.mnuRefresh.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.mnuRefresh.Text = "&Refresh";
            this.mnuRefresh.Activate += new System.EventHandler(this.mnuRefresh_Activate);
            // 
            // mnuExit
            // 
            this.mnuExit.BeginGroup = true;
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Activate += new System.EventHandler(this.mnuExit_Activate);
            // 
            // mnuTrace
            // 
            this.mnuTrace.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuAddTrace,
            this.mnuEditTrace,
            this.mnuRefreshTrace,
            this.mnuLoadData,
            this.mnuAddTraceDefinition,
            this.mnuEditTraceDefition,
            this.mnuEvents});
            this.mnuTrace.Text = "&Trace";
            // 
            // mnuAddTrace
            // 
            this.mnuAddTrace.Image = ((System.Drawing.Image)(resources.GetObject("mnuAddTrace.Image")));
            this.mnuAddTrace.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.mnuAddTrace.Text = "&Add Trace";
            this.mnuAddTrace.Activate += new System.EventHandler(this.mnuAddTrace_Activate);
            // 
            // mnuEditTrace
            // 
            this.mnuEditTrace.Enabled = false;
            this.mnuEditTrace.Text = "&Edit Trace";
            this.mnuEditTrace.Activate += new System.EventHandler(this.mnuEditTrace_Activate);
            // 
            // mnuRefreshTrace
            // 
            this.mnuRefreshTrace.BeginGroup = true;
            this.mnuRefreshTrace.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_refresh_trace_list16x16;
            this.mnuRefreshTrace.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.mnuRefreshTrace.Text = "&Refresh";
            this.mnuRefreshTrace.Activate += new System.EventHandler(this.mnuRefreshTrace_Activate);
            // 
            // mnuLoadData
            // 
            this.mnuLoadData.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_load_trace_data16x16;
            this.mnuLoadData.Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
            this.mnuLoadData.Text = "&Load Data";
            this.mnuLoadData.Activate += new System.EventHandler(this.mnuLoadData_Activate);
            // 
            // mnuAddTraceDefinition
            // 
            this.mnuAddTraceDefinition.BeginGroup = true;
            this.mnuAddTraceDefinition.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_eventdefinition16x16;
            this.mnuAddTraceDefinition.Text = "Add Event &Definition";
            this.mnuAddTraceDefinition.Activate += new System.EventHandler(this.mnuAddTraceDefinition_Activate);
            // 
            // mnuEditTraceDefition
            // 
            this.mnuEditTraceDefition.Enabled = false;
            this.mnuEditTraceDefition.Text = "Edit Event De&finition";
            this.mnuEditTraceDefition.Activate += new System.EventHandler(this.mnuEditTraceDefition_Activate);
            // 
            // mnuEvents
            // 
            this.mnuEvents.Text = "List Event Definitions";
            this.mnuEvents.Activate += new System.EventHandler(this.mnuEvents_Activate);
            // 
            // mnuReports
            // 
            this.mnuReports.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuViewTraceData,
            this.mnuQueryDatabase,
            this.mnuCustomQueryTemplates});
            this.mnuReports.Text = "&Reports";
            // 
            // mnuViewTraceData
            // 
            this.mnuViewTraceData.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_view_trace_data16x16;
            this.mnuViewTraceData.Text = "&View Trace Data";
            this.mnuViewTraceData.Activate += new System.EventHandler(this.mnuViewTraceData_Activate);
            // 
            // mnuQueryDatabase
            // 
            this.mnuQueryDatabase.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_query16x16;
            this.mnuQueryDatabase.Text = "&Query Database";
            this.mnuQueryDatabase.Activate += new System.EventHandler(this.mnuQueryDatabase_Activate);
            // 
            // mnuCustomQueryTemplates
            // 
            this.mnuCustomQueryTemplates.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_query16x16;
            this.mnuCustomQueryTemplates.Text = "&Custom Query Templates";
            this.mnuCustomQueryTemplates.Activate += new System.EventHandler(this.mnuCustomQueryTemplates_Activate);
            // 
            // mnuTools
            // 
            this.mnuTools.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mniEventCategories,
            this.mniAppSettings});
            this.mnuTools.MdiWindowList = true;
            this.mnuTools.Text = "&Tools";
            // 
            // mniAppSettings
            // 
            this.mniAppSettings.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_settings16x16;
            this.mniAppSettings.Text = "Settings";
            this.mniAppSettings.Activate += new System.EventHandler(this.mniAppSettings_Activate);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuHelpDoc,
            this.mnuAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpDoc
            // 
            this.mnuHelpDoc.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_help16x16;
            this.mnuHelpDoc.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.mnuHelpDoc.Text = "&Help";
            this.mnuHelpDoc.Activate += new System.EventHandler(this.mnuHelpDoc_Activate);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Activate += new System.EventHandler(this.mnuAbout_Activate);
            // 
            // toolBar1
            // 
            this.toolBar1.AllowDrop = true;
            this.toolBar1.Guid = new System.Guid("c3a13fce-9df6-4126-a834-a0d6bec4f99f");
            this.toolBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btnAddSqlServer,
            this.btnAddDatabase,
            this.btnAddTrace,
            this.btnStartTrace,
            this.btnStopTrace,
            this.btnRefresh,
            this.btnLoadData,
            this.btnViewTraceData,
            this.btnQueryDatabase});
            this.toolBar1.Location = new System.Drawing.Point(0, 23);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Size = new System.Drawing.Size(792, 32);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.Text = "toolBar1";
            // 
            // btnAddSqlServer
            // 
            this.btnAddSqlServer.IconSize = new System.Drawing.Size(32, 32);
            this.btnAddSqlServer.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_add_sql_server24x24;
            this.btnAddSqlServer.ToolTipText = "Add Sql Server";
            this.btnAddSqlServer.Activate += new System.EventHandler(this.btnAddSqlServer_Activate);
            // 
            // btnAddDatabase
            // 
            this.btnAddDatabase.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_add_database24x24;
            this.btnAddDatabase.ToolTipText = "Add Database";
            this.btnAddDatabase.Activate += new System.EventHandler(this.btnAddDatabase_Activate);
            // 
            // btnAddTrace
            // 
            this.btnAddTrace.BeginGroup = true;
            this.btnAddTrace.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_add_trace24x24;
            this.btnAddTrace.ToolTipText = "Add Trace";
            this.btnAddTrace.Activate += new System.EventHandler(this.btnAddTrace_Activate);
            // 
            // btnStartTrace
            // 
            this.btnStartTrace.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_start_trace_24;
            this.btnStartTrace.ToolTipText = "Start Trace";
            this.btnStartTrace.Activate += new System.EventHandler(this.btnStartTrace_Activate);
            // 
            // btnStopTrace
            // 
            this.btnStopTrace.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_stop_trace_24;
            this.btnStopTrace.ToolTipText = "Stop Trace";
            this.btnStopTrace.Activate += new System.EventHandler(this.btnStopTrace_Activate);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_refresh_trace_list24x24;
            this.btnRefresh.ToolTipText = "Refresh trace list";
            this.btnRefresh.Activate += new System.EventHandler(this.btnRefresh_Activate);
            // 
            // btnLoadData
            // 
            this.btnLoadData.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_loaddata24x24;
            this.btnLoadData.ToolTipText = "Load data for the selected trace";
            this.btnLoadData.Activate += new System.EventHandler(this.btnLoadData_Activate);
            // 
            // btnViewTraceData
            // 
            this.btnViewTraceData.BeginGroup = true;
            this.btnViewTraceData.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_view_trace_data24x24;
            this.btnViewTraceData.ToolTipText = "View Trace Data";
            this.btnViewTraceData.Activate += new System.EventHandler(this.btnViewTraceData_Activate);
            // 
            // btnQueryDatabase
            // 
            this.btnQueryDatabase.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_query_24x24;
            this.btnQueryDatabase.ToolTipText = "Query Database";
            this.btnQueryDatabase.Activate += new System.EventHandler(this.btnQueryDatabase_Activate);
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar1.Guid = new System.Guid("1eef6d16-eeb8-4916-9aa4-aa9eb637ef0a");
            this.statusBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.statusBar,
            this.lblTraceLastRun,
            this.lblTraceLastRunValue,
            this.lblTraceStatus,
            this.lblTraceStatusValue});
            this.statusBar1.Location = new System.Drawing.Point(0, 548);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.OwnerForm = this;
            this.statusBar1.Size = new System.Drawing.Size(792, 18);
            this.statusBar1.TabIndex = 9;
            this.statusBar1.Text = "statusBar1";
            // 
            // statusBar
            // 
            this.statusBar.ShowBorder = false;
            this.statusBar.Stretch = true;
            this.statusBar.Text = "mibeDex Profiler";
            // 
            // lblTraceLastRun
            // 
            this.lblTraceLastRun.MinimumSize = 75;
            this.lblTraceLastRun.ShowBorder = false;
            this.lblTraceLastRun.Text = "Trace last run: ";
            // 
            // lblTraceLastRunValue
            // 
            this.lblTraceLastRunValue.MinimumSize = 150;
            this.lblTraceLastRunValue.ShowBorder = false;
            this.lblTraceLastRunValue.Text = "";
            // 
            // lblTraceStatus
            // 
            this.lblTraceStatus.MinimumSize = 75;
            this.lblTraceStatus.ShowBorder = false;
            this.lblTraceStatus.Text = "Trace Status: ";
            // 
            // lblTraceStatusValue
            // 
            this.lblTraceStatusValue.ShowBorder = false;
            this.lblTraceStatusValue.Text = "";
            // 
            // mniEventCategories
            // 
            this.mniEventCategories.Text = "Categories";
            this.mniEventCategories.Activate += new System.EventHandler(this.mniEventCategories_Activate);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(mainDockContainer);
            this.Controls.Add(dockContainer2);            
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(dockContainer1);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Controls.Add(this.statusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mibeDex Profiler";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            dockContainer1.ResumeLayout(false);
            this.dockBottom.ResumeLayout(false);
            dockContainer2.ResumeLayout(false);
            this.dockLeft.ResumeLayout(false);
            mainDockContainer.ResumeLayout(false);
            this.tabTraces.ResumeLayout(false);
            this.topSandBarDock.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TD.SandDock.SandDockManager sdockMainForm;
        private TD.SandDock.DockableWindow dockBottom;
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        private TD.SandBar.SandBarManager sBarMainForm;
        private TD.SandBar.ToolBarContainer rightSandBarDock;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;
        private TD.SandBar.MenuBar mainMenu;
        private TD.SandBar.MenuBarItem mnuWorkspace;
        private TD.SandBar.MenuBarItem mnuTools;
        private TD.SandBar.MenuBarItem mnuHelp;
        private TD.SandBar.StatusBar statusBar1;
        private TD.SandBar.MenuButtonItem mniAddServer;
        private TD.SandBar.MenuButtonItem mniAddDatabase;
        private System.Windows.Forms.RichTextBox txtOutput;
        private TD.SandBar.MenuButtonItem mniAppSettings;
        private TD.SandBar.MenuBarItem mnuReports;
        private TD.SandBar.MenuButtonItem mnuRefresh;
        private TD.SandBar.MenuButtonItem mnuExit;
        private TD.SandBar.MenuBarItem mnuTrace;
        private TD.SandBar.MenuButtonItem mnuAddTrace;
        private TD.SandBar.MenuButtonItem mnuRefreshTrace;
        private TD.SandBar.MenuButtonItem mnuAddTraceDefinition;
        private TD.SandBar.MenuButtonItem mnuQueryDatabase;
        private TD.SandBar.MenuButtonItem mnuCustomQueryTemplates;
        private TD.SandBar.MenuButtonItem mnuHelpDoc;
        private TD.SandBar.MenuButtonItem mnuAbout;
        public TD.SandBar.StatusBarItem statusBar;
        public TD.SandBar.StatusBarItem lblTraceLastRunValue;
        public TD.SandBar.StatusBarItem lblTraceStatusValue;
        private TD.SandBar.StatusBarItem lblTraceLastRun;
        private TD.SandBar.StatusBarItem lblTraceStatus;
        private TD.SandBar.ToolBar toolBar1;
        private TD.SandBar.ButtonItem btnAddSqlServer;
        private TD.SandBar.ButtonItem btnAddDatabase;
        private TD.SandBar.ButtonItem btnAddTrace;
        private TD.SandBar.ButtonItem btnRefresh;
        private TD.SandBar.ButtonItem btnQueryDatabase;
        private TD.SandDock.DockableWindow dockLeft;
        private mibeDex.Profiler.UI.ObjectTree.ObjectTree tree;        
        private TD.SandDock.TabbedDocument tabTraces;
        private Traces cTraces;
        private TD.SandBar.MenuButtonItem mnuEvents;
        public TD.SandBar.ButtonItem btnStartTrace;
        public TD.SandBar.ButtonItem btnStopTrace;
        public TD.SandBar.ButtonItem btnLoadData;
        public TD.SandBar.ButtonItem btnViewTraceData;
        public TD.SandBar.MenuButtonItem mnuEditTrace;
        public TD.SandBar.MenuButtonItem mnuLoadData;
        public TD.SandBar.MenuButtonItem mnuEditTraceDefition;
        public TD.SandBar.MenuButtonItem mnuViewTraceData;
        private TD.SandBar.MenuButtonItem mniEventCategories;
    }
}
