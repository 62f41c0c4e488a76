/*
 * Shows a trial and licensing panel whose text depends on a status and a day count passed in
 * through LoadInfo, which stores them and runs Init to fill the labels, link targets and button
 * captions. Init first sets the text shared by every status, then the expired branch or the
 * active-trial branch overwrites the status line, the description and the continue button caption.
 * Clicking a link opens its web target or a new mail message, the buy button opens the purchase
 * page, and the continue button raises ProceedRequested for the host to act on.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    public partial class TrialUserControl : UserControl
    {
        #region Fields (3) 

        /// <summary>
        /// Days left, set by LoadInfo and read only by InitTrialInfo, which formats it into the
        /// status line.
        /// </summary>
        private int daysRemainingOnTrial;

        /// <summary>
        /// Occurs when [do proceed request].
        /// </summary>
        public event EventHandler ProceedRequested;

        /// <summary>
        /// Status set by LoadInfo; Init reads it to choose which text branch runs.
        /// </summary>
        private TrialStatusEnum trialStatus;

        public enum TrialStatusEnum
        {
            Trial,
            Expired,
            ReleasedCandidateExpired
        }
        #endregion Fields 

        #region Constructors (1) 

        public TrialUserControl()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (10) 

        // Public Methods (1) 

        /// <summary>
        /// Loads the info.
        /// </summary>
        /// <param name="trialStatus">The trial status.</param>
        /// <param name="daysRemainingOnTrial">The days remaining on trial.</param>
        public void LoadInfo(TrialStatusEnum trialStatus, int daysRemainingOnTrial)
        {
            // Both values are stored before Init runs because the Init helpers read these fields,
            // not the parameters.
            this.trialStatus = trialStatus;
            this.daysRemainingOnTrial = daysRemainingOnTrial;
            this.Init();
        }

        // Private Methods (9) 

        // Buy license online
        private void buyButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/order/product_licensing.aspx?productid=OracleData");
            }
            catch (Exception ex)
            {
                // A failure to start the page is caught and shown as a warning instead of escaping
                // the click handler.
                DialogHelper.ShowWarningDialog(string.Format("Failed to open the product purchase page.\n{0}", ex.Message));
            }
        }

        private void Init()
        {
            InitLabels();
            // Only Expired takes this branch; Trial and ReleasedCandidateExpired both fall through
            // to InitTrialInfo. The return keeps InitTrialInfo from overwriting the expired text.
            if (this.trialStatus == TrialStatusEnum.Expired)
            {
                InitExpiredTrial();
                return;
            }

            InitTrialInfo();
        }
        private void InitExpiredReleaseCandidate()
        {
            trialInfoLabel.Text = "Release Candidate has expired.";
            trialInfoLabel.ForeColor = Color.Red;

            descriptionLabel.Text = "The release candidate version of mibeDex Data Compare for Oracle has expired. " +
                        "Thank you for your participation, your feedback has been invaluable in making this a better tool and it is greatly appreciated!";

            urlLabel.Links.Clear();
            urlLabel.Text = "Please visit us at mibeDex Software to download the official release.";
            urlLabel.Links.Add(19, "mibeDex Software".Length, "http://www.vendor.example/");
            urlLabel.Links[0].Tag = "web";

            buyButton.Visible = false;

            proceedButton.Text = UILabelResource.TRIAL_EXIT_BUTTON;
        }

        private void InitExpiredTrial()
        {
            trialInfoLabel.Text = UILabelResource.TRIAL_EXPIRED_LABEL;
            trialInfoLabel.ForeColor = Color.Red;
            descriptionLabel.Text = string.Format(UILabelResource.TRIAL_EXPIRED_DESCR,
                "Start/All Programs/mibeDex Software/Oracle Data Compare/License Activation");
            proceedButton.Text = UILabelResource.TRIAL_EXIT_BUTTON;
        }

        private void InitLabels()
        {
            this.titleLabel.Text = string.Format(UILabelResource.TRIAL_TITLE_LABEL, TextResource.APPLICATION_NAME);

            string name = "mibeDex Software";
            string email = "sales@vendor.example";

            urlLabel.Text = string.Format(UILabelResource.TRIAL_URL_LABEL, name, email);

            // Link start positions are fixed character offsets into the formatted text, so
            // changing the resource string, the name or the email means moving them. Each link
            // carries a Tag that urlLabel_LinkClicked reads to choose between opening a web page
            // and composing mail.
            urlLabel.Links.Add(35, name.Length, "http://www.vendor.example/");
            urlLabel.Links[0].Tag = "web";

            // The mail link stores the bare address; the click handler adds the mailto prefix.
            urlLabel.Links.Add(58, email.Length, email);
            urlLabel.Links[1].Tag = "email";

            buyButton.Text = UILabelResource.TRIAL_BUY_BUTTON;
        }
        private void InitTrialInfo()
        {
            // For example, 12 remaining days is passed as the format's first argument and shown in
            // green.
            trialInfoLabel.Text = string.Format(UILabelResource.TRIAL_INFO_LABEL, daysRemainingOnTrial);
            trialInfoLabel.ForeColor = Color.Green;
            descriptionLabel.Text = string.Format(UILabelResource.TRIAL_INFO_DESCR, TextResource.APPLICATION_NAME);
            proceedButton.Text = UILabelResource.TRIAL_CONTINUE_BUTTON;
        }

        // Raises the ProceedRequested event
        private void OnProceedRequested()
        {
            // With no subscribers the event field is null, so clicking continue then does nothing.
            if (this.ProceedRequested != null)
            {
                this.ProceedRequested(this, new EventArgs());
            }
        }

        private void proceedButton_Click(object sender, EventArgs e)
        {
            this.OnProceedRequested();
        }

        // Launch a website or send email
        private void urlLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // LinkData that is not a string, or is empty, leads to no action.
                string url = e.Link.LinkData as string;
                if (!string.IsNullOrEmpty(url))
                {
                    // The tag comparison ignores case; any tag other than email is treated as a
                    // web address and opened directly.
                    if (string.Compare(e.Link.Tag.ToString(), "email", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        System.Diagnostics.Process.Start("mailto:" + url);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from either launch path end here as a warning dialog.
                DialogHelper.ShowWarningDialog(string.Format("Failed to launch the website at this time.\n{0}", ex.Message));
            }
        }

        #endregion Methods 

    }
}
