using System.Windows.Forms;
namespace mibeDex.DataCompare.UI.Common.DataOptions
{
	public partial class RoundingDataOptionUserControl
	{
		private System.ComponentModel.IContainer components;
		private NumericUpDown roundPrecisionNumericUpDown;
		private Label roundPrecisionLabel;
		private CheckBox roundCheckBox;
		private Label roundBoundariesLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.roundPrecisionNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.roundPrecisionLabel = new System.Windows.Forms.Label();
			this.roundCheckBox = new System.Windows.Forms.CheckBox();
			this.roundBoundariesLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize) (this.roundPrecisionNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// roundPrecisionNumericUpDown
			// 
			this.roundPrecisionNumericUpDown.Location = new System.Drawing.Point(140, 22);
			this.roundPrecisionNumericUpDown.Name = "roundPrecisionNumericUpDown";
			this.roundPrecisionNumericUpDown.Size = new System.Drawing.Size(69, 21);
			this.roundPrecisionNumericUpDown.TabIndex = 3;
			this.roundPrecisionNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// roundPrecisionLabel
			// 
			this.roundPrecisionLabel.AutoSize = true;
			this.roundPrecisionLabel.Location = new System.Drawing.Point(19, 25);
			this.roundPrecisionLabel.Name = "roundPrecisionLabel";
			this.roundPrecisionLabel.Size = new System.Drawing.Size(118, 15);
			this.roundPrecisionLabel.TabIndex = 4;
			this.roundPrecisionLabel.Text = "Rounding precision:";
			// 
			// roundCheckBox
			// 
			this.roundCheckBox.AutoSize = true;
			this.roundCheckBox.Location = new System.Drawing.Point(3, 3);
			this.roundCheckBox.Name = "roundCheckBox";
			this.roundCheckBox.Size = new System.Drawing.Size(187, 19);
			this.roundCheckBox.TabIndex = 2;
			this.roundCheckBox.Text = "Round approximate numbers";
			this.roundCheckBox.UseVisualStyleBackColor = true;
			this.roundCheckBox.CheckedChanged += new System.EventHandler(this.roundCheckBox_CheckedChanged);
			// 
			// roundBoundariesLabel
			// 
			this.roundBoundariesLabel.AutoSize = true;
			this.roundBoundariesLabel.Location = new System.Drawing.Point(215, 25);
			this.roundBoundariesLabel.Name = "roundBoundariesLabel";
			this.roundBoundariesLabel.Size = new System.Drawing.Size(19, 15);
			this.roundBoundariesLabel.TabIndex = 5;
			this.roundBoundariesLabel.Text = "(-)";
			// 
			// RoundingOptionUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.roundBoundariesLabel);
			this.Controls.Add(this.roundPrecisionNumericUpDown);
			this.Controls.Add(this.roundPrecisionLabel);
			this.Controls.Add(this.roundCheckBox);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.Name = "RoundingOptionUserControl";
			this.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.Size = new System.Drawing.Size(281, 49);
			((System.ComponentModel.ISupportInitialize) (this.roundPrecisionNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
