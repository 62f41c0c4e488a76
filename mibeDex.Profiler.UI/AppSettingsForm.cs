/*
 * A Windows Forms dialog for viewing and editing application settings held in an
 * IApplicationSettingsDto. On load it fetches the settings from the profiler factory and copies
 * them into the text boxes and check box. OK copies the controls back into the DTO, saves it
 * through the factory and updates the main window's status bar. The load interval is stored in
 * milliseconds but edited in whole seconds. Closing with an OK result runs validation, which
 * cancels the close and records the failure in a flag that the OK handler checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI
{
    public class AppSettingsForm : BaseDialogForm
    {
        private IApplicationSettingsDto appSettings;
        /// <summary>
        /// Result of the most recent IsValid call. The constructor sets it to true, so the first OK
        /// click goes ahead before any validation has run.
        /// </summary>
        private bool isUserInputValid;
        private IContainer components;
        private Label lblMaxFileSize;
        private TextBox txtMaxFileSize;
        private Label label1;
        private TextBox txtMaxFileCount;
        private Label lblLoadDataInterval;
        private TextBox txtLoadDataInterval;
        private ToolTip tltExtra;
        private CheckBox chkAutomaticallyDeleteTraceFiles;
        public AppSettingsForm()
            : base()
        {
            InitializeComponent();
            isUserInputValid = true;
        }

        public IApplicationSettingsDto AppSettings
        {
            get { return appSettings; }
            set { appSettings = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // Settings are fetched again on every load, so any value assigned to AppSettings
            // before the form is shown is replaced here.
            AppSettings = factory.GetApplicationSettings();
            Read();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Validation runs only for an OK close; any other DialogResult closes without checks.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!IsValid())
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The flag holds the outcome of the previous IsValid run, not of the current text.
            // Write separately skips any field that fails to parse, which leaves that DTO value
            // unchanged.
            if (isUserInputValid)
            {
                Write();
                IProfilerFactory proxy = FactoryProvider.GetProfilerFactory();
                proxy.SaveApplicationSettings(AppSettings);

                Program.MainWindow.statusBar.Text = Properties.Resources.SettingsChanged;
                this.Close();
            }
        }
        private bool IsValid()
        {
            // The flag is reset so an earlier failure does not persist. The checks stop at the
            // first bad field, so the user sees only one message per attempt.
            isUserInputValid = true;

            if (!IsInteger(txtMaxFileSize.Text))
            {
                MessageBox.Show(Properties.Resources.MaxFileSizeIsNotCorrect,
                    Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isUserInputValid = false;
                return false;
            }
            if (!IsInteger(this.txtMaxFileCount.Text))
            {
                MessageBox.Show(Properties.Resources.MaxFileCountIsNotCorrect,
                   Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isUserInputValid = false;
                return false;
            }
            if (!IsInteger(this.txtLoadDataInterval.Text))
            {
                MessageBox.Show(Properties.Resources.LoadDataFrequencyIsNotCorrect,
                   Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isUserInputValid = false;
                isUserInputValid = false;
                return false;
            }

            return true;
        }
        private void Read()
        {
            this.txtMaxFileSize.Text = AppSettings.MaximumFileSize.ToString();
            this.txtMaxFileCount.Text = AppSettings.MaximumFileCount.ToString();
            int nInterval = AppSettings.LoadInterval;
            // Integer division from milliseconds to seconds: 2500 becomes 2. Any value under 1000
            // gives 0, and the box then shows "1".
            int nIntervalS = nInterval / 1000;
            if (nIntervalS > 0)
            {
                this.txtLoadDataInterval.Text = nIntervalS.ToString();
            }
            else
                this.txtLoadDataInterval.Text = "1";
            this.chkAutomaticallyDeleteTraceFiles.Checked = AppSettings.AutomaticallyDeleteTraceFiles;
        }
        private void Write()
        {
            if (IsInteger(this.txtMaxFileSize.Text))
            {
                AppSettings.MaximumFileSize = Convert.ToInt32(this.txtMaxFileSize.Text);
            }
            if (IsInteger(this.txtMaxFileCount.Text))
            {
                AppSettings.MaximumFileCount = Convert.ToInt32(this.txtMaxFileCount.Text);
            }
            if (IsInteger(this.txtLoadDataInterval.Text))
            {
                int nInterval = Convert.ToInt32(this.txtLoadDataInterval.Text);
                // Seconds are converted back to milliseconds: "3" becomes 3000. A stored 2500 that
                // goes through Read and then Write is saved as 2000.
                AppSettings.LoadInterval = nInterval * 1000;
            }
            this.AppSettings.AutomaticallyDeleteTraceFiles = chkAutomaticallyDeleteTraceFiles.Checked;
        }
        /// <summary>
        /// Int32.Parse with its default style accepts a sign and surrounding whitespace, so " -5 "
        /// counts as an integer. Null, empty, non-numeric or out-of-range text returns false.
        /// </summary>
        private bool IsInteger(string s)
        {
            try
            {
                int i = Int32.Parse(s);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The maximum file count label and text box are hidden, but IsValid still checks that text
        /// box, and Read and Write still copy its value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMaxFileSize = new System.Windows.Forms.Label();
            this.txtMaxFileSize = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaxFileCount = new System.Windows.Forms.TextBox();
            this.lblLoadDataInterval = new System.Windows.Forms.Label();
            this.txtLoadDataInterval = new System.Windows.Forms.TextBox();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.chkAutomaticallyDeleteTraceFiles = new System.Windows.Forms.CheckBox();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(440, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(146, 16);
            this.lblHeaderTitle.Text = "Application Settings";
            // 
            // pbObject
            // 
            this.pbObject.Image = Properties.Resources.form_settings32x32;
            this.pbObject.Location = new System.Drawing.Point(401, 5);
            this.pbObject.Size = new System.Drawing.Size(31, 34);
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Size = new System.Drawing.Size(174, 16);
            this.lblObject.Text = "Specify application settings.";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-5, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(465, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbContent.Location = new System.Drawing.Point(-5, 144);
            this.gbContent.Size = new System.Drawing.Size(465, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(277, 160);
            this.tltExtra.SetToolTip(this.btnOk, "Save application settings");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 160);
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            // 
            // lblMaxFileSize
            // 
            this.lblMaxFileSize.AutoSize = true;
            this.lblMaxFileSize.Location = new System.Drawing.Point(0, 62);
            this.lblMaxFileSize.Name = "lblMaxFileSize";
            this.lblMaxFileSize.Size = new System.Drawing.Size(137, 15);
            this.lblMaxFileSize.TabIndex = 21;
            this.lblMaxFileSize.Text = "Maximum file size (MB)";
            // 
            // txtMaxFileSize
            // 
            this.txtMaxFileSize.Location = new System.Drawing.Point(176, 59);
            this.txtMaxFileSize.Name = "txtMaxFileSize";
            this.txtMaxFileSize.Size = new System.Drawing.Size(100, 20);
            this.txtMaxFileSize.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 15);
            this.label1.TabIndex = 23;
            this.label1.Text = "Maximum file count";
            this.label1.Visible = false;
            // 
            // txtMaxFileCount
            // 
            this.txtMaxFileCount.Location = new System.Drawing.Point(119, 166);
            this.txtMaxFileCount.Name = "txtMaxFileCount";
            this.txtMaxFileCount.Size = new System.Drawing.Size(64, 20);
            this.txtMaxFileCount.TabIndex = 24;
            this.txtMaxFileCount.Visible = false;
            // 
            // lblLoadDataInterval
            // 
            this.lblLoadDataInterval.AutoSize = true;
            this.lblLoadDataInterval.Location = new System.Drawing.Point(0, 88);
            this.lblLoadDataInterval.Name = "lblLoadDataInterval";
            this.lblLoadDataInterval.Size = new System.Drawing.Size(135, 15);
            this.lblLoadDataInterval.TabIndex = 25;
            this.lblLoadDataInterval.Text = "Load data frequency (s)";
            // 
            // txtLoadDataInterval
            // 
            this.txtLoadDataInterval.Location = new System.Drawing.Point(176, 88);
            this.txtLoadDataInterval.Name = "txtLoadDataInterval";
            this.txtLoadDataInterval.Size = new System.Drawing.Size(100, 20);
            this.txtLoadDataInterval.TabIndex = 26;
            // 
            // chkAutomaticallyDeleteTraceFiles
            // 
            this.chkAutomaticallyDeleteTraceFiles.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutomaticallyDeleteTraceFiles.Location = new System.Drawing.Point(0, 112);
            this.chkAutomaticallyDeleteTraceFiles.Name = "chkAutomaticallyDeleteTraceFiles";
            this.chkAutomaticallyDeleteTraceFiles.Size = new System.Drawing.Size(192, 24);
            this.chkAutomaticallyDeleteTraceFiles.TabIndex = 27;
            this.chkAutomaticallyDeleteTraceFiles.Text = "Automatically delete trace files";
            this.chkAutomaticallyDeleteTraceFiles.UseVisualStyleBackColor = true;
            // 
            // AppSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 192);
            this.Controls.Add(this.chkAutomaticallyDeleteTraceFiles);
            this.Controls.Add(this.lblLoadDataInterval);
            this.Controls.Add(this.txtLoadDataInterval);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMaxFileCount);
            this.Controls.Add(this.lblMaxFileSize);
            this.Controls.Add(this.txtMaxFileSize);
            this.MinimizeBox = false;
            this.Name = "AppSettingsForm";
            this.Text = "Application Settings";
            this.Controls.SetChildIndex(this.txtMaxFileSize, 0);
            this.Controls.SetChildIndex(this.lblMaxFileSize, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.txtMaxFileCount, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtLoadDataInterval, 0);
            this.Controls.SetChildIndex(this.lblLoadDataInterval, 0);
            this.Controls.SetChildIndex(this.chkAutomaticallyDeleteTraceFiles, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
