/*
 * Shows an Oracle data-compare script container as a set of tabbed script viewers beside an
 * actions panel, inside a split container. The constructor builds the split container, the tab
 * control and the actions panel, then wires the panel's events. LoadScript discards the previous
 * script and its tabs, then creates tabs only for the parts the container holds: pre-sync, sync
 * and post-sync. The viewer fields stay null until their tab exists and go back to null on
 * DisposeScript, so most members check them first. Search and SaveScript reach the viewer of the
 * selected tab through its Tag key, and option and log requests from any viewer or the panel open
 * the same two dialogs.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using System.ComponentModel;
using System.Drawing;

namespace mibeDex.DataCompare.Oracle.UI
{
    public class ScriptUserControl : UserControl, IRibbonScriptControl
    {
        /// <summary>
        /// Width in pixels given to Panel2 of the split container, which hosts the actions panel.
        /// </summary>
        private const int ACTION_PANEL_WIDTH = 300;

        /// <summary>
        /// Keys stored as each tab's Tag (and used as its name); Search and SaveScript switch on
        /// these to find the matching viewer.
        /// </summary>
        private const string PRE_SYNC_1_PAGE_KEY = "PreSync1";
        private const string PRE_SYNC_2_PAGE_KEY = "PreSync2";
        private const string SYNC_PAGE_KEY = "Sync";
        private const string POST_SYNC_PAGE_KEY = "PostSync";

        private StyledSplitContainerAdv splitContainer;

        /// <summary>
        /// The four viewers are created per loaded script and reset to null by DisposeScript, so a
        /// null field means that tab does not exist.
        /// </summary>
        private OracleScriptViewer scriptViewer;
        private OracleScriptViewer preScript1Viewer;
        private OracleScriptViewer preScript2Viewer;
        private OracleScriptViewer postScriptViewer;
        private ScriptActionsUserControl scriptActions;

        private OracleDataCompare comparer;
        private OracleDatabase targetDatabase;

        /// <summary>
        /// Script currently shown; it is disposed by DisposeScript before LoadScript replaces it,
        /// and read by the log dialog.
        /// </summary>
        private ScriptContainer script;
        private TabControl tabControl;
        /// <summary>
        /// Tracks whether execution is turned off, so that DisableExecution and EnableExecution
        /// each act only on a real change of state.
        /// </summary>
        private bool disabled;

        public ScriptUserControl(OracleDataCompare comparer, OracleDatabase targetDatabase)
        {
            // The order matters: Init must create the split container and tab control before
            // CompleteLayout places them, and CompleteLayout creates scriptActions, which
            // AttachEventHandlers then subscribes to.
            InitializeComponent();
            this.comparer = comparer;
            this.targetDatabase = targetDatabase;

            Init();
            CompleteLayout();
            AttachEventHandlers();
        }

        /// <summary>
        /// Creates the containers that the later layout steps use; the viewers start as null
        /// because no script is loaded yet.
        /// </summary>
        private void Init()
        {
            splitContainer = new StyledSplitContainerAdv();
            splitContainer.BackColor = Color.White;
            splitContainer.Panel1.BackColor = Color.White;
            tabControl = new TabControl();
            disabled = false;

            preScript1Viewer = null;
            preScript2Viewer = null;
            scriptViewer = null;
            postScriptViewer = null;
        }

        /// <summary>
        /// Appends a new tab page, and because Add appends, the page at Count - 1 is the one just
        /// created. The key is also copied into Tag, which routes searches and saves. The hosted
        /// control is docked to fill the page.
        /// </summary>
        private void AddTabPage(string key, string text, Control userControl)
        {
            tabControl.TabPages.Add(key, text);

            int tabIndex = tabControl.TabPages.Count - 1;
            tabControl.TabPages[tabIndex].Tag = key;
            tabControl.TabPages[tabIndex].Padding = new Padding(5);
            tabControl.TabPages[tabIndex].BackColor = Color.White;
            tabControl.TabPages[tabIndex].BorderStyle = BorderStyle.None;
            tabControl.TabPages[tabIndex].Controls.Add(userControl);
            userControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Adds the split container to this control, fills it, and sets the width of the panel that
        /// holds the actions panel.
        /// </summary>
        private void InitSplitContainer()
        {
            splitContainer.Orientation = Orientation.Horizontal;
            Controls.Add(splitContainer);
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel2.Width = ACTION_PANEL_WIDTH;
        }

        /// <summary>
        /// Wraps the tab control in a padded panel so that a 5-pixel margin surrounds the tabs
        /// inside Panel1.
        /// </summary>
        private void InitTabControl()
        {
            Panel panel = new Panel();
            panel.Padding = new Padding(5);
            splitContainer.Panel1.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            panel.Controls.Add(tabControl);
            tabControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Only the actions panel is wired here; viewer events are wired when each viewer is
        /// created during LoadScript.
        /// </summary>
        private void AttachEventHandlers()
        {
            scriptActions.SaveRequested += new EventHandler(scriptActions_SaveRequested);
            scriptActions.OptionsRequested += new EventHandler(scriptActions_OptionsRequested);
            scriptActions.ExecuteRequested += new EventHandler(scriptActions_ExecuteRequested);
            scriptActions.LogRequested += new EventHandler(scriptActions_LogRequested);
        }

        /// <summary>
        /// Creates both pre-sync tabs together; LoadPreSyncScripts then fills them from the first
        /// and second pre-data scripts.
        /// </summary>
        private void InitPreSyncControl()
        {
            preScript1Viewer = new OracleScriptViewer();
            preScript1Viewer.ScriptingOptionsRequested += preScript1Viewer_ScriptingOptionsRequested;
            preScript1Viewer.LogRequested += preScript1Viewer_LogRequested;
            AddTabPage(PRE_SYNC_1_PAGE_KEY, "Pre-Synchronization Script (1)", preScript1Viewer);

            preScript2Viewer = new OracleScriptViewer();
            preScript2Viewer.ScriptingOptionsRequested += preScript2Viewer_ScriptingOptionsRequested;
            preScript2Viewer.LogRequested += preScript2Viewer_LogRequested;
            AddTabPage(PRE_SYNC_2_PAGE_KEY, "Pre-Synchronization Script (2)", preScript2Viewer);
        }

        private void InitSyncControl()
        {
            scriptViewer = new OracleScriptViewer();
            scriptViewer.ScriptingOptionsRequested += scriptViewer_ScriptingOptionsRequested;
            scriptViewer.LogRequested += scriptViewer_LogRequested;
            AddTabPage(SYNC_PAGE_KEY, "Synchronization Script", scriptViewer);
        }

        private void InitPostSyncControl()
        {
            postScriptViewer = new OracleScriptViewer();
            postScriptViewer.ScriptingOptionsRequested += postScriptViewer_ScriptingOptionsRequested;
            postScriptViewer.LogRequested += postScriptViewer_LogRequested;
            AddTabPage(POST_SYNC_PAGE_KEY, "Post-Synchronization Script", postScriptViewer);
        }

        /// <summary>
        /// The actions panel gets the target database name and schema filter and is docked into
        /// Panel2.
        /// </summary>
        private void InitActionControl()
        {
            scriptActions = new ScriptActionsUserControl(targetDatabase.Name,targetDatabase.SchemaFilter);
            splitContainer.Panel2.Controls.Add(scriptActions);
            scriptActions.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Layout is suspended while the three parts are added, and then applied once in a single
        /// pass.
        /// </summary>
        private void CompleteLayout()
        {
            this.SuspendLayout();
            InitSplitContainer();
            InitTabControl();
            InitActionControl();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Turns the existing viewers and the actions panel on or off. Viewers not yet created are
        /// skipped, and scriptActions always exists once the constructor has run.
        /// </summary>
        private void ToggleStatus(bool enabled)
        {
            if (preScript1Viewer != null) 
            { 
                preScript1Viewer.ToggleStatus(enabled);
            }
            if (preScript2Viewer != null)
            {
                preScript2Viewer.ToggleStatus(enabled);
            }
            if (scriptViewer != null)
            {
                scriptViewer.ToggleStatus(enabled);
            }
            if (postScriptViewer != null)
            {
                postScriptViewer.ToggleStatus(enabled);
            }

            scriptActions.ToggleStatus(enabled);
        }

        /// <summary>
        /// The 'as' cast passes null to the form when the comparer's options object is not an
        /// OracleDataCompareOptions.
        /// </summary>
        private void ViewScriptingOptionsInternal()
        {
            var form = new ComparisonOptionsForm(comparer.Options as OracleDataCompareOptions, 0);
            form.ShowDialog();
        }

        /// <summary>
        /// Shows a modal dialog with the logs from the currently loaded script container.
        /// </summary>
        private void ViewScriptLogInternal()
        {
            var form = new ScriptLogForm();
            
            form.LoadLogs(script.GetLogs());

            form.ShowDialog();
        }

        /// <summary>
        /// The delegate is copied into a local first, so a subscriber that detaches between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        private void OnExecuteRequested()
        {
            EventHandler handler = ExecuteRequested;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// A container with no pre-data scripts gets no pre-sync tabs. Otherwise both tabs are
        /// created, and their indices are 0 and 1 because this runs first in LoadScript.
        /// </summary>
        private void LoadPreSyncScripts(ScriptContainer script)
        {
            if (script.PreDataScripts.Count == 0)
            {
                return;
            }

            InitPreSyncControl();

            preScript1Viewer.LoadScript(script.PreDataScripts[0]);
            preScript2Viewer.LoadScript(script.PreDataScripts[1]);
        }

        /// <summary>
        /// The post-sync tab is added only when post-data scripts exist, and it shows the first
        /// one.
        /// </summary>
        private void LoadPostSyncScript(ScriptContainer script)
        {
            if (script.PostDataScripts.Count == 0)
            {
                return;
            }

            InitPostSyncControl();

            postScriptViewer.LoadScript(script.PostDataScripts[0]);
        }

        /// <summary>
        /// The sync tab is always created, and its viewer receives the whole container, not a
        /// single entry.
        /// </summary>
        private void LoadSyncScript(ScriptContainer script)
        {
            InitSyncControl();
            scriptViewer.LoadScript(script);
        }

        /// <summary>
        /// Every handler below forwards to the shared internal method, so the actions panel and
        /// every viewer behave the same way.
        /// </summary>
        private void scriptActions_SaveRequested(object sender, EventArgs e)
        {
            SaveScript();
        }

        private void scriptActions_OptionsRequested(object sender, EventArgs e)
        {
            ViewScriptingOptionsInternal(); 
        }

        private void scriptActions_ExecuteRequested(object sender, EventArgs e)
        {
            OnExecuteRequested();
        }

        private void scriptActions_LogRequested(object sender, EventArgs e)
        {
            ViewScriptLogInternal(); 
        }

        private void preScript1Viewer_ScriptingOptionsRequested(object sender, EventArgs e)
        {
            ViewScriptingOptionsInternal();
        }

        private void preScript1Viewer_LogRequested(object sender, EventArgs e)
        {
            ViewScriptLogInternal();
        }

        private void preScript2Viewer_ScriptingOptionsRequested(object sender, EventArgs e)
        {
            ViewScriptingOptionsInternal();
        }

        private void preScript2Viewer_LogRequested(object sender, EventArgs e)
        {
            ViewScriptLogInternal();
        }

        private void scriptViewer_ScriptingOptionsRequested(object sender, EventArgs e)
        {
            ViewScriptingOptionsInternal();
        }

        private void scriptViewer_LogRequested(object sender, EventArgs e)
        {
            ViewScriptLogInternal();
        }

        private void postScriptViewer_ScriptingOptionsRequested(object sender, EventArgs e)
        {
            ViewScriptingOptionsInternal();
        }

        private void postScriptViewer_LogRequested(object sender, EventArgs e)
        {
            ViewScriptLogInternal();
        }

        #region IRibbonScriptControl

        /// <summary>
        /// Searches only in the viewer of the selected tab, found through the key stored in its Tag
        /// by AddTabPage.
        /// </summary>
        public void Search(string text)
        {
            switch (tabControl.SelectedTab.Tag.ToString())
            {
                case SYNC_PAGE_KEY:
                    scriptViewer.Search(text);
                    break;
                case PRE_SYNC_1_PAGE_KEY:
                    if (preScript1Viewer != null)
                    {
                        preScript1Viewer.Search(text);
                    }
                    break;
                case PRE_SYNC_2_PAGE_KEY:
                    if (preScript2Viewer != null)
                    {
                        preScript2Viewer.Search(text);
                    }
                    break;
                case POST_SYNC_PAGE_KEY:
                    if (postScriptViewer != null)
                    {
                        postScriptViewer.Search(text);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces whatever is shown with the given container; passing null clears the tabs and
        /// disables the controls.
        /// </summary>
        public void LoadScript(ScriptContainer script)
        {
            // Disposes the previous script and clears its tabs and viewer references before the
            // new one is stored.
            DisposeScript();
            this.script = script;

            if (this.script == null)
            {
                ToggleStatus(false);
                return;
            }
            // Runs while the viewer fields are still null, so at this point it only re-enables the
            // actions panel; new viewers are created afterwards.
            ToggleStatus(true);

            try
            {
                // The call order fixes the tab order: pre-sync 1 and 2, then sync, then post-sync.
                LoadPreSyncScripts(script);
                LoadSyncScript(script);
                LoadPostSyncScript(script);

                 // Selects the sync tab. With pre-sync tabs the order is PreSync1 (0), PreSync2
                 // (1), Sync (2), PostSync (3), so Count 3 or 4 selects index 2. Without them Sync
                 // is at index 0 and Count is 1 or 2, so index 0 is chosen.
                 if (tabControl.TabPages.Count > 2)
                 {
                     tabControl.SelectedIndex = 2;
                 }
                 else
                 {
                     tabControl.SelectedIndex = 0;
                 }
                
            }
            catch (SerializationException ex)
            {
                // On a load failure the controls are disabled, and the message goes both to the
                // message dispatcher and to a warning dialog.
                ToggleStatus(false);
                UIMessageDispatcher.Instance.WriteLine(ex.Message);
                DialogHelper.ShowWarningDialog(ex.Message);
            }
            catch (Exception ex)
            {
                ToggleStatus(false);
                // Other exceptions are wrapped in the SCRIPT_VIEWER_FAILED text, formatted with a
                // newline and the exception message.
                UIMessageDispatcher.Instance.WriteLine(string.Format(TextResource.SCRIPT_VIEWER_FAILED, Environment.NewLine, ex.Message));
                DialogHelper.ShowWarningDialog(string.Format(TextResource.SCRIPT_VIEWER_FAILED, Environment.NewLine, ex.Message));
            }
        }

        /// <summary>
        /// Also used by LoadScript as a reset. Clearing the pages removes every tab, and the viewer
        /// fields are nulled so later null checks treat the tabs as gone.
        /// </summary>
        public void DisposeScript()
        {
            try
            {
                if (script != null)
                {
                    script.Dispose();
                }
                if (tabControl != null)
                {
                    tabControl.TabPages.Clear();
                    preScript1Viewer = null;
                    preScript2Viewer = null;
                    scriptViewer = null;
                    postScriptViewer = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing if execution is already disabled. Otherwise it sets the flag and disables
        /// execution on each existing viewer and on the actions panel.
        /// </summary>
        public void DisableExecution()
        {
            if (disabled)
            {
                return;
            }
            disabled = true;

            if(preScript1Viewer != null)
            {
                preScript1Viewer.DisableExecution();
            }
            if (preScript2Viewer != null)
            {
                preScript2Viewer.DisableExecution();
            }
            if (scriptViewer != null)
            {
                scriptViewer.DisableExecution();
            }
            if (postScriptViewer != null)
            {
                postScriptViewer.DisableExecution();
            }

            scriptActions.DisableExecution();
        }

        /// <summary>
        /// Mirrors DisableExecution: it returns early unless execution is currently disabled.
        /// </summary>
        public void EnableExecution()
        {
            if (!disabled)
            {
                return;
            }
            disabled = false;

            if (preScript1Viewer != null)
            {
                preScript1Viewer.EnableExecution();
            }
            if (preScript2Viewer != null)
            {
                preScript2Viewer.EnableExecution();
            }
            if (scriptViewer != null)
            {
                scriptViewer.EnableExecution();
            }
            if (postScriptViewer != null)
            {
                postScriptViewer.EnableExecution();
            }

            scriptActions.EnableExecution();
        }

        public event EventHandler ExecuteRequested;

        public OracleDatabase TargetDatabase
        {
            get { return targetDatabase; }
        }

        /// <summary>
        /// Raises ExecuteRequested; running the script is left to the subscribers.
        /// </summary>
        public void Execute()
        {
            OnExecuteRequested();
        }

        public void ViewScriptLog()
        {
            ViewScriptLogInternal();
        }

        public void ViewScriptingOptions()
        {
            ViewScriptingOptionsInternal();
        }

        /// <summary>
        /// Saves only the script of the selected tab, routing through the Tag key in the same way
        /// as Search.
        /// </summary>
        public void SaveScript()
        {
            switch (tabControl.SelectedTab.Tag.ToString())
            {
                case PRE_SYNC_1_PAGE_KEY:
                    if (preScript1Viewer != null)
                    {
                        preScript1Viewer.SaveScript();
                    }
                    break;
                case PRE_SYNC_2_PAGE_KEY:
                    if (preScript2Viewer != null)
                    {
                        preScript2Viewer.SaveScript();
                    }
                    break;
                case SYNC_PAGE_KEY:
                    if (scriptViewer != null)
                    {
                        scriptViewer.SaveScript();
                    }
                    break;
                case POST_SYNC_PAGE_KEY:
                    if (postScriptViewer != null)
                    {
                        postScriptViewer.SaveScript();
                    }
                    break;
            }
        }

        public bool Disabled
        {
            get { return disabled; }
        }

        /// <summary>
        /// Prints from the synchronization viewer, whichever tab is selected.
        /// </summary>
        public void PrintScript()
        {
            scriptViewer.StartPrinting();
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-managed components only on an explicit dispose, then lets the base
            // control release its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScriptUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "ScriptUserControl";
            this.Size = new System.Drawing.Size(908, 642);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
