using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// ComboBox that draws one shared image in front of its items, like ImageListBox. With
    /// FirstItemExcluded the first item (a pseudo entry such as a refresh item) has no image.
    /// Shared by the builder wizard's server and database lists.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        private Image image;
        private bool firstItemExcluded;

        public ImageComboBox()
            : base()
        {
            Init();
        }

        /// <summary>
        /// Runs from the constructor; derived combos extend it.
        /// </summary>
        protected virtual void Init()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Font = new Font("Arial", 9, FontStyle.Regular);
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                if (value != null)
                {
                    this.ItemHeight = Math.Max(this.FontHeight, value.Height) + 2;
                }
                this.Invalidate();
            }
        }

        public bool FirstItemExcluded
        {
            get { return this.firstItemExcluded; }
            set
            {
                this.firstItemExcluded = value;
                this.Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }

            int x = e.Bounds.X;
            bool drawImage = this.image != null && !(this.firstItemExcluded && e.Index == 0);
            if (drawImage)
            {
                e.Graphics.DrawImage(this.image, new Rectangle(x + 1, e.Bounds.Y + (e.Bounds.Height - this.image.Height) / 2, this.image.Width, this.image.Height));
            }
            if (this.image != null)
            {
                x += this.image.Width + 3;
            }

            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), e.Font, brush, x, e.Bounds.Y + (e.Bounds.Height - e.Font.Height) / 2);
            }
            e.DrawFocusRectangle();
        }
    }
}
