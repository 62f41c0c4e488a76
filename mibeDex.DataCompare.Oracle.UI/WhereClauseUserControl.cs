/*
 * Lets the user edit a filter clause for the left and right object of either a paired table or a
 * paired view, check it, and write it back. A caller assigns PairedTable or PairedView, then calls
 * LoadWhereClauses to show object names and current clauses. ValidateEntry and SaveWhereClauses
 * later read the two text boxes and route to whichever pair is held. When the same-clause check
 * box is ticked, the left text is used for both sides and the right box is read-only. Each entity
 * does its own check, and the result shows as a colored status label per side.
 */
using System;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    public class WhereClauseUserControl : UserControl
    {
        #region Constants
        private static readonly System.Drawing.Color STATUS_VALID_COLOR = System.Drawing.Color.Green;
        private static readonly System.Drawing.Color STATUS_INVALID_COLOR = System.Drawing.Color.Red;
        #endregion

        #region Variables
        private PairedTable pairedTable;
        private PairedView pairedView;
        private System.ComponentModel.IContainer components;
        private CheckBox sameWhereClauseCheckBox;
        private TableLayoutPanel tableLayoutPanel;
        private Panel panel1;
        private Label descrLabel;
        private StyledLinkLabel validateLinkLabel;
        private TextBox leftWhereTextBox;
        private TextBox rightWhereTextBox;
        private TableLayoutPanel leftHeaderTableLayoutPanel;
        private Panel panel22;
        private Label leftValidationStatusLabel;
        private Panel panel21;
        private Label leftObjectLabel;
        private Panel panel3;
        private TableLayoutPanel rightHeaderTableLayoutPanel;
        private Panel panel41;
        private Label rightObjectLabel;
        private Panel panel42;
        private Label rightValidationStatusLabel;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public WhereClauseUserControl()
        {
            // InitializeComponent has to run first, because InitLabels writes to controls that it
            // creates.
            InitializeComponent();

            InitMembers();
            InitLabels();
        }
        #endregion

        #region Methods

        #region Private Methods
        /// <summary>
        /// Initialize members
        /// </summary>
        private void InitMembers()
        {
            // Callers must assign PairedTable or PairedView before any load, validate or save
            // call. Those methods fall through to pairedView whenever pairedTable is null, without
            // a null check.
            this.pairedTable = null;
            this.pairedView = null;
        }

        /// <summary>
        /// Initialize labels
        /// </summary>
        private void InitLabels()
        {
            // Replaces the placeholder texts set by the designer with resource strings.
            this.descrLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_WHERE_DESCR_LABEL;
            this.validateLinkLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_LABEL;
            this.validateLinkLabel.ToolTipText = UILabelResource.DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_TOOLTIP;
            this.sameWhereClauseCheckBox.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_WHERE_SAMECLAUSE_CHECKBOX;
        }

        /// <summary>
        /// Complete layout
        /// </summary>
        private void CompleteLayout()
        {
            #region Variables
            TableViewBase left;
            TableViewBase right;
            #endregion

            // Picks the source the same way as LoadWhereClauses, so the labels and the clauses
            // always describe the same pair.
            if (this.pairedTable != null)
            {
                left = this.pairedTable.LeftEntity;
                right = this.pairedTable.RightEntity;
            }
            else
            {
                left = this.pairedView.LeftEntity;
                right = this.pairedView.RightEntity;
            }

            // Each part is wrapped in double quotes; database D, schema S and name T give
            // "D"."S"."T".
            this.leftObjectLabel.Text =
                string.Format(
                    "\"{0}\".\"{1}\".\"{2}\"",
                    left.Database.Name,
                    left.Schema,
                    left.Name);

            this.rightObjectLabel.Text =
                string.Format(
                    "\"{0}\".\"{1}\".\"{2}\"",
                    right.Database.Name,
                    right.Schema,
                    right.Name);
        }

        /// <summary>
        /// Validate where clause
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <param name="whereClause">Where clause</param>
        /// <returns>TRUE if where clause is valid, FALSE otherwise</returns>
        private bool ValidateWhereClause(TableViewBase entity, string whereClause)
        {
            try
            {
                // An empty clause skips the entity check and counts as valid. Callers trim first,
                // so whitespace-only input also lands here.
                if (whereClause.Equals(string.Empty) == false)
                    entity.ValidateWhereClause(whereClause);

                return true;
            }
            catch (OperationException ex)
            {
                // Only OperationException becomes a warning dialog and a false result; any other
                // exception from the entity reaches the caller.
                DialogHelper.ShowWarningDialog(ex.ToString());
                return false;
            }
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Paired table
        /// </summary>
        public PairedTable PairedTable
        {
            get { return this.pairedTable; }
            set
            {
                // A null value is ignored, so whatever table or view is held stays. A non-null
                // value replaces it and drops a held view.
                if (value == null)
                    return;

                this.pairedTable = value;
                this.pairedView = null;
            }
        }

        /// <summary>
        /// Paired view
        /// </summary>
        public PairedView PairedView
        {
            get { return this.pairedView; }
            // Mirrors the PairedTable setter: null is ignored, and a non-null view clears the held
            // table.
            set
            {
                if (value == null)
                    return;

                this.pairedView = value;
                this.pairedTable = null;
            }
        }

        /// <summary>
        /// Load where clause(s)
        /// </summary>
        public void LoadWhereClauses()
        {
            // Object labels are filled first, from the same pair whose clauses are loaded below.
            this.CompleteLayout();

            // Each box shows the stored clause as it is; trimming happens only on validate and
            // save.
            this.leftWhereTextBox.Text = this.pairedTable != null ?
                this.pairedTable.LeftEntity.WhereClause :
                this.pairedView.LeftEntity.WhereClause;

            this.rightWhereTextBox.Text = this.pairedTable != null ?
                this.pairedTable.RightEntity.WhereClause :
                this.pairedView.RightEntity.WhereClause;

            // If where clauses are identical, select the same clause checkbox
            this.sameWhereClauseCheckBox.Checked =
                (StringHelper.Compare(this.leftWhereTextBox.Text, this.rightWhereTextBox.Text) == 0);
        }

        /// <summary>
        /// Validate entry
        /// </summary>
        public bool ValidateEntry()
        {
            #region Variables
            bool leftWhereClauseValid;
            bool rightWhereClauseValid;

            string leftWhereClause = leftWhereTextBox.Text.Trim();
            // With the box ticked, the right text box is ignored and both entities are checked
            // against the left text. The right box keeps its own text.
            string rightWhereClause = sameWhereClauseCheckBox.Checked ?
                leftWhereTextBox.Text.Trim() :
                rightWhereTextBox.Text.Trim();
            #endregion

            // Both sides are validated even when the left one fails, so two warning dialogs can
            // appear in a row.
            if (this.pairedTable != null)
            {
                leftWhereClauseValid = this.ValidateWhereClause(this.pairedTable.LeftEntity, leftWhereClause);
                rightWhereClauseValid = this.ValidateWhereClause(this.pairedTable.RightEntity, rightWhereClause);
            }
            else
            {
                leftWhereClauseValid = this.ValidateWhereClause(this.pairedView.LeftEntity, leftWhereClause);
                rightWhereClauseValid = this.ValidateWhereClause(this.pairedView.RightEntity, rightWhereClause);
            }

            // Status labels are set on every call, replacing the designer's initial text.
            if (leftWhereClauseValid)
            {
                this.leftValidationStatusLabel.Text = UILabelResource.WHERE_CLAUSE_STATUS_VALID;
                this.leftValidationStatusLabel.ForeColor = STATUS_VALID_COLOR;
            }
            else
            {
                this.leftValidationStatusLabel.Text = UILabelResource.WHERE_CLAUSE_STATUS_INVALID;
                this.leftValidationStatusLabel.ForeColor = STATUS_INVALID_COLOR;
            }

            if (rightWhereClauseValid)
            {
                this.rightValidationStatusLabel.Text = UILabelResource.WHERE_CLAUSE_STATUS_VALID;
                this.rightValidationStatusLabel.ForeColor = STATUS_VALID_COLOR;
            }
            else
            {
                this.rightValidationStatusLabel.Text = UILabelResource.WHERE_CLAUSE_STATUS_INVALID;
                this.rightValidationStatusLabel.ForeColor = STATUS_INVALID_COLOR;
            }

            // Returns true only when both sides pass. For example, an empty left clause and a
            // rejected right one return false, with the left label green and the right red.
            return leftWhereClauseValid && rightWhereClauseValid;
        }

        /// <summary>
        /// Save where clause
        /// </summary>
        public void SaveWhereClauses()
        {
            // Applies the same trimming and same-clause rule as ValidateEntry, so the saved text
            // matches what was last validated if the boxes are unchanged. No validation happens
            // here.
            string leftWhereClause = this.leftWhereTextBox.Text.Trim();
            string rightWhereClause = sameWhereClauseCheckBox.Checked ?
                this.leftWhereTextBox.Text.Trim() :
                this.rightWhereTextBox.Text.Trim();

            // When the box is ticked, both entities receive the identical left text.
            if (this.pairedTable != null)
            {
                this.pairedTable.LeftEntity.WhereClause = leftWhereClause;
                this.pairedTable.RightEntity.WhereClause = rightWhereClause;
            }
            else
            {
                this.pairedView.LeftEntity.WhereClause = leftWhereClause;
                this.pairedView.RightEntity.WhereClause = rightWhereClause;
            }
        }
        #endregion

        #endregion

        #region Events

        #region Event Handlers

        private void validateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The result is discarded; the click only refreshes the status labels and may show
            // warnings.
            this.ValidateEntry();
        }

        private void sameWhereClauseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts with the box checked and the right text box read-only, matching
            // this rule. LoadWhereClauses sets Checked, which raises this handler only when the
            // value actually changes, keeping ReadOnly in step.
            this.rightWhereTextBox.ReadOnly = this.sameWhereClauseCheckBox.Checked;
            this.rightObjectLabel.Select();
        }
        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; child controls are released
            // through base.Dispose.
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
            this.sameWhereClauseCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.validateLinkLabel = new mibeDex.DataCompare.UI.Common.StyledLinkLabel();
            this.descrLabel = new System.Windows.Forms.Label();
            this.leftWhereTextBox = new System.Windows.Forms.TextBox();
            this.rightWhereTextBox = new System.Windows.Forms.TextBox();
            this.leftHeaderTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.leftValidationStatusLabel = new System.Windows.Forms.Label();
            this.panel21 = new System.Windows.Forms.Panel();
            this.leftObjectLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rightHeaderTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel41 = new System.Windows.Forms.Panel();
            this.rightObjectLabel = new System.Windows.Forms.Label();
            this.panel42 = new System.Windows.Forms.Panel();
            this.rightValidationStatusLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.leftHeaderTableLayoutPanel.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel3.SuspendLayout();
            this.rightHeaderTableLayoutPanel.SuspendLayout();
            this.panel41.SuspendLayout();
            this.panel42.SuspendLayout();
            this.SuspendLayout();
            // 
            // sameWhereClauseCheckBox
            // 
            this.sameWhereClauseCheckBox.AutoSize = true;
            this.sameWhereClauseCheckBox.Checked = true;
            this.sameWhereClauseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sameWhereClauseCheckBox.Location = new System.Drawing.Point(7, 5);
            this.sameWhereClauseCheckBox.Name = "sameWhereClauseCheckBox";
            this.sameWhereClauseCheckBox.Size = new System.Drawing.Size(29, 17);
            this.sameWhereClauseCheckBox.TabIndex = 2;
            this.sameWhereClauseCheckBox.Text = "-";
            this.sameWhereClauseCheckBox.UseVisualStyleBackColor = true;
            this.sameWhereClauseCheckBox.CheckedChanged += new System.EventHandler(this.sameWhereClauseCheckBox_CheckedChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.leftWhereTextBox, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.rightWhereTextBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.leftHeaderTableLayoutPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.rightHeaderTableLayoutPanel, 0, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(524, 423);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.validateLinkLabel);
            this.panel1.Controls.Add(this.descrLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(512, 42);
            this.panel1.TabIndex = 1;
            // 
            // validateLinkLabel
            // 
            this.validateLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.validateLinkLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.validateLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.validateLinkLabel.Location = new System.Drawing.Point(353, 21);
            this.validateLinkLabel.Name = "validateLinkLabel";
            this.validateLinkLabel.Size = new System.Drawing.Size(156, 15);
            this.validateLinkLabel.TabIndex = 0;
            this.validateLinkLabel.TabStop = true;
            this.validateLinkLabel.Text = "Validate where clause";
            this.validateLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.validateLinkLabel.ToolTipText = "";
            this.validateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.validateLinkLabel_LinkClicked);
            // 
            // descrLabel
            // 
            this.descrLabel.AutoSize = true;
            this.descrLabel.Location = new System.Drawing.Point(4, 22);
            this.descrLabel.Name = "descrLabel";
            this.descrLabel.Size = new System.Drawing.Size(35, 13);
            this.descrLabel.TabIndex = 7;
            this.descrLabel.Text = "label1";
            // 
            // leftWhereTextBox
            // 
            this.leftWhereTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftWhereTextBox.Location = new System.Drawing.Point(6, 82);
            this.leftWhereTextBox.MaxLength = 8000;
            this.leftWhereTextBox.Multiline = true;
            this.leftWhereTextBox.Name = "leftWhereTextBox";
            this.leftWhereTextBox.Size = new System.Drawing.Size(512, 134);
            this.leftWhereTextBox.TabIndex = 1;
            // 
            // rightWhereTextBox
            // 
            this.rightWhereTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightWhereTextBox.Location = new System.Drawing.Point(6, 282);
            this.rightWhereTextBox.MaxLength = 8000;
            this.rightWhereTextBox.Multiline = true;
            this.rightWhereTextBox.Name = "rightWhereTextBox";
            this.rightWhereTextBox.ReadOnly = true;
            this.rightWhereTextBox.Size = new System.Drawing.Size(512, 135);
            this.rightWhereTextBox.TabIndex = 3;
            // 
            // leftHeaderTableLayoutPanel
            // 
            this.leftHeaderTableLayoutPanel.ColumnCount = 2;
            this.leftHeaderTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.leftHeaderTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.leftHeaderTableLayoutPanel.Controls.Add(this.panel22, 0, 0);
            this.leftHeaderTableLayoutPanel.Controls.Add(this.panel21, 0, 0);
            this.leftHeaderTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftHeaderTableLayoutPanel.Location = new System.Drawing.Point(6, 54);
            this.leftHeaderTableLayoutPanel.Name = "leftHeaderTableLayoutPanel";
            this.leftHeaderTableLayoutPanel.RowCount = 1;
            this.leftHeaderTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.leftHeaderTableLayoutPanel.Size = new System.Drawing.Size(512, 22);
            this.leftHeaderTableLayoutPanel.TabIndex = 4;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.leftValidationStatusLabel);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel22.Location = new System.Drawing.Point(387, 3);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(122, 16);
            this.panel22.TabIndex = 7;
            // 
            // leftValidationStatusLabel
            // 
            this.leftValidationStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftValidationStatusLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftValidationStatusLabel.Location = new System.Drawing.Point(0, 0);
            this.leftValidationStatusLabel.Name = "leftValidationStatusLabel";
            this.leftValidationStatusLabel.Size = new System.Drawing.Size(122, 16);
            this.leftValidationStatusLabel.TabIndex = 2;
            this.leftValidationStatusLabel.Text = "Status: N/A";
            this.leftValidationStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.leftObjectLabel);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Location = new System.Drawing.Point(3, 3);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(378, 16);
            this.panel21.TabIndex = 6;
            // 
            // leftObjectLabel
            // 
            this.leftObjectLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftObjectLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftObjectLabel.Location = new System.Drawing.Point(0, 0);
            this.leftObjectLabel.Name = "leftObjectLabel";
            this.leftObjectLabel.Size = new System.Drawing.Size(378, 16);
            this.leftObjectLabel.TabIndex = 1;
            this.leftObjectLabel.Text = "-";
            this.leftObjectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.sameWhereClauseCheckBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(6, 222);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(512, 26);
            this.panel3.TabIndex = 5;
            // 
            // rightHeaderTableLayoutPanel
            // 
            this.rightHeaderTableLayoutPanel.ColumnCount = 2;
            this.rightHeaderTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rightHeaderTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.rightHeaderTableLayoutPanel.Controls.Add(this.panel41, 0, 0);
            this.rightHeaderTableLayoutPanel.Controls.Add(this.panel42, 1, 0);
            this.rightHeaderTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightHeaderTableLayoutPanel.Location = new System.Drawing.Point(6, 254);
            this.rightHeaderTableLayoutPanel.Name = "rightHeaderTableLayoutPanel";
            this.rightHeaderTableLayoutPanel.RowCount = 1;
            this.rightHeaderTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rightHeaderTableLayoutPanel.Size = new System.Drawing.Size(512, 22);
            this.rightHeaderTableLayoutPanel.TabIndex = 6;
            // 
            // panel41
            // 
            this.panel41.Controls.Add(this.rightObjectLabel);
            this.panel41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel41.Location = new System.Drawing.Point(3, 3);
            this.panel41.Name = "panel41";
            this.panel41.Size = new System.Drawing.Size(378, 16);
            this.panel41.TabIndex = 0;
            // 
            // rightObjectLabel
            // 
            this.rightObjectLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightObjectLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightObjectLabel.Location = new System.Drawing.Point(0, 0);
            this.rightObjectLabel.Name = "rightObjectLabel";
            this.rightObjectLabel.Size = new System.Drawing.Size(378, 16);
            this.rightObjectLabel.TabIndex = 3;
            this.rightObjectLabel.Text = "-";
            // 
            // panel42
            // 
            this.panel42.Controls.Add(this.rightValidationStatusLabel);
            this.panel42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel42.Location = new System.Drawing.Point(387, 3);
            this.panel42.Name = "panel42";
            this.panel42.Size = new System.Drawing.Size(122, 16);
            this.panel42.TabIndex = 1;
            // 
            // rightValidationStatusLabel
            // 
            this.rightValidationStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightValidationStatusLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightValidationStatusLabel.Location = new System.Drawing.Point(0, 0);
            this.rightValidationStatusLabel.Name = "rightValidationStatusLabel";
            this.rightValidationStatusLabel.Size = new System.Drawing.Size(122, 16);
            this.rightValidationStatusLabel.TabIndex = 3;
            this.rightValidationStatusLabel.Text = "Status: N/A";
            this.rightValidationStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // WhereClauseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "WhereClauseUserControl";
            this.Size = new System.Drawing.Size(524, 423);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.leftHeaderTableLayoutPanel.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.rightHeaderTableLayoutPanel.ResumeLayout(false);
            this.panel41.ResumeLayout(false);
            this.panel42.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
