namespace mibeDex.DataCompare.Oracle.UI
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private mibeDex.DataCompare.Oracle.UI.MainRibbon mainRibbon;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainRibbon = new mibeDex.DataCompare.Oracle.UI.MainRibbon();
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).BeginInit();
            this.SuspendLayout();
            // 
            // mainRibbon
            // 
            this.mainRibbon.Dock = Syncfusion.Windows.Forms.Tools.DockStyleEx.Top;
            this.mainRibbon.Location = new System.Drawing.Point(0, 0);
            this.mainRibbon.Name = "mainRibbon";
            // 
            // 
            // 
            this.mainRibbon.OfficeMenu.Name = "OfficeMenu";
            this.mainRibbon.OfficeMenu.Size = new System.Drawing.Size(12, 65);
            this.mainRibbon.QuickPanelVisible = false;
            this.mainRibbon.ShowLauncher = false;
            this.mainRibbon.Size = new System.Drawing.Size(834, 150);
            this.mainRibbon.SystemText.QuickAccessDialogDropDownName = "Start menu";
            this.mainRibbon.TabIndex = 4;
            this.mainRibbon.Text = "mainRibbon1";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(834, 562);
            this.Controls.Add(this.mainRibbon);
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(850, 600);
            this.Name = "MainForm";
            this.Text = "MainForm";
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
