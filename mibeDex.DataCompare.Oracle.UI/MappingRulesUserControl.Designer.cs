namespace mibeDex.DataCompare.Oracle.UI {
	partial class MappingRulesUserControl {
		private System.ComponentModel.IContainer components = null;
		private mibeDex.DataCompare.UI.Common.PageUserControl pageUserControl;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.pageUserControl = new mibeDex.DataCompare.UI.Common.PageUserControl();
			this.SuspendLayout();
			this.pageUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageUserControl.Location = new System.Drawing.Point(0, 0);
			this.pageUserControl.MaxPageWidth = 400;
			this.pageUserControl.MinPageWidth = 180;
			this.pageUserControl.Name = "pageUserControl";
			this.pageUserControl.Size = new System.Drawing.Size(535, 385);
			this.pageUserControl.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pageUserControl);
			this.Name = "MappingRulesUserControl";
			this.Size = new System.Drawing.Size(535, 385);
			this.ResumeLayout(false);
		}
	}
}
