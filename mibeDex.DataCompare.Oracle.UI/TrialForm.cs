using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Tells the user the state of the evaluation: the days left, or that it has expired. Its
    /// button closes it; whether the program then goes on is the caller's decision.
    /// </summary>
    public class TrialForm : Form
    {
        #region Fields

        private TrialUserControl trialUserControl;

        #endregion

        #region Constructor

        public TrialForm(TrialUserControl.TrialStatusEnum trialStatus, int daysRemainingOnTrial)
        {
            this.InitializeComponent();
            this.Text = trialStatus == TrialUserControl.TrialStatusEnum.Trial ? UILabelResource.TRIAL_FORM_CAPTION : UILabelResource.TRIAL_FORM_CAPTION1;
            this.Icon = OracleImageManager.Instance.Icon;
            this.trialUserControl.LoadInfo(trialStatus, daysRemainingOnTrial);
            this.trialUserControl.ProceedRequested += new EventHandler(this.trialUserControl_ProceedRequested);
        }

        #endregion

        #region Event Handlers

        private void trialUserControl_ProceedRequested(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.trialUserControl = new TrialUserControl();
            this.SuspendLayout();
            this.trialUserControl.Dock = DockStyle.Fill;
            this.trialUserControl.Name = "trialUserControl";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 238);
            this.Controls.Add(this.trialUserControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "TrialForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
