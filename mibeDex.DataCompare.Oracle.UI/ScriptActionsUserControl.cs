using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The actions beside a synchronization script: it names the target, runs the script, shows
    /// its log, saves it and opens the scripting options. Each action only raises its event; the
    /// script view does the work.
    /// </summary>
    public class ScriptActionsUserControl : UserControl
    {
        #region Fields

        private IContainer components = null;
        private FlowLayoutPanel actionsPanel;
        private Label targetLabel;
        private Label targetDescriptionLabel;
        private ActionUserControl executeAction;
        private ActionUserControl logAction;
        private StyledLinkLabel saveLinkLabel;
        private StyledLinkLabel optionsLinkLabel;

        #endregion

        #region Events

        /// <summary>
        /// Fires when the script shown is to be saved to a file.
        /// </summary>
        public event EventHandler SaveRequested;

        /// <summary>
        /// Fires when the scripting options are to be shown.
        /// </summary>
        public event EventHandler OptionsRequested;

        /// <summary>
        /// Fires when the script is to be run on its target.
        /// </summary>
        public event EventHandler ExecuteRequested;

        /// <summary>
        /// Fires when the script's log is to be shown.
        /// </summary>
        public event EventHandler LogRequested;

        #endregion

        #region Constructor

        public ScriptActionsUserControl(string database, string schema)
        {
            this.InitializeComponent();
            this.Init(database, schema);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Switches every action on or off, as when there is a script or none.
        /// </summary>
        public void ToggleStatus(bool enabled)
        {
            this.executeAction.ToggleStatus(enabled);
            this.logAction.ToggleStatus(enabled);
            this.saveLinkLabel.Enabled = enabled;
            this.optionsLinkLabel.Enabled = enabled;
        }

        public void DisableExecution()
        {
            this.executeAction.ToggleStatus(false);
        }

        public void EnableExecution()
        {
            this.executeAction.ToggleStatus(true);
        }

        #endregion

        #region Private Methods

        private void Init(string database, string schema)
        {
            string schemaText = string.IsNullOrEmpty(schema) ? "<default>" : schema;
            this.targetLabel.Text = UILabelResource.ACTION_SCRIPT_TARGET + ": " + string.Format(UILabelResource.ACTION_SCRIPT_TARGET_DESCR1, database, schemaText);
            this.targetDescriptionLabel.Text = UILabelResource.ACTION_SCRIPT_TARGET_DESCR + Environment.NewLine + UILabelResource.ACTION_SCRIPT_TARGET_NOTES;

            this.executeAction.InitAction(UILabelResource.ACTION_SCRIPT_EXECUTE_NAME, UILabelResource.ACTION_SCRIPT_EXECUTE_DESCR,
                OracleImageManager.Instance.ActionExecuteScriptImage);
            this.executeAction.ActionLinkClicked += new EventHandler(this.executeAction_ActionLinkClicked);

            this.logAction.InitAction(UILabelResource.ACTION_SCRIPT_LOG_NAME, UILabelResource.ACTION_SCRIPT_LOG_DESCR,
                OracleImageManager.Instance.ActionScriptLogImage);
            this.logAction.ActionLinkClicked += new EventHandler(this.logAction_ActionLinkClicked);

            this.saveLinkLabel.Text = UILabelResource.ACTION_SCRIPT_SAVE_TEXT;
            this.saveLinkLabel.ToolTipText = UILabelResource.ACTION_SCRIPT_SAVE_DESCR;
            this.saveLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.saveLinkLabel_LinkClicked);

            this.optionsLinkLabel.Text = UILabelResource.ACTION_SCRIPT_OPTIONS_TEXT;
            this.optionsLinkLabel.ToolTipText = UILabelResource.ACTION_SCRIPT_OPTIONS_TOOLTIP;
            this.optionsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.optionsLinkLabel_LinkClicked);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        #endregion

        #region Event Handlers

        private void executeAction_ActionLinkClicked(object sender, EventArgs e)
        {
            this.Raise(this.ExecuteRequested);
        }

        private void logAction_ActionLinkClicked(object sender, EventArgs e)
        {
            this.Raise(this.LogRequested);
        }

        private void saveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Raise(this.SaveRequested);
        }

        private void optionsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Raise(this.OptionsRequested);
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

        private void InitializeComponent()
        {
            this.actionsPanel = new FlowLayoutPanel();
            this.targetLabel = new Label();
            this.targetDescriptionLabel = new Label();
            this.executeAction = new ActionUserControl();
            this.logAction = new ActionUserControl();
            this.saveLinkLabel = new StyledLinkLabel();
            this.optionsLinkLabel = new StyledLinkLabel();
            this.actionsPanel.SuspendLayout();
            this.SuspendLayout();

            this.targetLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.targetLabel.Size = new Size(280, 36);
            this.targetLabel.Name = "targetLabel";
            this.targetDescriptionLabel.Font = new Font("Arial", 8.25F);
            this.targetDescriptionLabel.Size = new Size(280, 60);
            this.targetDescriptionLabel.Name = "targetDescriptionLabel";
            this.executeAction.Size = new Size(280, 112);
            this.executeAction.Name = "executeAction";
            this.logAction.Size = new Size(280, 112);
            this.logAction.Name = "logAction";
            this.saveLinkLabel.Size = new Size(280, 20);
            this.saveLinkLabel.Name = "saveLinkLabel";
            this.optionsLinkLabel.Size = new Size(280, 20);
            this.optionsLinkLabel.Name = "optionsLinkLabel";

            this.actionsPanel.Dock = DockStyle.Fill;
            this.actionsPanel.FlowDirection = FlowDirection.TopDown;
            this.actionsPanel.WrapContents = false;
            this.actionsPanel.AutoScroll = true;
            this.actionsPanel.Padding = new Padding(5);
            this.actionsPanel.BackColor = Color.White;
            this.actionsPanel.Controls.AddRange(new Control[] { this.targetLabel, this.targetDescriptionLabel, this.executeAction,
                this.logAction, this.saveLinkLabel, this.optionsLinkLabel });

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.actionsPanel);
            this.Name = "ScriptActionsUserControl";
            this.Size = new Size(300, 500);
            this.actionsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
