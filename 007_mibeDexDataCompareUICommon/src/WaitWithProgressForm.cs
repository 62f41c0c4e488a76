using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Modal progress window of a comparison or synchronization: both sides, the start time, the
    /// current message, a percentage bar and Cancel. Cancel only sets Cancelled; the running
    /// operation reads it and stops. The update methods may be called from any thread.
    /// </summary>
    public class WaitWithProgressForm : Form
    {
        private Label sidesLabel;
        private Label targetLabel;
        private Label startingTimeLabel;
        private Label messageLabel;
        private ProgressBar progressBar;
        private Button cancelButton;
        private bool cancelled;

        public WaitWithProgressForm(string leftServer, string leftSchema, string rightServer, string rightSchema)
        {
            InitializeComponent();
            this.sidesLabel.Text = string.Format("{0}.{1}  \u2194  {2}.{3}", leftServer, leftSchema, rightServer, rightSchema);
        }

        private void InitializeComponent()
        {
            this.sidesLabel = new Label();
            this.targetLabel = new Label();
            this.startingTimeLabel = new Label();
            this.messageLabel = new Label();
            this.progressBar = new ProgressBar();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.sidesLabel.Location = new Point(12, 10);
            this.sidesLabel.Size = new Size(416, 18);
            this.sidesLabel.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.targetLabel.Location = new Point(12, 30);
            this.targetLabel.Size = new Size(416, 18);
            this.targetLabel.Visible = false;
            this.startingTimeLabel.Location = new Point(12, 50);
            this.startingTimeLabel.Size = new Size(416, 18);
            this.messageLabel.Location = new Point(12, 70);
            this.messageLabel.Size = new Size(416, 34);
            this.progressBar.Location = new Point(12, 108);
            this.progressBar.Size = new Size(416, 18);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Location = new Point(348, 134);
            this.cancelButton.Size = new Size(80, 25);
            this.cancelButton.Click += new EventHandler(cancelButton_Click);

            this.ClientSize = new Size(440, 170);
            this.Controls.AddRange(new Control[] { this.sidesLabel, this.targetLabel, this.startingTimeLabel, this.messageLabel, this.progressBar, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.cancelButton;
            this.ResumeLayout(false);
        }

        public bool Cancelled
        {
            get { return this.cancelled; }
        }

        private void Run(Action action)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
                return;
            }
            action();
        }

        public void UpdateMessage(string message)
        {
            Run(() => this.messageLabel.Text = message);
        }

        public void UpdateStartingTime(string startingTime)
        {
            Run(() => this.startingTimeLabel.Text = startingTime);
        }

        public void UpdateProgress(int percentage)
        {
            Run(() => this.progressBar.Value = Math.Max(0, Math.Min(100, percentage)));
        }

        /// <summary>
        /// Names the database a script runs on.
        /// </summary>
        public void ShowTargetPanel(string database, string schema)
        {
            Run(() =>
            {
                this.targetLabel.Text = string.Format("\u2192 {0}.{1}", database, schema);
                this.targetLabel.Visible = true;
            });
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.cancelled = true;
            this.cancelButton.Enabled = false;
            this.messageLabel.Text = "Cancelling...";
        }
    }
}
