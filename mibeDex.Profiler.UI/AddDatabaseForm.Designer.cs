namespace mibeDex.Profiler.UI
{
    partial class AddDatabaseForm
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
            this.cmbServers = new System.Windows.Forms.ComboBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnRefreshDatabases = new System.Windows.Forms.Button();
            this.lbDatabases = new System.Windows.Forms.ListBox();
            this.lblDatabases = new System.Windows.Forms.Label();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(444, 51);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(87, 13);
            this.lblHeaderTitle.Text = "Add Database";
            // 
            // pbObject
            // 
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.DatabaseAdd;
            this.pbObject.Location = new System.Drawing.Point(397, 9);
            this.pbObject.Size = new System.Drawing.Size(40, 36);
            // 
            // lblObject
            // 
            this.lblObject.Size = new System.Drawing.Size(345, 22);
            this.lblObject.Text = "Add a database to trace";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-1, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(496, 3);
            this.gbHeaderLine.TabIndex = 8;
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContent.Location = new System.Drawing.Point(-1, 364);
            this.gbContent.Size = new System.Drawing.Size(496, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(282, 373);
            this.btnOk.TabIndex = 6;
            this.tltExtra.SetToolTip(this.btnOk, "Add selected databases to workspace");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(362, 373);
            this.btnCancel.TabIndex = 7;
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            // 
            // cmbServers
            // 
            this.cmbServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServers.FormattingEnabled = true;
            this.cmbServers.Location = new System.Drawing.Point(134, 59);
            this.cmbServers.Name = "cmbServers";
            this.cmbServers.Size = new System.Drawing.Size(226, 21);
            this.cmbServers.TabIndex = 2;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(6, 59);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(62, 13);
            this.lblServer.TabIndex = 1;
            this.lblServer.Text = "SQL Server";
            // 
            // btnRefreshDatabases
            // 
            this.btnRefreshDatabases.Location = new System.Drawing.Point(362, 86);
            this.btnRefreshDatabases.Name = "btnRefreshDatabases";
            this.btnRefreshDatabases.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDatabases.TabIndex = 3;
            this.btnRefreshDatabases.Text = "Refresh";
            this.tltExtra.SetToolTip(this.btnRefreshDatabases, "Refresh databases list");
            this.btnRefreshDatabases.UseVisualStyleBackColor = true;
            this.btnRefreshDatabases.Click += new System.EventHandler(this.btnRefreshDatabases_Click);
            // 
            // lbDatabases
            // 
            this.lbDatabases.FormattingEnabled = true;
            this.lbDatabases.Location = new System.Drawing.Point(134, 86);
            this.lbDatabases.Name = "lbDatabases";
            this.lbDatabases.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbDatabases.Size = new System.Drawing.Size(226, 277);
            this.lbDatabases.TabIndex = 5;
            // 
            // lblDatabases
            // 
            this.lblDatabases.Location = new System.Drawing.Point(9, 86);
            this.lblDatabases.Name = "lblDatabases";
            this.lblDatabases.Size = new System.Drawing.Size(91, 20);
            this.lblDatabases.TabIndex = 4;
            this.lblDatabases.Text = "Databases";
            // 
            // AddDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(444, 403);
            this.Controls.Add(this.btnRefreshDatabases);
            this.Controls.Add(this.lbDatabases);
            this.Controls.Add(this.lblDatabases);
            this.Controls.Add(this.cmbServers);
            this.Controls.Add(this.lblServer);
            this.Name = "AddDatabaseForm";
            this.Text = "Add Database";
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblServer, 0);
            this.Controls.SetChildIndex(this.cmbServers, 0);
            this.Controls.SetChildIndex(this.lblDatabases, 0);
            this.Controls.SetChildIndex(this.lbDatabases, 0);
            this.Controls.SetChildIndex(this.btnRefreshDatabases, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbServers;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Button btnRefreshDatabases;
        private System.Windows.Forms.ListBox lbDatabases;
        private System.Windows.Forms.Label lblDatabases;
        private System.Windows.Forms.ToolTip tltExtra;
    }
}
