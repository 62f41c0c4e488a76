/*
 * Defines ButtonDataCell, a grid cell that acts as a fixed-width button, and
 * MappedSchemaButtonDataCell, which paints that button with an optional shared image.
 * ButtonDataCell fixes the fitted width at 28 pixels and the fitted height to the font. It hides
 * borders and does not become current by default. On click it makes its row the current row and
 * the only selected row, then runs the base click handling. Subclasses supply CreateInstance and
 * PaintForeground, using DEFAULT_BUTTON_WIDTH to size the drawn button.
 */
using System;
using Xceed.Grid;
using System.Windows.Forms;
using System.Drawing;
using mibeDex.DataCompare.Core.Services;
using mibeDex.DataCompare.Core.DB;
using Xceed.Grid.Editors;

namespace mibeDex.DataCompare.UI.Common
{
    public class ButtonDataCell : DataCell
    {
        /// <summary>
        /// Button width in pixels. It is used both as the fitted column width and as the width
        /// subclasses paint to.
        /// </summary>
        protected const Int32 DEFAULT_BUTTON_WIDTH = 28;

        protected ButtonDataCell(ButtonDataCell template)
            : base(template)
        {
        }

        public ButtonDataCell(Column parentColumn)
            : base(parentColumn)
        {
        }

        /// <summary>
        /// Returns false, so by default the grid does not make this cell the current cell.
        /// </summary>
        protected override bool DefaultCanBeCurrent
        {
            get
            {
                return false;
            }
        }

        protected override int GetFittedDisplayHeight(AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing)
        {
            // Ignores the mode and width and returns the font height rounded up plus 4 pixels of
            // padding; for a 13.2-pixel font this gives 14 + 4 = 18.
            return (int)Math.Ceiling(Font.GetHeight()) + 4;
        }

        protected override int GetFittedDisplayWidth(AutoWidthMode mode, Graphics graphics, bool printing)
        {
            return DEFAULT_BUTTON_WIDTH;
        }

        protected override void OnClick(EventArgs e)
        {
            // Makes the clicked row current, then clears the selection and adds that row, so it
            // ends up as the only selected row before the base click handling runs.
            GridControl.CurrentRow = (Row)ParentRow;
            GridControl.SelectedRows.Clear();
            GridControl.SelectedRows.Add((Row)ParentRow);

            base.OnClick(e);
        }

        public override Borders Borders
        {
            get
            {
                return Borders.Empty;
            }
        }
    }
    public class MappedSchemaButtonDataCell : ButtonDataCell
    {
        /// <summary>
        /// A static image shared by every instance, assigned from outside this class. While it is
        /// null, only the button face is drawn.
        /// </summary>
        public static Image MAPPING_IMAGE;


        protected MappedSchemaButtonDataCell(MappedSchemaButtonDataCell template)
            : base(template)
        {
        }

        public MappedSchemaButtonDataCell(Column parentColumn)
            : base(parentColumn)
        {
        }

        protected override Cell CreateInstance()
        {
            return new MappedSchemaButtonDataCell(this);
        }

        protected override void PaintForeground(GridPaintEventArgs e)
        {
            Rectangle elementRectangle = e.DisplayRectangle;
            // Same sizing as the other button cell: the height shrinks by one pixel on each edge,
            // and the width stays 28 when the display width is 28.
            elementRectangle.Inflate(DEFAULT_BUTTON_WIDTH - e.DisplayRectangle.Width, -1);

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
                int x, y;
                // Centers against DEFAULT_BUTTON_WIDTH and then shifts 6 pixels right. For a
                // 28-pixel-wide rectangle, (28 - 28) / 2 = 0, so x = X + 6. The image is placed at
                // the rectangle's top edge.
                x = elementRectangle.X + (elementRectangle.Width - DEFAULT_BUTTON_WIDTH) / 2 + 6;
                y = elementRectangle.Y;

                if (MAPPING_IMAGE != null)
                {
                    e.Graphics.DrawImage(MAPPING_IMAGE, new Point(x, y));
                }
            }
        }
    }
}
