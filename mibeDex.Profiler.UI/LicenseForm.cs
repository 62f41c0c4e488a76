using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mibeDex.Profiler.UI.Properties;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Tells the user that a licence is needed, either because the trial period is over or because
    /// more servers are registered than the licence allows, and lets him order one or install a
    /// licence file. OK is answered once a licence file has been installed; the callers check it.
    /// </summary>
    public class LicenseForm : BaseDialogForm
    {
        #region Fields

        private bool trialExpired;
        private Label lblDescription;
        private Label lblExplanation;
        private Button btnOrder;
        private Button btnContactSales;
        private Button btnInstallLicense;

        #endregion

        #region Constructor

        /// <param name="trialExpired">true when the trial period is over; false when the licence allows fewer servers</param>
        public LicenseForm(bool trialExpired)
        {
            this.trialExpired = trialExpired;
            this.InitializeComponent();

            if (this.trialExpired)
            {
                this.lblHeaderTitle.Text = Resources.TrialExpiredTitle;
                this.lblDescription.Text = Resources.TrialExpiredDescription;
                this.lblExplanation.Text = Resources.TrialExpiredExplanation;
            }
            else
            {
                this.lblHeaderTitle.Text = Resources.NewLicenseNeededTitle;
                this.lblDescription.Text = Resources.NewLicenseNeededDescription;
                this.lblExplanation.Text = Resources.NewLicenseNeededExplanation;
            }
        }

        #endregion

        #region Event Handlers

        private void btnOrder_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.OrderUrl);
        }

        private void btnContactSales_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.SalesEmail);
        }

        /// <summary>
        /// Copies the chosen licence file beside the program as License.enc, where the licence
        /// check reads it; the check itself decides whether the file is valid.
        /// </summary>
        private void btnInstallLicense_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "License files (*.enc)|*.enc|All files (*.*)|*.*";
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            File.Copy(dlg.FileName, Path.Combine(Application.StartupPath, "License.enc"), true);
            if (Program.HasLicenseInstalled())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(this.lblExplanation.Text, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblDescription = new Label();
            this.lblExplanation = new Label();
            this.btnOrder = new Button();
            this.btnContactSales = new Button();
            this.btnInstallLicense = new Button();
            this.SuspendLayout();
            this.pnlHeader.Size = new Size(453, 51);
            this.lblObject.Text = "mibeDex Profiler";
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.logo16x16;
            this.pbObject.Location = new Point(410, 9);
            this.gbHeaderLine.Size = new Size(460, 3);
            this.gbContent.Location = new Point(-1, 180);
            this.gbContent.Size = new Size(460, 3);
            this.btnOk.Visible = false;
            this.btnCancel.Text = "Close";
            this.btnCancel.Location = new Point(372, 192);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(16, 64);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(420, 40);
            // 
            // lblExplanation
            // 
            this.lblExplanation.Location = new Point(16, 108);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new Size(420, 30);
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new Point(16, 145);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new Size(120, 23);
            this.btnOrder.Text = "Order a license";
            this.btnOrder.Click += new EventHandler(this.btnOrder_Click);
            // 
            // btnContactSales
            // 
            this.btnContactSales.Location = new Point(142, 145);
            this.btnContactSales.Name = "btnContactSales";
            this.btnContactSales.Size = new Size(120, 23);
            this.btnContactSales.Text = "Contact sales";
            this.btnContactSales.Click += new EventHandler(this.btnContactSales_Click);
            // 
            // btnInstallLicense
            // 
            this.btnInstallLicense.Location = new Point(268, 145);
            this.btnInstallLicense.Name = "btnInstallLicense";
            this.btnInstallLicense.Size = new Size(120, 23);
            this.btnInstallLicense.Text = "Install license...";
            this.btnInstallLicense.Click += new EventHandler(this.btnInstallLicense_Click);
            // 
            // LicenseForm
            // 
            this.ClientSize = new Size(453, 225);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnContactSales);
            this.Controls.Add(this.btnInstallLicense);
            this.Name = "LicenseForm";
            this.Text = "mibeDex Profiler License";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
