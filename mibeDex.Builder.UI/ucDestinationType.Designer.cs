namespace mibeDex.Builder.UI
{
    partial class ucDestinationType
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
            this.optExisting = new System.Windows.Forms.RadioButton();
            this.optCreate = new System.Windows.Forms.RadioButton();
            this.panNewOptions = new System.Windows.Forms.Panel();
            this.optNewScript = new System.Windows.Forms.RadioButton();
            this.optNewBackup = new System.Windows.Forms.RadioButton();
            this.optNewBlank = new System.Windows.Forms.RadioButton();
            this.panNewOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // optExisting
            // 
            this.optExisting.AutoSize = true;
            this.optExisting.Checked = true;
            this.optExisting.Location = new System.Drawing.Point(27, 40);
            this.optExisting.Name = "optExisting";
            this.optExisting.Size = new System.Drawing.Size(368, 17);
            this.optExisting.TabIndex = 0;
            this.optExisting.TabStop = true;
            this.optExisting.Text = "The destination database exists; synchronize it with the master database.";
            this.optExisting.UseVisualStyleBackColor = true;
            this.optExisting.CheckedChanged += new System.EventHandler(this.optExisting_CheckedChanged);
            // 
            // optCreate
            // 
            this.optCreate.AutoSize = true;
            this.optCreate.Location = new System.Drawing.Point(27, 74);
            this.optCreate.Name = "optCreate";
            this.optCreate.Size = new System.Drawing.Size(501, 17);
            this.optCreate.TabIndex = 1;
            this.optCreate.Text = "The destination database does not exist; create it first and then synchronize with the master database";
            this.optCreate.UseVisualStyleBackColor = true;
            // 
            // panNewOptions
            // 
            this.panNewOptions.Controls.Add(this.optNewScript);
            this.panNewOptions.Controls.Add(this.optNewBackup);
            this.panNewOptions.Controls.Add(this.optNewBlank);
            this.panNewOptions.Enabled = false;
            this.panNewOptions.Location = new System.Drawing.Point(42, 97);
            this.panNewOptions.Name = "panNewOptions";
            this.panNewOptions.Size = new System.Drawing.Size(437, 79);
            this.panNewOptions.TabIndex = 6;
            // 
            // optNewScript
            // 
            this.optNewScript.AutoSize = true;
            this.optNewScript.Location = new System.Drawing.Point(16, 49);
            this.optNewScript.Name = "optNewScript";
            this.optNewScript.Size = new System.Drawing.Size(209, 17);
            this.optNewScript.TabIndex = 4;
            this.optNewScript.Text = "Create the database from a T-Sql script";
            this.optNewScript.UseVisualStyleBackColor = true;
            // 
            // optNewBackup
            // 
            this.optNewBackup.AutoSize = true;
            this.optNewBackup.Location = new System.Drawing.Point(16, 26);
            this.optNewBackup.Name = "optNewBackup";
            this.optNewBackup.Size = new System.Drawing.Size(208, 17);
            this.optNewBackup.TabIndex = 3;
            this.optNewBackup.Text = "Create the database from a backup file";
            this.optNewBackup.UseVisualStyleBackColor = true;
            // 
            // optNewBlank
            // 
            this.optNewBlank.AutoSize = true;
            this.optNewBlank.Checked = true;
            this.optNewBlank.Location = new System.Drawing.Point(16, 3);
            this.optNewBlank.Name = "optNewBlank";
            this.optNewBlank.Size = new System.Drawing.Size(135, 17);
            this.optNewBlank.TabIndex = 2;
            this.optNewBlank.TabStop = true;
            this.optNewBlank.Text = "Create a new database";
            this.optNewBlank.UseVisualStyleBackColor = true;
            // 
            // ucDestinationType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panNewOptions);
            this.Controls.Add(this.optCreate);
            this.Controls.Add(this.optExisting);
            this.Name = "ucDestinationType";
            this.Size = new System.Drawing.Size(600, 291);
            this.panNewOptions.ResumeLayout(false);
            this.panNewOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton optExisting;
        private System.Windows.Forms.RadioButton optCreate;
        private System.Windows.Forms.Panel panNewOptions;
        private System.Windows.Forms.RadioButton optNewScript;
        private System.Windows.Forms.RadioButton optNewBackup;
        private System.Windows.Forms.RadioButton optNewBlank;
    }
}
