using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Modal "please wait" window with a moving progress bar and a message; the code that started
    /// the work closes it.
    /// </summary>
    public class WaitForm : Form
    {
        #region Fields

        private Label messageLabel;
        private ProgressBar progressBar;

        #endregion

        #region Delegates

        private delegate void TextHandler(string text);

        #endregion

        #region Constructors

        /// <summary>
        /// An empty wait window.
        /// </summary>
        public WaitForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();

            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(356, 36);
            this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.progressBar.Location = new Point(12, 54);
            this.progressBar.Size = new Size(356, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;

            this.ClientSize = new Size(380, 86);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows a new message; callable from any thread.
        /// </summary>
        public void RefreshMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TextHandler(this.RefreshMessage), message);
                return;
            }
            this.messageLabel.Text = message;
            this.messageLabel.Refresh();
        }

        #endregion
    }
}
