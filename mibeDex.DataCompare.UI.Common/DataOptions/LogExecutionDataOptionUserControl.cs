/*
 * A WinForms control that lets the user turn script-execution logging on and choose a log file
 * path, and copies those two settings to and from a DataCompareOptions object. The constructor
 * builds the child controls, then hooks focus and mouse handlers on the control and each child.
 * Hovering over or focusing any of them raises ShowDescription and ShowRemarks with the
 * descriptor's texts and highlights the background; leaving raises HideDescription. The path box
 * and browse button are enabled only while the check box is checked, and ValidateEntry rejects a
 * checked box with a blank path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common.Resources.Text;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    public class LogExecutionDataOptionUserControl : UserControl, IDataOptionControl
    {
        /// <summary>
        /// Set only through Descriptor; it supplies the check box caption and the Description and
        /// Remarks texts that the raise helpers send.
        /// </summary>
        private DataOptionDescriptor optionDescriptor;

        public event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;
        public event EventHandler HideDescription;
        public event EventHandler<DataOptionRemarksEventArgs> ShowRemarks;

        #region Controls


        private System.Windows.Forms.CheckBox logCheckBox;
        private System.Windows.Forms.Label logFileLabel;

        
        private System.Windows.Forms.TextBox logFileTextBox;
        private System.Windows.Forms.Button logFileButton;
#endregion    

        #region Initialize

        /// <summary>
        /// Attaches the same four handlers to the user control and to each of its four children.
        /// Moving from one child to another therefore fires a leave (hide, transparent) followed by
        /// an enter (show, highlight).
        /// </summary>
        void Init()
        {
            Font = DataOptionsUISettings.DEFAULT_FONT;

            //Add Generic Handlers 
            GotFocus += new System.EventHandler(generic_GotFocus);
            MouseEnter += new System.EventHandler(generic_MouseEnter);

            LostFocus += new System.EventHandler(generic_LostFocus);
            MouseLeave += new System.EventHandler(generic_MouseLeave);

            //logCheckBox event handlers
            logCheckBox.GotFocus += new System.EventHandler(generic_GotFocus);
            logCheckBox.MouseEnter += new System.EventHandler(generic_MouseEnter);
            logCheckBox.LostFocus += new System.EventHandler(generic_LostFocus);
            logCheckBox.MouseLeave += new System.EventHandler(generic_MouseLeave);

            //logFileLabel event handlers
            logFileLabel.GotFocus += new EventHandler(generic_GotFocus);
            logFileLabel.MouseEnter += new EventHandler(generic_MouseEnter);
            logFileLabel.LostFocus += new EventHandler(generic_LostFocus);
            logFileLabel.MouseLeave += new EventHandler(generic_MouseLeave);

            //logFileTextBox event handlers
            logFileTextBox.GotFocus += new EventHandler(generic_GotFocus);
            logFileTextBox.MouseEnter += new EventHandler(generic_MouseEnter);
            logFileTextBox.LostFocus += new EventHandler(generic_LostFocus);
            logFileTextBox.MouseLeave += new EventHandler(generic_MouseLeave);

            //logFileButton event handlers
            logFileButton.GotFocus += new EventHandler(generic_GotFocus);
            logFileButton.MouseEnter += new EventHandler(generic_MouseEnter);
            logFileButton.LostFocus += new EventHandler(generic_LostFocus);
            logFileButton.MouseLeave += new EventHandler(generic_MouseLeave);
        }

        /// <summary>
        /// Place control in final form
        /// </summary>
        void CompleteLayout()
        {
            logFileLabel.Text = UILabelResource.LOG_EXECUTION_OPTION_FILE;
        }

        /// <summary>
        /// Lines the text box and button up after the label, whose AutoSize width follows the
        /// resource text set in CompleteLayout. With Left 16 and width 44, the text box moves to 67
        /// and the button to 67 + 248 + 3 = 318, replacing the designer positions 57 and 308.
        /// </summary>
        void AdjustSize()
        {
            logFileTextBox.Left = logFileLabel.Left + logFileLabel.Width + 7;
            logFileButton.Left = logFileTextBox.Left + logFileTextBox.Width + 3;
        }

        #endregion

        #region Local Event Handlers

        void OnShowDescription()
        {
            // With no subscriber, no event args are built and optionDescriptor is not read.
            if (ShowDescription != null)
            {
                ShowDescription(this, new DataOptionDescriptionEventArgs(optionDescriptor.Description));
            }
        }

        void OnShowRemarks()
        {
            if (ShowRemarks != null)
            {
                ShowRemarks(this, new DataOptionRemarksEventArgs(optionDescriptor.Remarks));
            }
        }

        void OnHideDescription()
        {
            if (HideDescription != null)
            {
                HideDescription(this, new EventArgs());
            }
        }

        #endregion

        #region Generic Handlers

        void generic_GotFocus(object sender, EventArgs e)
        {
            OnShowDescription();
            OnShowRemarks();
            // The highlight is applied after both events have been raised.
            BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
        }

        void generic_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.Transparent;
            OnHideDescription();
        }

        void generic_MouseEnter(object sender, EventArgs e)
        {
            OnShowDescription();
            OnShowRemarks();
            BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
        }

        void generic_MouseLeave(object sender, EventArgs e)
        {
            BackColor = Color.Transparent;
            OnHideDescription();
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first because Init attaches handlers to the child controls
        /// it creates.
        /// </summary>
        public LogExecutionDataOptionUserControl()
        {
            InitializeComponent();
            Init();
            CompleteLayout();
        }

        #region IDataOptionControl Members

        public void WriteToOptions(DataCompareOptions options)
        {
            options.LogScriptExecution = logCheckBox.Checked;
            // The path is trimmed and written even when logging is off, so an unchecked box keeps
            // the last path in the options.
            options.ScriptExecutionLogFile = logFileTextBox.Text.Trim();
        }

        public void ReadFromOptions(DataCompareOptions options)
        {
            logCheckBox.Checked = options.LogScriptExecution;
            logFileTextBox.Text = options.ScriptExecutionLogFile;
            // Set explicitly because assigning Checked its current value raises no CheckedChanged,
            // which would leave the enabled state out of step.
            logFileTextBox.Enabled = logCheckBox.Checked;
            logFileButton.Enabled = logCheckBox.Checked;

        }

        public bool ValidateEntry(out string errorMessage)
        {
            // Trimming makes a whitespace-only path count as missing. Focus moves to the text box
            // so the user can type the path straight away.
            if (logCheckBox.Checked && logFileTextBox.Text.Trim() == string.Empty)
            {
                errorMessage = TextResource.LOG_EXECUTION_MISSING_FILE;
                logFileTextBox.Select();
                return false;
            }

            // Success reports an empty string, not null.
            errorMessage = string.Empty;
            return true;
        }

        public DataOptionDescriptor Descriptor
        {
            get
            {
                return optionDescriptor;
            }
            set
            {
                optionDescriptor = value;
                // The caption is replaced by the descriptor's Name and the row is realigned
                // afterwards.
                logCheckBox.Text = value.Name;
                AdjustSize();
            }
        }

        #endregion

        private void logFileButton_Click(object sender, EventArgs e)
        {
            string fileName;

            // The dialog gets a caption, a file type text and ".txt" as default extension. The
            // text box changes only when the dialog returns OK; cancelling keeps the old path.
            if (FileDialogHelper.SaveFileDialog(UILabelResource.LOG_EXECUTION_OPTION_FILE_DIALOG_CAPTION,
                                                UILabelResource.LOG_EXECUTION_OPTION_FILE_TYPE,
                                                ".txt",
                                                out fileName) == DialogResult.OK)
            {
                logFileTextBox.Text = fileName;
            }
        }

        private void logCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            logFileTextBox.Enabled = logCheckBox.Checked;
            logFileButton.Enabled = logCheckBox.Checked;

            // Focus moves into the path box only on checking, not on unchecking.
            if (logCheckBox.Checked)
            {
                logFileTextBox.Select();
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.logCheckBox = new System.Windows.Forms.CheckBox();
            this.logFileLabel = new System.Windows.Forms.Label();
            this.logFileTextBox = new System.Windows.Forms.TextBox();
            this.logFileButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // logCheckBox
            this.logCheckBox.AutoSize = true;
            this.logCheckBox.Location = new System.Drawing.Point(3, 3);
            this.logCheckBox.Name = "logCheckBox";
            this.logCheckBox.Size = new System.Drawing.Size(121, 17);
            this.logCheckBox.TabIndex = 1;
            this.logCheckBox.Text = "Log script execution";
            this.logCheckBox.UseVisualStyleBackColor = true;
            this.logCheckBox.CheckedChanged += new System.EventHandler(this.logCheckBox_CheckedChanged);
            // logFileLabel
            this.logFileLabel.AutoSize = true;
            this.logFileLabel.Location = new System.Drawing.Point(16, 24);
            this.logFileLabel.Name = "logFileLabel";
            this.logFileLabel.Size = new System.Drawing.Size(44, 13);
            this.logFileLabel.TabIndex = 2;
            this.logFileLabel.Text = "Log file:";
            // logFileTextBox
            this.logFileTextBox.Location = new System.Drawing.Point(57, 23);
            this.logFileTextBox.Name = "logFileTextBox";
            this.logFileTextBox.Size = new System.Drawing.Size(248, 20);
            this.logFileTextBox.TabIndex = 3;
            // logFileButton
            this.logFileButton.Location = new System.Drawing.Point(308, 22);
            this.logFileButton.Name = "logFileButton";
            this.logFileButton.Size = new System.Drawing.Size(21, 20);
            this.logFileButton.TabIndex = 4;
            this.logFileButton.Text = "...";
            this.logFileButton.UseVisualStyleBackColor = true;
            this.logFileButton.Click += new System.EventHandler(this.logFileButton_Click);
            // LogExecutionOptionUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.logFileButton);
            this.Controls.Add(this.logFileTextBox);
            this.Controls.Add(this.logFileLabel);
            this.Controls.Add(this.logCheckBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LogExecutionOptionUserControl";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.Size = new System.Drawing.Size(335, 49);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
