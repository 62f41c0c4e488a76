/*
 * A WinForms option panel where the user chooses whether to generate a transactional script and
 * sets a transaction size in KB, and it copies both values to and from a DataCompareOptions
 * object. The constructor builds the controls, then Init limits the size spinner to 0–2048 and
 * hooks focus and mouse events on the panel and each child, then CompleteLayout loads the label
 * texts from resources. Focusing or hovering any part raises ShowDescription and ShowRemarks from
 * the assigned descriptor and highlights the panel. Leaving it clears the highlight and raises
 * HideDescription. Setting Descriptor renames the checkbox and re-positions the spinner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    public class TransactionDataOptionUserControl : UserControl, IDataOptionControl
    {
        #region Declarations
        /// <summary>
        /// These bounds are applied to the spinner in Init, and MAX_TRAN_SIZE is also shown to the
        /// user in the boundaries label.
        /// </summary>
        private const int MIN_TRAN_SIZE = 0;
        private const int MAX_TRAN_SIZE = 2048;

        private System.ComponentModel.IContainer components;

        private CheckBox transactionalCheckBox;
        private Label tranSizeLabel;
        private NumericUpDown tranSizeNumericUpDown;
        private Label tranBoundariesLabel;
        private DataOptionDescriptor optionDescriptor;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.transactionalCheckBox = new System.Windows.Forms.CheckBox();
            this.tranSizeLabel = new System.Windows.Forms.Label();
            this.tranSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tranBoundariesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tranSizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // transactionalCheckBox
            // 
            this.transactionalCheckBox.AutoSize = true;
            this.transactionalCheckBox.Location = new System.Drawing.Point(3, 3);
            this.transactionalCheckBox.Name = "transactionalCheckBox";
            this.transactionalCheckBox.Size = new System.Drawing.Size(184, 19);
            this.transactionalCheckBox.TabIndex = 0;
            this.transactionalCheckBox.Text = "Generate transactional script";
            this.transactionalCheckBox.UseVisualStyleBackColor = true;
            this.transactionalCheckBox.CheckedChanged += new System.EventHandler(this.transactionalCheckBox_CheckedChanged);
            // 
            // tranSizeLabel
            // 
            this.tranSizeLabel.AutoSize = true;
            this.tranSizeLabel.Location = new System.Drawing.Point(21, 24);
            this.tranSizeLabel.Name = "tranSizeLabel";
            this.tranSizeLabel.Size = new System.Drawing.Size(143, 15);
            this.tranSizeLabel.TabIndex = 1;
            this.tranSizeLabel.Text = "Transaction size (in KB): ";
            // 
            // tranSizeNumericUpDown
            // 
            this.tranSizeNumericUpDown.Location = new System.Drawing.Point(164, 21);
            this.tranSizeNumericUpDown.Name = "tranSizeNumericUpDown";
            this.tranSizeNumericUpDown.Size = new System.Drawing.Size(80, 21);
            this.tranSizeNumericUpDown.TabIndex = 1;
            this.tranSizeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tranBoundariesLabel
            // 
            this.tranBoundariesLabel.AutoSize = true;
            this.tranBoundariesLabel.Location = new System.Drawing.Point(248, 24);
            this.tranBoundariesLabel.Name = "tranBoundariesLabel";
            this.tranBoundariesLabel.Size = new System.Drawing.Size(19, 15);
            this.tranBoundariesLabel.TabIndex = 2;
            this.tranBoundariesLabel.Text = "(-)";
            // 
            // TransactionDataOptionUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tranBoundariesLabel);
            this.Controls.Add(this.tranSizeNumericUpDown);
            this.Controls.Add(this.tranSizeLabel);
            this.Controls.Add(this.transactionalCheckBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TransactionDataOptionUserControl";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.Size = new System.Drawing.Size(310, 44);
            ((System.ComponentModel.ISupportInitialize)(this.tranSizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void Init()
        {
            // This replaces the Arial font the designer code set, so it must run after
            // InitializeComponent.
            this.Font = DataOptionsUISettings.DEFAULT_FONT;

            this.tranSizeNumericUpDown.Minimum = MIN_TRAN_SIZE;
            this.tranSizeNumericUpDown.Maximum = MAX_TRAN_SIZE;

            // The panel and all three children share the same four handlers, so the highlight and
            // the description follow the pointer or focus wherever it lands inside the panel.
            this.GotFocus += new EventHandler(generic_GotFocus);
            this.MouseEnter += new EventHandler(generic_MouseEnter);
            this.LostFocus += new EventHandler(generic_LostFocus);
            this.MouseLeave += new EventHandler(generic_MouseLeave);

            this.transactionalCheckBox.GotFocus += new EventHandler(generic_GotFocus);
            this.transactionalCheckBox.MouseEnter += new EventHandler(generic_MouseEnter);
            this.transactionalCheckBox.LostFocus += new EventHandler(generic_LostFocus);
            this.transactionalCheckBox.MouseLeave += new EventHandler(generic_MouseLeave);

            this.tranSizeLabel.GotFocus += new EventHandler(generic_GotFocus);
            this.tranSizeLabel.MouseEnter += new EventHandler(generic_MouseEnter);
            this.tranSizeLabel.LostFocus += new EventHandler(generic_LostFocus);
            this.tranSizeLabel.MouseLeave += new EventHandler(generic_MouseLeave);

            this.tranSizeNumericUpDown.GotFocus += new EventHandler(generic_GotFocus);
            this.tranSizeNumericUpDown.MouseEnter += new EventHandler(generic_MouseEnter);
            this.tranSizeNumericUpDown.LostFocus += new EventHandler(generic_LostFocus);
            this.tranSizeNumericUpDown.MouseLeave += new EventHandler(generic_MouseLeave);
        }

        private void CompleteLayout()
        {
            this.tranSizeLabel.Text = mibeDex.DataCompare.UI.Common.Resources.Text.UILabelResource.TRANSACTION_OPTION_TRAN_SIZE;
            // The resource string is used as a format pattern, with the maximum filled in, so the
            // label shows 2048 as the upper limit.
            this.tranBoundariesLabel.Text = string.Format(mibeDex.DataCompare.UI.Common.Resources.Text.UILabelResource.TRANSACTION_OPTION_TRAN_BOUNDARIES, MAX_TRAN_SIZE.ToString());
        }

        private void AdjustSize()
        {
            // The spinner sits 3 pixels right of the auto-sized label's right edge. With the
            // designer values (Left 21, Width 143), it lands at 167.
            this.tranSizeNumericUpDown.Left = this.tranSizeLabel.Left + this.tranSizeLabel.Width + 3;
        }

        private void OnShowDescription()
        {
            if (ShowDescription != null)
            {
                // Description is read from optionDescriptor, so Descriptor must be assigned before
                // the panel can be focused or hovered while a handler is attached.
                ShowDescription(this, new DataOptionDescriptionEventArgs(this.optionDescriptor.Description));
            }
        }

        private void OnShowRemarks()
        {
            if (ShowRemarks != null)
            {
                ShowRemarks(this, new DataOptionRemarksEventArgs(this.optionDescriptor.Remarks));
            }
        }

        private void OnHideDescription()
        {
            if (HideDescription != null)
            {
                HideDescription(this, new EventArgs());
            }
        }


        private void generic_GotFocus(object sender, EventArgs e)
        {
            OnShowDescription();
            OnShowRemarks();
            BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
        }

        private void generic_LostFocus(object sender, EventArgs e)
        {
            BackColor = Color.Transparent;
            OnHideDescription();
        }

        private void generic_MouseEnter(object sender, EventArgs e)
        {
            OnShowDescription();
            OnShowRemarks();
            BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
        }

        private void generic_MouseLeave(object sender, EventArgs e)
        {
            BackColor = Color.Transparent;
            OnHideDescription();
        }

        public TransactionDataOptionUserControl()
        {
            InitializeComponent();

            Init();
            CompleteLayout();
        }

        private void transactionalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The size is editable only while the transactional option is checked. Checking it
            // also moves focus to the spinner.
            this.tranSizeNumericUpDown.Enabled = this.transactionalCheckBox.Checked;

            if (this.transactionalCheckBox.Checked)
            {
                this.tranSizeNumericUpDown.Select();
            }
        }


        #region IDataOptionControl Members

        public void WriteToOptions(mibeDex.DataCompare.Core.DataCompareOptions options)
        {
            options.GenerateTransactionalScript = this.transactionalCheckBox.Checked;
            // Value is a decimal. The cast keeps whole KB, which the spinner holds because it
            // shows no decimal places.
            options.TransactionSize = (int)this.tranSizeNumericUpDown.Value;
        }

        public void ReadFromOptions(mibeDex.DataCompare.Core.DataCompareOptions options)
        {
            this.transactionalCheckBox.Checked = options.GenerateTransactionalScript;
            // NumericUpDown throws ArgumentOutOfRangeException if TransactionSize is outside
            // 0–2048.
            this.tranSizeNumericUpDown.Value = options.TransactionSize;
            // This line is needed because CheckedChanged fires only when Checked actually changes.
            // Without it, loading false into an unchecked box would leave the spinner at its
            // designer default, enabled.
            this.tranSizeNumericUpDown.Enabled = this.transactionalCheckBox.Checked;
        }

        public bool ValidateEntry(out string errorMessage)
        {
            // The spinner already confines the value to its range, so there is nothing to reject.
            errorMessage = string.Empty;
            return true;
        }

        public DataOptionDescriptor Descriptor
        {
            get
            {
                return this.optionDescriptor;
            }
            set
            {
                this.optionDescriptor = value;

                // The descriptor's Name replaces the checkbox caption. The spinner is then
                // re-placed against the size label.
                this.transactionalCheckBox.Text = value.Name;
                AdjustSize();
            }
        }

        public event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;

        public event EventHandler HideDescription;

        public event EventHandler<DataOptionRemarksEventArgs> ShowRemarks;

        #endregion
    }
}
