/*
 * Numeric up-down control that sets a regular 9-point Arial font in its constructor, so each
 * instance starts with that font.
 */
using System.Windows.Forms;
using System.Drawing;

using mibeDex.DataCompare.UI.Common.Resources.Style;

namespace mibeDex.DataCompare.UI.Common
{
    public class StyledNumericUpDown : NumericUpDown
    {
        public StyledNumericUpDown() : base()
        {
            Init();
        }

        private void Init()
        {
            Font = new Font("Arial", 9f, FontStyle.Regular);
        }
    }
}
