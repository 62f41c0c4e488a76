namespace mibeDex.Builder.UI
{
    partial class ucDestinationCreateFromBackup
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBackup = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkEmbeddedBackup = new System.Windows.Forms.CheckBox();
            this.btnBrowseBackupFile = new System.Windows.Forms.Button();
            this.btnBrowseDBPath = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewBackupInfo = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnServer = new System.Windows.Forms.ColumnHeader();
            this.columnDatabase = new System.Windows.Forms.ColumnHeader();
            this.columnPosition = new System.Windows.Forms.ColumnHeader();
            this.columnStartDate = new System.Windows.Forms.ColumnHeader();
            this.columnFinishDate = new System.Windows.Forms.ColumnHeader();
            this.columnExpiry = new System.Windows.Forms.ColumnHeader();
            this.ucSqlServer1 = new mibeDex.Builder.UI.WizardPages.ucSqlServer();
            this.SuspendLayout();
            // 
            // txtBackup
            // 
            this.txtBackup.Location = new System.Drawing.Point(96, 248);
            this.txtBackup.Name = "txtBackup";
            this.txtBackup.ReadOnly = true;
            this.txtBackup.Size = new System.Drawing.Size(420, 20);
            this.txtBackup.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 251);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Backup File";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(96, 225);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(420, 20);
            this.txtPath.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 228);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Database Path";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 202);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(206, 20);
            this.txtName.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 205);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Database Name";
            // 
            // chkEmbeddedBackup
            // 
            this.chkEmbeddedBackup.AutoSize = true;
            this.chkEmbeddedBackup.Location = new System.Drawing.Point(96, 274);
            this.chkEmbeddedBackup.Name = "chkEmbeddedBackup";
            this.chkEmbeddedBackup.Size = new System.Drawing.Size(270, 17);
            this.chkEmbeddedBackup.TabIndex = 13;
            this.chkEmbeddedBackup.Text = "Embed the backup file into the executable package";
            this.chkEmbeddedBackup.UseVisualStyleBackColor = true;
            // 
            // btnBrowseBackupFile
            // 
            this.btnBrowseBackupFile.Location = new System.Drawing.Point(520, 246);
            this.btnBrowseBackupFile.Name = "btnBrowseBackupFile";
            this.btnBrowseBackupFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseBackupFile.TabIndex = 12;
            this.btnBrowseBackupFile.Text = "Browse...";
            this.btnBrowseBackupFile.UseVisualStyleBackColor = true;
            this.btnBrowseBackupFile.Click += new System.EventHandler(this.btnBrowseBackupFile_Click);
            // 
            // btnBrowseDBPath
            // 
            this.btnBrowseDBPath.Location = new System.Drawing.Point(520, 223);
            this.btnBrowseDBPath.Name = "btnBrowseDBPath";
            this.btnBrowseDBPath.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseDBPath.TabIndex = 10;
            this.btnBrowseDBPath.Text = "Browse...";
            this.btnBrowseDBPath.UseVisualStyleBackColor = true;
            this.btnBrowseDBPath.Click += new System.EventHandler(this.btnBrowseDBPath_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 300);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(158, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Select the backup set to restore";
            // 
            // listViewBackupInfo
            // 
            this.listViewBackupInfo.CheckBoxes = true;
            this.listViewBackupInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnType,
            this.columnServer,
            this.columnDatabase,
            this.columnPosition,
            this.columnStartDate,
            this.columnFinishDate,
            this.columnExpiry});
            this.listViewBackupInfo.FullRowSelect = true;
            this.listViewBackupInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewBackupInfo.Location = new System.Drawing.Point(9, 318);
            this.listViewBackupInfo.Name = "listViewBackupInfo";
            this.listViewBackupInfo.Size = new System.Drawing.Size(588, 172);
            this.listViewBackupInfo.TabIndex = 15;
            this.listViewBackupInfo.UseCompatibleStateImageBehavior = false;
            this.listViewBackupInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 200;
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 100;
            // 
            // columnServer
            // 
            this.columnServer.Text = "Server";
            this.columnServer.Width = 100;
            // 
            // columnDatabase
            // 
            this.columnDatabase.Text = "Database";
            this.columnDatabase.Width = 100;
            // 
            // columnPosition
            // 
            this.columnPosition.Text = "Position";
            this.columnPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnStartDate
            // 
            this.columnStartDate.Text = "Start Date";
            this.columnStartDate.Width = 100;
            // 
            // columnFinishDate
            // 
            this.columnFinishDate.Text = "Finish Date";
            this.columnFinishDate.Width = 100;
            // 
            // columnExpiry
            // 
            this.columnExpiry.Text = "Expiry";
            this.columnExpiry.Width = 100;
            // 
            // ucSqlServer1
            // 
            this.ucSqlServer1.ConnectionTimeout = 0;
            this.ucSqlServer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucSqlServer1.ExecutionTimeout = 0;
            this.ucSqlServer1.Location = new System.Drawing.Point(0, 0);
            this.ucSqlServer1.Name = "ucSqlServer1";
            this.ucSqlServer1.Password = "";
            this.ucSqlServer1.Pooled = false;
            this.ucSqlServer1.ServerName = "";
            this.ucSqlServer1.Size = new System.Drawing.Size(600, 190);
            this.ucSqlServer1.SqlAuthenticationType = mibeDex.Utils.SqlAuthenticationTypeEnum.Windows;
            this.ucSqlServer1.TabIndex = 20;
            this.ucSqlServer1.Username = "";
            // 
            // ucDestinationCreateFromBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewBackupInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucSqlServer1);
            this.Controls.Add(this.btnBrowseDBPath);
            this.Controls.Add(this.btnBrowseBackupFile);
            this.Controls.Add(this.chkEmbeddedBackup);
            this.Controls.Add(this.txtBackup);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label8);
            this.Name = "ucDestinationCreateFromBackup";
            this.Size = new System.Drawing.Size(600, 495);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBackup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkEmbeddedBackup;
        private System.Windows.Forms.Button btnBrowseBackupFile;
        private System.Windows.Forms.Button btnBrowseDBPath;
        private WizardPages.ucSqlServer ucSqlServer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewBackupInfo;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnDatabase;
        private System.Windows.Forms.ColumnHeader columnPosition;
        private System.Windows.Forms.ColumnHeader columnStartDate;
        private System.Windows.Forms.ColumnHeader columnFinishDate;
        private System.Windows.Forms.ColumnHeader columnExpiry;
        private System.Windows.Forms.ColumnHeader columnServer;
    }
}
