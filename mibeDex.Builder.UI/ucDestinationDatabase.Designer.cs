namespace mibeDex.Builder.UI
{
    using mibeDex.DataCompare.UI.Common;

    partial class ucDestinationDatabase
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblDatabase = new System.Windows.Forms.Label();
            this.unreachableCheckBox = new System.Windows.Forms.CheckBox();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkOverwriteBackupMedia = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBackupType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBackupName = new System.Windows.Forms.TextBox();
            this.btnRefreshDatabase = new System.Windows.Forms.Button();
            this.cmbDatabases = new ImageComboBox();
            this.ucSqlServer = new WizardPages.ucSqlServer();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.backupPanel = new System.Windows.Forms.Panel();
            this.bottomPanel.SuspendLayout();
            this.backupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(72, 9);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabase.TabIndex = 7;
            this.lblDatabase.Text = "Database";
            // 
            // unreachableCheckBox
            // 
            this.unreachableCheckBox.AutoSize = true;
            this.unreachableCheckBox.Checked = true;
            this.unreachableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.unreachableCheckBox.Location = new System.Drawing.Point(131, 213);
            this.unreachableCheckBox.Name = "unreachableCheckBox";
            this.unreachableCheckBox.Size = new System.Drawing.Size(290, 17);
            this.unreachableCheckBox.TabIndex = 8;
            this.unreachableCheckBox.Text = "Target SQL Server cannot be reached from this location";
            this.unreachableCheckBox.UseVisualStyleBackColor = true;
            this.unreachableCheckBox.CheckedChanged += new System.EventHandler(this.unreachableCheckBox_CheckedChanged);
            // 
            // chkBackup
            // 
            this.chkBackup.AutoSize = true;
            this.chkBackup.Checked = true;
            this.chkBackup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackup.Location = new System.Drawing.Point(131, 62);
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.Size = new System.Drawing.Size(291, 17);
            this.chkBackup.TabIndex = 11;
            this.chkBackup.Text = "Backup the destination database before synchronization";
            this.chkBackup.UseVisualStyleBackColor = true;
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(510, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 14;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkOverwriteBackupMedia
            // 
            this.chkOverwriteBackupMedia.AutoSize = true;
            this.chkOverwriteBackupMedia.Checked = true;
            this.chkOverwriteBackupMedia.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOverwriteBackupMedia.Location = new System.Drawing.Point(131, 61);
            this.chkOverwriteBackupMedia.Name = "chkOverwriteBackupMedia";
            this.chkOverwriteBackupMedia.Size = new System.Drawing.Size(126, 17);
            this.chkOverwriteBackupMedia.TabIndex = 15;
            this.chkOverwriteBackupMedia.Text = "Overwrite backup file";
            this.chkOverwriteBackupMedia.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Backup Type";
            // 
            // cmbBackupType
            // 
            this.cmbBackupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackupType.FormattingEnabled = true;
            this.cmbBackupType.Items.AddRange(new object[] {
            "Full Backup",
            "Differential"});
            this.cmbBackupType.Location = new System.Drawing.Point(131, 8);
            this.cmbBackupType.Name = "cmbBackupType";
            this.cmbBackupType.Size = new System.Drawing.Size(156, 21);
            this.cmbBackupType.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(62, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Backup File";
            // 
            // txtBackupName
            // 
            this.txtBackupName.Location = new System.Drawing.Point(131, 35);
            this.txtBackupName.Name = "txtBackupName";
            this.txtBackupName.Size = new System.Drawing.Size(454, 20);
            this.txtBackupName.TabIndex = 13;
            // 
            // btnRefreshDatabase
            // 
            this.btnRefreshDatabase.Enabled = false;
            this.btnRefreshDatabase.Location = new System.Drawing.Point(451, 2);
            this.btnRefreshDatabase.Name = "btnRefreshDatabase";
            this.btnRefreshDatabase.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshDatabase.TabIndex = 10;
            this.btnRefreshDatabase.Text = "R&efresh";
            this.btnRefreshDatabase.UseVisualStyleBackColor = true;
            this.btnRefreshDatabase.Click += new System.EventHandler(this.btnRefreshDatabase_Click);
            // 
            // cmbDatabases
            // 
            this.cmbDatabases.FirstItemExcluded = false;
            this.cmbDatabases.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbDatabases.FormattingEnabled = true;
            this.cmbDatabases.Location = new System.Drawing.Point(131, 3);
            this.cmbDatabases.Name = "cmbDatabases";
            this.cmbDatabases.Size = new System.Drawing.Size(314, 23);
            this.cmbDatabases.TabIndex = 9;
            // 
            // ucSqlServer
            // 
            this.ucSqlServer.ConnectionTimeout = 0;
            this.ucSqlServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucSqlServer.ExecutionTimeout = 0;
            this.ucSqlServer.Location = new System.Drawing.Point(0, 0);
            this.ucSqlServer.Name = "ucSqlServer";
            this.ucSqlServer.Password = "";
            this.ucSqlServer.Pooled = false;
            this.ucSqlServer.ServerName = "";
            this.ucSqlServer.Size = new System.Drawing.Size(600, 190);
            this.ucSqlServer.SqlAuthenticationType = global::mibeDex.Utils.SqlAuthenticationTypeEnum.Windows;
            this.ucSqlServer.TabIndex = 15;
            this.ucSqlServer.Username = "";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.chkBackup);
            this.bottomPanel.Controls.Add(this.backupPanel);
            this.bottomPanel.Controls.Add(this.cmbDatabases);
            this.bottomPanel.Controls.Add(this.lblDatabase);
            this.bottomPanel.Controls.Add(this.btnRefreshDatabase);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 232);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(600, 263);
            this.bottomPanel.TabIndex = 18;
            // 
            // backupPanel
            // 
            this.backupPanel.Controls.Add(this.cmbBackupType);
            this.backupPanel.Controls.Add(this.btnBrowse);
            this.backupPanel.Controls.Add(this.label1);
            this.backupPanel.Controls.Add(this.label2);
            this.backupPanel.Controls.Add(this.chkOverwriteBackupMedia);
            this.backupPanel.Controls.Add(this.txtBackupName);
            this.backupPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.backupPanel.Location = new System.Drawing.Point(0, 81);
            this.backupPanel.Name = "backupPanel";
            this.backupPanel.Size = new System.Drawing.Size(600, 182);
            this.backupPanel.TabIndex = 18;
            // 
            // ucDestinationDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.ucSqlServer);
            this.Controls.Add(this.unreachableCheckBox);
            this.Name = "ucDestinationDatabase";
            this.Size = new System.Drawing.Size(600, 495);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.backupPanel.ResumeLayout(false);
            this.backupPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.CheckBox unreachableCheckBox;
        private System.Windows.Forms.CheckBox chkBackup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbBackupType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBackupName;
        private System.Windows.Forms.CheckBox chkOverwriteBackupMedia;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnRefreshDatabase;
        private WizardPages.ucSqlServer ucSqlServer;
        private ImageComboBox cmbDatabases;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel backupPanel;
    }
}
