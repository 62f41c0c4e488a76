/*
 * MainForm is the profiler's main window. Its menu and toolbar handlers either forward to the
 * docked Traces control cTraces, open modal dialogs, or wrap a new control in a closable tab
 * through AddTabPage. The sdockMainForm document manager is shared state: the active-document
 * handler enables or disables the edit menu items, and the Refresh*Tab methods walk its open
 * documents to refresh matching controls. OutputMessage can be called from any thread because it
 * marshals itself onto the UI thread before writing colored text to the output pane. The Office
 * 2003 renderers are static, so every form reads the same pair, and OnDivilStyleChanged replaces
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TD.SandBar;
using TD.SandDock;
using TD.SandDock.Rendering;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.UI.ObjectTree;
using System.Timers;

namespace mibeDex.Profiler.UI
{
    public partial class MainForm : Form
    {        
        ///<summary>
        /// Fired when theme has changed
        ///</summary>
        public static event StyleChangedEventHandler DivilStyleChanged;
               
        /// <summary>
        /// Has the same signature as OutputMessage(string, SeverityLevel), so OutputMessage can
        /// pass itself to Control.Invoke when it is called off the UI thread.
        /// </summary>
        public delegate void OutputMessageDelegate(string message, SeverityLevel level);

        /// <summary>
        /// Static, so one renderer is shared by every form that reads SandBarRenderer. It starts as
        /// Office 2003 and is replaced only through the property setter.
        /// </summary>
        private static OfficeRendererBase sandBarRenderer = new TD.SandBar.Office2003Renderer();
        /// <summary>
        /// Shares the same static lifetime as sandBarRenderer, but for the docking windows rather
        /// than the menus and toolbars.
        /// </summary>
        private static TD.SandDock.Rendering.RendererBase sandDockRenderer = new TD.SandDock.Rendering.Office2003Renderer();

        public MainForm()
        {
            // This must run first, because the tree field is created here and
            // InitializeTreeControl dereferences it.
            InitializeComponent();            

            InitializeTreeControl();
        }

        private void InitializeTreeControl()
        {
            // Lets the object tree's own commands open the same add-database and add-server
            // dialogs as the main menu. Method-group conversion picks the AddDatabase overload
            // whose parameters match each delegate type.
            tree.AddDatabaseFunction = new AddDatabaseDelegate(AddDatabase);
            tree.AddServerFunction = new AddServerDelegate(AddSqlServer);
            tree.AddDatabaseFromAnyServerFunction = new AddDatabaseFromAnyServerDelegate(AddDatabase);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The output pane starts collapsed. Setting this after base.OnLoad means the docking
            // layout has already been created.
            dockBottom.Collapsed = true;
        }            

        #region Left menu event handlers
        #region File Menu
        private void mniAddServer_Activate(object sender, EventArgs e)
        {
            AddSqlServer();
        }        

        private void mniAddDatabase_Activate(object sender, EventArgs e)
        {
            AddDatabase();
        }         
        #endregion                          
        #endregion

        private void OnDivilStyleChanged(StyleChangedEventArgs e)
        {
            // The shared static renderers are swapped only when at least one handler is attached.
            // The handlers are then called with this form as sender.
            if (DivilStyleChanged != null)
            {
                // set the static properties
                SandDockRenderer = e.SandDockRenderer;
                SandBarRenderer = e.MenuRenderer;

                // call the delegate
                DivilStyleChanged(this, e);
            }
        }

        private void mniAppSettings_Activate(object sender, EventArgs e)
        {
            AppSettingsForm frmOptions = new AppSettingsForm();
            frmOptions.ShowDialog(this);
        }

        private void mniEventCategories_Activate(object sender, EventArgs e)
        {
            Categories categoriesControl = new Categories();
            AddTabPage(categoriesControl, "Categories");
        }             

        #region Context menu event handlers
        private void mnuRefresh_Activate(object sender, EventArgs e)
        {
            Tree.RefreshTree();
        }

        private void mnuExit_Activate(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void mnuAddTrace_Activate(object sender, EventArgs e)
        {
            AddTrace();
        }

        private void mnuEditTrace_Activate(object sender, EventArgs e)
        {
            // Opens the trace editor on the trace selected in the main Traces control. It uses
            // ShowDialog without an owner, unlike AddTrace.
            DefineTrace frmDefineTrace = new DefineTrace(cTraces.CurrentTrace);
            frmDefineTrace.ShowDialog();
        }

        private void mnuEditTraceDefition_Activate(object sender, EventArgs e)
        {
            // This item is enabled only while an Events document is active, as set in
            // sdockMainForm_ActiveTabbedDocumentChanged. The type test still guards the cast
            // before forwarding to that control's edit handler.
            if (sdockMainForm.ActiveTabbedDocument.ActiveControl is Events)
                ((Events)sdockMainForm.ActiveTabbedDocument.ActiveControl).mniEditTrace_Activate(sender, e);
        }

        private void mnuRefreshTrace_Activate(object sender, EventArgs e)
        {
            cTraces.RefreshTraceList();
        }

        private void mnuLoadData_Activate(object sender, EventArgs e)
        {
            cTraces.mniLoadTraceData_Activate(sender, e);
        }

        private void mnuAddTraceDefinition_Activate(object sender, EventArgs e)
        {
            AddTraceDefinition();
        }

        #endregion

        #region Toolbar event handlers
        private void btnAddSqlServer_Activate(object sender, EventArgs e)
        {
            AddSqlServer();
        }

        private void btnAddDatabase_Activate(object sender, EventArgs e)
        {
            AddDatabase();
        }

        private void btnAddTrace_Activate(object sender, EventArgs e)
        {
            AddTrace();
        }

        private void btnRefresh_Activate(object sender, EventArgs e)
        {
            cTraces.mniRefresh_Activate(sender, e);
        }

        private void btnLoadData_Activate(object sender, EventArgs e)
        {
            cTraces.mniLoadTraceData_Activate(sender, e);
        }

        private void mnuViewTraceData_Activate(object sender, EventArgs e)
        {
            OpenTraceData();
        }

        private void btnViewTraceData_Activate(object sender, EventArgs e)
        {
            // Unlike the menu item, the toolbar button always uses the main Traces control's
            // current trace, whichever tab is active.
            OpenTraceData(cTraces.CurrentTrace);
        }

        private void btnStartTrace_Activate(object sender, EventArgs e)
        {
            // Starting and stopping run through the Traces control's own context-menu handlers, so
            // both paths share one behavior.
            cTraces.itmStartTrace_Click(sender, e);
        }

        private void btnStopTrace_Activate(object sender, EventArgs e)
        {
            cTraces.itmStopTrace_Click(sender, e);
        }

        private void mnuEvents_Activate(object sender, EventArgs e)
        {
            Events eventDisplayBox = new Events();
            AddTabPage(eventDisplayBox, "Event Definitions");
        }

        private void mnuQueryDatabase_Activate(object sender, EventArgs e)
        {
            QueryTraceData cc = new QueryTraceData();
            // The new control's Tag supplies the tab caption, so the control must set Tag before
            // this line or ToString will fail on null.
            AddTabPage(cc, cc.Tag.ToString());
        }

        private void mnuCustomQueryTemplates_Activate(object sender, EventArgs e)
        {
            CustomQueryTemplate cc = new CustomQueryTemplate();
            AddTabPage(cc, cc.Tag.ToString());
        }

        private void btnQueryDatabase_Activate(object sender, EventArgs e)
        {
            // Reuses the menu handler, so the toolbar button and the menu item open identical
            // query tabs.
            mnuQueryDatabase_Activate(sender, e);
        }

        #endregion

        #region Help
        private void mnuAbout_Activate(object sender, EventArgs e)
        {
            AboutBox frmAboutBox = new AboutBox();
            frmAboutBox.ShowDialog();
        }
        #endregion   

        public void sdockMainForm_ActiveTabbedDocumentChanged(object sender, EventArgs e)
        {
            // Both edit items are reset first, so a tab switch never leaves an item enabled from
            // the previous document. When no document is active, both stay disabled.
            mnuEditTrace.Enabled = false;
            mnuEditTraceDefition.Enabled = false;

            if (sdockMainForm.ActiveTabbedDocument == null)
                return;

            if (sdockMainForm.ActiveTabbedDocument.ActiveControl is Traces)
            {
                // For a Traces document, enabling the trace-related items is left to the Traces
                // control itself.
                cTraces.ToggleMenuItems();                
            }
            else if (sdockMainForm.ActiveTabbedDocument.ActiveControl is Events)
            {
                mnuEditTraceDefition.Enabled = true;
            }             
        }        

        #region Helper Methods        

        void Workspace_WriteToOutput(object sender, WriteToOutputEventArgs e)
        {
            this.OutputMessage(e.OutputMessage, e.SeverityLevel);
        }

        private void docContainer_Closing(object sender, DockControlClosingEventArgs e)
        {
        }        

        private void AddDatabase(ISqlServerDto server)
        {            
            AddDatabaseForm addDatabaseForm = new AddDatabaseForm(server);
            addDatabaseForm.ShowDialog(this);
        }

        private void AddDatabase()
        {
            AddDatabaseForm addDatabaseForm = new AddDatabaseForm();
            addDatabaseForm.ShowDialog(this);
        }

        private void AddSqlServer()
        {            
            DialogResult dr = DialogResult.None;

            int daysLeft;
            
            // If Program.IsExpired returns true, the user is limited to the allowed number of
            // servers. For example, with 3 servers stored and an allowed count of 3, the license
            // dialog opens and reopens until the count condition changes or the user cancels.
            if (Program.IsExpired(out daysLeft))
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();                
                List<ISqlServerDto> servers = factory.GetServers();

                string count;

                // The server list is read once before the loop, so only a change in the allowed
                // count returned by GetNumberOfAllowedServers can end the loop without a Cancel.
                while (servers.Count >= Program.GetNumberOfAllowedServers(out count) && dr != DialogResult.Cancel)
                {
                    LicenseForm frmLicense = new LicenseForm(false);
                    dr = frmLicense.ShowDialog();                                       
                }
            }

            // dr stays None when the check is skipped, so the add-server dialog opens. Only a
            // Cancel from the license dialog prevents it.
            if (dr != DialogResult.Cancel)
            {
                AddServerForm addServerForm = new AddServerForm();
                addServerForm.ShowDialog(this);
            }
        }

        public void EditSqlServer(ISqlServerDto editingServer)
        {            
            AddServerForm addServerForm = new AddServerForm(editingServer);
            addServerForm.ShowDialog(this);
        }

        /// <summary>
        /// Writes messages to the system messages output pane
        /// </summary>
        /// <param name="ex">Exception to be written to the output window</param>
        public void OutputMessage(Exception ex)
        {
            // Only the exception's Message is written, always at Error severity; the stack trace
            // and inner exceptions are dropped.
            string message = ex.Message;

            OutputMessage(message, SeverityLevel.Error);            
        }

        /// <summary>
        /// Writes messages to the system messages output pane
        /// </summary>
        /// <param name="message">The message to be written to the output window</param>
        /// <param name="level">The severity level of the message</param>
        /// <remarks>This method is thread safe</remarks>
        public void OutputMessage(string message, SeverityLevel level)
        {           
            // Called from a worker thread, the method calls itself synchronously on the UI thread
            // through Invoke and then takes the else branch.
            if (this.InvokeRequired)
            {
                OutputMessageDelegate outputMessageDelegate = OutputMessage;
                Invoke(outputMessageDelegate, new object[] { message, level });
            }
            else
            {
                // The old text length marks where the new message begins. For example, with 10
                // characters already present and the message "abc", characters 10 to 12 are
                // selected and colored, and the trailing newline is left uncolored.
                int insertLocation = txtOutput.Text.Length;
                txtOutput.AppendText(message);
                txtOutput.AppendText(Environment.NewLine);
                txtOutput.SelectionStart = insertLocation;
                txtOutput.SelectionLength = message.Length;
                switch (level)
                {
                    case SeverityLevel.Verbose:
                    case SeverityLevel.Info:
                        txtOutput.SelectionColor = Color.Black;
                        break;
                    case SeverityLevel.Warning:
                        txtOutput.SelectionColor = Color.DarkRed;
                        break;
                    case SeverityLevel.Error:
                        txtOutput.SelectionColor = Color.Red;
                        break;
                    // Any other level keeps whatever selection color the box already has.
                    default:
                        break;
                }
                // Focus is taken and the caret moved to the end so ScrollToCaret brings the newest
                // line into view.
                txtOutput.Focus();
                txtOutput.SelectionStart = txtOutput.Text.Length;
                txtOutput.ScrollToCaret();
            }
        }

        public void AddTabPage(Control control, string caption)
        {
            TabbedDocument tabbedDoc = new TabbedDocument();
            control.Dock = DockStyle.Fill;
            tabbedDoc.Controls.Add(control);
            tabbedDoc.Text = caption;
            tabbedDoc.Manager = sdockMainForm;
            // Closing the tab disposes the hosted control, so each call needs a fresh control
            // instance.
            tabbedDoc.CloseAction = DockControlCloseAction.Dispose;
            tabbedDoc.ToolTipText = caption;
            // Opens the new document and activates it, which raises ActiveTabbedDocumentChanged
            // and updates the menu state.
            tabbedDoc.Open(WindowOpenMethod.OnScreenActivate);            
        }

        public void RefreshTracesTab()
        {
            foreach (DockControl documents in sdockMainForm.Documents)
            {
                // Only the first child of each document is checked; the as cast skips documents
                // that host any other control type.
                Traces t = documents.Controls[0] as Traces;
                if (t != null)
                    t.RefreshTraceList();
            }
        }

        public void RefreshEventCategoriesTab()
        {
            foreach (DockControl documents in sdockMainForm.Documents)
            {
                Categories t = documents.Controls[0] as Categories;
                if (t != null)
                    t.RefreshCategoriesList();
            }
        }

        internal void OpenTraceData(ITraceDto iTraceDto)
        {
            TraceData traceData = new TraceData(iTraceDto);
            // The resource string is a format pattern that receives the trace name.
            AddTabPage(traceData, string.Format(mibeDex.Profiler.UI.Properties.Resources.TraceData, iTraceDto.Name));
        }

        internal void OpenTraceData()
        {
            // With no active document, the main Traces control's selection is used. With an active
            // Traces document, that document's selection is used. Otherwise an empty TraceData tab
            // opens with the generic caption.
            if (sdockMainForm.ActiveTabbedDocument == null)
            {
                OpenTraceData(cTraces.CurrentTrace);
            }
            else if (sdockMainForm.ActiveTabbedDocument.ActiveControl is Traces)
            {
                Traces currTraces = (Traces)sdockMainForm.ActiveTabbedDocument.ActiveControl;
                OpenTraceData(currTraces.CurrentTrace);
            }
            else
            {
                TraceData traceData = new TraceData();
                AddTabPage(traceData, mibeDex.Profiler.UI.Properties.Resources.ViewTraceData);
            }
        }

        internal void FilterTraceData(ITraceDto iTraceDto)
        {
            TraceData traceData = new TraceData(iTraceDto);
            // Unlike OpenTraceData, this uses the bare trace name as the caption, without the
            // resource format.
            AddTabPage(traceData, iTraceDto.Name);
        }
        
        internal void AddTraceDefinition()
        {
            DefineEventForm frmDefineEvent = new DefineEventForm();
            frmDefineEvent.ShowDialog(this);
        }

        internal void AddTrace()
        {
            DefineTrace frmDefineTrace = new DefineTrace();
            frmDefineTrace.ShowDialog(this);
        }       
        #endregion        

        public ObjectTree.ObjectTree Tree
        {
            get { return tree; }
        }

        public static OfficeRendererBase SandBarRenderer
        {
            get { return sandBarRenderer; }
            set { sandBarRenderer = value; }
        }

        public static TD.SandDock.Rendering.RendererBase SandDockRenderer
        {
            get { return sandDockRenderer; }
            set { sandDockRenderer = value; }
        }

        internal void RefreshEventsTab()
        {
            foreach (DockControl documents in sdockMainForm.Documents)
            {
                Events t = documents.Controls[0] as Events;
                if (t != null)
                    t.RefreshEventsList();
            }
        }

        private void mnuHelpDoc_Activate(object sender, EventArgs e)
        {
            Process helpProcess = new Process();
            // The help file is named without a directory, so it is resolved relative to the
            // process's working directory.
            helpProcess.StartInfo.FileName = "mibeDex Profiler.chm";

            helpProcess.Start();
        }        
    }
}
