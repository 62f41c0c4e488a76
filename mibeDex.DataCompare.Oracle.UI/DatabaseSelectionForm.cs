/*
 * Lets the user pick a left and a right Oracle server from the workspace's server list, plus a
 * schema on each side, and checks the pair before the dialog is accepted. The designer code builds
 * two database list boxes and two schema combo boxes. LoadLayout swaps in resource text and
 * images, wires the combos' schema-read events and adds an options button. LoadData binds both
 * lists to OracleWorkspace.Instance.Servers, and a selection change in either list passes the
 * chosen server to the schema combo on that side and reinitializes it. Callers read the result
 * through the LeftServer, LeftSchema, RightServer and RightSchema properties, which read the live
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.DataOptions;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Used for selecting databases to compare.
    /// </summary>
    public class DatabaseSelectionForm : DialogBaseForm
    {
        #region Members
        /// <summary>
        /// Container for components.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// left
        /// </summary>
        private System.Windows.Forms.GroupBox leftDatabaseGroupBox;
        /// <summary>
        /// The x controls sit in the left group boxes and the y controls in the right ones. Each
        /// list box feeds the schema combo in the group box below it.
        /// </summary>
        private mibeDex.DataCompare.UI.Common.ImageListBox xDatabasesListBox;
        private System.Windows.Forms.GroupBox rightDatabaseGroupBox;
        private mibeDex.DataCompare.UI.Common.ImageListBox yDatabasesListBox;
        private System.Windows.Forms.GroupBox rightSchemaGroupBox;
        private System.Windows.Forms.GroupBox leftSchemaGroupBox;
        private OracleSchemaComboBox yOracleSchemaComboBox;
        private OracleSchemaComboBox xOracleSchemaComboBox;
        /// <summary>
        /// Selected left server.
        /// </summary>
        ServerStorage leftServer;

        /// <summary>
        /// Selected right server.
        /// </summary>
        ServerStorage rightServer;

        /// <summary>
        /// Unlike the other controls, this button is not created in InitializeComponent but in
        /// LoadLayout, which also adds it to bottomLeftPanel.
        /// </summary>
        private System.Windows.Forms.Button optionsButton;

        #endregion

        #region Constructor and destructor
        /// <summary>
        /// Releases all the ressources used by this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only assigned when the designer adds non-control components, so it may
            // still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.leftDatabaseGroupBox = new System.Windows.Forms.GroupBox();
            this.xDatabasesListBox = new mibeDex.DataCompare.UI.Common.ImageListBox();
            this.rightDatabaseGroupBox = new System.Windows.Forms.GroupBox();
            this.yDatabasesListBox = new mibeDex.DataCompare.UI.Common.ImageListBox();
            this.leftSchemaGroupBox = new System.Windows.Forms.GroupBox();
            this.rightSchemaGroupBox = new System.Windows.Forms.GroupBox();
            this.xOracleSchemaComboBox = new mibeDex.DataCompare.Oracle.UI.OracleSchemaComboBox();
            this.yOracleSchemaComboBox = new mibeDex.DataCompare.Oracle.UI.OracleSchemaComboBox();
            this.centerPanel.SuspendLayout();
            this.leftDatabaseGroupBox.SuspendLayout();
            this.rightDatabaseGroupBox.SuspendLayout();
            this.leftSchemaGroupBox.SuspendLayout();
            this.rightSchemaGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.rightSchemaGroupBox);
            this.centerPanel.Controls.Add(this.leftSchemaGroupBox);
            this.centerPanel.Controls.Add(this.rightDatabaseGroupBox);
            this.centerPanel.Controls.Add(this.leftDatabaseGroupBox);
            this.centerPanel.Size = new System.Drawing.Size(645, 383);
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.None;
            this.statusLabel.Location = new System.Drawing.Point(293, 0);
            this.statusLabel.Size = new System.Drawing.Size(146, 49);
            // 
            // leftDatabaseGroupBox
            // 
            this.leftDatabaseGroupBox.Controls.Add(this.xDatabasesListBox);
            this.leftDatabaseGroupBox.Location = new System.Drawing.Point(26, 8);
            this.leftDatabaseGroupBox.Name = "leftDatabaseGroupBox";
            this.leftDatabaseGroupBox.Size = new System.Drawing.Size(280, 263);
            this.leftDatabaseGroupBox.TabIndex = 0;
            this.leftDatabaseGroupBox.TabStop = false;
            this.leftDatabaseGroupBox.Text = "Left Database";
            // 
            // xDatabasesListBox
            // 
            this.xDatabasesListBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xDatabasesListBox.FormattingEnabled = true;
            this.xDatabasesListBox.ItemHeight = 15;
            this.xDatabasesListBox.Location = new System.Drawing.Point(19, 24);
            this.xDatabasesListBox.Name = "xDatabasesListBox";
            this.xDatabasesListBox.Size = new System.Drawing.Size(242, 229);
            this.xDatabasesListBox.TabIndex = 0;
            this.xDatabasesListBox.SelectedIndexChanged += new System.EventHandler(this.xDatabasesListBox_SelectedIndexChanged);
            // 
            // rightDatabaseGroupBox
            // 
            this.rightDatabaseGroupBox.Controls.Add(this.yDatabasesListBox);
            this.rightDatabaseGroupBox.Location = new System.Drawing.Point(338, 8);
            this.rightDatabaseGroupBox.Name = "rightDatabaseGroupBox";
            this.rightDatabaseGroupBox.Size = new System.Drawing.Size(280, 263);
            this.rightDatabaseGroupBox.TabIndex = 1;
            this.rightDatabaseGroupBox.TabStop = false;
            this.rightDatabaseGroupBox.Text = "Right Database";
            // 
            // yDatabasesListBox
            // 
            this.yDatabasesListBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yDatabasesListBox.FormattingEnabled = true;
            this.yDatabasesListBox.ItemHeight = 15;
            this.yDatabasesListBox.Location = new System.Drawing.Point(19, 24);
            this.yDatabasesListBox.Name = "yDatabasesListBox";
            this.yDatabasesListBox.Size = new System.Drawing.Size(242, 229);
            this.yDatabasesListBox.TabIndex = 2;
            this.yDatabasesListBox.SelectedIndexChanged += new System.EventHandler(this.yDatabasesListBox_SelectedIndexChanged);
            // 
            // leftSchemaGroupBox
            // 
            this.leftSchemaGroupBox.Controls.Add(this.xOracleSchemaComboBox);
            this.leftSchemaGroupBox.Location = new System.Drawing.Point(26, 293);
            this.leftSchemaGroupBox.Name = "leftSchemaGroupBox";
            this.leftSchemaGroupBox.Size = new System.Drawing.Size(280, 69);
            this.leftSchemaGroupBox.TabIndex = 4;
            this.leftSchemaGroupBox.TabStop = false;
            this.leftSchemaGroupBox.Text = "Left Schema";
            // 
            // rightSchemaGroupBox
            // 
            this.rightSchemaGroupBox.Controls.Add(this.yOracleSchemaComboBox);
            this.rightSchemaGroupBox.Location = new System.Drawing.Point(338, 293);
            this.rightSchemaGroupBox.Name = "rightSchemaGroupBox";
            this.rightSchemaGroupBox.Size = new System.Drawing.Size(280, 69);
            this.rightSchemaGroupBox.TabIndex = 5;
            this.rightSchemaGroupBox.TabStop = false;
            this.rightSchemaGroupBox.Text = "Right Schema";
            // 
            // xOracleSchemaComboBox
            // 
            this.xOracleSchemaComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.xOracleSchemaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xOracleSchemaComboBox.FirstItemExcluded = true;
            this.xOracleSchemaComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xOracleSchemaComboBox.ItemHeight = 17;
            this.xOracleSchemaComboBox.Location = new System.Drawing.Point(19, 28);
            this.xOracleSchemaComboBox.Name = "xOracleSchemaComboBox";
            this.xOracleSchemaComboBox.Server = null;
            this.xOracleSchemaComboBox.Size = new System.Drawing.Size(242, 23);
            this.xOracleSchemaComboBox.TabIndex = 1;
            // 
            // yOracleSchemaComboBox
            // 
            this.yOracleSchemaComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.yOracleSchemaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yOracleSchemaComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yOracleSchemaComboBox.FormattingEnabled = true;
            this.yOracleSchemaComboBox.ItemHeight = 17;
            this.yOracleSchemaComboBox.Location = new System.Drawing.Point(19, 28);
            this.yOracleSchemaComboBox.Name = "yOracleSchemaComboBox";
            this.yOracleSchemaComboBox.Server = null;
            this.yOracleSchemaComboBox.Size = new System.Drawing.Size(242, 23);
            this.yOracleSchemaComboBox.TabIndex = 3;
            // 
            // DatabaseSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Compare";
            this.ClientSize = new System.Drawing.Size(645, 489);
            this.Name = "DatabaseSelectionForm";
            this.StatusLabelVisible = true;
            this.Text = "Compare";
            this.centerPanel.ResumeLayout(false);
            this.leftDatabaseGroupBox.ResumeLayout(false);
            this.rightDatabaseGroupBox.ResumeLayout(false);
            this.leftSchemaGroupBox.ResumeLayout(false);
            this.rightSchemaGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSelectionForm"/> object.
        /// </summary>
        public DatabaseSelectionForm()
        {
            // InitializeComponent wires the SelectedIndexChanged handlers, so they are live before
            // LoadData binds the lists.
            InitializeComponent();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Initializes the member fields.
        /// </summary>
        protected override void InitMembers()
        {
            // The base members are reset first. Both servers then start unset until Accept stores
            // the final list selections.
            base.InitMembers();
            this.leftServer = null;
            this.rightServer = null;
        }

        /// <summary>
        /// Load the layout.
        /// </summary>
        protected override void LoadLayout()
        {
            // These resource strings replace the "Compare" caption and text set by the designer.
            Caption = UILabelResource.SELECT_DATABASES_CAPTION;
            Title = UILabelResource.SELECT_DATABASES_TITLE;
            Icon = OracleImageManager.Instance.Icon;
            // This hides the status label even though InitializeComponent set StatusLabelVisible
            // to true.
            StatusLabelVisible = false;


            this.leftDatabaseGroupBox.Text = UILabelResource.LEFT_DATABASE;
            this.rightDatabaseGroupBox.Text = UILabelResource.RIGHT_DATABASE;
            this.xDatabasesListBox.Image = OracleImageManager.Instance.DatabaseImage;
            this.yDatabasesListBox.Image = OracleImageManager.Instance.DatabaseImage;

            this.leftSchemaGroupBox.Text = UILabelResource.LEFT_SCHEMA;
            // Both combos share the same two handlers. A schema read on either side therefore puts
            // the whole form into busy state, and the end of that read takes it out again.
            this.xOracleSchemaComboBox.SchemaReadStarting += new EventHandler(oracleSchemaComboBox_SchemaReadStarting);
            this.xOracleSchemaComboBox.SchemaReadEnded += new EventHandler(oracleSchemaComboBox_SchemaReadEnded);

            this.rightSchemaGroupBox.Text = UILabelResource.RIGHT_SCHEMA;
            this.yOracleSchemaComboBox.SchemaReadStarting += new EventHandler(oracleSchemaComboBox_SchemaReadStarting);
            this.yOracleSchemaComboBox.SchemaReadEnded += new EventHandler(oracleSchemaComboBox_SchemaReadEnded);

            // The button takes tab index 8, and SetButtonsTabIndex below passes 9 and 10, so the
            // base form's buttons come after it in tab order.
            this.optionsButton = new System.Windows.Forms.Button();
            this.optionsButton.Text = UILabelResource.COMPARISON_OPTIONS;
            this.optionsButton.Location = new System.Drawing.Point(25, 13);
            this.optionsButton.Size = new System.Drawing.Size(129, 23);
            this.optionsButton.UseVisualStyleBackColor = true;
            this.optionsButton.TabIndex = 8;
            this.optionsButton.Click += new EventHandler(this.optionsButton_Click);
            this.bottomLeftPanel.Controls.Add(this.optionsButton);

            // These two tab indexes continue the order after the options button's index of 8.
            this.SetButtonsTabIndex(9, 10);
        }

        /// <summary>
        /// Loads the components.
        /// </summary>
		protected override void LoadData()
		{
            // With no servers there is nothing to bind. The schema groups and the OK button are
            // disabled so the dialog cannot be confirmed, and the method returns before any
            // binding.
            if (OracleWorkspace.Instance.Servers.Count == 0)
            {
                this.leftSchemaGroupBox.Enabled = false;
                this.rightSchemaGroupBox.Enabled = false;
                this.UIOkButton.Enabled = false;
                return;
            }
            xDatabasesListBox.BeginUpdate();
            yDatabasesListBox.BeginUpdate();

            xDatabasesListBox.DataSource = OracleWorkspace.Instance.Servers;
            // Both lists bind to the same Servers collection. Without its own BindingContext, the
            // right list would share the left list's currency manager, and selecting in one list
            // would move the other.
            yDatabasesListBox.BindingContext = new BindingContext();
            yDatabasesListBox.DataSource = OracleWorkspace.Instance.Servers;

            xDatabasesListBox.EndUpdate();
            yDatabasesListBox.EndUpdate();

            if (OracleWorkspace.Instance.Servers.Count > 0)
            {
                xDatabasesListBox.SelectedIndex = 0;
                xDatabasesListBox.SelectedIndex = 0;
            }
            else
            {
                this.leftSchemaGroupBox.Enabled = false;
                this.rightSchemaGroupBox.Enabled = false;
            }

            // This gives keyboard focus to the left list once loading is done.
            xDatabasesListBox.Select();
		}

        /// <summary>
        /// Validates the selections made by the user.
        /// </summary>
        /// <returns>True, if validation passes; otherwise, false.</returns>
        protected override bool ValidateEntry()
        {
            // Both selections must exist before the Equals call below, since LeftServer returns
            // null when the left list has no selected item.
            if (xDatabasesListBox.SelectedItem == null || yDatabasesListBox.SelectedItem == null)
            {
                DialogHelper.ShowWarningDialog(TextResource.SELECT_DATABASES_MISSING_DATABASES);
                return false;
            }
            // A warning is only raised when the same server is chosen on both sides and the schema
            // names match ignoring case. For example, "HR" and "hr" on the same server count as a
            // match. If the user then answers No, validation returns false.
            if (LeftServer.Equals(RightServer)
                && (string.Compare(LeftSchema, RightSchema, StringComparison.OrdinalIgnoreCase) == 0))
            {
                if (DialogHelper.ShowYesNoDialog(TextResource.SELECT_DATABASES_SAME_DATABASE) == DialogResult.No)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Acceps the users selections.
        /// </summary>
        protected override void Accept()
        {
            // The as casts store null if a list has no selection or its item is not a
            // ServerStorage.
            leftServer = this.xDatabasesListBox.SelectedItem as ServerStorage;
            rightServer = this.yDatabasesListBox.SelectedItem as ServerStorage;
        }

        /// <summary>
        /// Starts the busy state.
        /// </summary>
        protected override void StartBusyState()
        {
            // The base busy state is entered before the selection controls are disabled.
            // EndBusyState re-enables the controls first and calls the base last, the reverse
            // order.
            base.StartBusyState();

            this.leftDatabaseGroupBox.Enabled = false;
            this.leftSchemaGroupBox.Enabled = false;
            this.rightDatabaseGroupBox.Enabled = false;
            this.rightSchemaGroupBox.Enabled = false;
            this.optionsButton.Enabled = false;
        }

        /// <summary>
        /// Ends the busy state.
        /// </summary>
        protected override void EndBusyState()
        {
            // Every group box and the options button are re-enabled here. This happens even if
            // LoadData had disabled the schema groups when there were no servers.
            this.leftDatabaseGroupBox.Enabled = true;
            this.leftSchemaGroupBox.Enabled = true;
            this.rightDatabaseGroupBox.Enabled = true;
            this.rightSchemaGroupBox.Enabled = true;
            this.optionsButton.Enabled = true;
            base.EndBusyState();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the left selected database.
        /// </summary>
        public ServerStorage LeftServer
        {
            get
            {
                // This hard cast returns null when nothing is selected and throws if the selected
                // item is not a ServerStorage. The schema properties instead return whatever the
                // combo's SelectedSchema gives.
                return (ServerStorage)xDatabasesListBox.SelectedItem;
            }
        }

        /// <summary>
        /// Gets the left selected schema.
        /// </summary>
        public string LeftSchema
        {
            get
            {
                return this.xOracleSchemaComboBox.SelectedSchema;
            }
        }

        /// <summary>
        /// Gets the right selected database.
        /// </summary>
        public ServerStorage RightServer
        {
            get
            {
                return (ServerStorage)yDatabasesListBox.SelectedItem;
            }
        }

        /// <summary>
        /// Gets the right selected schema.
        /// </summary>
        public string RightSchema
        {
            get
            {
                return this.yOracleSchemaComboBox.SelectedSchema;
            }
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Handles the Click event of the optionsButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void optionsButton_Click(object sender, EventArgs e)
        {
            // The options dialog is created from the current default options. They are replaced
            // only when the user confirms with OK, so cancelling leaves them unchanged.
            ComparisonOptionsForm form = new ComparisonOptionsForm(OracleDataOptionManager.Default.Options);
            if (form.ShowDialog() == DialogResult.OK)
            {
                OracleDataOptionManager.Default.Options = form.Options;
            }
        }
        #endregion

        #region List Box Events
        /// <summary>
        /// Handles the SelectedIndexChanged event of the xDatabasesListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void xDatabasesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo gets the newly selected server, or null if the list has no selection, and
            // InitCombo rebuilds its schema list for that server. Any schema read it starts is
            // bracketed by the busy-state handlers wired in LoadLayout.
            xOracleSchemaComboBox.Server = this.xDatabasesListBox.SelectedItem as ServerStorage;
            xOracleSchemaComboBox.InitCombo();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the yDatabasesListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void yDatabasesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This mirrors the left-side handler for the right list and its schema combo.
            yOracleSchemaComboBox.Server = this.yDatabasesListBox.SelectedItem as ServerStorage;
            yOracleSchemaComboBox.InitCombo();
        }

        /// <summary>
        /// Occurs when the combo box starts reading schemas from the database.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void oracleSchemaComboBox_SchemaReadStarting(object sender, EventArgs e)
        {
            // This disables both sides and the options button while schemas are read, so the user
            // cannot change the selection during a read.
            StartBusyState();
        }

        /// <summary>
        /// Occurs when the combo box ends reading schemas from the database.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void oracleSchemaComboBox_SchemaReadEnded(object sender, EventArgs e)
        {
            // This re-enables the selection controls once either combo reports that its schema
            // read has ended.
            EndBusyState();
        }

        #endregion

    }
}
