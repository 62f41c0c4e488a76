namespace mibeDex.Profiler.UI
{
    partial class TraceFilterForm
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceFilterForm));
            this.lstColumns = new System.Windows.Forms.ListView();
            this.eventColumnName = new System.Windows.Forms.ColumnHeader();
            this.dgEvents = new Janus.Windows.GridEX.GridEX();
            this.cmbComparisonOperators = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbLogicalOperator = new System.Windows.Forms.GroupBox();
            this.rdbOr = new System.Windows.Forms.RadioButton();
            this.rdbAnd = new System.Windows.Forms.RadioButton();
            this.lblEventColumnDescription = new System.Windows.Forms.Label();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).BeginInit();
            this.gbLogicalOperator.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(568, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(78, 13);
            this.lblHeaderTitle.Text = "Trace Filters";
            // 
            // pbObject
            // 
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.form_add_filter32x32;
            this.pbObject.Location = new System.Drawing.Point(524, 9);
            this.pbObject.Size = new System.Drawing.Size(41, 42);
            // 
            // lblObject
            // 
            this.lblObject.Text = "Create filters for this trace";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-6, 51);
            this.gbHeaderLine.Size = new System.Drawing.Size(723, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.gbContent.Location = new System.Drawing.Point(-7, 382);
            this.gbContent.Size = new System.Drawing.Size(714, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(404, 392);
            this.tltExtra.SetToolTip(this.btnOk, "Add filters to trace");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(486, 392);
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstColumns
            // 
            this.lstColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.eventColumnName});
            this.lstColumns.FullRowSelect = true;
            this.lstColumns.HideSelection = false;
            this.lstColumns.Location = new System.Drawing.Point(1, 57);
            this.lstColumns.MultiSelect = false;
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(194, 322);
            this.lstColumns.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstColumns.TabIndex = 21;
            this.lstColumns.UseCompatibleStateImageBehavior = false;
            this.lstColumns.View = System.Windows.Forms.View.Details;
            this.lstColumns.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstColumns_MouseUp);
            this.lstColumns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstColumns_KeyUp);
            // 
            // eventColumnName
            // 
            this.eventColumnName.Text = "EventColumnName";
            this.eventColumnName.Width = 169;
            // 
            // dgEvents
            // 
            gridEXLayout1.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column3.ButtonImage", resources.GetObject("gridEXLayout1.LayoutReferences"))});
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.dgEvents.DesignTimeLayout = gridEXLayout1;
            this.dgEvents.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEvents.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgEvents.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgEvents.FrozenColumns = 3;
            this.dgEvents.GroupByBoxVisible = false;
            this.dgEvents.Location = new System.Drawing.Point(201, 235);
            this.dgEvents.Name = "dgEvents";
            this.dgEvents.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEvents.Size = new System.Drawing.Size(364, 144);
            this.dgEvents.TabIndex = 22;
            this.dgEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgEvents_MouseUp);
            // 
            // cmbComparisonOperators
            // 
            this.cmbComparisonOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComparisonOperators.FormattingEnabled = true;
            this.cmbComparisonOperators.Location = new System.Drawing.Point(201, 208);
            this.cmbComparisonOperators.Name = "cmbComparisonOperators";
            this.cmbComparisonOperators.Size = new System.Drawing.Size(147, 21);
            this.cmbComparisonOperators.TabIndex = 23;
            this.cmbComparisonOperators.SelectedIndexChanged += new System.EventHandler(this.cmbComparisonOperators_SelectedIndexChanged);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(354, 208);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(155, 20);
            this.txtValue.TabIndex = 24;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(516, 205);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(49, 23);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.Text = "Add";
            this.tltExtra.SetToolTip(this.btnAdd, "Add to list");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblCriteria
            // 
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.Location = new System.Drawing.Point(198, 192);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(39, 13);
            this.lblCriteria.TabIndex = 29;
            this.lblCriteria.Text = "Criteria";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(354, 191);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Value";
            // 
            // gbLogicalOperator
            // 
            this.gbLogicalOperator.Controls.Add(this.rdbOr);
            this.gbLogicalOperator.Controls.Add(this.rdbAnd);
            this.gbLogicalOperator.Location = new System.Drawing.Point(201, 141);
            this.gbLogicalOperator.Name = "gbLogicalOperator";
            this.gbLogicalOperator.Size = new System.Drawing.Size(364, 44);
            this.gbLogicalOperator.TabIndex = 31;
            this.gbLogicalOperator.TabStop = false;
            this.gbLogicalOperator.Text = "Logical Operator";
            // 
            // rdbOr
            // 
            this.rdbOr.AutoSize = true;
            this.rdbOr.Location = new System.Drawing.Point(314, 19);
            this.rdbOr.Name = "rdbOr";
            this.rdbOr.Size = new System.Drawing.Size(41, 17);
            this.rdbOr.TabIndex = 30;
            this.rdbOr.Text = "OR";
            this.rdbOr.UseVisualStyleBackColor = true;
            this.rdbOr.Click += new System.EventHandler(this.rdbOr_CheckedChanged);
            // 
            // rdbAnd
            // 
            this.rdbAnd.AutoSize = true;
            this.rdbAnd.Checked = true;
            this.rdbAnd.Location = new System.Drawing.Point(6, 20);
            this.rdbAnd.Name = "rdbAnd";
            this.rdbAnd.Size = new System.Drawing.Size(48, 17);
            this.rdbAnd.TabIndex = 29;
            this.rdbAnd.TabStop = true;
            this.rdbAnd.Text = "AND";
            this.rdbAnd.UseVisualStyleBackColor = true;
            this.rdbAnd.Click += new System.EventHandler(this.rdbAnd_CheckedChanged);
            // 
            // lblEventColumnDescription
            // 
            this.lblEventColumnDescription.Location = new System.Drawing.Point(201, 70);
            this.lblEventColumnDescription.Name = "lblEventColumnDescription";
            this.lblEventColumnDescription.Size = new System.Drawing.Size(364, 68);
            this.lblEventColumnDescription.TabIndex = 32;
            this.lblEventColumnDescription.Text = "lblEventColumnDescription";
            // 
            // TraceFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 423);
            this.Controls.Add(this.lblEventColumnDescription);
            this.Controls.Add(this.gbLogicalOperator);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCriteria);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmbComparisonOperators);
            this.Controls.Add(this.dgEvents);
            this.Controls.Add(this.lstColumns);
            this.MinimizeBox = false;
            this.Name = "TraceFilterForm";
            this.Text = "Edit Filter";
            this.Load += new System.EventHandler(this.TraceFilterForm_Load);
            this.Controls.SetChildIndex(this.lstColumns, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.dgEvents, 0);
            this.Controls.SetChildIndex(this.cmbComparisonOperators, 0);
            this.Controls.SetChildIndex(this.txtValue, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.lblCriteria, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.gbLogicalOperator, 0);
            this.Controls.SetChildIndex(this.lblEventColumnDescription, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).EndInit();
            this.gbLogicalOperator.ResumeLayout(false);
            this.gbLogicalOperator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lstColumns;
        private System.Windows.Forms.ColumnHeader eventColumnName;
        private Janus.Windows.GridEX.GridEX dgEvents;
        private System.Windows.Forms.ComboBox cmbComparisonOperators;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblCriteria;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbLogicalOperator;
        private System.Windows.Forms.RadioButton rdbOr;
        private System.Windows.Forms.RadioButton rdbAnd;
        private System.Windows.Forms.Label lblEventColumnDescription;
        private System.Windows.Forms.ToolTip tltExtra;
    }
}
