/*
 * Builds a ribbon with three tabs and turns its buttons into either public events or direct calls
 * on whichever workspace control is currently assigned. Building the ribbon starts by filling
 * three lists, one per kind of control (object mapping, comparison results, script), with the
 * buttons that control can use. Assigning a control through one of the three properties clears the
 * other two, then enables that control's list and disables the buttons the previous assignment had
 * turned on. The buttons' click handlers check which control field is non-null and forward the
 * action to it. Buttons for workspace, database and application actions raise events instead, for
 * the hosting form to handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Xceed.Grid;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Core.Storage;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Resources.Presentation;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using mibeDex.DataCompare.Core.Schema;
using mibeDex.DataCompare.UI.Common.Controls.Comparison;

namespace mibeDex.DataCompare.Oracle.UI
{
    public class MainRibbon : RibbonControlAdv
    {
        #region constants
        /// <summary>
        /// Width of the large vertical buttons: Compare Data on the options tab, and Save and Log
        /// on the script tab.
        /// </summary>
        private const int VERTICAL_BUTTON_DEFAULT_WIDTH = 72;
        /// <summary>
        /// Longest server or schema name shown on a target button before it is cut;
        /// FormatTextEllipsis keeps 17 characters and adds "..." so the result is exactly this
        /// long.
        /// </summary>
        private const int MAX_TARGET_CHARS = 20;
        #endregion

        #region vars
        /// <summary>
        /// Tab items. InitTabs creates them, and they must exist before the Init*Tab methods add
        /// panels to them.
        /// </summary>
        private ToolStripTabItem homeTab;
        private ToolStripTabItem optionsTab;
        private ToolStripTabItem scriptTab;

        /// <summary>
        /// One tool strip per ribbon panel. SetToolStripProperties fixes its size, and each strip
        /// is added to its tab's panel in build order.
        /// </summary>
        private ToolStripEx workspaceToolStrip;
        private ToolStripEx compareToolStrip;
        private ToolStripEx exitToolStrip;
        private ToolStripEx optionsCompareToolStrip;
        private ToolStripEx generateScriptToolStrip;
        private ToolStripEx viewToolStrip;
        private ToolStripEx differencesToolStrip;
        private ToolStripEx executeToolStrip;
        private ToolStripEx scriptToolStrip;

        /// <summary>
        /// The currently assigned workspace control. The property setters keep at most one of these
        /// three non-null, and the click handlers use that to choose where to send a command.
        /// </summary>
        private IRibbonMappedObjectsControl pairingControl;
        private IRibbonComparisonResultsControl compareControl;
        private IRibbonScriptControl scriptControl;

        /// <summary>
        /// Kept as fields because SetLeftServerLabel, SetRightServerLabel and DisableAllTabs
        /// rewrite their text and tooltips after the ribbon is built.
        /// </summary>
        private ToolStripButton rightTargetToolStripButton;
        private ToolStripButton leftTargetToolStripButton;

        /// <summary>
        /// Buttons the mapping control may use. The Init*Panel methods fill this list once at build
        /// time, and EnableMappingOptions passes it to EnableItems.
        /// </summary>
        private List<ToolStripItem> mappingToggledItems;
        /// <summary>
        /// Buttons the comparison results control may use; it shares several items with
        /// mappingToggledItems. The build fills it with 13 entries: the refresh and options
        /// buttons, both target buttons, the three difference buttons, and six view items.
        /// </summary>
        private List<ToolStripItem> compareToggledItems;
        /// <summary>
        /// Buttons the script control may use: the execute button, the scripting options panel
        /// item, and the save and log buttons.
        /// </summary>
        private List<ToolStripItem> scriptToggledItems;
        /// <summary>
        /// Items that the last EnableItems call actually switched from disabled to enabled. The
        /// next EnableItems call or DisableAllTabs disables exactly these.
        /// </summary>
        private List<ToolStripItem> toggledItems;
        #endregion

        /// <summary>
        /// Raised from the application menu. The hosting form must subscribe to act on them,
        /// because this class only announces the request.
        /// </summary>
        public event EventHandler NewWorkspaceRequested;
        public event EventHandler AppSettingsRequested;
        public event EventHandler VisitWebRequested;
        public event EventHandler AboutRequested;

        /// <summary>
        /// Raised from the home tab and from both exit buttons, which share one handler.
        /// </summary>
        public event EventHandler AddDatabaseRequested;
        public event EventHandler RemoveDatabaseRequested;
        public event EventHandler OptionsRequested;
        public event EventHandler CompareDatabasesRequested;
        public event EventHandler CompareTablesRequested;
        public event EventHandler ExitRequested;

        #region instance construct
        public MainRibbon()
        {
            // Must run first, because the panel builders append to the toggle lists that
            // InitMembers creates.
            InitMembers();

            // In the designer only the lists are created, so the tabs, strips and target button
            // fields stay null; a designer-hosted instance has no menu or panels.
            if (Site == null || Site.DesignMode == false)
                InitRibbon();
        }

        #endregion

        #region public properties
        
        /// <summary>
        /// Assigns the mapping control and enables the mapping buttons. The value must not be null,
        /// because its Disabled flag is read right away.
        /// </summary>
        internal IRibbonMappedObjectsControl PairingControl
        {
            set
            {
                pairingControl = value;

                // Clearing the other two controls makes the shared handlers, such as refresh and
                // select all, send commands to this control only.
                compareControl = null;
                scriptControl = null;

                // A disabled control gets an empty enable set. Any buttons left on by the previous
                // assignment are switched off and nothing is switched on.
                if (pairingControl.Disabled)
                    DisableMappingOptions();
                else
                    EnableMappingOptions();

                // Mapping and comparison both work from the options tab, so that tab is brought to
                // the front.
                SelectOptionsTab();
            }

            get
            {
                return pairingControl;
            }
        }
        /// <summary>
        /// Assigns the comparison results control and enables its 13 buttons unless it reports
        /// Disabled. The value must not be null, because Disabled is read directly.
        /// </summary>
        internal IRibbonComparisonResultsControl ComparisonControl
        {   
            set
            {
                // With the pairing control cleared, handlers that try pairingControl first fall
                // through to compareControl.
                pairingControl = null;

                compareControl = value;
                scriptControl = null;

                if (compareControl.Disabled)
                    DisableCompareOptions();
                else
                    EnableComparisonResultsOptions();

                SelectOptionsTab();
            }

            get
            {
                return compareControl;
            }
        }
        /// <summary>
        /// Assigns the script control, enables the script buttons unless it is Disabled, and
        /// switches to the script tab. The value must not be null.
        /// </summary>
        internal IRibbonScriptControl ScriptControl
        {
            set
            {
                pairingControl = null;
                compareControl = null;

                scriptControl = value;

                if (scriptControl.Disabled)
                    DisableExecutionOptions();
                else
                    EnableScriptingOptions();

                SelectScriptTab();
            }
            get
            {
                return scriptControl;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Shows the left server and schema on the left target button as two lines, each cut to 20
        /// characters. The tooltip shows both names uncut. server.NativeName must not be null,
        /// because its Length is read.
        /// </summary>
        public void SetLeftServerLabel(ServerStorage server, string schema)
        {
            string serverName = FormatTextEllipsis(server.NativeName);
            // A null or empty schema shows "<default>" on the button, while the tooltip still
            // receives the original schema value.
            string schemaName = String.IsNullOrEmpty(schema) ? "<default>" : FormatTextEllipsis(schema);

            leftTargetToolStripButton.Text = serverName + Environment.NewLine + schemaName;
            // Both target buttons format the same resource string, with the server name as the
            // first argument and the schema as the second.
            leftTargetToolStripButton.ToolTipText = String.Format(RibbonResource.OPTIONS_GENERATE_SCRIPT_TOOLTIP, server.NativeName, schema);
        }
        /// <summary>
        /// Mirror of SetLeftServerLabel for the right target button. For example, a 30-character
        /// server name becomes its first 17 characters plus "...".
        /// </summary>
        public void SetRightServerLabel(ServerStorage server, string schema)
        {
            string serverName = FormatTextEllipsis(server.NativeName);
            string schemaName = String.IsNullOrEmpty(schema) ? "<default>" : FormatTextEllipsis(schema);

            rightTargetToolStripButton.Text = serverName + Environment.NewLine + schemaName;
            rightTargetToolStripButton.ToolTipText = String.Format(RibbonResource.OPTIONS_GENERATE_SCRIPT_TOOLTIP, server.NativeName, schema);
        }
        /// <summary>
        /// Passes an empty list, so EnableItems only switches off whatever the last call enabled
        /// and then leaves toggledItems empty.
        /// </summary>
        public void DisableMappingOptions()
        {
            EnableItems(new List<ToolStripItem>());
        }
        /// <summary>
        /// Turns on the 9 mapping buttons, after switching off the items enabled by the previous
        /// call.
        /// </summary>
        public void EnableMappingOptions()
        {
            EnableItems(mappingToggledItems);
        }
        /// <summary>
        /// Same effect as DisableMappingOptions: previously enabled items go off and nothing new
        /// comes on.
        /// </summary>
        public void DisableCompareOptions()
        {
            EnableItems(new List<ToolStripItem>());
        }
        /// <summary>
        /// Same empty-list call, used when a script control reports Disabled.
        /// </summary>
        public void DisableExecutionOptions()
        {
            EnableItems(new List<ToolStripItem>());
        }
        /// <summary>
        /// Disables every item the last EnableItems call turned on; the assigned control fields are
        /// left as they are.
        /// </summary>
        public void DisableAllTabs(bool resetTargetText)
        {
            // When requested, the target buttons go back to the generic resource text and tooltip,
            // dropping any server and schema set by SetLeftServerLabel or SetRightServerLabel.
            if (resetTargetText)
            {
                leftTargetToolStripButton.Text = RibbonResource.OPTIONS_GENERATE_LEFT_SCRIPT_GENERIC_TEXT;
                leftTargetToolStripButton.ToolTipText = RibbonResource.OPTIONS_GENERATE_LEFT_SCRIPT_GENERIC_TOOLTIP;

                rightTargetToolStripButton.Text = RibbonResource.OPTIONS_GENERATE_RIGHT_SCRIPT_GENERIC_TEXT;
                rightTargetToolStripButton.ToolTipText = RibbonResource.OPTIONS_GENERATE_RIGHT_SCRIPT_GENERIC_TOOLTIP;
            }
            // toggledItems is not cleared here. A later EnableItems call walks the same items
            // again, and its Enabled check skips the ones already off.
            DisableAllPreviouslyEnabledItems();
        }
        /// <summary>
        /// Checking a tab item brings that tab to the front. Assigning only when it is unchecked
        /// leaves an already selected tab untouched.
        /// </summary>
        public void SelectHomeTab()
        {
            if (homeTab.Checked == false)
                homeTab.Checked = true;
        }
        public void SelectOptionsTab()
        {
            if (optionsTab.Checked == false)
                optionsTab.Checked = true;
        }
        public void SelectScriptTab()
        {
            if (scriptTab.Checked == false)
                scriptTab.Checked = true;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Cuts text longer than MAX_TARGET_CHARS. A 25-character name keeps characters 0 to 16 and
        /// gains "...", giving 20 characters; a name of exactly 20 characters is returned as it is.
        /// </summary>
        private string FormatTextEllipsis(string text)
        {
            return text.Length > MAX_TARGET_CHARS ? text.Substring(0, MAX_TARGET_CHARS - 3) + "..." : text;
        }
        /// <summary>
        /// Shared setup for every panel strip. With AutoSize off, the explicit Size each Init*Panel
        /// method sets is what the strip keeps.
        /// </summary>
        private void SetToolStripProperties(ToolStripEx toolStrip)
        {
            toolStrip.AutoSize = false;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;

            toolStrip.ShowItemToolTips = true;
        }
        /// <summary>
        /// Runs before InitRibbon, and also in design mode, so the toggle lists and toggledItems
        /// exist even when no buttons are built.
        /// </summary>
        private void InitMembers()
        {
            // Starts with no control assigned, so every forwarding handler does nothing until a
            // property setter runs.
            pairingControl = null;

            mappingToggledItems = new List<ToolStripItem>();
            compareToggledItems = new List<ToolStripItem>();
            scriptToggledItems = new List<ToolStripItem>();

            // Empty at first, so the first EnableItems call has nothing to disable.
            toggledItems = new List<ToolStripItem>();
        }
        /// <summary>
        /// Builds the whole ribbon inside a suspended layout, so the many control additions are
        /// laid out in one pass at the end.
        /// </summary>
        private void InitRibbon()
        {
            SuspendLayout();

            // InitTabs must come before AddMainItem and before the Init*Tab calls, because all of
            // them use the tab fields.
            InitMainSettings();
            InitOfficeMenu();
            InitTabs();

            // Tabs appear in the header in this order: home, compare, synchronize.
            Header.AddMainItem(homeTab);
            Header.AddMainItem(optionsTab);
            Header.AddMainItem(scriptTab);

            // Each Init*Tab method adds its panels and fills the toggle lists. The lists must be
            // complete before any property setter runs, or that setter enables fewer buttons.
            InitHomeTab();
            InitOptionsTab();
            InitScripTab();

            // ResumeLayout(false) defers the layout pass to the explicit PerformLayout that
            // follows, so layout runs once.
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Docks the ribbon at the top and hides the launcher and quick panel; the caption stays
        /// visible.
        /// </summary>
        private void InitMainSettings()
        {
            Dock = DockStyleEx.Top;
            MenuButtonImage = RibbonImageManager.Instance.ApplicationImage_32_32;
            ShowLauncher = false;
            ShowCaption = true;
            OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Managed;
            QuickPanelVisible = false;
        }
        /// <summary>
        /// Fills the application menu. Each button's click either raises a public event or, for
        /// help, calls HelpManager directly; all six are marked for the quick access menu.
        /// </summary>
        private void InitOfficeMenu()
        {
            // The five main-panel buttons share a fixed 220 by 26 size with AutoSize off, so they
            // line up in one column.
            ToolStripButton newWorkspaceToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_NEW_WORKSPACE_TEXT, RibbonImageManager.Instance.NewWorkspaceImage);
            newWorkspaceToolStripButton.AutoSize = false;
            newWorkspaceToolStripButton.Size = new System.Drawing.Size(220, 26);
            newWorkspaceToolStripButton.AutoToolTip = false;
            newWorkspaceToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_NEW_WORKSPACE_TOOLTIP;
            newWorkspaceToolStripButton.Click += new EventHandler(workspaceToolStripButton_Click);
            SetUseInQuickAccessMenu(newWorkspaceToolStripButton, true);

            ToolStripButton appSettingsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_APP_SETTINGS_TEXT, RibbonImageManager.Instance.AppSettingsImage);
            appSettingsToolStripButton.AutoSize = false;
            appSettingsToolStripButton.Size = new System.Drawing.Size(220, 26);
            appSettingsToolStripButton.AutoToolTip = false;
            appSettingsToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_APP_SETTINGS_TOOLTIP;
            appSettingsToolStripButton.Click += new EventHandler(appSettingsToolStripButton_Click);
            SetUseInQuickAccessMenu(appSettingsToolStripButton, true);

            ToolStripButton webToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_WEB_TEXT, RibbonImageManager.Instance.WebImage);
            webToolStripButton.AutoSize = false;
            webToolStripButton.Size = new System.Drawing.Size(220, 26);
            webToolStripButton.AutoToolTip = false;
            webToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_WEB_TOOLTIP;
            webToolStripButton.Click += new EventHandler(webToolStripButton_Click);
            SetUseInQuickAccessMenu(webToolStripButton, true);

            ToolStripButton aboutToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_ABOUT_TEXT, RibbonImageManager.Instance.ApplicationImage_24_24);
            aboutToolStripButton.AutoSize = false;
            aboutToolStripButton.Size = new System.Drawing.Size(220, 26);
            aboutToolStripButton.AutoToolTip = false;
            aboutToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_ABOUT_TOOLTIP;
            aboutToolStripButton.Click += new EventHandler(aboutToolStripButton_Click);
            SetUseInQuickAccessMenu(aboutToolStripButton, true);

            // Help has no event of its own. Its handler passes this ribbon to
            // HelpManager.Instance.ShowHelp.
            ToolStripButton helpToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_HELP_TEXT, RibbonImageManager.Instance.HelpImage);
            helpToolStripButton.AutoSize = false;
            helpToolStripButton.Size = new System.Drawing.Size(220, 26);
            helpToolStripButton.AutoToolTip = false;
            helpToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_HELP_TOOLTIP;
            helpToolStripButton.Click += new EventHandler(helpToolStripButton_Click);
            SetUseInQuickAccessMenu(helpToolStripButton, true);

            // This exit button and the home tab exit button share exitToolStripButton_Click, so
            // both raise ExitRequested. It is smaller, 60 by 22, because it goes in the system
            // panel.
            ToolStripButton exitToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OFFICE_MENU_EXIT_TEXT, RibbonImageManager.Instance.Exit_16_Image);
            exitToolStripButton.AutoSize = false;
            exitToolStripButton.Size = new System.Drawing.Size(60, 22);
            exitToolStripButton.AutoToolTip = false;
            exitToolStripButton.ToolTipText = RibbonResource.OFFICE_MENU_EXIT_TOOLTIP;
            exitToolStripButton.Click += new EventHandler(exitToolStripButton_Click);
            SetUseInQuickAccessMenu(exitToolStripButton, true);

            //Main panel
            OfficeMenu.MainPanel.Items.AddRange(new ToolStripItem[] { newWorkspaceToolStripButton, appSettingsToolStripButton, new ToolStripSeparator(), webToolStripButton, helpToolStripButton, new ToolStripSeparator(), aboutToolStripButton });

            //System Panel
            OfficeMenu.SystemPanel.Items.AddRange(new ToolStripItem[] { exitToolStripButton });
        }
        /// <summary>
        /// Only creates and names the tabs. Panels are added later by the Init*Tab methods, after
        /// the tabs are in the header.
        /// </summary>
        private void InitTabs()
        {
            homeTab = new ToolStripTabItem();
            homeTab.Text = RibbonResource.HOME_TAB;

            optionsTab = new ToolStripTabItem();
            optionsTab.Text = RibbonResource.COMPARE_TAB;

            scriptTab = new ToolStripTabItem();
            scriptTab.Text = RibbonResource.SYNCHRONIZE_TAB;
        }
        /// <summary>
        /// Builds the home tab's workspace, compare and exit panels, in that order, inside a
        /// suspended layout on the tab panel.
        /// </summary>
        private void InitHomeTab()
        {
            homeTab.Panel.SuspendLayout();

            InitWorkspacePanel();
            InitComparePanel();
            InitExitPanel();

            homeTab.Panel.ResumeLayout(false);
            homeTab.Panel.PerformLayout();
        }
        /// <summary>
        /// Panels appear in the order their tool strips are added. The differences panel is
        /// therefore added before the view panel, so it shows to its left.
        /// </summary>
        private void InitOptionsTab()
        {
            // The generate script panel is added before the differences and view panels. These
            // panels fill compareToggledItems in build order, so the list's order follows this
            // sequence.
            optionsTab.Panel.SuspendLayout();

            InitOptionsComparePanel();
            InitGenerateScriptPanel();
            InitDifferencesPanel();
            InitViewPanel();

            optionsTab.Panel.ResumeLayout(false);
            optionsTab.Panel.PerformLayout();

        }
        /// <summary>
        /// Builds the execute and script panels. Together they fill scriptToggledItems with 4
        /// items.
        /// </summary>
        private void InitScripTab()
        {
            scriptTab.Panel.SuspendLayout();

            InitExecutePanel();
            InitScriptPanel();

            scriptTab.Panel.ResumeLayout(false);
            scriptTab.Panel.PerformLayout();
        }
        /// <summary>
        /// Add and remove buttons for databases. They are never disabled here and are in no toggle
        /// list, so they stay enabled whatever control is assigned.
        /// </summary>
        private void InitWorkspacePanel()
        {
            workspaceToolStrip = new ToolStripEx();
            SetToolStripProperties(workspaceToolStrip);
            workspaceToolStrip.Text = RibbonResource.HOME_WORKSPACE_PANEL;
            workspaceToolStrip.Size = new System.Drawing.Size(175, 200);
            workspaceToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            homeTab.Panel.Controls.Add(workspaceToolStrip);

            // Each button raises its event; adding or removing databases is handled wherever
            // AddDatabaseRequested and RemoveDatabaseRequested are subscribed.
            ToolStripButton addToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_ADD_DATABASES_TEXT, RibbonImageManager.Instance.AddDatabaseImage);
            addToolStripButton.AutoSize = false;
            addToolStripButton.Size = new System.Drawing.Size(85, 100);
            addToolStripButton.AutoToolTip = false;
            addToolStripButton.ToolTipText = RibbonResource.HOME_ADD_DATABASES_TOOLTIP;
            addToolStripButton.Click += new EventHandler(addDbToolStripButton_Click);

            ToolStripButton removeToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_REMOVE_DATABASES_TEXT, RibbonImageManager.Instance.RemoveDatabaseImage);
            removeToolStripButton.AutoSize = false;
            removeToolStripButton.Size = new System.Drawing.Size(85, 100);
            removeToolStripButton.AutoToolTip = false;
            removeToolStripButton.ToolTipText = RibbonResource.HOME_REMOVE_DATABASES_TOOLTIP;
            removeToolStripButton.Click += new EventHandler(removeDbToolStripButton_Click);

            // Both buttons are 85 wide and share a 175-wide strip.
            workspaceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addToolStripButton, removeToolStripButton });
        }
        /// <summary>
        /// Builds the home compare panel. Its buttons raise CompareDatabasesRequested and
        /// CompareTablesRequested and are in no toggle list.
        /// </summary>
        private void InitComparePanel()
        {
            compareToolStrip = new ToolStripEx();
            SetToolStripProperties(compareToolStrip);
            compareToolStrip.Text = RibbonResource.HOME_COMPARE_PANEL;
            compareToolStrip.Size = new System.Drawing.Size(185, 200);            
            compareToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            homeTab.Panel.Controls.Add(compareToolStrip);

            ToolStripButton compareDBToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_COMPARE_DATABASES_TEXT, RibbonImageManager.Instance.CompareDatabasesImage);
            compareDBToolStripButton.AutoSize = false;
            compareDBToolStripButton.Size = new System.Drawing.Size(90, 100);
            compareDBToolStripButton.AutoToolTip = false;
            compareDBToolStripButton.ToolTipText = RibbonResource.HOME_COMPARE_DATABASES_TOOLTIP;
            compareDBToolStripButton.Click += new EventHandler(compareDatabasesToolStripButton_Click);

            ToolStripButton compareObjToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_COMPARE_TABLES_TEXT, RibbonImageManager.Instance.CompareTablesImage);
            compareObjToolStripButton.AutoSize = false;
            compareObjToolStripButton.Size = new System.Drawing.Size(90, 100);
            compareObjToolStripButton.AutoToolTip = false;
            compareObjToolStripButton.ToolTipText = RibbonResource.HOME_COMPARE_TABLES_TOOLTIP;
            compareObjToolStripButton.Click += new EventHandler(compareTablesToolStripButton_Click);


            ToolStripButton optionsToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_DEFAULT_OPTIONS_TEXT, RibbonImageManager.Instance.ComparisonOptionsImage32);
            optionsToolStripButton.AutoSize = false;
            optionsToolStripButton.Size = new System.Drawing.Size(120, 100);
            optionsToolStripButton.AutoToolTip = false;
            optionsToolStripButton.ToolTipText = RibbonResource.HOME_DEFAULT_OPTIONS_TOOLTIP;
            optionsToolStripButton.Click += new EventHandler(optionsToolStripButton_Click);

            // This panel's strip receives exactly two buttons: compare databases and compare
            // tables.
            compareToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { compareDBToolStripButton, compareObjToolStripButton });
        }
        /// <summary>
        /// Builds the home exit panel: a single large exit button 94 wide in a strip 99 wide.
        /// </summary>
        private void InitExitPanel()
        {
            exitToolStrip = new ToolStripEx();
            SetToolStripProperties(exitToolStrip);
            exitToolStrip.Size = new System.Drawing.Size(99, 200);
            exitToolStrip.Text = RibbonResource.HOME_EXIT_PANEL;
            exitToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            homeTab.Panel.Controls.Add(exitToolStrip);

            ToolStripButton exitToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.HOME_EXIT_TEXT, RibbonImageManager.Instance.Exit_32_Image);
            exitToolStripButton.AutoSize = false;
            exitToolStripButton.Size = new System.Drawing.Size(94, 100);
            exitToolStripButton.AutoToolTip = false;
            exitToolStripButton.ToolTipText = RibbonResource.HOME_EXIT_TOOLTIP;
            // Same handler as the application menu exit button.
            exitToolStripButton.Click += new EventHandler(exitToolStripButton_Click);

            exitToolStrip.Items.Add(exitToolStripButton);
        }
        /// <summary>
        /// Builds the options tab compare panel: a large Compare Data button, then a stacked panel
        /// with refresh, comparison options and mapping rules.
        /// </summary>
        private void InitOptionsComparePanel()
        {
            optionsCompareToolStrip = new ToolStripEx();
            SetToolStripProperties(optionsCompareToolStrip);
            optionsCompareToolStrip.Text = RibbonResource.OPTIONS_COMPARE_PANEL;
            optionsCompareToolStrip.Size = new System.Drawing.Size(220, 200);
            optionsCompareToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            optionsTab.Panel.Controls.Add(optionsCompareToolStrip);

            ToolStripButton compareToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.OPTIONS_COMPARE_DATA_TEXT, RibbonImageManager.Instance.CompareDataImage);
            compareToolStripButton.AutoSize = false;
            compareToolStripButton.Size = new System.Drawing.Size(VERTICAL_BUTTON_DEFAULT_WIDTH, 100);
            compareToolStripButton.AutoToolTip = false;
            compareToolStripButton.ToolTipText = RibbonResource.OPTIONS_COMPARE_DATA_TOOLTIP;
            compareToolStripButton.Click += new EventHandler(compareToolStripButton_Click);
            // Every button here starts disabled. They become usable only through EnableItems, when
            // a control that lists them is assigned.
            compareToolStripButton.Enabled = false;

            ToolStripButton compareOptionsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_COMPARE_OPTIONS_TEXT, RibbonImageManager.Instance.ComparisonOptionsImage16);
            compareOptionsToolStripButton.AutoSize = true;
            compareOptionsToolStripButton.AutoToolTip = false;
            compareOptionsToolStripButton.ToolTipText = RibbonResource.OPTIONS_COMPARE_OPTIONS_TOOLTIP;
            compareOptionsToolStripButton.Click += new EventHandler(compareOptionsToolStripButton_Click);
            compareOptionsToolStripButton.Enabled = false;

            ToolStripButton mappingRulesToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_MAPPING_RULES_TEXT, RibbonImageManager.Instance.MappingRulesImage);
            mappingRulesToolStripButton.AutoSize = true;
            mappingRulesToolStripButton.AutoToolTip = false;
            mappingRulesToolStripButton.ToolTipText = RibbonResource.OPTIONS_MAPPING_RULES_TOOLTIP;
            mappingRulesToolStripButton.Click += new EventHandler(mappingRulesToolStripButton_Click);
            mappingRulesToolStripButton.Enabled = false;

            ToolStripButton refreshToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_REFRESH_RESULTS_TEXT, RibbonImageManager.Instance.RefreshImage);
            refreshToolStripButton.AutoSize = true;
            refreshToolStripButton.AutoToolTip = false;
            refreshToolStripButton.ToolTipText = RibbonResource.OPTIONS_REFRESH_RESULTS_TOOLTIP;
            refreshToolStripButton.Enabled = false;
            refreshToolStripButton.Click += new EventHandler(refreshToolStripButton_Click);

            // Groups the three smaller buttons into one panel item beside the large button. The
            // buttons themselves are still what the toggle lists hold.
            ToolStripPanelItem p = new ToolStripPanelItem();
            p.ShowItemToolTips = true;
            p.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { refreshToolStripButton, compareOptionsToolStripButton, mappingRulesToolStripButton });

            optionsCompareToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { compareToolStripButton, new ToolStripSeparator(), p });
            // The mapping control gets all four buttons here; the Compare Data and mapping rules
            // handlers only call pairingControl.
            mappingToggledItems.AddRange(new ToolStripItem[] { compareToolStripButton, refreshToolStripButton, compareOptionsToolStripButton, mappingRulesToolStripButton });
            // The comparison control gets only refresh and comparison options, and both of those
            // handlers fall through to compareControl when no pairing control is assigned.
            compareToggledItems.AddRange(new ToolStripItem[] { refreshToolStripButton, compareOptionsToolStripButton });
        }
        /// <summary>
        /// Builds the script target panel with one button per comparison side. Both buttons start
        /// disabled and are enabled only as comparison result options.
        /// </summary>
        private void InitGenerateScriptPanel()
        {
            // Panel width 283 holds two 135-wide buttons (270) plus the separator between them.
            int rightLeftPanel = 283;
            int panelButtonWidth = 135;

            generateScriptToolStrip = new ToolStripEx();
            SetToolStripProperties(generateScriptToolStrip);
            generateScriptToolStrip.Text = RibbonResource.OPTIONS_GENERATE_SCRIPT_PANEL;
            // The strip's AutoSize is set off again here, on top of SetToolStripProperties, so the
            // computed width holds.
            generateScriptToolStrip.Size = new System.Drawing.Size(rightLeftPanel, 200);
            generateScriptToolStrip.AutoSize = false;
            generateScriptToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            optionsTab.Panel.Controls.Add(generateScriptToolStrip);

            // Kept in a field so its two-line label can be rewritten by SetLeftServerLabel and
            // reset by DisableAllTabs.
            leftTargetToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.OPTIONS_GENERATE_LEFT_SCRIPT_GENERIC_TEXT, RibbonImageManager.Instance.TargetLeftImage);
            leftTargetToolStripButton.AutoSize = false;
            leftTargetToolStripButton.Size = new System.Drawing.Size(panelButtonWidth, 200);
            leftTargetToolStripButton.AutoToolTip = false;
            leftTargetToolStripButton.ToolTipText = RibbonResource.OPTIONS_GENERATE_LEFT_SCRIPT_GENERIC_TOOLTIP;
            leftTargetToolStripButton.Enabled = false;
            leftTargetToolStripButton.Click += new EventHandler(leftTargetToolStripButton_Click);

            rightTargetToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.OPTIONS_GENERATE_RIGHT_SCRIPT_GENERIC_TEXT, RibbonImageManager.Instance.TargetRightImage);
            rightTargetToolStripButton.AutoSize = false;
            rightTargetToolStripButton.Size = new System.Drawing.Size(panelButtonWidth, 200);
            rightTargetToolStripButton.AutoToolTip = false;
            rightTargetToolStripButton.ToolTipText = RibbonResource.OPTIONS_GENERATE_RIGHT_SCRIPT_GENERIC_TOOLTIP;
            rightTargetToolStripButton.Enabled = false;
            rightTargetToolStripButton.Click += new EventHandler(rightTargetToolStripButton_Click);

            // The right target button is added first, so it shows to the left of the left target
            // button.
            generateScriptToolStrip.Items.AddRange(new ToolStripItem[] { rightTargetToolStripButton, new ToolStripSeparator(), leftTargetToolStripButton });
            // Only the comparison control can generate target scripts; the handlers call
            // GenerateLeftTargetScript or GenerateRightTargetScript on compareControl.
            compareToggledItems.AddRange(new ToolStripItem[] { leftTargetToolStripButton, rightTargetToolStripButton });
        }
        /// <summary>
        /// Builds the view panel: select and clear, three visibility toggles, and a font size
        /// drop-down. It is added last, so it shows at the right end of the options tab.
        /// </summary>
        private void InitViewPanel()
        {
            viewToolStrip = new ToolStripEx();
            SetToolStripProperties(viewToolStrip);
            viewToolStrip.Text = RibbonResource.OPTIONS_OPTION_PANEL;
            viewToolStrip.Size = new System.Drawing.Size(350, 200);
            viewToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            optionsTab.Panel.Controls.Add(viewToolStrip);

            ToolStripButton selectAllToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_SELECT_ALL_TEXT, RibbonImageManager.Instance.SelectAllImage);
            selectAllToolStripButton.AutoSize = true;
            selectAllToolStripButton.AutoToolTip = false;
            selectAllToolStripButton.ToolTipText = RibbonResource.OPTIONS_SELECT_ALL_TOOLTIP;
            selectAllToolStripButton.Click += new EventHandler(selectAllToolStripButton_Click);
            selectAllToolStripButton.Enabled = false;

            ToolStripButton clearAllToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_CLEAR_ALL_TEXT, RibbonImageManager.Instance.ClearSelectionImage);
            clearAllToolStripButton.AutoSize = true;
            clearAllToolStripButton.AutoToolTip = false;
            clearAllToolStripButton.ToolTipText = RibbonResource.OPTIONS_CLEAR_ALL_TOOLTIP;
            clearAllToolStripButton.Click += new EventHandler(clearAllToolStripButton_Click);
            clearAllToolStripButton.Enabled = false;

            ToolStripButton toggleTablesToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_TOGGLE_TABLES_TEXT, RibbonImageManager.Instance.TableImage);
            toggleTablesToolStripButton.AutoSize = true;
            toggleTablesToolStripButton.AutoToolTip = false;
            toggleTablesToolStripButton.ToolTipText = RibbonResource.OPTIONS_TOGGLE_TABLES_TOOLTIP;
            toggleTablesToolStripButton.Enabled = false;
            toggleTablesToolStripButton.Click += new EventHandler(toggleTablesToolStripButton_Click);

            ToolStripButton toggleViewsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_TOGGLE_VIEWS_TEXT, RibbonImageManager.Instance.ViewImage);
            toggleViewsToolStripButton.AutoSize = true;
            toggleViewsToolStripButton.AutoToolTip = false;
            toggleViewsToolStripButton.ToolTipText = RibbonResource.OPTIONS_TOGGLE_VIEWS_TOOLTIP;
            toggleViewsToolStripButton.Enabled = false;
            toggleViewsToolStripButton.Click += new EventHandler(toggleViewsToolStripButton_Click);

            ToolStripButton toggleInvalidObjectsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_TOGGLE_INVALID_OBJECTS_TEXT, RibbonImageManager.Instance.ToggleInvalidObjectsImage);
            toggleInvalidObjectsToolStripButton.AutoSize = true;
            toggleInvalidObjectsToolStripButton.AutoToolTip = false;
            toggleInvalidObjectsToolStripButton.ToolTipText = RibbonResource.OPTIONS_TOGGLE_INVALID_OBJECTS_TOOLTIP;
            toggleInvalidObjectsToolStripButton.Enabled = false;
            toggleInvalidObjectsToolStripButton.Click += new EventHandler(toggleInvalidObjectsToolStripButton_Click);

            // The font menu items are never toggled themselves; only their drop-down button is in
            // the toggle lists.
            ToolStripMenuItem increaseFontMenuItem = new ToolStripMenuItem(RibbonResource.OPTIONS_INCREASE_FONT_TEXT, RibbonImageManager.Instance.FontIncreaseImage);
            increaseFontMenuItem.Click += new EventHandler(fontIncreaseMenuItem_Click);

            ToolStripMenuItem decreaseFontMenuItem = new ToolStripMenuItem(RibbonResource.OPTIONS_DECREASE_FONT_TEXT, RibbonImageManager.Instance.FontDecreaseImage);
            decreaseFontMenuItem.Click += new EventHandler(fontDecreaseMenuItem_Click);

            ToolStripMenuItem defaultFontMenuItem = new ToolStripMenuItem(RibbonResource.OPTIONS_DEFAULT_FONT_TEXT);
            defaultFontMenuItem.Click += new EventHandler(fontDefaultMenuItem_Click);

            // The drop-down holds default, then a separator, then increase and decrease. Each item
            // tries the pairing control first, then the comparison control.
            StyledToolStripDropDownButton fontDropDownButton = new StyledToolStripDropDownButton(RibbonResource.OPTIONS_FONT_SIZE, RibbonImageManager.Instance.FontSizeImage);
            fontDropDownButton.AutoSize = false;
            fontDropDownButton.Size = new System.Drawing.Size(55, 100);
            fontDropDownButton.AutoToolTip = false;
            fontDropDownButton.ToolTipText = "";
            fontDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { defaultFontMenuItem, new ToolStripSeparator(), increaseFontMenuItem, decreaseFontMenuItem });
            fontDropDownButton.Enabled = false;

            // Two panel items stack the small buttons in columns: select and clear in one, the
            // three toggles in the other.
            ToolStripPanelItem refreshPanelItem = new ToolStripPanelItem();
            refreshPanelItem.ShowItemToolTips = true;
            refreshPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { selectAllToolStripButton, clearAllToolStripButton });

            ToolStripPanelItem viewOptionsPanelItem = new ToolStripPanelItem();
            viewOptionsPanelItem.ShowItemToolTips = true;
            viewOptionsPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toggleTablesToolStripButton, toggleViewsToolStripButton, toggleInvalidObjectsToolStripButton });

            // Left to right the strip holds the selection column, the toggle column and the font
            // drop-down, with separators between them.
            viewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { refreshPanelItem, new ToolStripSeparator(), viewOptionsPanelItem, new ToolStripSeparator(), fontDropDownButton });
            // The mapping control gets five view items; the invalid objects toggle is not among
            // them.
            mappingToggledItems.AddRange(new ToolStripItem[] { selectAllToolStripButton, clearAllToolStripButton, toggleTablesToolStripButton, toggleViewsToolStripButton, fontDropDownButton });
            // The comparison control gets the same five plus the invalid objects toggle, whose
            // handler only calls compareControl.
            compareToggledItems.AddRange(new ToolStripItem[] { selectAllToolStripButton, clearAllToolStripButton, toggleTablesToolStripButton, toggleViewsToolStripButton, fontDropDownButton, toggleInvalidObjectsToolStripButton });
        }
        /// <summary>
        /// Builds the differences panel: next, previous and toggle equal objects. All three call
        /// only compareControl.
        /// </summary>
        private void InitDifferencesPanel()
        {
            differencesToolStrip = new ToolStripEx();
            SetToolStripProperties(differencesToolStrip);
            differencesToolStrip.Text = RibbonResource.OPTIONS_DIFFERENCES_PANEL;
            differencesToolStrip.Size = new System.Drawing.Size(160, 200);
            differencesToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            optionsTab.Panel.Controls.Add(differencesToolStrip);

            ToolStripButton nextDifferenceToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_NEXT_DIFFERENCE_TEXT, RibbonImageManager.Instance.NextDifferenceImage);
            nextDifferenceToolStripButton.AutoSize = true;
            nextDifferenceToolStripButton.AutoToolTip = false;
            nextDifferenceToolStripButton.ToolTipText = RibbonResource.OPTIONS_NEXT_DIFFERENCE_TOOLTIP;
            nextDifferenceToolStripButton.Enabled = false;
            nextDifferenceToolStripButton.Click += new EventHandler(nextDifferenceToolStripButton_Click);

            ToolStripButton previousDifferenceToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_PREVIOUS_DIFFERENCE_TEXT, RibbonImageManager.Instance.PreviousDifferenceImage);
            previousDifferenceToolStripButton.AutoSize = true;
            previousDifferenceToolStripButton.AutoToolTip = false;
            previousDifferenceToolStripButton.ToolTipText = RibbonResource.OPTIONS_PREVIOUS_DIFFERENCE_TOOLTIP;
            previousDifferenceToolStripButton.Enabled = false;
            previousDifferenceToolStripButton.Click += new EventHandler(previousDifferenceToolStripButton_Click);

            ToolStripButton toggleEqualObjectsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.OPTIONS_TOGGLE_EQUAL_OBJECTS_TEXT, RibbonImageManager.Instance.ToggleEqualObjectsImage);
            toggleEqualObjectsToolStripButton.AutoSize = true;
            toggleEqualObjectsToolStripButton.AutoToolTip = false;
            toggleEqualObjectsToolStripButton.ToolTipText = RibbonResource.OPTIONS_TOGGLE_EQUAL_OBJECTS_TOOLTIP;
            toggleEqualObjectsToolStripButton.Enabled = false;
            toggleEqualObjectsToolStripButton.Click += new EventHandler(toggleEqualObjectsToolStripButton_Click);

            // The three buttons are stacked in one panel item, the strip's only item.
            ToolStripPanelItem differencesPanelItem = new ToolStripPanelItem();
            differencesPanelItem.ShowItemToolTips = true;
            differencesPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { nextDifferenceToolStripButton, previousDifferenceToolStripButton, toggleEqualObjectsToolStripButton });

            differencesToolStrip.Items.Add(differencesPanelItem);
            // Only the comparison list holds these three, so they stay disabled while a mapping or
            // script control is assigned.
            compareToggledItems.AddRange(new ToolStripItem[] { nextDifferenceToolStripButton, previousDifferenceToolStripButton, toggleEqualObjectsToolStripButton });
        }
        /// <summary>
        /// Builds the script tab's execute panel, holding one large execute button that is disabled
        /// until a script control is enabled.
        /// </summary>
        private void InitExecutePanel()
        {
            executeToolStrip = new ToolStripEx();
            SetToolStripProperties(executeToolStrip);
            executeToolStrip.Text = RibbonResource.SCRIPT_EXECUTE_PANEL;
            executeToolStrip.Size = new System.Drawing.Size(100, 200);
            executeToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            scriptTab.Panel.Controls.Add(executeToolStrip);

            ToolStripButton executeToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.SCRIPT_EXECUTE_SCRIPT_TEXT, RibbonImageManager.Instance.ExecuteImage);
            executeToolStripButton.AutoSize = false;
            executeToolStripButton.Size = new System.Drawing.Size(90, 100);
            executeToolStripButton.AutoToolTip = false;
            executeToolStripButton.ToolTipText = RibbonResource.SCRIPT_EXECUTE_SCRIPT_TOOLTIP;
            executeToolStripButton.Click += new EventHandler(executeToolStripButton_Click);
            executeToolStripButton.Enabled = false;

            executeToolStrip.Items.Add(executeToolStripButton);
            // The first of the 4 items in scriptToggledItems.
            scriptToggledItems.AddRange(new ToolStripItem[] { executeToolStripButton });
        }
        /// <summary>
        /// Builds the script options panel: a stacked options and print group, then save and log
        /// buttons. All start unusable and are enabled only through scriptToggledItems.
        /// </summary>
        private void InitScriptPanel()
        {
            scriptToolStrip = new ToolStripEx();
            SetToolStripProperties(scriptToolStrip);
            scriptToolStrip.Text = RibbonResource.SCRIPT_SCRIPTING_OPTIONS_PANEL;
            scriptToolStrip.Size = new System.Drawing.Size(286, 200);
            scriptToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

            scriptTab.Panel.Controls.Add(scriptToolStrip);

            ToolStripButton scriptOptionsToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.SCRIPT_SCRIPTING_OPTIONS_TEXT, RibbonImageManager.Instance.ScriptingOptionsImage);
            scriptOptionsToolStripButton.AutoSize = true;
            scriptOptionsToolStripButton.AutoToolTip = false;
            scriptOptionsToolStripButton.ToolTipText = RibbonResource.SCRIPT_SCRIPTING_OPTIONS_TOOLTIP;
            scriptOptionsToolStripButton.Click += new EventHandler(scriptOptionsToolStripButton_Click);

            ToolStripButton printScriptToolStripButton = new HorizontallyStackedToolStripButton(RibbonResource.SCRIPT_PRINT_TEXT, RibbonImageManager.Instance.PrintScriptImage);
            printScriptToolStripButton.AutoSize = true;
            printScriptToolStripButton.AutoToolTip = false;
            printScriptToolStripButton.ToolTipText = RibbonResource.SCRIPT_PRINT_TOOLTIP;
            printScriptToolStripButton.Click += new EventHandler(printToolStripButton_Click);

            // The options and print buttons never have their own Enabled set. The panel item that
            // holds them starts disabled, and it, not the buttons, is what scriptToggledItems
            // toggles.
            ToolStripPanelItem scriptingOptionsPanelItem = new ToolStripPanelItem();
            scriptingOptionsPanelItem.Enabled = false;
            scriptingOptionsPanelItem.ShowItemToolTips = true;
            scriptingOptionsPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { scriptOptionsToolStripButton, printScriptToolStripButton });

            // Save calls scriptControl.SaveScript; like the log button, it is enabled only when a
            // script control is assigned and not Disabled.
            ToolStripButton saveScriptToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.SCRIPT_SAVE_TEXT, RibbonImageManager.Instance.SaveScriptImage);
            saveScriptToolStripButton.AutoSize = true;
            saveScriptToolStripButton.Size = new System.Drawing.Size(VERTICAL_BUTTON_DEFAULT_WIDTH, 100);
            saveScriptToolStripButton.AutoToolTip = false;
            saveScriptToolStripButton.ToolTipText = RibbonResource.SCRIPT_SAVE_TOOLTIP;
            saveScriptToolStripButton.Click += new EventHandler(saveToolStripButton_Click);
            saveScriptToolStripButton.Enabled = false;

            ToolStripButton scriptLogToolStripButton = new VerticallyStackedToolStripButton(RibbonResource.SCRIPT_LOG_TEXT, RibbonImageManager.Instance.ScriptingLogImage);
            scriptLogToolStripButton.AutoSize = false;
            scriptLogToolStripButton.Size = new System.Drawing.Size(VERTICAL_BUTTON_DEFAULT_WIDTH, 100);
            scriptLogToolStripButton.AutoToolTip = false;
            scriptLogToolStripButton.ToolTipText = RibbonResource.SCRIPT_LOG_TOOLTIP;
            scriptLogToolStripButton.Click += new EventHandler(scriptLogToolStripButton_Click);
            scriptLogToolStripButton.Enabled = false;

            scriptToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { scriptingOptionsPanelItem, new ToolStripSeparator(), saveScriptToolStripButton, new ToolStripSeparator(), scriptLogToolStripButton });
            // Besides the execute button, the script list gets the options and print panel item,
            // save, and log.
            scriptToggledItems.AddRange(new ToolStripItem[] { scriptingOptionsPanelItem, saveScriptToolStripButton, scriptLogToolStripButton });
        }
        #region tool state methods

        /// <summary>
        /// Switches off every item the previous call enabled, then enables the given items and
        /// remembers only those it changed. Going from mapping to comparison turns off 9 items and
        /// turns on 13; the 7 items in both lists are switched off and then back on.
        /// </summary>
        private void EnableItems(List<ToolStripItem> items)
        {
            // The Enabled check skips items already off, for example after DisableAllTabs has run.
            foreach (ToolStripItem item in toggledItems)
            {
                if (item.Enabled)
                    item.Enabled = false;
            }

            // A new list is created rather than cleared in place, so the item lists passed in are
            // never aliased.
            toggledItems = new List<ToolStripItem>();
            foreach (ToolStripItem item in items)
            {
                // Items that are already enabled are neither touched nor recorded, and a duplicate
                // entry is recorded once. The next call disables only what this call changed.
                if (!item.Enabled)
                {
                    item.Enabled = true;
                    toggledItems.Add(item);
                }
            }
        }
        /// <summary>
        /// Disables the recorded items but keeps the record, so a later EnableItems call checks
        /// them again and skips the ones already off.
        /// </summary>
        private void DisableAllPreviouslyEnabledItems()
        {
            foreach (ToolStripItem item in toggledItems)
            {
                if (item.Enabled)
                    item.Enabled = false;
            }
        }
        /// <summary>
        /// Used by the ComparisonControl setter when the control is not Disabled.
        /// </summary>
        private void EnableComparisonResultsOptions()
        {
            EnableItems(compareToggledItems);
        }
        /// <summary>
        /// Used by the ScriptControl setter when the control is not Disabled.
        /// </summary>
        private void EnableScriptingOptions()
        {
            EnableItems(scriptToggledItems);
        }
        #endregion

        #endregion
        #region event methods
        /// <summary>
        /// Each On* method raises its event with this ribbon as sender and a new EventArgs. With no
        /// subscribers, nothing happens.
        /// </summary>
        private void OnNewWorkspaceRequested()
        {
            if (NewWorkspaceRequested != null)
                NewWorkspaceRequested(this, new EventArgs());
        }
        private void OnAppSettingsRequested()
        {
            if (AppSettingsRequested != null)
                AppSettingsRequested(this, new EventArgs());
        }
        private void OnVisitWebRequested()
        {
            if (VisitWebRequested != null)
                VisitWebRequested(this, new EventArgs());
        }
        private void OnAboutRequested()
        {
            if (AboutRequested != null)
                AboutRequested(this, new EventArgs());
        }
        private void OnAddDatabaseRequested()
        {
            if (AddDatabaseRequested != null)
                AddDatabaseRequested(this, new EventArgs());
        }
        private void OnRemoveDatabaseRequested()
        {
            if (RemoveDatabaseRequested != null)
                RemoveDatabaseRequested(this, new EventArgs());
        }
        private void OnOptionsRequested()
        {
            if (OptionsRequested != null)
                OptionsRequested(this, new EventArgs());
        }
        private void OnCompareDatabasesRequested()
        {
            if (CompareDatabasesRequested != null)
                CompareDatabasesRequested(this, new EventArgs());
        }
        private void OnCompareTablesRequested()
        {
            if (CompareTablesRequested != null)
                CompareTablesRequested(this, new EventArgs());
        }
        private void OnExitRequested()
        {
            if (ExitRequested != null)
                ExitRequested(this, new EventArgs());
        }
        #endregion
        #region tool unitized logic

        /// <summary>
        /// Application menu and home tab handlers only forward to the matching On* method, so the
        /// outcome depends entirely on what the event's subscribers do.
        /// </summary>
        private void workspaceToolStripButton_Click(object sender, EventArgs e)
        {
            OnNewWorkspaceRequested();
        }

        private void appSettingsToolStripButton_Click(object sender, EventArgs e)
        {
            OnAppSettingsRequested();
        }

        private void webToolStripButton_Click(object sender, EventArgs e)
        {
            OnVisitWebRequested();
        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            OnAboutRequested();
        }

        /// <summary>
        /// Help is handled here rather than raised as an event: the ribbon itself is passed to
        /// HelpManager.
        /// </summary>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            HelpManager.Instance.ShowHelp(this);
        }

        private void addDbToolStripButton_Click(object sender, EventArgs e)
        {
            OnAddDatabaseRequested();
        }

        private void removeDbToolStripButton_Click(object sender, EventArgs e)
        {
            OnRemoveDatabaseRequested();
        }

        private void optionsToolStripButton_Click(object sender, EventArgs e)
        {
            OnOptionsRequested();
        }

        private void compareDatabasesToolStripButton_Click(object sender, EventArgs e)
        {
            OnCompareDatabasesRequested();
        }

        private void compareTablesToolStripButton_Click(object sender, EventArgs e)
        {
            OnCompareTablesRequested();
        }

        /// <summary>
        /// Shared by the application menu exit button and the home tab exit button.
        /// </summary>
        private void exitToolStripButton_Click(object sender, EventArgs e)
        {
            OnExitRequested();
        }

        /// <summary>
        /// Only the pairing control can start a data comparison. With no pairing control assigned,
        /// the click does nothing.
        /// </summary>
        private void compareToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
                pairingControl.CompareData();
        }

        /// <summary>
        /// The pairing control is tried first and the comparison control second. The setters keep
        /// at most one of them non-null, so at most one call is made.
        /// </summary>
        private void compareOptionsToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.ViewComparisonOptions();
                return;
            }

            // Reached only when no pairing control is assigned; the comparison control's method
            // has a different name, ViewCompareOptions.
            if (compareControl != null)
                compareControl.ViewCompareOptions();
        }

        private void mappingRulesToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
                pairingControl.ViewMappingRules();
        }

        /// <summary>
        /// Refresh is in both the mapping and comparison lists, so it forwards to whichever of the
        /// two controls is set.
        /// </summary>
        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.RefreshResult();
                return;
            }

            if (compareControl != null)
                compareControl.RefreshResult();
        }

        /// <summary>
        /// Script generation goes to the comparison control only; a pairing or script control
        /// assignment leaves this button disabled.
        /// </summary>
        private void leftTargetToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.GenerateLeftTargetScript();
        }

        private void rightTargetToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.GenerateRightTargetScript();
        }

        /// <summary>
        /// The three font handlers follow the pairing-then-comparison order. The script control has
        /// no font commands here.
        /// </summary>
        private void fontIncreaseMenuItem_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.IncreaseFontSize();
                return;
            }

            if (compareControl != null)
                compareControl.IncreaseFontSize();
        }

        private void fontDecreaseMenuItem_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.DecreaseFontSize();
                return;
            }

            if (compareControl != null)
                compareControl.DecreaseFontSize();

        }

        private void fontDefaultMenuItem_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.SetDefaultFontSize();
                return;
            }

            if (compareControl != null)
                compareControl.SetDefaultFontSize();
        }

        /// <summary>
        /// Select all and clear all forward to the pairing control if one is set, and to the
        /// comparison control otherwise.
        /// </summary>
        private void selectAllToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.SelectAllObjects();
                return;
            }

            if (compareControl != null)
                compareControl.SelectAllObjects();
        }

        private void clearAllToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.ClearAllObjects();
                return;
            }

            if (compareControl != null)
                compareControl.ClearAllObjects();
        }

        /// <summary>
        /// Sends a report request to the pairing control first, then to the comparison control.
        /// </summary>
        private void reportToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.GenerateReport();
                return;
            }

            if (compareControl != null)
                compareControl.GenerateReport();
        }

        private void exportObjectToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.ExportToExcel();
                return;
            }
            if (compareControl != null)
                compareControl.ExportObjectsGrid();
        }

        /// <summary>
        /// Only the comparison control offers a data grid export; ExportDataGrid is called when it
        /// is set.
        /// </summary>
        private void exportDataToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.ExportDataGrid();
        }

        /// <summary>
        /// Table and view toggles are in both the mapping and comparison lists, and forward to
        /// whichever control is set.
        /// </summary>
        private void toggleTablesToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.ToggleTables();
                return;
            }

            if (compareControl != null)
                compareControl.ToggleTables();
        }

        private void toggleViewsToolStripButton_Click(object sender, EventArgs e)
        {
            if (pairingControl != null)
            {
                pairingControl.ToggleViews();
                return;
            }

            if (compareControl != null)
                compareControl.ToggleViews();
            
        }

        /// <summary>
        /// Available only with a comparison control, because the invalid objects toggle is only in
        /// compareToggledItems.
        /// </summary>
        private void toggleInvalidObjectsToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.ToggleInvalidObjects();
        }

        /// <summary>
        /// Difference navigation and the equal objects toggle call only compareControl; their
        /// buttons are enabled only through compareToggledItems.
        /// </summary>
        private void nextDifferenceToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.GoToNextDifference();
        }

        private void previousDifferenceToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.GoToPreviousDifference();
        }

        private void toggleEqualObjectsToolStripButton_Click(object sender, EventArgs e)
        {
            if (compareControl != null)
                compareControl.ToggleEqualObject();
        }

        /// <summary>
        /// The script handlers call only scriptControl, which exists after the ScriptControl setter
        /// runs; that setter also enables these buttons.
        /// </summary>
        private void executeToolStripButton_Click(object sender, EventArgs e)
        {
            if (scriptControl != null)
                scriptControl.Execute();
        }

        private void scriptLogToolStripButton_Click(object sender, EventArgs e)
        {
            if (scriptControl != null)
                scriptControl.ViewScriptLog();
        }

        private void scriptOptionsToolStripButton_Click(object sender, EventArgs e)
        {
            if (scriptControl != null)
                scriptControl.ViewScriptingOptions();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            if (scriptControl != null)
                scriptControl.SaveScript();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            if (scriptControl != null)
                scriptControl.PrintScript();
        }

        #endregion
    }

}
