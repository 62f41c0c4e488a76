namespace mibeDex.Builder.UI
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A thin coloured line, fading from left to right, that underlines the wizard's header.
    /// </summary>
    public class HorizontalLineColorLabel : Label
    {
        #region Constructors

        public HorizontalLineColorLabel()
        {
            this.AutoSize = false;
            this.Height = 3;
            this.Text = string.Empty;
        }

        #endregion

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.SteelBlue, Color.White, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }

        #endregion
    }
}
