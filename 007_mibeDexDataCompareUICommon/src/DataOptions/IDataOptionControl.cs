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
        DataOptionDescriptor Descriptor { get; set; }

        void ReadFromOptions(DataCompareOptions options);

        void WriteToOptions(DataCompareOptions options);

        bool ValidateEntry(out string errorMessage);

        event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;

        event EventHandler HideDescription;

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
