/*
 * List box that can draw one shared image to the left of every item's text. Assigning Image
 * switches to fixed-height owner drawing and sizes rows to fit the image. Assigning null returns
 * to normal drawing, so OnDrawItem's image branch is not reached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace mibeDex.DataCompare.UI.Common
{
    public class ImageListBox : ListBox
    {
        private int imageWidth;
        private int imageHeight;
        private Image image;

        public ImageListBox()
            : base()
        {
            Init();
        }

        private void Init()
        {
            this.image = null;
            this.imageWidth = 0;
            this.imageHeight = 0;

            this.Font = new Font("Arial", 9, FontStyle.Regular);
        }

        private void InitDrawMode()
        {
            if (this.image != null)
            {
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this.imageWidth = this.image.Width;
                this.imageHeight = this.image.Height;
                // Rows must fit the taller of the text and the image, plus one pixel; for example
                // a 15-pixel font and a 16-pixel image give an item height of 17.
                this.ItemHeight = Math.Max(this.FontHeight, this.imageHeight) + 1;
            }
            else
            {
                this.DrawMode = DrawMode.Normal;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // Index -1 has no item to read, so nothing is drawn.
            if (e.Index == -1)
            {
                return;
            }
            e.DrawBackground();
            if (image != null)
            {
                e.Graphics.DrawImage(
                    this.image,
                    new Rectangle(e.Bounds.X, e.Bounds.Y + 1, this.imageWidth, this.imageHeight));
                // The text starts one pixel past the image's right edge, and both are drawn one
                // pixel down to use the spare pixel added to ItemHeight.
                e.Graphics.DrawString(
                    this.Items[e.Index].ToString(),
                    e.Font,
                    new SolidBrush(e.ForeColor),
                    e.Bounds.X + this.imageWidth + 1,
                    e.Bounds.Y + 1);
            }
            else
            {
                e.Graphics.DrawString(
                    this.Items[e.Index].ToString(),
                    e.Font,
                    new SolidBrush(e.ForeColor),
                    e.Bounds.X,
                    e.Bounds.Y);
            }
        }

        public Image Image
        {
            set
            {
                this.image = value;
                InitDrawMode();
            }
        }
    }
}
