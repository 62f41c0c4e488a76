/*
 * Text box that sets its font to 9-point regular Arial when constructed, the same font
 * ImageListBox uses.
 */
using System.Drawing;
using System.Windows.Forms;


namespace mibeDex.DataCompare.UI.Common
{
    public class StyledTextBox : TextBox
    {
        public StyledTextBox()
            : base()
        {
            Init();
        }

        private void Init()
        {
            this.Font = new Font("Arial", 9, FontStyle.Regular);
        }
    }
}
