namespace mibeDex.Profiler.UI
{
    partial class DefineEventForm
    {
        private System.ComponentModel.IContainer components = null;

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
            Janus.Windows.GridEX.GridEXLayout gridEXLayout5 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineEventForm));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout6 = new Janus.Windows.GridEX.GridEXLayout();
            this.lblEventCategory = new System.Windows.Forms.Label();
            this.cmbEventCategories = new System.Windows.Forms.ComboBox();
            this.lblSqlEvents = new System.Windows.Forms.Label();
            this.dgEvents = new Janus.Windows.GridEX.GridEX();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGetColumns = new System.Windows.Forms.Button();
            this.dgcolumns = new Janus.Windows.GridEX.GridEX();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnFilters = new System.Windows.Forms.Button();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgcolumns)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(774, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(136, 13);
            this.lblHeaderTitle.Text = "Define event definition";
            // 
            // pbObject
            // 
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.form_add_eventdefinition32x32;
            this.pbObject.Location = new System.Drawing.Point(732, 9);
            this.pbObject.Size = new System.Drawing.Size(34, 34);
            // 
            // lblObject
            // 
            this.lblObject.Size = new System.Drawing.Size(415, 22);
            this.lblObject.Text = "This window allows you to create a custom event definition or edit an existing one.";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-5, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(809, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.gbContent.Location = new System.Drawing.Point(-6, 538);
            this.gbContent.Size = new System.Drawing.Size(809, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(610, 548);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(691, 548);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblEventCategory
            // 
            this.lblEventCategory.AutoSize = true;
            this.lblEventCategory.Location = new System.Drawing.Point(16, 67);
            this.lblEventCategory.Name = "lblEventCategory";
            this.lblEventCategory.Size = new System.Drawing.Size(49, 13);
            this.lblEventCategory.TabIndex = 21;
            this.lblEventCategory.Text = "Category";
            // 
            // cmbEventCategories
            // 
            this.cmbEventCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEventCategories.FormattingEnabled = true;
            this.cmbEventCategories.Location = new System.Drawing.Point(128, 64);
            this.cmbEventCategories.Name = "cmbEventCategories";
            this.cmbEventCategories.Size = new System.Drawing.Size(200, 21);
            this.cmbEventCategories.TabIndex = 22;
            // 
            // lblSqlEvents
            // 
            this.lblSqlEvents.AutoSize = true;
            this.lblSqlEvents.Location = new System.Drawing.Point(15, 135);
            this.lblSqlEvents.Name = "lblSqlEvents";
            this.lblSqlEvents.Size = new System.Drawing.Size(58, 13);
            this.lblSqlEvents.TabIndex = 23;
            this.lblSqlEvents.Text = "Sql Events";
            // 
            // dgEvents
            // 
            gridEXLayout5.LayoutString = resources.GetString("gridEXLayout5.LayoutString");
            this.dgEvents.DesignTimeLayout = gridEXLayout5;
            this.dgEvents.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEvents.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgEvents.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgEvents.FrozenColumns = 3;
            this.dgEvents.GroupByBoxVisible = false;
            this.dgEvents.Location = new System.Drawing.Point(19, 155);
            this.dgEvents.Name = "dgEvents";
            this.dgEvents.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEvents.Size = new System.Drawing.Size(385, 380);
            this.dgEvents.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(495, 137);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Supported event columns ";
            // 
            // btnGetColumns
            // 
            this.btnGetColumns.Location = new System.Drawing.Point(410, 155);
            this.btnGetColumns.Name = "btnGetColumns";
            this.btnGetColumns.Size = new System.Drawing.Size(75, 23);
            this.btnGetColumns.TabIndex = 27;
            this.btnGetColumns.Text = "Get Columns";
            this.btnGetColumns.UseVisualStyleBackColor = true;
            this.btnGetColumns.Click += new System.EventHandler(this.button1_Click);
            // 
            // dgcolumns
            // 
            gridEXLayout6.LayoutString = resources.GetString("gridEXLayout6.LayoutString");
            this.dgcolumns.DesignTimeLayout = gridEXLayout6;
            this.dgcolumns.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgcolumns.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgcolumns.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgcolumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgcolumns.FrozenColumns = 3;
            this.dgcolumns.GroupByBoxVisible = false;
            this.dgcolumns.Location = new System.Drawing.Point(498, 156);
            this.dgcolumns.Name = "dgcolumns";
            this.dgcolumns.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgcolumns.Size = new System.Drawing.Size(268, 380);
            this.dgcolumns.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Description";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(407, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(498, 65);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(268, 20);
            this.txtName.TabIndex = 31;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(128, 88);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(638, 40);
            this.txtDescription.TabIndex = 32;
            // 
            // btnFilters
            // 
            this.btnFilters.Location = new System.Drawing.Point(410, 193);
            this.btnFilters.Name = "btnFilters";
            this.btnFilters.Size = new System.Drawing.Size(75, 23);
            this.btnFilters.TabIndex = 33;
            this.btnFilters.Text = "Edit Filters";
            this.btnFilters.UseVisualStyleBackColor = true;
            this.btnFilters.Click += new System.EventHandler(this.btnFilters_Click);
            // 
            // DefineEventForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(774, 578);
            this.Controls.Add(this.btnFilters);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgcolumns);
            this.Controls.Add(this.btnGetColumns);
            this.Controls.Add(this.dgEvents);
            this.Controls.Add(this.lblSqlEvents);
            this.Controls.Add(this.lblEventCategory);
            this.Controls.Add(this.cmbEventCategories);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "DefineEventForm";
            this.Text = "Add Event Definition";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cmbEventCategories, 0);
            this.Controls.SetChildIndex(this.lblEventCategory, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.lblSqlEvents, 0);
            this.Controls.SetChildIndex(this.dgEvents, 0);
            this.Controls.SetChildIndex(this.btnGetColumns, 0);
            this.Controls.SetChildIndex(this.dgcolumns, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.txtDescription, 0);
            this.Controls.SetChildIndex(this.btnFilters, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgcolumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblEventCategory;
        private System.Windows.Forms.ComboBox cmbEventCategories;
        private System.Windows.Forms.Label lblSqlEvents;
        private Janus.Windows.GridEX.GridEX dgEvents;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGetColumns;
        private Janus.Windows.GridEX.GridEX dgcolumns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button btnFilters;
    }
}
