// Stand-in for the Xceed Grid library (not the vendor's code): an owner-drawn grid control on
// WinForms that binds to a list, shows a column header, sorts on a header click, selects rows,
// edits bool cells (click) and text cells (a text box), and clones itself for export and report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public class RowList<T> : IEnumerable<T> where T : Row
    {
        protected readonly List<T> items = new List<T>();
        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }
        public int IndexOf(Row row) { return items.IndexOf(row as T); }
        public bool Contains(Row row) { return items.Contains(row as T); }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        internal List<T> Items { get { return items; } }
    }

    public class DataRowList : RowList<DataRow>
    {
        private readonly GridControl grid;
        internal DataRowList(GridControl grid) { this.grid = grid; }

        /// <summary>Adds a row made from DataRowTemplate, in edit until EndEdit.</summary>
        public DataRow AddNew()
        {
            DataRow row = grid.NewDataRow();
            row.BeginEdit();
            items.Add(row);
            grid.LayoutChanged();
            return row;
        }

        public void Remove(DataRow row)
        {
            if (row == null || !items.Remove(row)) return;
            grid.SelectedRows.Remove(row);
            if (grid.CurrentRow == row) grid.CurrentRow = null;
            grid.LayoutChanged();
        }

        public void Clear()
        {
            items.Clear();
            grid.SelectedRows.Clear();
            grid.CurrentRow = null;
            grid.LayoutChanged();
        }
    }

    public class SelectedRowList : RowList<Row>
    {
        private readonly GridControl grid;
        internal SelectedRowList(GridControl grid) { this.grid = grid; }

        public void Add(Row row)
        {
            if (row == null || items.Contains(row)) return;
            items.Add(row);
            grid.SelectionChanged();
        }

        public void Remove(Row row)
        {
            if (items.Remove(row)) grid.SelectionChanged();
        }

        public void Clear()
        {
            if (items.Count == 0) return;
            items.Clear();
            grid.SelectionChanged();
        }
    }

    public class FixedRowList : RowList<Row>
    {
        private readonly GridControl grid;
        internal FixedRowList(GridControl grid) { this.grid = grid; }

        public void Add(Row row)
        {
            row.GridControl = grid;
            items.Add(row);
            grid.LayoutChanged();
        }

        public void Clear() { items.Clear(); grid.LayoutChanged(); }
    }

    public class GridControl : Control
    {
        private int initCount;
        private object dataSource;
        private Row currentRow;
        private DataRow dataRowTemplate;
        private VisualGridElement hovered;
        private Cell pressedCell;
        private TextBox editor;
        private Cell editedCell;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private BorderStyle borderStyle = BorderStyle.FixedSingle;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Columns = new ColumnList(this);
            DataRows = new DataRowList(this);
            SelectedRows = new SelectedRowList(this);
            FixedHeaderRows = new FixedRowList(this);
            DataRowTemplateStyles = new List<VisualGridElementStyle>();
            RowSelectorPane = new RowSelectorPane();
            FixedColumnSplitter = new FixedColumnSplitter();
            AutoCreateColumns = true;
            SelectionBackColor = SystemColors.Highlight;
            SelectionForeColor = SystemColors.HighlightText;
            InactiveSelectionBackColor = Color.LightGray;
            InactiveSelectionForeColor = Color.Black;
            GridLineColor = Color.LightGray;
            HeaderBackColor = SystemColors.Control;
            HeaderForeColor = Color.Black;
            BackColor = Color.White;
            DataRowTemplate = new DataRow();
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.Scroll += delegate { Invalidate(); };
            hScroll.Scroll += delegate { Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
        }

        #region Properties

        public ColumnList Columns { get; private set; }
        public DataRowList DataRows { get; private set; }
        public SelectedRowList SelectedRows { get; private set; }
        public FixedRowList FixedHeaderRows { get; private set; }
        public List<VisualGridElementStyle> DataRowTemplateStyles { get; private set; }
        public RowSelectorPane RowSelectorPane { get; private set; }
        public FixedColumnSplitter FixedColumnSplitter { get; private set; }
        public bool AutoCreateColumns { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool SingleClickEdit { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }
        public Color InactiveSelectionBackColor { get; set; }
        public Color InactiveSelectionForeColor { get; set; }
        public Color GridLineColor { get; set; }
        internal Color HeaderBackColor { get; set; }
        internal Color HeaderForeColor { get; set; }
        internal Font HeaderFont { get; set; }
        internal GradientMap HeaderGradient { get; set; }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        /// <summary>Rows are made from this template: its cells, events and look.</summary>
        public DataRow DataRowTemplate
        {
            get { return dataRowTemplate; }
            set
            {
                dataRowTemplate = value;
                if (value == null) return;
                value.SetGrid(this);
                foreach (Column column in Columns)
                    if (value.Cells[column] == null)
                        value.AttachCell(value.CreateCell(column));
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind();
            }
        }

        public Row CurrentRow
        {
            get { return currentRow; }
            set
            {
                if (currentRow == value) return;
                currentRow = value;
                OnCurrentRowChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        protected virtual void OnCurrentRowChanged(EventArgs e)
        {
        }

        protected virtual void OnSelectedRowsChanged(EventArgs e)
        {
        }

        #endregion

        #region Structure

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                LayoutChanged();
        }

        /// <summary>Removes columns, rows, header rows and the data source.</summary>
        public void Clear()
        {
            EndCellEdit(false);
            dataSource = null;
            DataRows.Items.Clear();
            SelectedRows.Items.Clear();
            currentRow = null;
            Columns.ClearInternal();
            FixedHeaderRows.Items.Clear();
            DataRowTemplate = new DataRow();
            LayoutChanged();
        }

        public void ApplyStyleSheet(StyleSheet styleSheet)
        {
            VisualGridElementStyle g = styleSheet.Grid;
            if (g.Font != null) Font = g.Font;
            if (!g.BackColor.IsEmpty) BackColor = g.BackColor;
            if (!g.ForeColor.IsEmpty) ForeColor = g.ForeColor;
            if (!g.SelectionBackColor.IsEmpty) SelectionBackColor = g.SelectionBackColor;
            if (!g.SelectionForeColor.IsEmpty) SelectionForeColor = g.SelectionForeColor;
            if (!g.InactiveSelectionBackColor.IsEmpty) InactiveSelectionBackColor = g.InactiveSelectionBackColor;
            if (!g.InactiveSelectionForeColor.IsEmpty) InactiveSelectionForeColor = g.InactiveSelectionForeColor;
            if (!g.GridLineColor.IsEmpty) GridLineColor = g.GridLineColor;
            BorderStyle = g.BorderStyle;
            VisualGridElementStyle h = styleSheet.ColumnManagerRow;
            HeaderBackColor = h.BackColor.IsEmpty ? SystemColors.Control : h.BackColor;
            HeaderForeColor = h.ForeColor.IsEmpty ? ForeColor : h.ForeColor;
            HeaderFont = h.Font;
            HeaderGradient = h.GradientMap;
            if (!styleSheet.RowSelectorPane.BackColor.IsEmpty) RowSelectorPane.BackColor = styleSheet.RowSelectorPane.BackColor;
            DataRowTemplateStyles.Clear();
            DataRowTemplateStyles.AddRange(styleSheet.DataRows);
            Invalidate();
        }

        /// <summary>A copy with the same columns and the rows' current values (not bound).</summary>
        public object Clone()
        {
            GridControl clone = new GridControl();
            clone.Font = Font;
            clone.Text = Text;
            foreach (Column c in Columns)
                clone.Columns.Add(c.CloneColumn());
            foreach (DataRow row in DataRows)
            {
                DataRow copy = clone.DataRows.AddNew();
                copy.Tag = row.Tag;
                foreach (Column c in Columns)
                {
                    Cell cell = row.Cells[c];
                    if (cell != null) copy.Cells[c.FieldName].Value = cell.Value;
                }
                copy.EndEdit();
            }
            return clone;
        }

        internal DataRow NewDataRow()
        {
            DataRow row = (DataRow)DataRowTemplate.CreateInstance();
            row.SetGrid(this);
            foreach (Column column in Columns)
                if (row.Cells[column] == null)
                    row.AttachCell(row.CreateCell(column));
            return row;
        }

        internal void OnColumnAdded(Column column)
        {
            if (dataRowTemplate != null && dataRowTemplate.Cells[column] == null)
                dataRowTemplate.AttachCell(dataRowTemplate.CreateCell(column));
            foreach (DataRow row in DataRows)
                if (row.Cells[column] == null)
                    row.AttachCell(row.CreateCell(column));
            LayoutChanged();
        }

        internal void OnColumnRemoved(Column column)
        {
            if (dataRowTemplate != null && dataRowTemplate.Cells[column] != null)
                dataRowTemplate.Cells.Remove(dataRowTemplate.Cells[column]);
            foreach (DataRow row in DataRows)
                if (row.Cells[column] != null)
                    row.Cells.Remove(row.Cells[column]);
            LayoutChanged();
        }

        /// <summary>Makes one row per item of the source; properties become columns when asked.</summary>
        private void Bind()
        {
            DataRows.Items.Clear();
            SelectedRows.Items.Clear();
            currentRow = null;
            if (dataSource == null) { LayoutChanged(); return; }

            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            foreach (PropertyDescriptor property in properties)
            {
                Column column = Columns[property.Name];
                if (column == null && AutoCreateColumns && property.PropertyType != typeof(IList))
                {
                    column = new Column(property.Name, property.PropertyType);
                    column.ReadOnly = property.IsReadOnly;
                    column.Property = property;
                    Columns.Add(column);
                }
                else if (column != null)
                    column.Property = property;
            }

            IEnumerable list = ListBindingHelper.GetList(dataSource) as IEnumerable;
            if (list != null)
                foreach (object item in list)
                {
                    DataRow row = NewDataRow();
                    row.DataItem = item;
                    DataRows.Items.Add(row);
                }
            LayoutChanged();
        }

        #endregion

        #region Layout and painting

        private int RowHeight
        {
            get
            {
                int h = Font.Height + 6;
                foreach (Column c in Columns)
                    if (c.DataType != null && !c.DataType.IsPrimitive && c.DataType != typeof(string) && !c.DataType.IsEnum)
                        h = Math.Max(h, 20);
                return Math.Max(h, 20);
            }
        }

        private int HeaderHeight
        {
            get
            {
                int n = 0;
                foreach (Row r in FixedHeaderRows) if (r is ColumnManagerRow && r.Visible) n++;
                return n * (Font.Height + 8);
            }
        }

        private int SelectorWidth { get { return RowSelectorPane.Visible ? RowSelectorPane.Width : 0; } }

        private int ColumnsWidth
        {
            get { int w = 0; foreach (Column c in Columns) if (c.Visible) w += c.Width; return w; }
        }

        private Rectangle DataArea
        {
            get
            {
                Rectangle r = ClientRectangle;
                r.Width -= vScroll.Visible ? vScroll.Width : 0;
                r.Height -= hScroll.Visible ? hScroll.Height : 0;
                r.Y += HeaderHeight;
                r.Height -= HeaderHeight;
                return r;
            }
        }

        internal void LayoutChanged()
        {
            if (initCount > 0) return;
            int rows = DataRows.Count * RowHeight;
            Rectangle area = ClientRectangle;
            vScroll.Visible = rows > area.Height - HeaderHeight - hScroll.Height;
            vScroll.Maximum = Math.Max(0, rows);
            vScroll.LargeChange = Math.Max(1, area.Height - HeaderHeight);
            vScroll.SmallChange = RowHeight;
            hScroll.Visible = SelectorWidth + ColumnsWidth > area.Width - vScroll.Width;
            hScroll.Maximum = Math.Max(0, SelectorWidth + ColumnsWidth);
            hScroll.LargeChange = Math.Max(1, area.Width);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChanged();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutChanged();
        }

        private int ScrollY { get { return vScroll.Visible ? vScroll.Value : 0; } }
        private int ScrollX { get { return hScroll.Visible ? hScroll.Value : 0; } }

        private Rectangle RowBounds(int index)
        {
            Rectangle area = DataArea;
            return new Rectangle(area.X - ScrollX, area.Y + index * RowHeight - ScrollY, SelectorWidth + ColumnsWidth, RowHeight);
        }

        private IEnumerable<KeyValuePair<Column, Rectangle>> ColumnBounds(Rectangle row)
        {
            int x = row.X + SelectorWidth;
            foreach (Column c in Columns)
            {
                if (!c.Visible) continue;
                yield return new KeyValuePair<Column, Rectangle>(c, new Rectangle(x, row.Y, c.Width, row.Height));
                x += c.Width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (initCount > 0) return;
            Graphics g = e.Graphics;
            Rectangle area = DataArea;
            g.SetClip(area);
            for (int i = 0; i < DataRows.Count; i++)
            {
                Rectangle rowRect = RowBounds(i);
                if (rowRect.Bottom < area.Top) continue;
                if (rowRect.Top > area.Bottom) break;
                PaintRow(g, DataRows[i], i, rowRect);
            }
            g.ResetClip();

            int y = 0;
            foreach (Row header in FixedHeaderRows)
            {
                ColumnManagerRow manager = header as ColumnManagerRow;
                if (manager == null || !manager.Visible) continue;
                Rectangle rect = new Rectangle(-ScrollX, y, Math.Max(Width, SelectorWidth + ColumnsWidth), Font.Height + 8);
                header.DisplayRectangle = rect;
                PaintHeader(g, rect);
                y += rect.Height;
            }

            if (borderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }

        private void PaintHeader(Graphics g, Rectangle rect)
        {
            using (SolidBrush back = new SolidBrush(HeaderBackColor))
                g.FillRectangle(back, rect);
            if (HeaderGradient != null) HeaderGradient.Fill(g, rect);
            Font font = HeaderFont ?? new Font(Font, FontStyle.Bold);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            using (SolidBrush fore = new SolidBrush(HeaderForeColor))
            using (Pen line = new Pen(GridLineColor))
                foreach (KeyValuePair<Column, Rectangle> cb in ColumnBounds(rect))
                {
                    Rectangle r = cb.Value;
                    string title = cb.Key.Title;
                    if (cb.Key.SortDirection.HasValue) title += cb.Key.SortDirection == ListSortDirection.Ascending ? " \u25B2" : " \u25BC";
                    format.Alignment = cb.Key.HorizontalAlignment == HorizontalAlignment.Right ? StringAlignment.Far : cb.Key.HorizontalAlignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                    g.DrawString(title, font, fore, Rectangle.Inflate(r, -3, 0), format);
                    g.DrawLine(line, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
                }
        }

        private void PaintRow(Graphics g, DataRow row, int index, Rectangle rect)
        {
            row.DisplayRectangle = rect;
            Color back = row.BackColor;
            if (back.IsEmpty && DataRowTemplateStyles.Count > 0)
                back = DataRowTemplateStyles[index % DataRowTemplateStyles.Count].BackColor;
            if (row.IsSelected)
                back = Focused ? SelectionBackColor : InactiveSelectionBackColor;
            if (back.IsEmpty) back = BackColor;
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, rect);
            if (SelectorWidth > 0)
            {
                Rectangle sel = new Rectangle(rect.X, rect.Y, SelectorWidth, rect.Height);
                using (SolidBrush b = new SolidBrush(RowSelectorPane.BackColor.IsEmpty ? SystemColors.Control : RowSelectorPane.BackColor))
                    g.FillRectangle(b, sel);
                if (row.IsCurrent)
                    g.FillPolygon(Brushes.Black, new[] { new Point(sel.X + 3, sel.Y + sel.Height / 2 - 4), new Point(sel.X + 3, sel.Y + sel.Height / 2 + 4), new Point(sel.X + 8, sel.Y + sel.Height / 2) });
            }
            using (Pen line = new Pen(GridLineColor))
            {
                foreach (KeyValuePair<Column, Rectangle> cb in ColumnBounds(rect))
                {
                    Cell cell = row.Cells[cb.Key];
                    if (cell == null) continue;
                    cell.DisplayRectangle = cb.Value;
                    if (cell.Visible)
                    {
                        GridPaintEventArgs args = new GridPaintEventArgs(g, cb.Value);
                        cell.PaintBackground(args);
                        cell.PaintForeground(args);
                    }
                    g.DrawLine(line, cb.Value.Right - 1, cb.Value.Top, cb.Value.Right - 1, cb.Value.Bottom);
                }
                g.DrawLine(line, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
            }
            if (ShowFocusRectangle && row.IsCurrent && Focused)
                ControlPaint.DrawFocusRectangle(g, rect);
        }

        internal void BringRowIntoView(Row row)
        {
            int index = DataRows.IndexOf(row);
            if (index < 0 || !vScroll.Visible) return;
            int top = index * RowHeight, height = DataArea.Height;
            if (top < vScroll.Value) vScroll.Value = top;
            else if (top + RowHeight > vScroll.Value + height)
                vScroll.Value = Math.Min(vScroll.Maximum, top + RowHeight - height);
            Invalidate();
        }

        internal void SelectionChanged()
        {
            OnSelectedRowsChanged(EventArgs.Empty);
            Invalidate();
        }

        #endregion

        #region Mouse, keyboard and editing

        /// <summary>The cell, data row or column manager row at a point of the control.</summary>
        public VisualGridElement GetVisualGridElementAtPoint(Point point)
        {
            if (point.Y < HeaderHeight)
            {
                foreach (Row header in FixedHeaderRows)
                    if (header.DisplayRectangle.Contains(point)) return header;
                return null;
            }
            Rectangle area = DataArea;
            if (!area.Contains(point)) return null;
            int index = (point.Y - area.Y + ScrollY) / RowHeight;
            if (index < 0 || index >= DataRows.Count) return null;
            DataRow row = DataRows[index];
            foreach (KeyValuePair<Column, Rectangle> cb in ColumnBounds(RowBounds(index)))
                if (cb.Value.Contains(point))
                    return (VisualGridElement)row.Cells[cb.Key] ?? row;
            return row;
        }

        private Column ColumnAtHeader(Point point)
        {
            foreach (KeyValuePair<Column, Rectangle> cb in ColumnBounds(new Rectangle(-ScrollX, 0, 0, HeaderHeight)))
                if (point.X >= cb.Value.Left && point.X < cb.Value.Right) return cb.Key;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndCellEdit(true);
            Focus();
            VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
            if (element is ColumnManagerRow)
            {
                Column column = ColumnAtHeader(e.Location);
                if (column != null && ((ColumnManagerRow)element).AllowSort && column.CanBeSorted)
                    Sort(column);
            }
            Cell cell = element as Cell;
            if (cell != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    CurrentRow = cell.ParentRow;
                    SelectedRows.Items.Clear();
                    SelectedRows.Add(cell.ParentRow);
                }
                pressedCell = cell;
                cell.RaiseMouseDown(e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Cell cell = GetVisualGridElementAtPoint(e.Location) as Cell;
            if (cell != null && cell == pressedCell && e.Button == MouseButtons.Left)
            {
                if (IsEditable(cell))
                {
                    if (cell.Value is bool) cell.Value = !(bool)cell.Value;
                    else BeginCellEdit(cell);
                }
                cell.RaiseClick();
            }
            pressedCell = null;
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Cell cell = GetVisualGridElementAtPoint(e.Location) as Cell;
            if (cell != null) cell.RaiseDoubleClick();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
            if (element == hovered) return;
            if (hovered != null) hovered.RaiseMouseLeave();
            hovered = element;
            if (hovered != null) hovered.RaiseMouseEnter();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vScroll.Visible) return;
            int value = vScroll.Value - Math.Sign(e.Delta) * RowHeight * 3;
            vScroll.Value = Math.Max(0, Math.Min(vScroll.Maximum - vScroll.LargeChange + 1, value));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int index = DataRows.IndexOf(CurrentRow);
            if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && DataRows.Count > 0)
            {
                index = Math.Max(0, Math.Min(DataRows.Count - 1, index + (e.KeyCode == Keys.Down ? 1 : -1)));
                CurrentRow = DataRows[index];
                SelectedRows.Items.Clear();
                SelectedRows.Add(CurrentRow);
                CurrentRow.BringIntoView();
                e.Handled = true;
            }
        }

        private bool IsEditable(Cell cell)
        {
            return !ReadOnly && !cell.ReadOnly && cell.ParentColumn != null && !cell.ParentColumn.ReadOnly && cell.Visible;
        }

        private void BeginCellEdit(Cell cell)
        {
            editedCell = cell;
            editor = new TextBox { BorderStyle = BorderStyle.None, Font = cell.Font, Text = cell.GetDisplayText() };
            editor.Bounds = Rectangle.Inflate(cell.DisplayRectangle, -1, -2);
            editor.KeyDown += (s, ke) =>
            {
                if (ke.KeyCode == Keys.Enter) EndCellEdit(true);
                else if (ke.KeyCode == Keys.Escape) EndCellEdit(false);
            };
            editor.Leave += delegate { EndCellEdit(true); };
            Controls.Add(editor);
            editor.Focus();
        }

        private void EndCellEdit(bool commit)
        {
            if (editor == null) return;
            TextBox box = editor;
            Cell cell = editedCell;
            editor = null;
            editedCell = null;
            if (commit)
            {
                Type type = cell.ParentColumn.DataType ?? typeof(string);
                try { cell.Value = type == typeof(string) || type == typeof(object) ? box.Text : Convert.ChangeType(box.Text, Nullable.GetUnderlyingType(type) ?? type); }
                catch (Exception) { }
            }
            Controls.Remove(box);
            box.Dispose();
            Focus();
        }

        /// <summary>Sorts the rows on a column's values, toggling the direction on each call.</summary>
        internal void Sort(Column column)
        {
            ListSortDirection direction = column.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            foreach (Column c in Columns) c.SortDirection = null;
            column.SortDirection = direction;
            List<DataRow> rows = new List<DataRow>(DataRows.Items);
            Comparison<DataRow> compare = (a, b) =>
            {
                object x = a.Cells[column] == null ? null : a.Cells[column].Value;
                object y = b.Cells[column] == null ? null : b.Cells[column].Value;
                int result = x == null ? (y == null ? 0 : -1) : y == null ? 1 :
                    x is IComparable && x.GetType() == y.GetType() ? ((IComparable)x).CompareTo(y) : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
                return direction == ListSortDirection.Ascending ? result : -result;
            };
            // A stable sort keeps equal rows in their order.
            List<KeyValuePair<int, DataRow>> indexed = new List<KeyValuePair<int, DataRow>>();
            for (int i = 0; i < rows.Count; i++) indexed.Add(new KeyValuePair<int, DataRow>(i, rows[i]));
            indexed.Sort((a, b) => { int r = compare(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
            DataRows.Items.Clear();
            foreach (KeyValuePair<int, DataRow> pair in indexed) DataRows.Items.Add(pair.Value);
            Invalidate();
        }

        #endregion
    }
}
