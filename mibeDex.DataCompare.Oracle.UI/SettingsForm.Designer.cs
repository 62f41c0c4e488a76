namespace mibeDex.DataCompare.Oracle.UI
{
	partial class SettingsForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox sessionGroupBox;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown maxSessionNumericUpDown;
		private System.Windows.Forms.CheckBox saveSessionsCheckBox;
		private System.Windows.Forms.ComboBox sessionSortingComboBox;
		private System.Windows.Forms.Label sortSessionLabel;
		private System.Windows.Forms.Label maxSessionLabel;
		private System.Windows.Forms.GroupBox connectionGroupBox;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown connTimeoutNumericUpDown;
		private System.Windows.Forms.CheckBox pooledCheckBox;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown queryTimeoutNumericUpDown;
		private System.Windows.Forms.Label queryTimeoutLabel;
		private System.Windows.Forms.Label connTimeoutSecondLabel;
		private System.Windows.Forms.Label connTimeoutLabel;
		private System.Windows.Forms.Label queryTimeoutSecondLabel;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox miscGroupBox;
        private System.Windows.Forms.CheckBox checkUniquenessCheckBox;
		private System.Windows.Forms.CheckBox parselineBreaksCheckBox;
		
		/// <summary>
		/// Dispose any used resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.sessionGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sessionSortingComboBox = new System.Windows.Forms.ComboBox();
            this.sortSessionLabel = new System.Windows.Forms.Label();
            this.maxSessionLabel = new System.Windows.Forms.Label();
            this.maxSessionNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.saveSessionsCheckBox = new System.Windows.Forms.CheckBox();
            this.pooledCheckBox = new System.Windows.Forms.CheckBox();
            this.queryTimeoutNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.connTimeoutNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.connTimeoutLabel = new System.Windows.Forms.Label();
            this.queryTimeoutSecondLabel = new System.Windows.Forms.Label();
            this.connTimeoutSecondLabel = new System.Windows.Forms.Label();
            this.queryTimeoutLabel = new System.Windows.Forms.Label();
            this.connectionGroupBox = new System.Windows.Forms.GroupBox();
            this.miscGroupBox = new System.Windows.Forms.GroupBox();
            this.checkUniquenessCheckBox = new System.Windows.Forms.CheckBox();
            this.parselineBreaksCheckBox = new System.Windows.Forms.CheckBox();
            this.centerPanel.SuspendLayout();
            this.sessionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxSessionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connTimeoutNumericUpDown)).BeginInit();
            this.connectionGroupBox.SuspendLayout();
            this.miscGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.miscGroupBox);
            this.centerPanel.Controls.Add(this.connectionGroupBox);
            this.centerPanel.Controls.Add(this.sessionGroupBox);
            this.centerPanel.Size = new System.Drawing.Size(463, 432);
            // 
            // statusLabel
            // 
            this.statusLabel.Size = new System.Drawing.Size(257, 49);
            // 
            // sessionGroupBox
            // 
            this.sessionGroupBox.Controls.Add(this.label3);
            this.sessionGroupBox.Controls.Add(this.sessionSortingComboBox);
            this.sessionGroupBox.Controls.Add(this.sortSessionLabel);
            this.sessionGroupBox.Controls.Add(this.maxSessionLabel);
            this.sessionGroupBox.Controls.Add(this.maxSessionNumericUpDown);
            this.sessionGroupBox.Controls.Add(this.saveSessionsCheckBox);
            this.sessionGroupBox.Location = new System.Drawing.Point(27, 11);
            this.sessionGroupBox.Name = "sessionGroupBox";
            this.sessionGroupBox.Size = new System.Drawing.Size(408, 104);
            this.sessionGroupBox.TabIndex = 0;
            this.sessionGroupBox.TabStop = false;
            this.sessionGroupBox.Text = "Session";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(260, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "(1-25)";
            // 
            // sessionSortingComboBox
            // 
            this.sessionSortingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sessionSortingComboBox.FormattingEnabled = true;
            this.sessionSortingComboBox.Location = new System.Drawing.Point(129, 73);
            this.sessionSortingComboBox.Name = "sessionSortingComboBox";
            this.sessionSortingComboBox.Size = new System.Drawing.Size(165, 21);
            this.sessionSortingComboBox.TabIndex = 2;
            // 
            // sortSessionLabel
            // 
            this.sortSessionLabel.AutoSize = true;
            this.sortSessionLabel.Location = new System.Drawing.Point(42, 76);
            this.sortSessionLabel.Name = "sortSessionLabel";
            this.sortSessionLabel.Size = new System.Drawing.Size(81, 13);
            this.sortSessionLabel.TabIndex = 3;
            this.sortSessionLabel.Text = "Sort session by:";
            // 
            // maxSessionLabel
            // 
            this.maxSessionLabel.AutoSize = true;
            this.maxSessionLabel.Location = new System.Drawing.Point(42, 46);
            this.maxSessionLabel.Name = "maxSessionLabel";
            this.maxSessionLabel.Size = new System.Drawing.Size(141, 13);
            this.maxSessionLabel.TabIndex = 2;
            this.maxSessionLabel.Text = "Max sessions kept in history:";
            // 
            // maxSessionNumericUpDown
            // 
            this.maxSessionNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.maxSessionNumericUpDown.Location = new System.Drawing.Point(188, 43);
            this.maxSessionNumericUpDown.Name = "maxSessionNumericUpDown";
            this.maxSessionNumericUpDown.Size = new System.Drawing.Size(66, 21);
            this.maxSessionNumericUpDown.TabIndex = 1;
            // 
            // saveSessionsCheckBox
            // 
            this.saveSessionsCheckBox.AutoSize = true;
            this.saveSessionsCheckBox.Checked = true;
            this.saveSessionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveSessionsCheckBox.Location = new System.Drawing.Point(45, 19);
            this.saveSessionsCheckBox.Name = "saveSessionsCheckBox";
            this.saveSessionsCheckBox.Size = new System.Drawing.Size(94, 17);
            this.saveSessionsCheckBox.TabIndex = 0;
            this.saveSessionsCheckBox.Text = "Save sessions";
            this.saveSessionsCheckBox.UseVisualStyleBackColor = true;
            this.saveSessionsCheckBox.CheckedChanged += new System.EventHandler(this.saveSessionsCheckBox_CheckedChanged);
            // 
            // pooledCheckBox
            // 
            this.pooledCheckBox.AutoSize = true;
            this.pooledCheckBox.Location = new System.Drawing.Point(129, 107);
            this.pooledCheckBox.Name = "pooledCheckBox";
            this.pooledCheckBox.Size = new System.Drawing.Size(120, 17);
            this.pooledCheckBox.TabIndex = 7;
            this.pooledCheckBox.Text = "Pooled connections";
            this.pooledCheckBox.UseVisualStyleBackColor = true;
            // 
            // queryTimeoutNumericUpDown
            // 
            this.queryTimeoutNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.queryTimeoutNumericUpDown.Location = new System.Drawing.Point(129, 64);
            this.queryTimeoutNumericUpDown.Name = "queryTimeoutNumericUpDown";
            this.queryTimeoutNumericUpDown.Size = new System.Drawing.Size(74, 21);
            this.queryTimeoutNumericUpDown.TabIndex = 4;
            // 
            // connTimeoutNumericUpDown
            // 
            this.connTimeoutNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.connTimeoutNumericUpDown.Location = new System.Drawing.Point(129, 37);
            this.connTimeoutNumericUpDown.Name = "connTimeoutNumericUpDown";
            this.connTimeoutNumericUpDown.Size = new System.Drawing.Size(74, 21);
            this.connTimeoutNumericUpDown.TabIndex = 3;
            // 
            // connTimeoutLabel
            // 
            this.connTimeoutLabel.AutoSize = true;
            this.connTimeoutLabel.Location = new System.Drawing.Point(27, 40);
            this.connTimeoutLabel.Name = "connTimeoutLabel";
            this.connTimeoutLabel.Size = new System.Drawing.Size(98, 13);
            this.connTimeoutLabel.TabIndex = 30;
            this.connTimeoutLabel.Text = "Connection timeout";
            // 
            // queryTimeoutSecondLabel
            // 
            this.queryTimeoutSecondLabel.AutoSize = true;
            this.queryTimeoutSecondLabel.Location = new System.Drawing.Point(207, 67);
            this.queryTimeoutSecondLabel.Name = "queryTimeoutSecondLabel";
            this.queryTimeoutSecondLabel.Size = new System.Drawing.Size(47, 13);
            this.queryTimeoutSecondLabel.TabIndex = 35;
            this.queryTimeoutSecondLabel.Text = "seconds";
            // 
            // connTimeoutSecondLabel
            // 
            this.connTimeoutSecondLabel.AutoSize = true;
            this.connTimeoutSecondLabel.Location = new System.Drawing.Point(207, 40);
            this.connTimeoutSecondLabel.Name = "connTimeoutSecondLabel";
            this.connTimeoutSecondLabel.Size = new System.Drawing.Size(47, 13);
            this.connTimeoutSecondLabel.TabIndex = 34;
            this.connTimeoutSecondLabel.Text = "seconds";
            // 
            // queryTimeoutLabel
            // 
            this.queryTimeoutLabel.AutoSize = true;
            this.queryTimeoutLabel.Location = new System.Drawing.Point(37, 67);
            this.queryTimeoutLabel.Name = "queryTimeoutLabel";
            this.queryTimeoutLabel.Size = new System.Drawing.Size(88, 13);
            this.queryTimeoutLabel.TabIndex = 31;
            this.queryTimeoutLabel.Text = "Sql query timeout";
            // 
            // connectionGroupBox
            // 
            this.connectionGroupBox.Controls.Add(this.connTimeoutNumericUpDown);
            this.connectionGroupBox.Controls.Add(this.pooledCheckBox);
            this.connectionGroupBox.Controls.Add(this.queryTimeoutNumericUpDown);
            this.connectionGroupBox.Controls.Add(this.queryTimeoutLabel);
            this.connectionGroupBox.Controls.Add(this.connTimeoutSecondLabel);
            this.connectionGroupBox.Controls.Add(this.connTimeoutLabel);
            this.connectionGroupBox.Controls.Add(this.queryTimeoutSecondLabel);
            this.connectionGroupBox.Location = new System.Drawing.Point(27, 131);
            this.connectionGroupBox.Name = "connectionGroupBox";
            this.connectionGroupBox.Size = new System.Drawing.Size(408, 141);
            this.connectionGroupBox.TabIndex = 37;
            this.connectionGroupBox.TabStop = false;
            this.connectionGroupBox.Text = "Default Connection Settings";
            // 
            // miscGroupBox
            // 
            this.miscGroupBox.Controls.Add(this.checkUniquenessCheckBox);
            this.miscGroupBox.Controls.Add(this.parselineBreaksCheckBox);
            this.miscGroupBox.Location = new System.Drawing.Point(27, 288);
            this.miscGroupBox.Name = "miscGroupBox";
            this.miscGroupBox.Size = new System.Drawing.Size(408, 85);
            this.miscGroupBox.TabIndex = 38;
            this.miscGroupBox.TabStop = false;
            this.miscGroupBox.Text = "Miscellaneous";
            // 
            // checkUniquenessCheckBox
            // 
            this.checkUniquenessCheckBox.AutoSize = true;
            this.checkUniquenessCheckBox.Location = new System.Drawing.Point(45, 25);
            this.checkUniquenessCheckBox.Name = "checkUniquenessCheckBox";
            this.checkUniquenessCheckBox.TabIndex = 8;
            this.checkUniquenessCheckBox.Text = "Check custom keys uniqueness";
            this.checkUniquenessCheckBox.UseVisualStyleBackColor = true;
            // 
            // parselineBreaksCheckBox
            // 
            this.parselineBreaksCheckBox.AutoSize = true;
            this.parselineBreaksCheckBox.Location = new System.Drawing.Point(45, 50);
            this.parselineBreaksCheckBox.Name = "parseLineBreaksCheckBox";
            this.parselineBreaksCheckBox.TabIndex = 9;
            this.parselineBreaksCheckBox.Text = "Replace line breaks in text fields with chr(10)/chr(13)";
            this.parselineBreaksCheckBox.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Application Settings";
            this.ClientSize = new System.Drawing.Size(463, 538);
            this.Name = "SettingsForm";
            this.StatusLabelVisible = true;
            this.Text = "Application Settings";
            this.centerPanel.ResumeLayout(false);
            this.sessionGroupBox.ResumeLayout(false);
            this.sessionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxSessionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connTimeoutNumericUpDown)).EndInit();
            this.connectionGroupBox.ResumeLayout(false);
            this.connectionGroupBox.PerformLayout();
            this.miscGroupBox.ResumeLayout(false);
            this.miscGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
