/*
 * Shared look constants for data option views: light gray selection background, 9-point regular
 * Arial font and orange-red remark color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
    public static class DataOptionsUISettings
    {
        public static readonly Color SELECTED_BACKCOLOR = Color.FromArgb(240, 240, 240);

        public static readonly Font DEFAULT_FONT = new Font("Arial", 9, System.Drawing.FontStyle.Regular);

        public static readonly Color REMARK_COLOR = Color.OrangeRed;
    }
}
