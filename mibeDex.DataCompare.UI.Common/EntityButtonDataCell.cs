/*
 * Draws a grid cell as a fixed-width push button with a centered ellipsis. Sizing, borders and
 * click handling come from ButtonDataCell. Only the painting and the copy logic are defined here.
 */
using Xceed.Grid;
using System.Windows.Forms;
using System.Drawing;
using mibeDex.DataCompare.Core.Services;
using mibeDex.DataCompare.Core.DB;
using Xceed.Grid.Editors;

namespace mibeDex.DataCompare.UI.Common
{
    public class EntityButtonDataCell : ButtonDataCell
    {


        /// <summary>
        /// Copy constructor that CreateInstance uses to build a new cell from this one as a
        /// template.
        /// </summary>
        protected EntityButtonDataCell(EntityButtonDataCell template)
            : base(template)
        {
        }

        public EntityButtonDataCell(Column parentColumn)
            : base(parentColumn)
        {
        }

        /// <summary>
        /// Returns a cell built from this one, so copies keep the EntityButtonDataCell type and its
        /// ellipsis painting.
        /// </summary>
        protected override Cell CreateInstance()
        {
            return new EntityButtonDataCell(this);
        }

        protected override void PaintForeground(GridPaintEventArgs e)
        {
            Rectangle elementRectangle = e.DisplayRectangle;
            // Inflate moves each side by the given amounts, so the height loses one pixel at the
            // top and one at the bottom. When the display width already equals
            // DEFAULT_BUTTON_WIDTH (28, the fitted width), the horizontal amount is zero and the
            // width stays 28.
            elementRectangle.Inflate(DEFAULT_BUTTON_WIDTH - e.DisplayRectangle.Width, -1);

            // The pressed look is worked out at paint time from the live mouse state. It shows
            // only while the left button is held and the pointer is inside this cell's screen
            // rectangle.
            if (Control.MouseButtons == MouseButtons.Left
            &&
            RectangleToScreen(e.ClientRectangle).Contains(Control.MousePosition))
            {
                ControlPaint.DrawButton(e.Graphics, elementRectangle, ButtonState.Pushed);
            }
            else
            {
                ControlPaint.DrawButton(e.Graphics, elementRectangle, ButtonState.Flat);
            }

            using (SolidBrush textBrush = new SolidBrush(GridControl.ForeColor))
            {
                Rectangle textRectangle = elementRectangle;
                // Insets the text area by 2 pixels on each side. The check below skips drawing
                // when that inset leaves no room.
                textRectangle.Inflate(-2, -2);

                if (textRectangle.Height > 0 && textRectangle.Width > 0)
                {
                    StringFormat textStringFormat =
                       new StringFormat();
                    textStringFormat.Alignment = StringAlignment.Center;
                    textStringFormat.LineAlignment =
                        StringAlignment.Center;

                    e.Graphics.DrawString("...", Font,
                        textBrush, textRectangle,
                        textStringFormat);
                }
            }
        }

    }

}
