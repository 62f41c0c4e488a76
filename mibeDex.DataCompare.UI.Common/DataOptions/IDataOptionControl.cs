using System;
using System.Collections.Generic;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    /// <summary>
    /// A control of the options dialog that edits one or more DataCompareOptions members, as its
    /// descriptor (from the option XML) names them.
    /// </summary>
    public interface IDataOptionControl
    {
        /// <summary>What the control edits, from the option XML.</summary>
        DataOptionDescriptor Descriptor { get; set; }

        /// <summary>Shows the options' values.</summary>
        void ReadFromOptions(DataCompareOptions options);

        /// <summary>Writes the entered values to the options.</summary>
        void WriteToOptions(DataCompareOptions options);

        /// <summary>False, with a message, when the entry cannot be written.</summary>
        bool ValidateEntry(out string errorMessage);

        /// <summary>Raised to show the option's description.</summary>
        event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;

        /// <summary>Raised to hide the description.</summary>
        event EventHandler HideDescription;

        /// <summary>Raised to show the option's remarks.</summary>
        event EventHandler<DataOptionRemarksEventArgs> ShowRemarks;
    }

    public sealed class DataOptionRemarksEventArgs : EventArgs
    {
        private string remarks;

        public DataOptionRemarksEventArgs(string remarks)
        {
            this.remarks = remarks;
        }

        public string Remarks
        {
            get
            {
                return remarks;
            }
        }
    }

    /// <summary>
    /// Orders option controls by their descriptor's index.
    /// </summary>
    public sealed class DataOptionControlComparer : IComparer<IDataOptionControl>
    {
        public int Compare(IDataOptionControl x, IDataOptionControl y)
        {
            int xIndex = (x == null || x.Descriptor == null) ? int.MinValue : x.Descriptor.Index;
            int yIndex = (y == null || y.Descriptor == null) ? int.MinValue : y.Descriptor.Index;
            return xIndex.CompareTo(yIndex);
        }
    }
}
