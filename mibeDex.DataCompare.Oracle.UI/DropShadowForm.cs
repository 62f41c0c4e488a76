using System.Windows.Forms;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Borderless form whose window class asks for a drop shadow (the splash screen).
    /// </summary>
    public class DropShadowForm : Form
    {
        private const int CS_DROPSHADOW = 0x00020000;

        public DropShadowForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parameters = base.CreateParams;
                parameters.ClassStyle |= CS_DROPSHADOW;
                return parameters;
            }
        }
    }
}
