/*
 * First wizard page, choosing between starting a new configuration and editing one saved in a
 * file. Reset records the radio choice and file name as a baseline; MoveNext compares the current
 * entries with it, raises FirstPage with whether anything changed and, when editing, the trimmed
 * file name, then raises PageNext. The page writes nothing to BuilderContext, so the FirstPage
 * event is the only way its choice leaves the page. GetNextPage always leads to the SourceDatabase
 * page.
 */
using System;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Utils;
using mibeDex.Builder.UI.Resources.Text;
using System.IO;

namespace mibeDex.Builder.UI
{
    public class ucStartPage : UserControl, IWizardPage
    {
        public event FirstPageEventHandler FirstPage;
        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        /// <summary>
        /// Baseline from the last Reset, where it is set to false with an empty file name; MoveNext
        /// compares against it.
        /// </summary>
        private Boolean oldConfigOption;
        private string oldConfigFile;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton optNew;
        private System.Windows.Forms.RadioButton optEdit;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Button btnLoad;

        public ucStartPage()
        {
            InitializeComponent();
            InitMembers();
        }
        
        private void InitMembers()
        {
            FirstPage = null;
            PageNext = null;
            PageBack = null;

            Reset();
        }
        
        /// <summary>
        /// Both radio buttons share one container, so this runs on either switch; the file box and
        /// Browse button are usable only in edit mode.
        /// </summary>
        private void optNew_CheckedChanged(object sender, EventArgs e)
        {
            this.txtFilename.Enabled = this.optEdit.Checked;
            this.btnLoad.Enabled = this.optEdit.Checked;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // An empty result is taken as no file chosen and leaves the current text unchanged.
            String filename = Utils.OpenFileDialog(MessageResource.WZOpenConfigDlgCaption, "xml files (*.xml)|*.xml|All files (*.*)|*.*");

            if (filename != String.Empty)
            {
                this.txtFilename.Text = filename;
            }
        }

        private void optEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Moves focus to the file name box on every change of optEdit, checked or unchecked.
            this.txtFilename.Select();
        }

        public String ConfigFile
        {
            get
            {
                // Trimmed here just as in ValidateEntry and MoveNext, so all three see the same
                // path.
                return this.txtFilename.Text.Trim();
            }
        }

        #region IWizardPage Interface Methods and Properties
        /// <summary>
        /// Write page data to the context
        /// </summary>
        public void WriteToContext(BuilderContext context)
        {
        }

        /// <summary>
        /// Read page data from the context
        /// </summary>
        public void ReadFromContext(BuilderContext context)
        {
        }

        /// <summary>
        /// Validate entries on page
        /// </summary>
        public Boolean ValidateEntry(Boolean quiet)
        {
            // A new configuration always passes; editing needs a non-blank path to an existing
            // file, both checked after trimming.
            if (optEdit.Checked)
            {
                if (this.txtFilename.Text.Trim() == "")
                {
                    if (!quiet) { Utils.ShowMessageBox(MessageResource.WZConfingFileMissing); }
                    return false;
                }
                else
                {
                    if (!File.Exists(this.txtFilename.Text.Trim()))
                    {
                        if (!quiet) { Utils.ShowMessageBox(String.Format(MessageResource.WZConfingFileNotFound, this.txtFilename.Text.Trim()) ); }
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reset the page to its initial state
        /// </summary>
        public void Reset()
        {
            // Checking optNew runs optNew_CheckedChanged when the state changes, which disables
            // the file box and Browse button.
            this.optNew.Checked = true;
            this.txtFilename.Text = "";

            // Read after the reset so the baseline matches the reset state: false and an empty
            // string.
            oldConfigOption = optEdit.Checked;
            oldConfigFile = txtFilename.Text;
        }

        /// <summary>
        /// Perform events when user moves to next page
        /// </summary>
        public void MoveNext()
        {
            // configChanged compares with the Reset baseline: choosing edit makes it true, and so
            // does choosing new after browsing to a.xml, because the disabled text box still holds
            // a.xml.
            if (this.FirstPage != null)
            {
                Boolean configChanged = false;
                if ((oldConfigOption != this.optEdit.Checked) ||
                    (StringHelper.CompareStrings(oldConfigFile, this.txtFilename.Text.Trim()) != 0))
                {
                    configChanged = true;
                }

                if (optEdit.Checked)
                {
                    this.FirstPage.Invoke(this, new FirstPageEventArgs(configChanged, false, this.txtFilename.Text.Trim()));
                }
                else
                {
                    this.FirstPage.Invoke(this, new FirstPageEventArgs(configChanged));
                }
            }

            // PageNext is raised after FirstPage, so the configuration choice is announced before
            // the page change.
            if (this.PageNext != null)
            {
                this.PageNext.Invoke(this, new PageNextEventArgs());
            }
        }

        /// <summary>
        /// Perform events when user moves to previous page
        /// </summary>
        public void MoveBack()
        {
            if (this.PageBack != null)
            {
                this.PageBack.Invoke(this, new PageBackEventArgs());
            }
        }

        /// <summary>
        /// Prepare the control to be displayed
        /// </summary>
        public void PrepareToShow(WizardPageCollection pages)
        {
            // nothing to do
        }

        /// <summary>
        /// Determines which page to display next
        /// </summary>
        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            // Looks up the next page by the name ucSourceDatabase gives as its PageName.
            return pages["SourceDatabase"];
        }

        /// <summary>
        /// Get the logical name of the wizard page
        /// </summary>
        public String PageName
        {
            get
            {
                return "StartPage";
            }
        }
        #endregion

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check keeps Dispose
        /// from failing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: new is checked at start, and the file box and Browse button begin
        /// disabled to match.
        /// </summary>
        private void InitializeComponent()
        {
            this.optNew = new System.Windows.Forms.RadioButton();
            this.optEdit = new System.Windows.Forms.RadioButton();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // optNew
            // 
            this.optNew.AutoSize = true;
            this.optNew.Checked = true;
            this.optNew.Location = new System.Drawing.Point(21, 33);
            this.optNew.Name = "optNew";
            this.optNew.Size = new System.Drawing.Size(143, 17);
            this.optNew.TabIndex = 0;
            this.optNew.TabStop = true;
            this.optNew.Text = "Start a new configuration";
            this.optNew.UseVisualStyleBackColor = true;
            this.optNew.CheckedChanged += new System.EventHandler(this.optNew_CheckedChanged);
            // 
            // optEdit
            // 
            this.optEdit.AutoSize = true;
            this.optEdit.Location = new System.Drawing.Point(21, 68);
            this.optEdit.Name = "optEdit";
            this.optEdit.Size = new System.Drawing.Size(211, 17);
            this.optEdit.TabIndex = 1;
            this.optEdit.Text = "Modify a previously saved configuration";
            this.optEdit.UseVisualStyleBackColor = true;
            this.optEdit.CheckedChanged += new System.EventHandler(this.optEdit_CheckedChanged);
            // 
            // txtFilename
            // 
            this.txtFilename.Enabled = false;
            this.txtFilename.Location = new System.Drawing.Point(39, 91);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(474, 20);
            this.txtFilename.TabIndex = 2;
            // 
            // btnLoad
            // 
            this.btnLoad.Enabled = false;
            this.btnLoad.Location = new System.Drawing.Point(519, 89);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 3;
            this.btnLoad.Text = "Browse...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // ucStartPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.optEdit);
            this.Controls.Add(this.optNew);
            this.Name = "ucStartPage";
            this.Size = new System.Drawing.Size(600, 220);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
