namespace mibeDex.Profiler.UI
{
	public partial class DefineEventCategoryForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblDescription;

		private System.Windows.Forms.TextBox txtEventCategoryDescription;

		private System.Windows.Forms.Label lblName;

		private System.Windows.Forms.TextBox txtEventCategoryName;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtEventCategoryDescription = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtEventCategoryName = new System.Windows.Forms.TextBox();
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.Size = new System.Drawing.Size(360, 51);
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Size = new System.Drawing.Size(97, 13);
			this.lblHeaderTitle.Text = "Define category";
			// 
			// lblObject
			// 
			this.lblObject.Text = "Specify category name and description.";
			// 
			// gbHeaderLine
			// 
			this.gbHeaderLine.Location = new System.Drawing.Point(-5, 126);
			this.gbHeaderLine.Size = new System.Drawing.Size(515, 3);
			// 
			// gbContent
			// 
			this.gbContent.Location = new System.Drawing.Point(5, 312);
			this.gbContent.Size = new System.Drawing.Size(506, 3);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(199, 137);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(280, 137);
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(12, 105);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(60, 13);
			this.lblDescription.TabIndex = 27;
			this.lblDescription.Text = "Description";
			// 
			// txtEventCategoryDescription
			// 
			this.txtEventCategoryDescription.Location = new System.Drawing.Point(85, 102);
			this.txtEventCategoryDescription.Name = "txtEventCategoryDescription";
			this.txtEventCategoryDescription.Size = new System.Drawing.Size(269, 20);
			this.txtEventCategoryDescription.TabIndex = 28;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 70);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 25;
			this.lblName.Text = "Name";
			// 
			// txtEventCategoryName
			// 
			this.txtEventCategoryName.Location = new System.Drawing.Point(85, 67);
			this.txtEventCategoryName.Name = "txtEventCategoryName";
			this.txtEventCategoryName.Size = new System.Drawing.Size(269, 20);
			this.txtEventCategoryName.TabIndex = 26;
			// 
			// DefineEventCategoryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 163);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtEventCategoryDescription);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtEventCategoryName);
			this.MinimizeBox = false;
			this.Name = "DefineEventCategoryForm";
			this.Text = "Category";
			this.Controls.SetChildIndex(this.pnlHeader, 0);
			this.Controls.SetChildIndex(this.gbHeaderLine, 0);
			this.Controls.SetChildIndex(this.gbContent, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.txtEventCategoryName, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.txtEventCategoryDescription, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
