namespace mibeDex.Builder.UI.WizardPages
{
	partial class ucCustomScripts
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.transPreScriptsCheckBox = new System.Windows.Forms.CheckBox();
			this.btnBrowsePreMultiple = new System.Windows.Forms.Button();
			this.btnBrowsePreOne = new System.Windows.Forms.Button();
			this.txtPreMultipleScripts = new System.Windows.Forms.TextBox();
			this.optPreMultipleScript = new System.Windows.Forms.RadioButton();
			this.txtPreOneScript = new System.Windows.Forms.TextBox();
			this.optPreOneScript = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.transPostScriptsCheckBox = new System.Windows.Forms.CheckBox();
			this.btnBrowsePostMultiple = new System.Windows.Forms.Button();
			this.btnBrowsePosOne = new System.Windows.Forms.Button();
			this.txtPostMultipleScripts = new System.Windows.Forms.TextBox();
			this.optPostMultipleScripts = new System.Windows.Forms.RadioButton();
			this.txtPostOneScript = new System.Windows.Forms.TextBox();
			this.optPostOneScript = new System.Windows.Forms.RadioButton();
			this.chkEmdeddedScripts = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.transPreScriptsCheckBox);
			this.groupBox1.Controls.Add(this.btnBrowsePreMultiple);
			this.groupBox1.Controls.Add(this.btnBrowsePreOne);
			this.groupBox1.Controls.Add(this.txtPreMultipleScripts);
			this.groupBox1.Controls.Add(this.optPreMultipleScript);
			this.groupBox1.Controls.Add(this.txtPreOneScript);
			this.groupBox1.Controls.Add(this.optPreOneScript);
			this.groupBox1.Location = new System.Drawing.Point(17, 57);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(580, 161);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Pre-Synchronization Script(s)";
			// 
			// transPreScriptsCheckBox
			// 
			this.transPreScriptsCheckBox.AutoSize = true;
			this.transPreScriptsCheckBox.Checked = true;
			this.transPreScriptsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.transPreScriptsCheckBox.Location = new System.Drawing.Point(43, 131);
			this.transPreScriptsCheckBox.Name = "transPreScriptsCheckBox";
			this.transPreScriptsCheckBox.Size = new System.Drawing.Size(170, 17);
			this.transPreScriptsCheckBox.TabIndex = 7;
			this.transPreScriptsCheckBox.Text = "Execute script(s) in transaction";
			this.transPreScriptsCheckBox.UseVisualStyleBackColor = true;
			// 
			// btnBrowsePreMultiple
			// 
			this.btnBrowsePreMultiple.Location = new System.Drawing.Point(499, 92);
			this.btnBrowsePreMultiple.Name = "btnBrowsePreMultiple";
			this.btnBrowsePreMultiple.Size = new System.Drawing.Size(75, 23);
			this.btnBrowsePreMultiple.TabIndex = 6;
			this.btnBrowsePreMultiple.Text = "B&rowse...";
			this.btnBrowsePreMultiple.UseVisualStyleBackColor = true;
			this.btnBrowsePreMultiple.Click += new System.EventHandler(this.btnBrowsePreMultiple_Click);
			// 
			// btnBrowsePreOne
			// 
			this.btnBrowsePreOne.Location = new System.Drawing.Point(499, 40);
			this.btnBrowsePreOne.Name = "btnBrowsePreOne";
			this.btnBrowsePreOne.Size = new System.Drawing.Size(75, 23);
			this.btnBrowsePreOne.TabIndex = 3;
			this.btnBrowsePreOne.Text = "&Browse...";
			this.btnBrowsePreOne.UseVisualStyleBackColor = true;
			this.btnBrowsePreOne.Click += new System.EventHandler(this.btnBrowsePreOne_Click);
			// 
			// txtPreMultipleScripts
			// 
			this.txtPreMultipleScripts.Location = new System.Drawing.Point(43, 94);
			this.txtPreMultipleScripts.Name = "txtPreMultipleScripts";
			this.txtPreMultipleScripts.Size = new System.Drawing.Size(450, 20);
			this.txtPreMultipleScripts.TabIndex = 5;
			// 
			// optPreMultipleScript
			// 
			this.optPreMultipleScript.AutoSize = true;
			this.optPreMultipleScript.Checked = true;
			this.optPreMultipleScript.Location = new System.Drawing.Point(23, 75);
			this.optPreMultipleScript.Name = "optPreMultipleScript";
			this.optPreMultipleScript.Size = new System.Drawing.Size(201, 17);
			this.optPreMultipleScript.TabIndex = 4;
			this.optPreMultipleScript.TabStop = true;
			this.optPreMultipleScript.Text = "Execute all the scripts in this directory";
			this.optPreMultipleScript.UseVisualStyleBackColor = true;
			// 
			// txtPreOneScript
			// 
			this.txtPreOneScript.Enabled = false;
			this.txtPreOneScript.Location = new System.Drawing.Point(43, 42);
			this.txtPreOneScript.Name = "txtPreOneScript";
			this.txtPreOneScript.Size = new System.Drawing.Size(450, 20);
			this.txtPreOneScript.TabIndex = 2;
			// 
			// optPreOneScript
			// 
			this.optPreOneScript.AutoSize = true;
			this.optPreOneScript.Location = new System.Drawing.Point(23, 23);
			this.optPreOneScript.Name = "optPreOneScript";
			this.optPreOneScript.Size = new System.Drawing.Size(133, 17);
			this.optPreOneScript.TabIndex = 1;
			this.optPreOneScript.Text = "Execute this script only";
			this.optPreOneScript.UseVisualStyleBackColor = true;
			this.optPreOneScript.CheckedChanged += new System.EventHandler(this.optPreOneScript_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.transPostScriptsCheckBox);
			this.groupBox2.Controls.Add(this.btnBrowsePostMultiple);
			this.groupBox2.Controls.Add(this.btnBrowsePosOne);
			this.groupBox2.Controls.Add(this.txtPostMultipleScripts);
			this.groupBox2.Controls.Add(this.optPostMultipleScripts);
			this.groupBox2.Controls.Add(this.txtPostOneScript);
			this.groupBox2.Controls.Add(this.optPostOneScript);
			this.groupBox2.Location = new System.Drawing.Point(17, 232);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(580, 161);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Post-Synchronization Script(s)";
			// 
			// transPostScriptsCheckBox
			// 
			this.transPostScriptsCheckBox.AutoSize = true;
			this.transPostScriptsCheckBox.Checked = true;
			this.transPostScriptsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.transPostScriptsCheckBox.Location = new System.Drawing.Point(43, 131);
			this.transPostScriptsCheckBox.Name = "transPostScriptsCheckBox";
			this.transPostScriptsCheckBox.Size = new System.Drawing.Size(170, 17);
			this.transPostScriptsCheckBox.TabIndex = 14;
			this.transPostScriptsCheckBox.Text = "Execute script(s) in transaction";
			this.transPostScriptsCheckBox.UseVisualStyleBackColor = true;
			// 
			// btnBrowsePostMultiple
			// 
			this.btnBrowsePostMultiple.Location = new System.Drawing.Point(499, 96);
			this.btnBrowsePostMultiple.Name = "btnBrowsePostMultiple";
			this.btnBrowsePostMultiple.Size = new System.Drawing.Size(75, 23);
			this.btnBrowsePostMultiple.TabIndex = 13;
			this.btnBrowsePostMultiple.Text = "Bro&wse...";
			this.btnBrowsePostMultiple.UseVisualStyleBackColor = true;
			this.btnBrowsePostMultiple.Click += new System.EventHandler(this.btnBrowsePostMultiple_Click);
			// 
			// btnBrowsePosOne
			// 
			this.btnBrowsePosOne.Location = new System.Drawing.Point(499, 40);
			this.btnBrowsePosOne.Name = "btnBrowsePosOne";
			this.btnBrowsePosOne.Size = new System.Drawing.Size(75, 23);
			this.btnBrowsePosOne.TabIndex = 10;
			this.btnBrowsePosOne.Text = "Br&owse...";
			this.btnBrowsePosOne.UseVisualStyleBackColor = true;
			this.btnBrowsePosOne.Click += new System.EventHandler(this.btnBrowsePosOne_Click);
			// 
			// txtPostMultipleScripts
			// 
			this.txtPostMultipleScripts.Location = new System.Drawing.Point(43, 96);
			this.txtPostMultipleScripts.Name = "txtPostMultipleScripts";
			this.txtPostMultipleScripts.Size = new System.Drawing.Size(450, 20);
			this.txtPostMultipleScripts.TabIndex = 12;
			// 
			// optPostMultipleScripts
			// 
			this.optPostMultipleScripts.AutoSize = true;
			this.optPostMultipleScripts.Checked = true;
			this.optPostMultipleScripts.Location = new System.Drawing.Point(23, 77);
			this.optPostMultipleScripts.Name = "optPostMultipleScripts";
			this.optPostMultipleScripts.Size = new System.Drawing.Size(201, 17);
			this.optPostMultipleScripts.TabIndex = 11;
			this.optPostMultipleScripts.TabStop = true;
			this.optPostMultipleScripts.Text = "Execute all the scripts in this directory";
			this.optPostMultipleScripts.UseVisualStyleBackColor = true;
			// 
			// txtPostOneScript
			// 
			this.txtPostOneScript.Enabled = false;
			this.txtPostOneScript.Location = new System.Drawing.Point(43, 42);
			this.txtPostOneScript.Name = "txtPostOneScript";
			this.txtPostOneScript.Size = new System.Drawing.Size(450, 20);
			this.txtPostOneScript.TabIndex = 9;
			// 
			// optPostOneScript
			// 
			this.optPostOneScript.AutoSize = true;
			this.optPostOneScript.Location = new System.Drawing.Point(23, 23);
			this.optPostOneScript.Name = "optPostOneScript";
			this.optPostOneScript.Size = new System.Drawing.Size(133, 17);
			this.optPostOneScript.TabIndex = 8;
			this.optPostOneScript.Text = "Execute this script only";
			this.optPostOneScript.UseVisualStyleBackColor = true;
			this.optPostOneScript.CheckedChanged += new System.EventHandler(this.optPostOneScript_CheckedChanged);
			// 
			// chkEmdeddedScripts
			// 
			this.chkEmdeddedScripts.AutoSize = true;
			this.chkEmdeddedScripts.Location = new System.Drawing.Point(40, 22);
			this.chkEmdeddedScripts.Name = "chkEmdeddedScripts";
			this.chkEmdeddedScripts.Size = new System.Drawing.Size(248, 17);
			this.chkEmdeddedScripts.TabIndex = 0;
			this.chkEmdeddedScripts.Text = "Embed the scripts into the executable package";
			this.chkEmdeddedScripts.UseVisualStyleBackColor = true;
			// 
			// ucCustomScripts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkEmdeddedScripts);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "ucCustomScripts";
			this.Size = new System.Drawing.Size(600, 406);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtPreMultipleScripts;
		private System.Windows.Forms.RadioButton optPreMultipleScript;
		private System.Windows.Forms.TextBox txtPreOneScript;
		private System.Windows.Forms.RadioButton optPreOneScript;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtPostMultipleScripts;
		private System.Windows.Forms.RadioButton optPostMultipleScripts;
		private System.Windows.Forms.TextBox txtPostOneScript;
		private System.Windows.Forms.RadioButton optPostOneScript;
		private System.Windows.Forms.Button btnBrowsePreMultiple;
		private System.Windows.Forms.Button btnBrowsePreOne;
		private System.Windows.Forms.Button btnBrowsePostMultiple;
		private System.Windows.Forms.Button btnBrowsePosOne;
		private System.Windows.Forms.CheckBox chkEmdeddedScripts;
		private System.Windows.Forms.CheckBox transPreScriptsCheckBox;
		private System.Windows.Forms.CheckBox transPostScriptsCheckBox;
	}
}
