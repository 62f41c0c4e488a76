using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum mibeDexScriptType
    {
        /// <summary>
        /// Implicit values are 0 and 1, unlike ColumnActionEnum, which starts at 1.
        /// </summary>
        Add,
        Alter
    }
}
