/*
 * Builds Xceed grid style sheets and applies them to a GridControl. GetCustomStyleSheet creates a
 * flat palette with bold header, footer and column manager fonts and two data row styles.
 * GetCustomStyleSheet2 uses a shared gradient map for the fixed header and column manager row,
 * plus translucent selection colors. ApplyCustomStyleSheet applies the second builder's sheet. The
 * other public methods apply one of the library's built-in sheets and then remove the grid border.
 * AdjustColumnWidth sizes columns to their content.
 */
using System.Windows.Forms;
using System.Drawing;
using Xceed.Grid;
using Xceed.Grid.Editors;

namespace mibeDex.DataCompare.UI.Common
{
    public static class XceedGridStyleSheetHelper
    {
        /// <summary>
        /// Sets each column to its fitted width. Combo box columns get extra room equal to the
        /// vertical scroll bar width plus 2 pixels; with a fitted width of 80 and a 17-pixel scroll
        /// bar that gives 99.
        /// </summary>
        static void AdjustColumnWidth(GridControl gridControl)
        {
            foreach (Column column in gridControl.Columns)
            {
                if (column.CellEditorManager is ComboBoxEditor)
                {
                    column.Width = column.GetFittedWidth() + SystemInformation.VerticalScrollBarWidth + 2;
                    // Skips the plain fitted-width assignment below, which would otherwise
                    // overwrite the wider value.
                    continue;
                }

                column.Width = column.GetFittedWidth();
            }
        }

        /// <summary>
        /// Returns a new sheet on each call, so changes made by one caller do not reach another.
        /// </summary>
        static StyleSheet GetCustomStyleSheet()
        {
            var styleSheet = new StyleSheet();

            styleSheet.Grid.BorderStyle = BorderStyle.None;
            styleSheet.Grid.BackColor = Color.White;
            styleSheet.Grid.ForeColor = Color.Black;
            styleSheet.Grid.Font = new Font("Verdana", 8.25f);

            styleSheet.Grid.SelectionBackColor = Color.FromArgb(87, 104, 169);
            styleSheet.Grid.InactiveSelectionBackColor = Color.FromArgb(176, 183, 214);
            styleSheet.Grid.InactiveSelectionForeColor = Color.Black;
            styleSheet.Grid.GridLineColor = Color.LightGray;

            styleSheet.FixedFooter.ForeColor = Color.FromArgb(23, 40, 111);
            styleSheet.FixedFooter.BackColor = Color.FromArgb(246, 246, 251);
            // Derives the bold font from the grid font set just above, so the footer keeps the
            // Verdana 8.25 family and size; the grid font must be set first.
            styleSheet.FixedFooter.Font = new Font(styleSheet.Grid.Font, FontStyle.Bold);

            // The fixed header copies the footer's colors and font, so both fixed sections match
            // and the footer must be configured first.
            styleSheet.FixedHeader.ForeColor = styleSheet.FixedFooter.ForeColor;
            styleSheet.FixedHeader.BackColor = styleSheet.FixedFooter.BackColor;
            styleSheet.FixedHeader.Font = styleSheet.FixedFooter.Font;

            styleSheet.GridFooter.BackColor = Color.FromArgb(246, 246, 251);
            styleSheet.GridHeader.BackColor = styleSheet.GridFooter.BackColor;

            styleSheet.ColumnManagerRow.BackColor = Color.FromArgb(232, 233, 239);
            styleSheet.ColumnManagerRow.ForeColor = Color.FromArgb(136, 53, 1);
            styleSheet.ColumnManagerRow.Font = new Font(styleSheet.Grid.Font, FontStyle.Bold);

            styleSheet.RowSelectorPane.BackColor = styleSheet.ColumnManagerRow.BackColor;

            styleSheet.GroupByRow.BackColor = Color.FromArgb(197, 197, 201);
            // Group-by cells reuse the column manager row's colors and font, so that row must be
            // set up before these lines.
            styleSheet.GroupByRow.CellBackColor = styleSheet.ColumnManagerRow.BackColor;
            styleSheet.GroupByRow.CellForeColor = styleSheet.ColumnManagerRow.ForeColor;
            styleSheet.GroupByRow.CellFont = styleSheet.ColumnManagerRow.Font;

            styleSheet.GroupMargin.BackColor = Color.FromArgb(236, 236, 241);
            styleSheet.GroupManagerRow.BackColor = styleSheet.GroupMargin.BackColor;

            // Each style is added before it is read by index 0 or 1; accessing an index before its
            // Add would fail.
            styleSheet.DataRows.Add(new VisualGridElementStyle());
            styleSheet.DataRows[0].ForeColor = Color.FromArgb(23, 40, 111);
            styleSheet.DataRows[0].BackColor = Color.White;

            styleSheet.DataRows.Add(new VisualGridElementStyle());
            styleSheet.DataRows[1].ForeColor = Color.FromArgb(29, 50, 139);
            styleSheet.DataRows[1].BackColor = Color.FromArgb(254, 250, 237);

            return styleSheet;
        }

