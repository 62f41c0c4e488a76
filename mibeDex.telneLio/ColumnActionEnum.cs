/*
 * Tags a column change as an add or an alter; ADD_COLUMN aliases Add.
 */
using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ColumnActionEnum
    {
        Add = 1,
        Alter = 2,
        ADD_COLUMN = Add
    }
}
