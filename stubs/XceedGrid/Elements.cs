// Stand-in for the Xceed Grid library (not the vendor's code): grid elements, rows, cells and
// columns, written from what the Data Compare code calls. See GridControl.cs for the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public enum HorizontalAlignment { Left, Center, Right }
    public enum VerticalAlignment { Center = 1 }
    public enum AutoHeightMode { None }
    public enum AutoWidthMode { AllContent = 1 }

    /// <summary>Holds the key the caller sets; the stand-in asks for none.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public class GridPaintEventArgs : EventArgs
    {
        public GridPaintEventArgs(Graphics graphics, Rectangle displayRectangle)
        {
            Graphics = graphics;
            DisplayRectangle = displayRectangle;
            ClientRectangle = new Rectangle(Point.Empty, displayRectangle.Size);
        }
        public Graphics Graphics { get; private set; }
        /// <summary>The element's rectangle in grid coordinates.</summary>
        public Rectangle DisplayRectangle { get; private set; }
        /// <summary>The element's rectangle in its own coordinates.</summary>
        public Rectangle ClientRectangle { get; private set; }
    }

    public class Borders
    {
        public static readonly Borders Empty = new Borders(0);
        public static readonly Borders Default = new Borders(1);
        public Borders(int width) { Width = width; }
        public int Width { get; private set; }
    }

    public class GridElement
    {
        public object Tag { get; set; }
        public GridControl GridControl { get; internal set; }

        public virtual void Invalidate()
        {
            if (GridControl != null)
                GridControl.Invalidate();
        }
    }

    public class VisualGridElement : GridElement
    {
        private Font font;
        private bool? canBeCurrent;
        internal VisualGridElement source;

        public VisualGridElement()
        {
            Visible = true;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool Visible { get; set; }
        public Rectangle DisplayRectangle { get; internal set; }

        public virtual Font Font
        {
            get { return font ?? InheritedFont; }
            set { font = value; }
        }

        internal virtual Font InheritedFont { get { return GridControl != null ? GridControl.Font : Control.DefaultFont; } }

        public bool CanBeCurrent
        {
            get { return canBeCurrent ?? DefaultCanBeCurrent; }
            set { canBeCurrent = value; }
        }

        protected virtual bool DefaultCanBeCurrent { get { return true; } }

        /// <summary>Converts a rectangle of this element's own coordinates to screen coordinates.</summary>
        public Rectangle RectangleToScreen(Rectangle rectangle)
        {
            rectangle.Offset(DisplayRectangle.Location);
            return GridControl != null ? GridControl.RectangleToScreen(rectangle) : rectangle;
        }

        // Handlers added to a template element (a row or cell of DataRowTemplate) also hear the
        // events of the elements made from it, with that element as sender.
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event MouseEventHandler MouseDown;

        protected virtual void OnClick(EventArgs e) { Fire(el => el.Click, e); }
        protected virtual void OnDoubleClick(EventArgs e) { Fire(el => el.DoubleClick, e); }
        protected virtual void OnMouseEnter(EventArgs e) { Fire(el => el.MouseEnter, e); }
        protected virtual void OnMouseLeave(EventArgs e) { Fire(el => el.MouseLeave, e); }
        protected virtual void OnMouseDown(MouseEventArgs e)
        {
            for (VisualGridElement el = this; el != null; el = el.source)
                if (el.MouseDown != null)
                    el.MouseDown(this, e);
        }

        private void Fire(Func<VisualGridElement, EventHandler> handler, EventArgs e)
        {
            for (VisualGridElement el = this; el != null; el = el.source)
            {
                EventHandler h = handler(el);
                if (h != null)
                    h(this, e);
            }
        }

        internal void RaiseClick() { OnClick(EventArgs.Empty); }
        internal void RaiseDoubleClick() { OnDoubleClick(EventArgs.Empty); }
        internal void RaiseMouseEnter() { OnMouseEnter(EventArgs.Empty); }
        internal void RaiseMouseLeave() { OnMouseLeave(EventArgs.Empty); }
        internal void RaiseMouseDown(MouseEventArgs e) { OnMouseDown(e); }
    }

    public class VisualGridElementStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public GradientMap GradientMap { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }
        public Color InactiveSelectionBackColor { get; set; }
        public Color InactiveSelectionForeColor { get; set; }
        public Color GridLineColor { get; set; }
        public Color CellBackColor { get; set; }
        public Color CellForeColor { get; set; }
        public Font CellFont { get; set; }
    }

    public class GradientStop
    {
        public GradientStop(double offset, Color color) { Offset = offset; Color = color; }
        public double Offset { get; private set; }
        public Color Color { get; private set; }
    }

    public class GradientMap
    {
        public GradientMap() { GradientStops = new List<GradientStop>(); }
        public List<GradientStop> GradientStops { get; private set; }

        /// <summary>Fills the rectangle top to bottom through the stops.</summary>
        internal void Fill(Graphics g, Rectangle r)
        {
            if (GradientStops.Count == 0 || r.Height <= 0 || r.Width <= 0)
                return;
            for (int i = 0; i < GradientStops.Count; i++)
            {
                GradientStop a = GradientStops[i], b = GradientStops[Math.Min(i + 1, GradientStops.Count - 1)];
                int y0 = r.Top + (int)(a.Offset * r.Height), y1 = r.Top + (int)(b.Offset * r.Height);
                if (i == GradientStops.Count - 1) y1 = r.Bottom;
                if (y1 <= y0) continue;
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new Rectangle(r.Left, y0, r.Width, y1 - y0 + 1), a.Color, b.Color, 90f))
                    g.FillRectangle(brush, r.Left, y0, r.Width, y1 - y0);
            }
        }
    }

    public class StyleSheet
    {
        public StyleSheet()
        {
            Grid = new VisualGridElementStyle(); FixedHeader = new VisualGridElementStyle(); FixedFooter = new VisualGridElementStyle();
            GridHeader = new VisualGridElementStyle(); GridFooter = new VisualGridElementStyle(); ColumnManagerRow = new VisualGridElementStyle();
            RowSelectorPane = new VisualGridElementStyle(); GroupByRow = new VisualGridElementStyle(); GroupMargin = new VisualGridElementStyle();
            GroupManagerRow = new VisualGridElementStyle(); DataRows = new List<VisualGridElementStyle>();
        }

        public VisualGridElementStyle Grid { get; private set; }
        public VisualGridElementStyle FixedHeader { get; private set; }
        public VisualGridElementStyle FixedFooter { get; private set; }
        public VisualGridElementStyle GridHeader { get; private set; }
        public VisualGridElementStyle GridFooter { get; private set; }
        public VisualGridElementStyle ColumnManagerRow { get; private set; }
        public VisualGridElementStyle RowSelectorPane { get; private set; }
        public VisualGridElementStyle GroupByRow { get; private set; }
        public VisualGridElementStyle GroupMargin { get; private set; }
        public VisualGridElementStyle GroupManagerRow { get; private set; }
        public List<VisualGridElementStyle> DataRows { get; private set; }

        public static StyleSheet Default { get { return Make(SystemColors.Control, SystemColors.Window); } }
        public static StyleSheet Office2007Blue { get { return Make(Color.FromArgb(191, 219, 255), Color.White); } }
        public static StyleSheet Office2007Gray { get { return Make(Color.FromArgb(220, 220, 220), Color.White); } }

        private static StyleSheet Make(Color header, Color rows)
        {
            StyleSheet s = new StyleSheet();
            s.Grid.BackColor = rows; s.Grid.ForeColor = Color.Black; s.Grid.Font = Control.DefaultFont;
            s.Grid.SelectionBackColor = SystemColors.Highlight; s.Grid.SelectionForeColor = SystemColors.HighlightText;
            s.Grid.GridLineColor = Color.LightGray;
            s.ColumnManagerRow.BackColor = header; s.RowSelectorPane.BackColor = header;
            return s;
        }
    }

    /// <summary>Base of the cell editors a column may name.</summary>
    public class CellEditorManager
    {
    }

    public class ReportStyle
    {
        public ReportStyle() { Visible = true; }
        public bool Visible { get; set; }
    }

    public class RowSelector : VisualGridElement
    {
    }

    public class RowSelectorPane : VisualGridElement
    {
        public RowSelectorPane() { Width = 14; }
        public int Width { get; set; }
    }

    public class FixedColumnSplitter : VisualGridElement
    {
    }

    public class Column : VisualGridElement
    {
        private string title;

        public Column(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType;
            Width = 80;
            MinWidth = 5;
            MaxWidth = int.MaxValue;
            CanBeSorted = true;
            ReportStyle = new ReportStyle();
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Center;
        }

        public string FieldName { get; private set; }
        public Type DataType { get; set; }
        public string Title { get { return title ?? FieldName; } set { title = value; } }
        private int width;
        public int Width { get { return width; } set { width = Math.Max(MinWidth, Math.Min(MaxWidth == 0 ? int.MaxValue : MaxWidth, value)); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool Fixed { get; set; }
        public bool CanBeSorted { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public ReportStyle ReportStyle { get; private set; }
        public CellEditorManager CellEditorManager { get; set; }
        public int Index { get { return GridControl == null ? -1 : GridControl.Columns.IndexOf(this); } }
        internal PropertyDescriptor Property { get; set; }
        internal ListSortDirection? SortDirection { get; set; }

        /// <summary>The width that shows the title and every cell's text.</summary>
        public int GetFittedWidth()
        {
            int best = 20;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Font f = GridControl != null ? GridControl.Font : Control.DefaultFont;
                best = Math.Max(best, (int)g.MeasureString(Title ?? "", new Font(f, FontStyle.Bold)).Width + 12);
                if (GridControl != null)
                    foreach (DataRow row in GridControl.DataRows)
                    {
                        Cell c = row.Cells[FieldName];
                        if (c != null)
                            best = Math.Max(best, c.GetFittedDisplayWidth(AutoWidthMode.AllContent, g, false) + 6);
                    }
            }
            return best;
        }

        internal Column CloneColumn()
        {
            Column c = new Column(FieldName, DataType);
            c.title = title; c.MinWidth = MinWidth; c.MaxWidth = MaxWidth; c.Width = Width; c.ReadOnly = true;
            c.HorizontalAlignment = HorizontalAlignment; c.Visible = Visible; c.ReportStyle.Visible = ReportStyle.Visible;
            c.BackColor = BackColor; c.ForeColor = ForeColor;
            return c;
        }
    }

    public class ColumnList : IEnumerable<Column>
    {
        private readonly List<Column> items = new List<Column>();
        private readonly GridControl grid;

        internal ColumnList(GridControl grid) { this.grid = grid; }

        public int Count { get { return items.Count; } }
        public Column this[int index] { get { return items[index]; } }
        public Column this[string fieldName]
        {
            get { return items.Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(Column column) { Insert(items.Count, column); }

        public void Insert(int index, Column column)
        {
            column.GridControl = grid;
            items.Insert(Math.Min(index, items.Count), column);
            grid.OnColumnAdded(column);
        }

        public void Remove(Column column)
        {
            if (column != null && items.Remove(column))
                grid.OnColumnRemoved(column);
        }

        public int IndexOf(Column column) { return items.IndexOf(column); }
        internal void ClearInternal() { items.Clear(); }
        public IEnumerator<Column> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Cell : VisualGridElement
    {
        private object value;

        protected Cell() { }

        protected Cell(Cell template)
        {
            source = template;
            ParentColumn = template.ParentColumn;
            ReadOnly = template.ReadOnly;
            Visible = template.Visible;
            BackColor = template.BackColor;
            ForeColor = template.ForeColor;
        }

        protected Cell(Column parentColumn) { ParentColumn = parentColumn; }

        public Column ParentColumn { get; internal set; }
        public CellRow ParentRow { get; internal set; }
        public bool ReadOnly { get; set; }

        /// <summary>A cell of a bound row reads and writes the item's property.</summary>
        public object Value
        {
            get
            {
                DataRow row = ParentRow as DataRow;
                if (row != null && row.DataItem != null && ParentColumn != null && ParentColumn.Property != null)
                    return ParentColumn.Property.GetValue(row.DataItem);
                return value;
            }
            set
            {
                DataRow row = ParentRow as DataRow;
                if (row != null && row.DataItem != null && ParentColumn != null && ParentColumn.Property != null)
                {
                    if (!ParentColumn.Property.IsReadOnly)
                        ParentColumn.Property.SetValue(row.DataItem, value);
                }
                else
                    this.value = value;
                Invalidate();
            }
        }

        internal override Font InheritedFont { get { return ParentRow != null ? ParentRow.Font : base.InheritedFont; } }

        public virtual Borders Borders { get { return Borders.Default; } }

        protected internal virtual Cell CreateInstance() { return new Cell(this); }

        internal string GetDisplayText()
        {
            object v = Value;
            return v == null || v is DBNull ? string.Empty : v.ToString();
        }

        protected internal virtual void PaintBackground(GridPaintEventArgs e)
        {
            if (!BackColor.IsEmpty)
                using (SolidBrush b = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(b, e.DisplayRectangle);
            else if (ParentColumn != null && !ParentColumn.BackColor.IsEmpty)
                using (SolidBrush b = new SolidBrush(ParentColumn.BackColor))
                    e.Graphics.FillRectangle(b, e.DisplayRectangle);
        }

        protected internal virtual void PaintForeground(GridPaintEventArgs e)
        {
            Rectangle r = e.DisplayRectangle;
            if (Value is bool)
            {
                int size = Math.Min(13, r.Height - 2);
                Rectangle box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
                ControlPaint.DrawCheckBox(e.Graphics, box, (bool)Value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            HorizontalAlignment h = ParentColumn != null ? ParentColumn.HorizontalAlignment : HorizontalAlignment.Left;
            format.Alignment = h == HorizontalAlignment.Right ? StringAlignment.Far : h == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            Color fore = ForeColor.IsEmpty ? (ParentRow != null && ParentRow.IsSelected && GridControl != null ? GridControl.SelectionForeColor : ParentRow != null && !ParentRow.ForeColor.IsEmpty ? ParentRow.ForeColor : GridControl != null ? GridControl.ForeColor : Color.Black) : ForeColor;
            r.Inflate(-2, 0);
            using (SolidBrush brush = new SolidBrush(fore))
                e.Graphics.DrawString(GetDisplayText(), Font, brush, r, format);
        }

        protected internal virtual int GetFittedDisplayHeight(AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing)
        {
            return (int)Math.Ceiling(Font.GetHeight(graphics)) + 4;
        }

        protected internal virtual int GetFittedDisplayWidth(AutoWidthMode mode, Graphics graphics, bool printing)
        {
            return (int)Math.Ceiling(graphics.MeasureString(GetDisplayText(), Font).Width) + 4;
        }

        public override void Invalidate()
        {
            if (GridControl != null)
                GridControl.Invalidate();
        }
    }

    public class DataCell : Cell
    {
        public DataCell() { }
        public DataCell(DataCell template) : base(template) { }
        public DataCell(Column parentColumn) : base(parentColumn) { }
        protected internal override Cell CreateInstance() { return new DataCell(this); }
    }

    public class CellList : IEnumerable<Cell>
    {
        private readonly List<Cell> items = new List<Cell>();

        public int Count { get { return items.Count; } }
        public Cell this[int index] { get { return items[index]; } }
        public Cell this[string fieldName]
        {
            get { return items.Find(c => c.ParentColumn != null && string.Equals(c.ParentColumn.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        }
        public Cell this[Column column] { get { return items.Find(c => c.ParentColumn == column); } }

        internal void Add(Cell cell) { items.Add(cell); }
        internal void Remove(Cell cell) { items.Remove(cell); }
        internal void Clear() { items.Clear(); }
        public IEnumerator<Cell> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public abstract class Row : VisualGridElement
    {
        protected Row() { }

        protected Row(Row template)
        {
            source = template;
            BackColor = template.BackColor;
            ForeColor = template.ForeColor;
        }

        protected internal abstract Row CreateInstance();

        public int Height { get; set; }
        public bool IsCurrent { get { return GridControl != null && GridControl.CurrentRow == this; } }

        public bool IsSelected
        {
            get { return GridControl != null && GridControl.SelectedRows.Contains(this); }
            set
            {
                if (GridControl == null) return;
                if (value && !IsSelected) GridControl.SelectedRows.Add(this);
                else if (!value) GridControl.SelectedRows.Remove(this);
            }
        }

        public void BringIntoView()
        {
            if (GridControl != null)
                GridControl.BringRowIntoView(this);
        }
    }

    public class CellRow : Row
    {
        protected CellRow() { Cells = new CellList(); }

        protected CellRow(CellRow template) : base(template)
        {
            Cells = new CellList();
            foreach (Cell cell in template.Cells)
                AttachCell(cell.CreateInstance());
        }

        public CellList Cells { get; private set; }
        public bool IsBeingEdited { get; private set; }

        protected internal virtual Cell CreateCell(Column parentColumn) { return new DataCell(parentColumn); }

        protected internal override Row CreateInstance() { return new CellRow(this); }

        internal void AttachCell(Cell cell)
        {
            cell.ParentRow = this;
            cell.GridControl = GridControl;
            Cells.Add(cell);
        }

        internal void SetGrid(GridControl grid)
        {
            GridControl = grid;
            foreach (Cell c in Cells)
                c.GridControl = grid;
        }

        internal void BeginEdit() { IsBeingEdited = true; }

        public void EndEdit()
        {
            IsBeingEdited = false;
            Invalidate();
        }

    }

    public class DataRow : CellRow
    {
        public DataRow() { }
        public DataRow(RowSelector rowSelector) { }
        protected DataRow(DataRow template) : base(template) { AutoHeightMode = template.AutoHeightMode; }

        public AutoHeightMode AutoHeightMode { get; set; }
        /// <summary>The bound item when the grid has a DataSource.</summary>
        internal object DataItem { get; set; }

        protected internal override Row CreateInstance() { return new DataRow(this); }
    }

    public class ColumnManagerRow : Row
    {
        public ColumnManagerRow() { AllowSort = true; }
        protected ColumnManagerRow(ColumnManagerRow template) : base(template) { AllowSort = template.AllowSort; }
        public bool AllowSort { get; set; }
        protected internal override Row CreateInstance() { return new ColumnManagerRow(this); }
    }
}