        static StyleSheet GetCustomStyleSheet2()
        {
            var styleSheet = new StyleSheet();

            // These fonts are shared by the grid, fixed header and column manager row rather than
            // created per element.
            Font titleFont = new Font("Verdana", 8.5f, FontStyle.Bold);
            Font cellFont = new Font("Verdana", 8.5f);

            // The four-argument FromArgb sets alpha to 40 of 255, so the selection color lets most
            // of the row color show through; the inactive selection color below works the same
            // way.
            Color selectionBackColor = Color.FromArgb(40, 167, 205, 240);
            Color selectionForeColor = Color.Black;

            Color inactiveSelectionBackColor = Color.FromArgb(40, 229, 229, 229);
            Color inactiveSelectionForeColor = Color.Black;

            Color gridLineColor = Color.FromArgb(227, 239, 255);

            // Two stops at 0.45 give a sharp color change at 45 percent of the height instead of a
            // blend. The same map object is used by the fixed header and the column manager row.
            GradientMap map = new GradientMap();
            map.GradientStops.Add(new GradientStop(0d, Color.FromArgb(255, 136, 180, 192)));
            map.GradientStops.Add(new GradientStop(.45d, Color.FromArgb(255, 71, 139, 158)));
            map.GradientStops.Add(new GradientStop(.45d, Color.FromArgb(255, 19, 97, 119)));
            map.GradientStops.Add(new GradientStop(.80d, Color.FromArgb(255, 46, 115, 135)));
            map.GradientStops.Add(new GradientStop(1.0d, Color.FromArgb(255, 83, 159, 171)));

            Color columnManagerForeColor = Color.OrangeRed;

            #region Grid
            styleSheet.Grid.BorderStyle = BorderStyle.None;
            styleSheet.Grid.BackColor = Color.White;
            styleSheet.Grid.ForeColor = Color.Black;
            styleSheet.Grid.Font = cellFont;
            styleSheet.Grid.SelectionBackColor = selectionBackColor;
            styleSheet.Grid.SelectionForeColor = selectionForeColor;
            styleSheet.Grid.InactiveSelectionBackColor = inactiveSelectionBackColor;
            styleSheet.Grid.InactiveSelectionForeColor = inactiveSelectionForeColor;
            styleSheet.Grid.GridLineColor = gridLineColor;
            #endregion Grid

            #region FixedHeader
            styleSheet.FixedHeader.Font = titleFont;
            styleSheet.FixedHeader.GradientMap = map;
            #endregion FixedHeader

            #region ColumnManagerRow
            styleSheet.ColumnManagerRow.ForeColor = columnManagerForeColor;
            styleSheet.ColumnManagerRow.Font = titleFont;
            styleSheet.ColumnManagerRow.GradientMap = map;
            #endregion ColumnManagerRow

            // Copies the column manager row's back color as it stands on the new sheet, since this
            // builder sets only that row's fore color, font and gradient.
            styleSheet.RowSelectorPane.BackColor = styleSheet.ColumnManagerRow.BackColor;

            #region DataRows
            styleSheet.DataRows.Add(new VisualGridElementStyle());
            styleSheet.DataRows[0].BackColor = Color.White;

            styleSheet.DataRows.Add(new VisualGridElementStyle());
            styleSheet.DataRows[1].BackColor = Color.FromArgb(254, 248, 235);
            #endregion DataRows

            return styleSheet;
        }

        public static void ApplyCustomStyleSheet(GridControl gridControl)
        {
            StyleSheet styleSheet = GetCustomStyleSheet2();
            gridControl.ApplyStyleSheet(styleSheet);
        }

        public static void ApplyDefaultStyleSheet(GridControl gridControl)
        {
            gridControl.ApplyStyleSheet(StyleSheet.Default);
            // Set after the built-in sheet is applied, so the border is removed whatever border
            // style that sheet carries; the two methods below follow the same order.
            gridControl.BorderStyle = BorderStyle.None;
        }

        public static void ApplyOffice2007BlueStyleSheet(GridControl gridControl)
        {
            gridControl.ApplyStyleSheet(StyleSheet.Office2007Blue);
            gridControl.BorderStyle = BorderStyle.None;
        }

        public static void ApplyOffice2007GrayStyleSheet(GridControl gridControl)
        {
            gridControl.ApplyStyleSheet(StyleSheet.Office2007Gray);
            gridControl.BorderStyle = BorderStyle.None;
        }
    }
}
