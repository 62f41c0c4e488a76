using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.Licensing;
using mibeDex.Licensing.Oracle;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Shows the product's name, the versions of its parts and the state of its licence.
    /// </summary>
    public class AboutForm : DialogBaseForm
    {
        #region Fields

        private Label productLabel;
        private Label versionLabel;
        private Label licenseLabel;

        #endregion

        #region Constructor

        public AboutForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Overrides

        protected override void LoadLayout()
        {
            this.Caption = RibbonResource.OFFICE_MENU_ABOUT_TEXT;
            this.Title = TextResource.APPLICATION_DESCRIPTION;
            this.Icon = OracleImageManager.Instance.Icon;

            // Nothing to confirm: Close is the only button.
            this.UIOkButton.Visible = false;
            this.UICancelButton.Text = "&Close";
            this.AcceptButton = this.UICancelButton;
        }

        protected override void LoadData()
        {
            this.productLabel.Text = TextResource.APPLICATION_NAME;

            StringBuilder versions = new StringBuilder();
            versions.AppendFormat("UI Version: {0}", AssemblyInfo.Instance.Version).AppendLine();
            versions.AppendFormat("Oracle API Version: {0}", Oracle.AssemblyInfo.Instance.Version).AppendLine();
            versions.AppendFormat("Core API Version: {0}", Core.AssemblyInfo.Instance.Version);
            this.versionLabel.Text = versions.ToString();

            this.licenseLabel.Text = GetLicenseText();
        }

        #endregion

        #region Private Methods

        private static string GetLicenseText()
        {
            OracleLicenseStore store = OracleLicenseStore.Instance;
            if (store == null)
            {
                return UILabelResource.ABOUT_EXPIRED_TEXT;
            }
            if (store.IsProductLicensed(false))
            {
                LicenseBase license = store.GetHighestRankedLicense();
                return string.Format(UILabelResource.ABOUT_LICENSED_TEXT, license == null ? string.Empty : license.LicenseNumber);
            }
            if (store.InTrial())
            {
                return string.Format(UILabelResource.ABOUT_TRIAL_TEXT, ((LicenseStore)store).GetTrialRemainingDays());
            }
            return UILabelResource.ABOUT_EXPIRED_TEXT;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.versionLabel = new Label();
            this.licenseLabel = new Label();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();

            this.productLabel.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.productLabel.Location = new Point(20, 15);
            this.productLabel.Size = new Size(380, 24);
            this.productLabel.Name = "productLabel";
            this.versionLabel.Font = new Font("Arial", 9F);
            this.versionLabel.Location = new Point(20, 50);
            this.versionLabel.Size = new Size(380, 54);
            this.versionLabel.Name = "versionLabel";
            this.licenseLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.licenseLabel.Location = new Point(20, 115);
            this.licenseLabel.Size = new Size(380, 36);
            this.licenseLabel.Name = "licenseLabel";

            this.centerPanel.Controls.Add(this.productLabel);
            this.centerPanel.Controls.Add(this.versionLabel);
            this.centerPanel.Controls.Add(this.licenseLabel);
            this.centerPanel.BackColor = Color.White;
            this.ClientSize = new Size(420, 270);
            this.Name = "AboutForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
