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
        #region Fields

        private Label sidesLabel;
        private Label targetLabel;
        private Label startingTimeLabel;
        private Label messageLabel;
        private ProgressBar progressBar;
        private Button cancelButton;
        private bool cancelled;

        #endregion

        #region Delegates

        private delegate void TextHandler(string text);

        private delegate void ProgressHandler(int percentage);

        private delegate void TargetHandler(string database, string schema);

        #endregion

        #region Constructors

        /// <summary>
        /// A progress window naming the two compared sides.
        /// </summary>
        public WaitWithProgressForm(string leftServer, string leftSchema, string rightServer, string rightSchema)
        {
            this.InitializeComponent();
            this.sidesLabel.Text = string.Format("{0}.{1}  \u2194  {2}.{3}", leftServer, leftSchema, rightServer, rightSchema);
        }

        #endregion

        #region Properties

        /// <summary>
        /// True once the user pressed Cancel.
        /// </summary>
        public bool Cancelled
        {
            get { return this.cancelled; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the current message.
        /// </summary>
        public void UpdateMessage(string message)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TextHandler(this.UpdateMessage), message);
                return;
            }
            this.messageLabel.Text = message;
        }

        /// <summary>
        /// Shows when the operation started.
        /// </summary>
        public void UpdateStartingTime(string startingTime)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TextHandler(this.UpdateStartingTime), startingTime);
                return;
            }
            this.startingTimeLabel.Text = startingTime;
        }

        /// <summary>
        /// Moves the bar to the percentage (kept between 0 and 100).
        /// </summary>
        public void UpdateProgress(int percentage)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ProgressHandler(this.UpdateProgress), percentage);
                return;
            }
            this.progressBar.Value = Math.Max(0, Math.Min(100, percentage));
        }

        /// <summary>
        /// Names the database a script runs on.
        /// </summary>
        public void ShowTargetPanel(string database, string schema)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TargetHandler(this.ShowTargetPanel), database, schema);
                return;
            }
            this.targetLabel.Text = string.Format("\u2192 {0}.{1}", database, schema);
            this.targetLabel.Visible = true;
        }

        #endregion

        #region Private Methods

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
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);

            this.ClientSize = new Size(440, 170);
            this.Controls.AddRange(new Control[] { this.sidesLabel, this.targetLabel, this.startingTimeLabel, this.messageLabel, this.progressBar, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.cancelButton;
            this.ResumeLayout(false);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.cancelled = true;
            this.cancelButton.Enabled = false;
            this.messageLabel.Text = "Cancelling...";
        }

        #endregion
    }
}
