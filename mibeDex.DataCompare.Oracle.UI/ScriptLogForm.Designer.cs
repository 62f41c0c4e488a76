namespace mibeDex.DataCompare.Oracle.UI
{
    partial class ScriptLogForm : mibeDex.DataCompare.UI.Common.DialogBaseForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.logViewerUserControl = new mibeDex.DataCompare.UI.Common.TextViewerUserControl();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.logViewerUserControl);
            this.centerPanel.Size = new System.Drawing.Size(743, 431);
            // 
            // logViewerUserControl
            // 
            this.logViewerUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logViewerUserControl.Header = null;
            this.logViewerUserControl.Location = new System.Drawing.Point(5, 5);
            this.logViewerUserControl.Name = "logViewerUserControl";
            this.logViewerUserControl.Size = new System.Drawing.Size(733, 421);
            this.logViewerUserControl.TabIndex = 2;
            // 
            // ScriptLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "ScriptLogForm";
            this.ClientSize = new System.Drawing.Size(743, 547);
            this.Name = "ScriptLogForm";
            this.StatusLabelVisible = true;
            this.Text = "ScriptLogForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private mibeDex.DataCompare.UI.Common.TextViewerUserControl logViewerUserControl;
    }
}
