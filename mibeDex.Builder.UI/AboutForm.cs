namespace mibeDex.Builder.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using mibeDex.Licensing.SqlServer;

    /// <summary>
    /// Shows the program's title, version, copyright and licence state.
    /// </summary>
    public class AboutForm : Form
    {
        #region Fields

        private Label lblTitle;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblLicense;
        private Button btnOK;

        #endregion

        #region Constructors

        public AboutForm()
        {
            this.InitializeComponent();
            this.InitMembers();
        }

        #endregion

        #region Methods

        private void InitMembers()
        {
            AssemblyInfo assemblyInfo = new AssemblyInfo();
            this.lblTitle.Text = assemblyInfo.Title;
            this.lblVersion.Text = "Version " + assemblyInfo.Version;
            this.lblCopyright.Text = assemblyInfo.Copyright;
            this.lblLicense.Text = this.GetLicenseText();
        }

        /// <summary>
        /// The same states, in the same order, as the wizard's version label.
        /// </summary>
        private string GetLicenseText()
        {
            SqlLicenseStore store = SqlLicenseStore.Instance;
            if (store == null)
            {
                return "License: expired";
            }

            if (store.IsProductLicensed(false))
            {
                return "License: " + store.GetHighestRankedLicense().LicenseNumber;
            }

            if (store.InTrial())
            {
                return string.Format("Trial: {0} day(s) left", store.GetTrialRemainingDays());
            }

            return "License: expired";
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.lblLicense = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(330, 18);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(12, 40);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(330, 18);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new Point(12, 60);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(330, 18);
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new Point(12, 80);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new Size(330, 18);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(267, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(354, 145);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About mibeDex Builder";
            this.ResumeLayout(false);
        }
    }
}
