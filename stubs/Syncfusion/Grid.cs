// Stand-in for the Syncfusion WinForms grid (not the vendor's code): a virtual, owner-drawn grid
// whose cells are asked for through QueryCellInfo/QueryRowCount/QueryColCount and written back
// through SaveCellInfo, with column styles, range styles, check box cells and row selection,
// written from what the Data Compare code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridHorizontalAlignment { Left, Center, Right }
    public enum GridVerticalAlignment { Top, Middle, Bottom }
    [Flags] public enum GridSelectionFlags { Row = 1, AlphaBlend = 128 }
    public enum GridResizeCellsBehavior { None }
    public enum GridFloatCellsMode { None }
    public enum GridBorderStyle { None, Solid, Standard }
    public enum GridVisualStyles { Office2007Blue = 2, Office2007Black = 3 }

    public class GridBorder
    {
        public GridBorder(GridBorderStyle style) : this(style, Color.Empty) { }
        public GridBorder(GridBorderStyle style, Color color) { Style = style; Color = color; }
        public GridBorderStyle Style { get; private set; }
        public Color Color { get; private set; }
    }

    public class GridBordersInfo
    {
        public GridBorder Top { get; set; }
        public GridBorder Bottom { get; set; }
        public GridBorder Left { get; set; }
        public GridBorder Right { get; set; }
    }

    public class GridFontInfo
    {
        public bool? BoldValue;
        public bool Bold { get { return BoldValue ?? false; } set { BoldValue = value; } }
        public string Facename { get; set; }
        public bool Italic { get; set; }
        public float Size { get; set; }
        public bool Strikeout { get; set; }
        public bool Underline { get; set; }
        public GraphicsUnit Unit { get; set; }

        internal void MergeInto(GridFontInfo target)
        {
            if (BoldValue.HasValue) target.BoldValue = BoldValue;
            if (Facename != null) target.Facename = Facename;
            if (Size > 0) target.Size = Size;
            target.Italic |= Italic; target.Strikeout |= Strikeout; target.Underline |= Underline;
        }

        internal Font ToFont(Font baseFont)
        {
            FontStyle style = baseFont.Style;
            if (BoldValue.HasValue) style = BoldValue.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            if (Italic) style |= FontStyle.Italic;
            if (Underline) style |= FontStyle.Underline;
            if (Strikeout) style |= FontStyle.Strikeout;
            return new Font(Facename ?? baseFont.FontFamily.Name, Size > 0 ? Size : baseFont.Size, style);
        }
    }

    public class GridCheckBoxOptions
    {
        public string CheckedValue { get; set; }
        public string UncheckedValue { get; set; }
    }

    /// <summary>The look and value of a cell; unset members are taken from the styles under it.</summary>
    public class GridStyleInfo
    {
        public GridStyleInfo()
        {
            Font = new GridFontInfo();
            Borders = new GridBordersInfo();
            CheckBoxOptions = new GridCheckBoxOptions();
        }

        public bool? ReadOnlyValue;
        public bool ReadOnly { get { return ReadOnlyValue ?? false; } set { ReadOnlyValue = value; } }
        public string CellType { get; set; }
        public Type CellValueType { get; set; }
        public GridCheckBoxOptions CheckBoxOptions { get; private set; }
        public string Format { get; set; }
        public GridHorizontalAlignment? HorizontalAlignmentValue;
        public GridHorizontalAlignment HorizontalAlignment { get { return HorizontalAlignmentValue ?? GridHorizontalAlignment.Left; } set { HorizontalAlignmentValue = value; } }
        public GridVerticalAlignment VerticalAlignment { get; set; }
        public GridFontInfo Font { get; private set; }
        public object CellValue { get; set; }
        public string Text { get { return CellValue == null ? string.Empty : CellValue.ToString(); } set { CellValue = value; } }
        public Color BackColor { get; set; }
        public string BaseStyle { get; set; }
        public GridBordersInfo Borders { get; private set; }
        public BrushInfo Interior { get; set; }

        internal void MergeFrom(GridStyleInfo s)
        {
            if (s.ReadOnlyValue.HasValue) ReadOnlyValue = s.ReadOnlyValue;
            if (s.CellType != null) CellType = s.CellType;
            if (s.CellValueType != null) CellValueType = s.CellValueType;
            if (s.CheckBoxOptions.CheckedValue != null) CheckBoxOptions.CheckedValue = s.CheckBoxOptions.CheckedValue;
            if (s.CheckBoxOptions.UncheckedValue != null) CheckBoxOptions.UncheckedValue = s.CheckBoxOptions.UncheckedValue;
            if (s.Format != null) Format = s.Format;
            if (s.HorizontalAlignmentValue.HasValue) HorizontalAlignmentValue = s.HorizontalAlignmentValue;
            if (s.CellValue != null) CellValue = s.CellValue;
            if (!s.BackColor.IsEmpty) BackColor = s.BackColor;
            if (s.Interior != null) Interior = s.Interior;
            s.Font.MergeInto(Font);
        }
    }

    public class GridBaseStyle
    {
        public GridBaseStyle() { StyleInfo = new GridStyleInfo(); }
        public GridBaseStyle(string name) : this() { Name = name; }
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; private set; }
    }

    public class GridBaseStylesMap
    {
        private readonly List<GridBaseStyle> styles = new List<GridBaseStyle>();

        /// <summary>A missing name is created on first use.</summary>
        public GridBaseStyle this[string name]
        {
            get
            {
                GridBaseStyle style = styles.Find(s => s.Name == name);
                if (style == null) styles.Add(style = new GridBaseStyle(name));
                return style;
            }
        }

        public void AddRange(GridBaseStyle[] items) { foreach (GridBaseStyle s in items) { styles.RemoveAll(x => x.Name == s.Name); styles.Add(s); } }
    }

    public class GridRangeInfo
    {
        public int Top { get; private set; }
        public int Left { get; private set; }
        public int Bottom { get; private set; }
        public int Right { get; private set; }
        public bool IsTable { get; private set; }

        public static GridRangeInfo Cells(int top, int left, int bottom, int right)
        {
            return new GridRangeInfo { Top = top, Left = left, Bottom = bottom, Right = right };
        }

        public static GridRangeInfo Table() { return new GridRangeInfo { Top = 0, Left = 0, Bottom = int.MaxValue, Right = int.MaxValue, IsTable = true }; }

        public bool Contains(int row, int col) { return row >= Top && row <= Bottom && col >= Left && col <= Right; }
    }

    public class GridRangeInfoList : IEnumerable<GridRangeInfo>
    {
        private readonly List<GridRangeInfo> items = new List<GridRangeInfo>();
        public int Count { get { return items.Count; } }
        public GridRangeInfo this[int index] { get { return items[index]; } }
        public void Add(GridRangeInfo range) { items.Add(range); }
        public void Clear() { items.Clear(); }
        public IEnumerator<GridRangeInfo> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class GridSelections
    {
        public GridSelections() { Ranges = new GridRangeInfoList(); }
        public GridRangeInfoList Ranges { get; private set; }
    }

    public class GridRangeStyle
    {
        public GridRangeStyle() { StyleInfo = new GridStyleInfo(); }
        public GridRangeInfo Range { get; set; }
        public GridStyleInfo StyleInfo { get; private set; }
    }

    public class GridColWidth
    {
        public GridColWidth(int index, int width) { Index = index; Width = width; }
        public int Index { get; private set; }
        public int Width { get; private set; }
    }

    public class GridRowHeight
    {
        public GridRowHeight(int index, int height) { Index = index; Height = height; }
        public int Index { get; private set; }
        public int Height { get; private set; }
    }

    public class GridCurrentCell
    {
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
    }

    public class GridCommandStack
    {
        public bool Enabled { get; set; }
    }

    public class GridProperties
    {
        public Color BackgroundColor { get; set; }
        public Color GridLineColor { get; set; }
    }

    public class GridData
    {
        public int RowCount { get; set; }
        public int ColCount { get; set; }
    }

    public class GridModel
    {
        public GridModel() { Data = new GridData(); }
        public int RowCount { get; set; }
        public int ColCount { get; set; }
        public GridData Data { get; private set; }
    }

    public class GridCellEventArgs : EventArgs
    {
        public GridCellEventArgs(int rowIndex, int colIndex, GridStyleInfo style) { RowIndex = rowIndex; ColIndex = colIndex; Style = style; }
        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
        public GridStyleInfo Style { get; private set; }
        public bool Handled { get; set; }
    }

    public class GridQueryCellInfoEventArgs : GridCellEventArgs
    {
        public GridQueryCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style) : base(rowIndex, colIndex, style) { }
    }

    public class GridSaveCellInfoEventArgs : GridCellEventArgs
    {
        public GridSaveCellInfoEventArgs(int rowIndex, int colIndex, GridStyleInfo style) : base(rowIndex, colIndex, style) { }
    }

    public class GridRowColCountEventArgs : EventArgs
    {
        public int Count { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Indexed by column, with a default for columns not set.</summary>
    public class GridColWidthsIndexer
    {
        private readonly GridControl grid;
        internal GridColWidthsIndexer(GridControl grid) { this.grid = grid; }
        public int this[int col]
        {
            get { int w; return grid.colWidths.TryGetValue(col, out w) ? w : grid.DefaultColWidth; }
            set { grid.colWidths[col] = value; grid.Invalidate(); }
        }
    }

    public class GridColStylesIndexer
    {
        private readonly Dictionary<int, GridStyleInfo> styles = new Dictionary<int, GridStyleInfo>();
        public GridStyleInfo this[int col]
        {
            get { GridStyleInfo s; if (!styles.TryGetValue(col, out s)) styles[col] = s = new GridStyleInfo(); return s; }
        }
        internal bool TryGet(int col, out GridStyleInfo style) { return styles.TryGetValue(col, out style); }
        internal void Clear() { styles.Clear(); }
    }

    public class GridControl : Control
    {
        internal readonly Dictionary<int, int> colWidths = new Dictionary<int, int>();
        private readonly Dictionary<int, int> rowHeights = new Dictionary<int, int>();
        private readonly VScrollBar vScroll = new VScrollBar { Dock = DockStyle.Right };
        private readonly HScrollBar hScroll = new HScrollBar { Dock = DockStyle.Bottom };
        private int updateCount;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Model = new GridModel();
            Properties = new GridProperties { BackgroundColor = SystemColors.Window, GridLineColor = Color.LightGray };
            ColStyles = new GridColStylesIndexer();
            ColWidths = new GridColWidthsIndexer(this);
            RangeStyles = new List<GridRangeStyle>();
            BaseStylesMap = new GridBaseStylesMap();
            Selections = new GridSelections();
            CommandStack = new GridCommandStack();
            CurrentCell = new GridCurrentCell { RowIndex = -1, ColIndex = -1 };
            DefaultColWidth = 64;
            DefaultRowHeight = 18;
            NumberedRowHeaders = true;
            vScroll.Scroll += delegate { Invalidate(); };
            hScroll.Scroll += delegate { Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
        }

        #region Properties

        public GridModel Model { get; private set; }
        public GridProperties Properties { get; private set; }
        public GridColStylesIndexer ColStyles { get; private set; }
        public GridColWidthsIndexer ColWidths { get; private set; }
        public List<GridRangeStyle> RangeStyles { get; private set; }
        public GridBaseStylesMap BaseStylesMap { get; private set; }
        public GridSelections Selections { get; private set; }
        public GridCommandStack CommandStack { get; private set; }
        public GridCurrentCell CurrentCell { get; private set; }
        public int ColCount { get { return Model.ColCount; } set { Model.ColCount = value; Invalidate(); } }
        public int RowCount { get { return Model.RowCount; } set { Model.RowCount = value; Invalidate(); } }
        public bool AllowDragSelectedCols { get; set; }
        public bool AllowDragSelectedRows { get; set; }
        public GridSelectionFlags AllowSelection { get; set; }
        public int DefaultColWidth { get; set; }
        public int DefaultRowHeight { get; set; }
        public GridResizeCellsBehavior ResizeRowsBehavior { get; set; }
        public bool ExcelLikeCurrentCell { get; set; }
        public bool ExcelLikeSelectionFrame { get; set; }
        public GridFloatCellsMode FloatCellsMode { get; set; }
        public bool NumberedColHeaders { get; set; }
        public bool NumberedRowHeaders { get; set; }
        public GridVisualStyles GridVisualStyles { get; set; }
        public GridBorderStyle DefaultGridBorderStyle { get; set; }
        public BorderStyle BorderStyle { get; set; }

        public ICollection<GridColWidth> ColWidthEntries { get { return new EntryAdder<GridColWidth>(e => colWidths[e.Index] = e.Width); } }
        public ICollection<GridRowHeight> RowHeightEntries { get { return new EntryAdder<GridRowHeight>(e => rowHeights[e.Index] = e.Height); } }

        private class EntryAdder<T> : List<T>, ICollection<T>
        {
            private readonly Action<T> add;
            public EntryAdder(Action<T> add) { this.add = add; }
            void ICollection<T>.Add(T item) { add(item); }
            public new void Add(T item) { add(item); }
        }

        #endregion

        #region Virtual data

        protected virtual void OnQueryCellInfo(GridQueryCellInfoEventArgs e) { }
        protected virtual void OnSaveCellInfo(GridSaveCellInfoEventArgs e) { }
        protected virtual void OnQueryRowCount(GridRowColCountEventArgs e) { }
        protected virtual void OnQueryColCount(GridRowColCountEventArgs e) { }

        private int QueriedRowCount()
        {
            GridRowColCountEventArgs e = new GridRowColCountEventArgs { Count = Model.RowCount };
            OnQueryRowCount(e);
            return e.Handled ? e.Count : Model.RowCount;
        }

        private int QueriedColCount()
        {
            GridRowColCountEventArgs e = new GridRowColCountEventArgs { Count = Model.ColCount };
            OnQueryColCount(e);
            return e.Handled ? e.Count : Model.ColCount;
        }

        /// <summary>The style of a cell: column style, range styles, then what QueryCellInfo gives.</summary>
        public GridStyleInfo GetCellStyle(int row, int col)
        {
            GridStyleInfo style = new GridStyleInfo();
            GridStyleInfo colStyle;
            if (row > 0 && ColStyles.TryGet(col, out colStyle)) style.MergeFrom(colStyle);
            foreach (GridRangeStyle range in RangeStyles)
                if (range.Range != null && range.Range.Contains(row, col)) style.MergeFrom(range.StyleInfo);
            GridQueryCellInfoEventArgs e = new GridQueryCellInfoEventArgs(row, col, style);
            OnQueryCellInfo(e);
            return style;
        }

        public void ResetVolatileData() { Invalidate(); }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; Invalidate(); }
        public void InvalidateRange(GridRangeInfo range) { Invalidate(); }

        #endregion

        #region Layout and painting

        private int RowHeight(int row) { int h; return rowHeights.TryGetValue(row, out h) ? h : DefaultRowHeight; }

        private Rectangle Area
        {
            get { Rectangle r = ClientRectangle; r.Width -= vScroll.Visible ? vScroll.Width : 0; r.Height -= hScroll.Visible ? hScroll.Height : 0; return r; }
        }

        private void UpdateScrollBars(int rows, int cols)
        {
            int width = 0;
            for (int c = 0; c <= cols; c++) width += ColWidths[c];
            int height = RowHeight(0) + rows * DefaultRowHeight;
            vScroll.Visible = height > ClientSize.Height - hScroll.Height;
            vScroll.Maximum = Math.Max(0, rows - 1);
            vScroll.LargeChange = Math.Max(1, (ClientSize.Height - RowHeight(0)) / Math.Max(1, DefaultRowHeight) - 1);
            hScroll.Visible = width > ClientSize.Width - vScroll.Width;
            hScroll.Maximum = Math.Max(0, width);
            hScroll.LargeChange = Math.Max(1, ClientSize.Width);
        }

        private int FirstRow { get { return vScroll.Visible ? vScroll.Value + 1 : 1; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (updateCount > 0) return;
            int rows = QueriedRowCount(), cols = QueriedColCount();
            UpdateScrollBars(rows, cols);
            Graphics g = e.Graphics;
            Rectangle area = Area;
            using (SolidBrush back = new SolidBrush(Properties.BackgroundColor.IsEmpty ? BackColor : Properties.BackgroundColor))
                g.FillRectangle(back, area);
            g.SetClip(area);
            int y = area.Top;
            PaintRow(g, 0, cols, y);
            y += RowHeight(0);
            for (int row = FirstRow; row <= rows && y < area.Bottom; row++)
            {
                PaintRow(g, row, cols, y);
                y += RowHeight(row);
            }
            g.ResetClip();
            if (BorderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }

        private bool IsSelected(int row)
        {
            foreach (GridRangeInfo r in Selections.Ranges)
                if (row >= r.Top && row <= r.Bottom) return true;
            return false;
        }

        private void PaintRow(Graphics g, int row, int cols, int y)
        {
            int x = -(hScroll.Visible ? hScroll.Value : 0);
            int height = RowHeight(row);
            bool selected = row > 0 && IsSelected(row);
            using (Pen line = new Pen(Properties.GridLineColor.IsEmpty ? Color.LightGray : Properties.GridLineColor))
                for (int col = 0; col <= cols; col++)
                {
                    Rectangle r = new Rectangle(x, y, ColWidths[col], height);
                    x += r.Width;
                    if (r.Right < 0) continue;
                    if (r.Left > Width) break;
                    PaintCell(g, row, col, r, selected);
                    g.DrawRectangle(line, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
        }

        private void PaintCell(Graphics g, int row, int col, Rectangle r, bool selected)
        {
            bool header = row == 0 || col == 0;
            GridStyleInfo style = GetCellStyle(row, col);
            if (header)
            {
                using (SolidBrush b = new SolidBrush(SystemColors.Control)) g.FillRectangle(b, r);
                if (style.Interior != null) style.Interior.Fill(g, r);
                if (col == 0 && row > 0 && NumberedRowHeaders && style.CellValue == null) style.CellValue = row;
            }
            else
            {
                if (style.Interior != null) style.Interior.Fill(g, r);
                if (!style.BackColor.IsEmpty) using (SolidBrush b = new SolidBrush(style.BackColor)) g.FillRectangle(b, r);
                if (selected) using (SolidBrush b = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight))) g.FillRectangle(b, r);
            }
            if (style.CellType == "CheckBox")
            {
                int size = Math.Min(13, r.Height - 2);
                Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
                ControlPaint.DrawCheckBox(g, box, IsChecked(style) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            string text = FormatValue(style);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
            format.Alignment = style.HorizontalAlignment == GridHorizontalAlignment.Right ? StringAlignment.Far : style.HorizontalAlignment == GridHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            format.LineAlignment = style.VerticalAlignment == GridVerticalAlignment.Top ? StringAlignment.Near : style.VerticalAlignment == GridVerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            using (Font font = style.Font.ToFont(Font))
            using (SolidBrush fore = new SolidBrush(ForeColor))
                g.DrawString(text, font, fore, Rectangle.Inflate(r, -3, 0), format);
        }

        private static bool IsChecked(GridStyleInfo style)
        {
            object v = style.CellValue;
            if (v is bool) return (bool)v;
            return v != null && style.CheckBoxOptions.CheckedValue != null && string.Equals(v.ToString(), style.CheckBoxOptions.CheckedValue, StringComparison.OrdinalIgnoreCase);
        }

        private static string FormatValue(GridStyleInfo style)
        {
            object v = style.CellValue;
            if (v == null || v is DBNull) return string.Empty;
            IFormattable f = v as IFormattable;
            return f != null && !string.IsNullOrEmpty(style.Format) ? f.ToString(style.Format, null) : v.ToString();
        }

        /// <summary>The row and column at a point, or false outside the cells.</summary>
        public bool PointToRowCol(Point pt, out int row, out int col)
        {
            row = col = -1;
            int rows = QueriedRowCount(), cols = QueriedColCount();
            int x = -(hScroll.Visible ? hScroll.Value : 0);
            for (int c = 0; c <= cols; c++) { int w = ColWidths[c]; if (pt.X >= x && pt.X < x + w) { col = c; break; } x += w; }
            int y = Area.Top;
            if (pt.Y >= y && pt.Y < y + RowHeight(0)) row = 0;
            else
            {
                y += RowHeight(0);
                for (int r = FirstRow; r <= rows && y < Area.Bottom; r++) { if (pt.Y >= y && pt.Y < y + RowHeight(r)) { row = r; break; } y += RowHeight(r); }
            }
            return row >= 0 && col >= 0;
        }

        #endregion

        #region Mouse and keyboard

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int row, col;
            if (PointToRowCol(e.Location, out row, out col) && row > 0)
            {
                CurrentCell.RowIndex = row;
                CurrentCell.ColIndex = col;
                if (e.Button == MouseButtons.Left && col > 0)
                {
                    GridStyleInfo style = GetCellStyle(row, col);
                    if (style.CellType == "CheckBox" && !style.ReadOnly)
                    {
                        bool value = !IsChecked(style);
                        // A bool-typed cell saves a bool; otherwise the checked/unchecked text.
                        style.CellValue = style.CellValueType == typeof(bool) || style.CheckBoxOptions.CheckedValue == null ? (object)value :
                            value ? style.CheckBoxOptions.CheckedValue : style.CheckBoxOptions.UncheckedValue;
                        OnSaveCellInfo(new GridSaveCellInfoEventArgs(row, col, style));
                    }
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vScroll.Visible) return;
            vScroll.Value = Math.Max(0, Math.Min(vScroll.Maximum, vScroll.Value - Math.Sign(e.Delta) * 3));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int rows = QueriedRowCount(), page = Math.Max(1, vScroll.LargeChange);
            int row = CurrentCell.RowIndex < 1 ? 1 : CurrentCell.RowIndex;
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.PageUp: row -= page; break;
                case Keys.PageDown: row += page; break;
                default: return;
            }
            row = Math.Max(1, Math.Min(rows, row));
            if (rows == 0) return;
            CurrentCell.RowIndex = row;
            if (CurrentCell.ColIndex < 1) CurrentCell.ColIndex = 1;
            if (vScroll.Visible)
            {
                if (row - 1 < vScroll.Value) vScroll.Value = row - 1;
                else if (row - 1 >= vScroll.Value + vScroll.LargeChange) vScroll.Value = Math.Min(vScroll.Maximum, row - vScroll.LargeChange);
            }
            Invalidate();
        }

        #endregion
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>Imported by the program's code; no member of it is called.</summary>
    public static class GroupingNamespace
    {
    }
}
