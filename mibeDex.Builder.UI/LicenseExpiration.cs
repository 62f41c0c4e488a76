namespace mibeDex.Builder.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using mibeDex.Builder.License.UI;

    /// <summary>
    /// Tells the user that the trial has ended and no licence is activated, and opens the licence
    /// activation from there.
    /// </summary>
    public class LicenseExpiration : Form
    {
        #region Fields

        private Label lblMessage;
        private Button btnActivate;
        private Button btnClose;

        #endregion

        #region Constructors

        public LicenseExpiration()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void btnActivate_Click(object sender, EventArgs e)
        {
            LicenseActivation activation = new LicenseActivation();
            activation.ShowDialog(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnActivate = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(390, 60);
            this.lblMessage.Text = "The trial period of the mibeDex Builder has ended and no license is activated on this computer."
                + Environment.NewLine + Environment.NewLine
                + "The settings can still be edited and saved; activate a license to build executable packages.";
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new Point(196, 85);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(125, 23);
            this.btnActivate.TabIndex = 0;
            this.btnActivate.Text = "&Activate License...";
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(327, 85);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // LicenseExpiration
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(414, 120);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseExpiration";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "mibeDex Builder - License Expired";
            this.ResumeLayout(false);
        }
    }
}
