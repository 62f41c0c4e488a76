/*
 * Grid cell that draws a table or view icon for the TableOrViewImageBoundGridObject in its value,
 * choosing the image by the object's entity type. The icons come from the static TABLE_IMAGE and
 * VIEW_IMAGE fields. Nothing is drawn when the value is null, when the needed image is null, or
 * when the type is neither Table nor View.
 */
using System.Drawing;

using mibeDex.DataCompare.Core;

using Xceed.Grid;
using Column = Xceed.Grid.Column;

namespace mibeDex.DataCompare.UI.Common
{
    public class TableOrViewImageDataCell : ImageDataCell
    {
        public static Image TABLE_IMAGE;
        public static Image VIEW_IMAGE;

        protected TableOrViewImageDataCell(TableOrViewImageDataCell template) : base(template) { }
        public TableOrViewImageDataCell(Column parentColumn) : base(parentColumn) { }

        protected override Cell CreateInstance()
        {
            return new TableOrViewImageDataCell(this);
        }

        protected override void PaintForeground(GridPaintEventArgs e)
        {
            if (Value == null)
            {
                return;
            }

            // Any non-null value must be a TableOrViewImageBoundGridObject, or this cast throws.
            TableOrViewImageBoundGridObject pair = (TableOrViewImageBoundGridObject)Value;
            GridEntityTypeEnum entityType = pair.EntityType;

            // Centers a DEFAULT_WIDTH-wide area in the cell and shifts it 2 pixels right and down.
            // For example, a cell at X 100 that is 40 wide, with a DEFAULT_WIDTH of 16, gives x =
            // 100 + 12 + 2 = 114.
            int x = e.DisplayRectangle.X + (e.DisplayRectangle.Width - DEFAULT_WIDTH) / 2 + 2;
            int y = e.DisplayRectangle.Y + 2;

            if (entityType == GridEntityTypeEnum.Table)
            {
                if (TABLE_IMAGE != null)
                {
                    e.Graphics.DrawImage(TABLE_IMAGE, new Point(x, y));
                }
            }
            else if (entityType == GridEntityTypeEnum.View)
            {
                if (VIEW_IMAGE != null)
                {
                    e.Graphics.DrawImage(VIEW_IMAGE, new Point(x, y));
                }
            }
        }
    }
}
