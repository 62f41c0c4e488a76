using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// The frame every profiler dialog shares: a white header (title, description and picture), a
    /// line under it, a line above the buttons, and OK and Cancel buttons. OK closes the dialog with
    /// DialogResult.OK, so a dialog checks its input in OnClosing; Cancel closes it with Cancel.
    /// </summary>
    public class BaseDialogForm : Form
    {
        #region Fields

        protected Panel pnlHeader;
        protected Label lblHeaderTitle;
        protected Label lblObject;
        protected PictureBox pbObject;
        protected GroupBox gbHeaderLine;
        protected GroupBox gbContent;
        protected Button btnOk;
        protected Button btnCancel;

        #endregion

        #region Constructor

        public BaseDialogForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblHeaderTitle = new Label();
            this.lblObject = new Label();
            this.pbObject = new PictureBox();
            this.gbHeaderLine = new GroupBox();
            this.gbContent = new GroupBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblHeaderTitle);
            this.pnlHeader.Controls.Add(this.lblObject);
            this.pnlHeader.Controls.Add(this.pbObject);
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(400, 51);
            this.pnlHeader.TabIndex = 100;
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.AutoSize = true;
            this.lblHeaderTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblHeaderTitle.Location = new Point(10, 6);
            this.lblHeaderTitle.Name = "lblHeaderTitle";
            this.lblHeaderTitle.TabIndex = 0;
            // 
            // lblObject
            // 
            this.lblObject.Location = new Point(20, 26);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new Size(355, 20);
            this.lblObject.TabIndex = 1;
            // 
            // pbObject
            // 
            this.pbObject.Location = new Point(360, 9);
            this.pbObject.Name = "pbObject";
            this.pbObject.Size = new Size(32, 32);
            this.pbObject.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbObject.TabIndex = 2;
            this.pbObject.TabStop = false;
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new Point(-1, 50);
            this.gbHeaderLine.Name = "gbHeaderLine";
            this.gbHeaderLine.Size = new Size(410, 3);
            this.gbHeaderLine.TabIndex = 101;
            this.gbHeaderLine.TabStop = false;
            // 
            // gbContent
            // 
            this.gbContent.Location = new Point(-1, 200);
            this.gbContent.Name = "gbContent";
            this.gbContent.Size = new Size(410, 3);
            this.gbContent.TabIndex = 102;
            this.gbContent.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(238, 212);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(319, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BaseDialogForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 245);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.gbHeaderLine);
            this.Controls.Add(this.gbContent);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
