using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    /// <summary>
    /// Chooses what the synchronization script does with foreign keys (ForeignKeyAction).
    /// </summary>
    public class ForeingKeyDataOptionUserControl : UserControl, IDataOptionControl
    {
        private static readonly string[] ACTION_NAMES = new string[]
        {
            "Leave foreign keys as they are",
            "Disable foreign keys during synchronization",
            "Drop and re-create foreign keys"
        };

        private DataOptionDescriptor optionDescriptor;
        private Label actionLabel;
        private ComboBox actionComboBox;

        public ForeingKeyDataOptionUserControl()
        {
            this.actionLabel = new Label();
            this.actionComboBox = new ComboBox();
            this.SuspendLayout();
            this.Font = DataOptionsUISettings.DEFAULT_FONT;
            this.actionLabel.AutoSize = true;
            this.actionLabel.Location = new Point(0, 4);
            this.actionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.actionComboBox.Location = new Point(0, 22);
            this.actionComboBox.Width = 300;
            foreach (ForeignKeyDataActionEnum action in Enum.GetValues(typeof(ForeignKeyDataActionEnum)))
            {
                this.actionComboBox.Items.Add(ACTION_NAMES[(byte)action]);
            }
            this.Controls.Add(this.actionLabel);
            this.Controls.Add(this.actionComboBox);
            this.Size = new Size(320, 48);
            this.ResumeLayout(false);

            this.MouseEnter += delegate { OnShowDescription(); OnShowRemarks(); };
            this.actionComboBox.GotFocus += delegate { OnShowDescription(); };
            this.MouseLeave += delegate { OnHideDescription(); };
            this.actionComboBox.LostFocus += delegate { OnHideDescription(); };
        }

        public void ReadFromOptions(DataCompareOptions options)
        {
            this.actionComboBox.SelectedIndex = (byte)options.ForeignKeyAction;
        }

        public void WriteToOptions(DataCompareOptions options)
        {
            options.ForeignKeyAction = (ForeignKeyDataActionEnum)(byte)Math.Max(0, this.actionComboBox.SelectedIndex);
        }

        public bool ValidateEntry(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        public DataOptionDescriptor Descriptor
        {
            get { return this.optionDescriptor; }
            set
            {
                this.optionDescriptor = value;
                this.actionLabel.Text = value.Name;
            }
        }

        private void OnShowDescription()
        {
            if (ShowDescription != null)
            {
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
                HideDescription(this, EventArgs.Empty);
            }
        }

        public event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;

        public event EventHandler HideDescription;

        public event EventHandler<DataOptionRemarksEventArgs> ShowRemarks;
    }
}
