using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// The last wizard page: the package file the build writes and whether the output folder is
    /// emptied first. The wizard's Save and Build buttons sit below it.
    /// </summary>
    public class ucPreferences : UserControl, IWizardPage
    {
        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        private Label lblOutputName;
        private TextBox txtOutputName;
        private Button btnBrowseOutput;
        private CheckBox chkDeleteFiles;

        public ucPreferences()
        {
            this.InitializeComponent();
            this.Reset();
        }

        /// <summary>
        /// Whether the build deletes the files of the output folder first.
        /// </summary>
        public bool DeleteFilesOutputFolder
        {
            get { return this.chkDeleteFiles.Checked; }
        }

        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            string file = Utils.SaveFileDialog(MessageResource.WZOutputFileDlgCaption, "Executable files (*.exe)|*.exe|All files (*.*)|*.*", this.txtOutputName.Text.Trim());
            if (file != string.Empty)
            {
                this.txtOutputName.Text = file;
            }
        }

        #region IWizardPage Members

        public void WriteToContext(BuilderContext context)
        {
            PreferenceSettings preferences = new PreferenceSettings();
            preferences.OutputName = this.txtOutputName.Text.Trim();
            preferences.DeleteFilesOutputFolder = this.chkDeleteFiles.Checked;
            context.Preferences = preferences;
        }

        public void ReadFromContext(BuilderContext context)
        {
            this.txtOutputName.Text = context.Preferences.OutputName;
            this.chkDeleteFiles.Checked = context.Preferences.DeleteFilesOutputFolder;
        }

        public bool ValidateEntry(bool quiet)
        {
            if (this.txtOutputName.Text.Trim() == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingOutputName); }
                return false;
            }

            return true;
        }

        public void Reset()
        {
            this.txtOutputName.Text = string.Empty;
            this.chkDeleteFiles.Checked = false;
        }

        public void MoveNext()
        {
            if (this.PageNext != null)
            {
                this.PageNext(this, new PageNextEventArgs());
            }
        }

        public void MoveBack()
        {
            if (this.PageBack != null)
            {
                this.PageBack(this, new PageBackEventArgs());
            }
        }

        public void PrepareToShow(WizardPageCollection pages)
        {
        }

        /// <summary>
        /// The last page: there is none after it.
        /// </summary>
        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            return null;
        }

        /// <summary>
        /// ucEmailSettings.GetNextPage uses this key.
        /// </summary>
        public string PageName
        {
            get { return "Preferences"; }
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblOutputName = new Label();
            this.txtOutputName = new TextBox();
            this.btnBrowseOutput = new Button();
            this.chkDeleteFiles = new CheckBox();
            this.SuspendLayout();
            // 
            // lblOutputName
            // 
            this.lblOutputName.AutoSize = true;
            this.lblOutputName.Location = new Point(16, 30);
            this.lblOutputName.Name = "lblOutputName";
            this.lblOutputName.Text = "Executable package";
            // 
            // txtOutputName
            // 
            this.txtOutputName.Location = new Point(125, 27);
            this.txtOutputName.Name = "txtOutputName";
            this.txtOutputName.Size = new Size(385, 20);
            this.txtOutputName.TabIndex = 0;
            // 
            // btnBrowseOutput
            // 
            this.btnBrowseOutput.Location = new Point(515, 25);
            this.btnBrowseOutput.Name = "btnBrowseOutput";
            this.btnBrowseOutput.Size = new Size(75, 23);
            this.btnBrowseOutput.TabIndex = 1;
            this.btnBrowseOutput.Text = "Browse...";
            this.btnBrowseOutput.Click += new EventHandler(this.btnBrowseOutput_Click);
            // 
            // chkDeleteFiles
            // 
            this.chkDeleteFiles.AutoSize = true;
            this.chkDeleteFiles.Location = new Point(125, 55);
            this.chkDeleteFiles.Name = "chkDeleteFiles";
            this.chkDeleteFiles.TabIndex = 2;
            this.chkDeleteFiles.Text = "Delete all files in the output folder before building";
            // 
            // ucPreferences
            // 
            this.Controls.Add(this.chkDeleteFiles);
            this.Controls.Add(this.btnBrowseOutput);
            this.Controls.Add(this.txtOutputName);
            this.Controls.Add(this.lblOutputName);
            this.Name = "ucPreferences";
            this.Size = new Size(600, 209);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
