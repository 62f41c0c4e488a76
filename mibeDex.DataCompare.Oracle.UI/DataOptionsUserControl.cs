using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Common.DataOptions;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The options of a comparison on two pages, the comparison options and the scripting
    /// options, each a list of the controls the option manager builds from its option lists. The
    /// description of the option under the mouse shows below the page.
    /// </summary>
    public class DataOptionsUserControl : UserControl
    {
        #region Constants

        private const int COMPARISON_PAGE_INDEX = 0;
        private const int SCRIPTING_PAGE_INDEX = 1;

        #endregion

        #region Fields

        private IContainer components = null;
        private DataOptionManager dataOptionManager;
        private TabControl tabControl;
        private TabPage comparisonPage;
        private TabPage scriptingPage;
        private FlowLayoutPanel comparisonPanel;
        private FlowLayoutPanel scriptingPanel;
        private Panel bottomPanel;
        private Label descriptionLabel;
        private Label remarksLabel;
        private StyledLinkLabel defaultsLinkLabel;

        #endregion

        #region Constructor

        public DataOptionsUserControl()
        {
            this.InitializeComponent();
            this.dataOptionManager = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The manager of the options shown; null until LoadOptions.
        /// </summary>
        public DataOptionManager DataOptionManager
        {
            get { return this.dataOptionManager; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the option controls of the manager's options. The options named in
        /// disabledOptionsByProperty (property names) are shown but cannot be changed.
        /// </summary>
        public void LoadOptions(DataOptionManager manager, string[] disabledOptionsByProperty)
        {
            this.dataOptionManager = manager;
            this.dataOptionManager.LoadOptions();
            this.AddOptionControls(this.comparisonPanel, this.dataOptionManager.ComparisonOptionControls, disabledOptionsByProperty);
            this.AddOptionControls(this.scriptingPanel, this.dataOptionManager.ScriptingOptionControls, disabledOptionsByProperty);
        }

        /// <summary>
        /// Greys out a page (0 the comparison options, 1 the scripting options) and shows the other.
        /// </summary>
        public void DisableTabPage(int tabPageIndex)
        {
            if (tabPageIndex < 0 || tabPageIndex >= this.tabControl.TabPages.Count)
            {
                return;
            }
            this.tabControl.TabPages[tabPageIndex].Enabled = false;
            this.tabControl.SelectedIndex = tabPageIndex == COMPARISON_PAGE_INDEX ? SCRIPTING_PAGE_INDEX : COMPARISON_PAGE_INDEX;
        }

        public bool ValidateOptions()
        {
            return this.dataOptionManager.ValidateOptions();
        }

        /// <summary>
        /// Writes the values of the controls into the manager's options.
        /// </summary>
        public void UpdateOptions()
        {
            this.dataOptionManager.UpdateOptions();
        }

        public void PurgeOptionCollections()
        {
            if (this.dataOptionManager != null)
            {
                this.dataOptionManager.PurgeCollections();
            }
        }

        #endregion

        #region Private Methods

        private void AddOptionControls(FlowLayoutPanel panel, List<IDataOptionControl> optionControls, string[] disabledOptionsByProperty)
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            foreach (IDataOptionControl optionControl in optionControls)
            {
                Control control = optionControl as Control;
                if (control == null)
                {
                    continue;
                }
                if (IsDisabled(optionControl, disabledOptionsByProperty))
                {
                    control.Enabled = false;
                }
                control.Margin = new Padding(3, 3, 3, 6);
                optionControl.ShowDescription += new EventHandler<DataOptionDescriptionEventArgs>(this.optionControl_ShowDescription);
                optionControl.HideDescription += new EventHandler(this.optionControl_HideDescription);
                optionControl.ShowRemarks += new EventHandler<DataOptionRemarksEventArgs>(this.optionControl_ShowRemarks);
                panel.Controls.Add(control);
            }
            panel.ResumeLayout(true);
        }

        private static bool IsDisabled(IDataOptionControl optionControl, string[] disabledOptionsByProperty)
        {
            if (disabledOptionsByProperty == null || optionControl.Descriptor == null)
            {
                return false;
            }
            foreach (string property in disabledOptionsByProperty)
            {
                if (StringHelper.Compare(property, optionControl.Descriptor.PropertyName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Event Handlers

        private void optionControl_ShowDescription(object sender, DataOptionDescriptionEventArgs e)
        {
            this.descriptionLabel.Text = e.Description;
        }

        private void optionControl_HideDescription(object sender, EventArgs e)
        {
            this.descriptionLabel.Text = string.Empty;
            this.remarksLabel.Text = string.Empty;
        }

        private void optionControl_ShowRemarks(object sender, DataOptionRemarksEventArgs e)
        {
            this.remarksLabel.Text = e.Remarks;
        }

        /// <summary>
        /// Puts the default options into the controls; they are kept only when the dialog is
        /// accepted.
        /// </summary>
        private void defaultsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.dataOptionManager != null)
            {
                this.dataOptionManager.ResetToDefaults();
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static FlowLayoutPanel CreateOptionPanel()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.AutoScroll = true;
            panel.Padding = new Padding(10);
            panel.BackColor = Color.White;
            return panel;
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.comparisonPage = new TabPage("Comparison");
            this.scriptingPage = new TabPage("Synchronization Script");
            this.comparisonPanel = CreateOptionPanel();
            this.scriptingPanel = CreateOptionPanel();
            this.bottomPanel = new Panel();
            this.descriptionLabel = new Label();
            this.remarksLabel = new Label();
            this.defaultsLinkLabel = new StyledLinkLabel();
            this.SuspendLayout();

            this.comparisonPage.Controls.Add(this.comparisonPanel);
            this.scriptingPage.Controls.Add(this.scriptingPanel);
            this.tabControl.TabPages.Add(this.comparisonPage);
            this.tabControl.TabPages.Add(this.scriptingPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";

            this.descriptionLabel.Dock = DockStyle.Fill;
            this.descriptionLabel.Font = DataOptionsUISettings.DEFAULT_FONT;
            this.descriptionLabel.Name = "descriptionLabel";
            this.remarksLabel.Dock = DockStyle.Bottom;
            this.remarksLabel.Height = 20;
            this.remarksLabel.ForeColor = DataOptionsUISettings.REMARK_COLOR;
            this.remarksLabel.Name = "remarksLabel";
            this.defaultsLinkLabel.Dock = DockStyle.Right;
            this.defaultsLinkLabel.Width = 120;
            this.defaultsLinkLabel.Text = "Restore defaults";
            this.defaultsLinkLabel.TextAlign = ContentAlignment.TopRight;
            this.defaultsLinkLabel.Name = "defaultsLinkLabel";
            this.defaultsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.defaultsLinkLabel_LinkClicked);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Height = 64;
            this.bottomPanel.Padding = new Padding(3);
            this.bottomPanel.Controls.Add(this.descriptionLabel);
            this.bottomPanel.Controls.Add(this.remarksLabel);
            this.bottomPanel.Controls.Add(this.defaultsLinkLabel);

            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bottomPanel);
            this.Name = "DataOptionsUserControl";
            this.Size = new Size(754, 437);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
