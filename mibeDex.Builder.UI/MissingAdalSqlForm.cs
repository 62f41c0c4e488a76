namespace mibeDex.Builder.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shown when an Azure Active Directory login fails because the Active Directory Authentication
    /// Library for SQL Server (adalsql.dll) is not installed.
    /// </summary>
    public class MissingAdalSqlForm : Form
    {
        #region Fields

        private Label lblMessage;
        private Button btnOK;

        #endregion

        #region Constructors

        public MissingAdalSqlForm()
        {
            this.InitializeComponent();
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(390, 75);
            this.lblMessage.Text = "Active Directory authentication needs the Active Directory Authentication Library for SQL Server (adalsql.dll), "
                + "which is not installed on this computer."
                + Environment.NewLine + Environment.NewLine
                + "Install the library, or connect with Windows or SQL Server authentication.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(327, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // MissingAdalSqlForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(414, 130);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MissingAdalSqlForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "mibeDex Builder - Missing Component";
            this.ResumeLayout(false);
        }
    }
}
