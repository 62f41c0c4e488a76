namespace mibeDex.Builder.UI.WizardPages
{
	partial class ucLoggingOptions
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtOpLog = new System.Windows.Forms.TextBox();
			this.btnOpLogBrowse = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.txtSyncLog = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.txtErrorLog = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkLogOverwrite = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbEncodings = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 119);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Operational Log";
			// 
			// txtOpLog
			// 
			this.txtOpLog.Location = new System.Drawing.Point(19, 135);
			this.txtOpLog.Name = "txtOpLog";
			this.txtOpLog.Size = new System.Drawing.Size(497, 20);
			this.txtOpLog.TabIndex = 2;
			// 
			// btnOpLogBrowse
			// 
			this.btnOpLogBrowse.Location = new System.Drawing.Point(522, 133);
			this.btnOpLogBrowse.Name = "btnOpLogBrowse";
			this.btnOpLogBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnOpLogBrowse.TabIndex = 3;
			this.btnOpLogBrowse.Text = "&Browse...";
			this.btnOpLogBrowse.UseVisualStyleBackColor = true;
			this.btnOpLogBrowse.Click += new System.EventHandler(this.btnOpLogBrowse_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(522, 185);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "B&rowse...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// txtSyncLog
			// 
			this.txtSyncLog.Location = new System.Drawing.Point(19, 187);
			this.txtSyncLog.Name = "txtSyncLog";
			this.txtSyncLog.Size = new System.Drawing.Size(497, 20);
			this.txtSyncLog.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 171);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(103, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Synchronization Log";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(522, 237);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "Br&owse...";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// txtErrorLog
			// 
			this.txtErrorLog.Location = new System.Drawing.Point(19, 239);
			this.txtErrorLog.Name = "txtErrorLog";
			this.txtErrorLog.Size = new System.Drawing.Size(497, 20);
			this.txtErrorLog.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 223);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Error Log";
			// 
			// chkLogOverwrite
			// 
			this.chkLogOverwrite.AutoSize = true;
			this.chkLogOverwrite.Checked = true;
			this.chkLogOverwrite.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLogOverwrite.Location = new System.Drawing.Point(114, 30);
			this.chkLogOverwrite.Name = "chkLogOverwrite";
			this.chkLogOverwrite.Size = new System.Drawing.Size(122, 17);
			this.chkLogOverwrite.TabIndex = 0;
			this.chkLogOverwrite.Text = "Overwrite all log files";
			this.chkLogOverwrite.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 77);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(92, 13);
			this.label4.TabIndex = 10;
			this.label4.Text = "Log File Encoding";
			// 
			// cmbEncodings
			// 
			this.cmbEncodings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEncodings.FormattingEnabled = true;
			this.cmbEncodings.Location = new System.Drawing.Point(114, 74);
			this.cmbEncodings.Name = "cmbEncodings";
			this.cmbEncodings.Size = new System.Drawing.Size(153, 21);
			this.cmbEncodings.TabIndex = 1;
			// 
			// ucLoggingOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmbEncodings);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.chkLogOverwrite);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.txtErrorLog);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.txtSyncLog);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnOpLogBrowse);
			this.Controls.Add(this.txtOpLog);
			this.Controls.Add(this.label1);
			this.Name = "ucLoggingOptions";
			this.Size = new System.Drawing.Size(600, 324);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtOpLog;
		private System.Windows.Forms.Button btnOpLogBrowse;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox txtSyncLog;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txtErrorLog;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkLogOverwrite;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbEncodings;
	}
}
