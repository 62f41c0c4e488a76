using System;
using System.Reflection;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    /// <summary>
    /// Check box for the bool option its descriptor's PropertyName names.
    /// </summary>
    public sealed class DataOptionCheckBox : CheckBox, IDataOptionControl
    {
        private DataOptionDescriptor optionDescriptor;

        public DataOptionCheckBox()
        {
            this.Font = DataOptionsUISettings.DEFAULT_FONT;
            this.AutoSize = true;
            this.GotFocus += delegate { OnShowDescription(); };
            this.MouseEnter += delegate { OnShowDescription(); OnShowRemarks(); };
            this.LostFocus += delegate { OnHideDescription(); };
            this.MouseLeave += delegate { OnHideDescription(); };
        }

        private PropertyInfo GetProperty(DataCompareOptions options)
        {
            return options.GetType().GetProperty(this.optionDescriptor.PropertyName, BindingFlags.Instance | BindingFlags.Public);
        }

        public void ReadFromOptions(DataCompareOptions options)
        {
            this.Checked = (bool)GetProperty(options).GetValue(options, null);
        }

        public void WriteToOptions(DataCompareOptions options)
        {
            GetProperty(options).SetValue(options, this.Checked, null);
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
                this.Text = value.Name;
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
