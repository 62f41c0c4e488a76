namespace mibeDex.Builder.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using mibeDex.Builder.Core;

    /// <summary>
    /// The progress of a build: every message of the builder is listed as it comes. The wizard
    /// shows it modally and closes it when the build ends, so the user cannot close it.
    /// </summary>
    public class InfoForm : Form
    {
        #region Fields

        private Label lblInfo;
        private ProgressBar progressBar;
        private ListBox lstMessages;
        private SnapshotBuilder snapshotBuilder;

        #endregion

        #region Constructors

        public InfoForm(SnapshotBuilder snapshotBuilder)
        {
            this.InitializeComponent();
            this.snapshotBuilder = snapshotBuilder;
            this.snapshotBuilder.SnapshotBuilderEvent += new SnapshotBuilderEventHandler(this.OnSnapshotBuilderEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The builder runs on a worker thread, so its messages are handed to the form's thread.
        /// </summary>
        private void OnSnapshotBuilderEvent(object sender, SnapshotBuilderEventArgs e)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new AddMessageHandler(this.AddMessage), new object[] { e.Message });
        }

        private void AddMessage(string message)
        {
            this.lstMessages.Items.Add(message);
            this.lstMessages.TopIndex = this.lstMessages.Items.Count - 1;
        }

        /// <summary>
        /// The form has no close box: the wizard closes it when the build has ended.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.snapshotBuilder.SnapshotBuilderEvent -= new SnapshotBuilderEventHandler(this.OnSnapshotBuilderEvent);
            base.OnFormClosed(e);
        }

        #endregion

        private delegate void AddMessageHandler(string message);

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.progressBar = new ProgressBar();
            this.lstMessages = new ListBox();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(470, 18);
            this.lblInfo.Text = "Building the executable package. Please wait...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 35);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(470, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // lstMessages
            // 
            this.lstMessages.HorizontalScrollbar = true;
            this.lstMessages.Location = new Point(12, 62);
            this.lstMessages.Name = "lstMessages";
            this.lstMessages.Size = new Size(470, 160);
            // 
            // InfoForm
            // 
            this.ClientSize = new Size(494, 235);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lstMessages);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "InfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "mibeDex Builder - Building";
            this.ResumeLayout(false);
        }
    }
}
