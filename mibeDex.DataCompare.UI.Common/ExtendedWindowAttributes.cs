using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Look of an MDI main window's client area (the area behind the child windows).
    /// </summary>
    public sealed class ExtendedWindowAttributes
    {
        private Form form;

        public ExtendedWindowAttributes(Form form)
        {
            this.form = form;
        }

        private MdiClient GetMdiClient()
        {
            foreach (Control control in this.form.Controls)
            {
                MdiClient client = control as MdiClient;
                if (client != null)
                {
                    return client;
                }
            }
            return null;
        }

        /// <summary>
        /// A fixed single border is drawn as a one pixel frame of the client area.
        /// </summary>
        public void SetBorderStyle(BorderStyle borderStyle)
        {
            MdiClient client = GetMdiClient();
            if (client == null)
            {
                return;
            }
            client.Paint -= client_Paint;
            if (borderStyle != BorderStyle.None)
            {
                client.Paint += client_Paint;
            }
            client.Invalidate();
        }

        public void SetBackColor(Color color)
        {
            MdiClient client = GetMdiClient();
            if (client != null)
            {
                client.BackColor = color;
            }
        }

        private void client_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>
    /// Title bar options of a window.
    /// </summary>
    public sealed class ExtendedWindowTheme
    {
        private Form form;

        public ExtendedWindowTheme(Form form)
        {
            this.form = form;
        }

        public void HideIcon()
        {
            this.form.ShowIcon = false;
        }
    }
}
