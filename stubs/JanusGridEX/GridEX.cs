// Stand-in for Janus GridEX for WinForms (not the vendor's code): an owner-drawn grid that binds a list
// (or a DataTable), shows the columns of its layout, groups rows, shows child rows from a list property,
// checks rows and edits check-box and text cells, raising the events the profiler UI handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;

namespace Janus.Windows.GridEX
{
    public class GridEX : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private readonly ToolTip tip = new ToolTip();
        private readonly List<GridEXRow> topRows = new List<GridEXRow>();
        private readonly List<GridEXRow> shown = new List<GridEXRow>();
        private object dataSource;
        private string dataMember;
        private GridEXLayout layout;
        private int current = -1;
        private Point lastMouse;
        private string tipText;
        private EditBox editor;
        private GridEXCell editedCell;
        private int initCount;

        public GridEX()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
            RootTable = new GridEXTable(this);
            Tables = new GridEXTableCollection(this);
            FocusCellFormatStyle = new GridEXFormatStyle();
            EditorsControlStyle = new GridEXEditorsStyle();
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.Scroll += delegate { Invalidate(); };
            hScroll.Scroll += delegate { Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
        }

        #region Properties

        public GridEXTable RootTable { get; private set; }
        public GridEXTableCollection Tables { get; private set; }
        public GridEXFormatStyle FocusCellFormatStyle { get; private set; }
        public GridEXEditorsStyle EditorsControlStyle { get; private set; }
        public InheritableBoolean AllowEdit { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public int FrozenColumns { get; set; }
        public bool Hierarchical { get; set; }
        /// <summary>The column of the cell last clicked; null after a click outside the cells.</summary>
        public GridEXColumn CurrentColumn { get; private set; }
        public int RowCount { get { return shown.Count; } }

        /// <summary>The table of the current row (the root table when there is none).</summary>
        public GridEXTable CurrentTable
        {
            get
            {
                GridEXRow row = GetRow();
                return row == null ? RootTable : row.Table;
            }
        }

        public GridEXLayout DesignTimeLayout
        {
            get { return layout; }
            set
            {
                layout = value;
                if (layout != null) layout.ApplyTo(this);
                Refetch();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                dataMember = null;
                Refetch();
            }
        }

        private int RowHeight { get { return Font.Height + 6; } }
        private int HeaderHeight { get { return RowHeight; } }

        #endregion

        #region Events

        public event EventHandler SelectionChanged;
        public event EventHandler RecordUpdated;
        public event ColumnActionEventHandler CellValueChanged;
        public event EditingCellEventHandler EditingCell;
        public event ParseEditValueEventHandler ParseEditValue;
        /// <summary>Declared for the designer's handler; this grid deletes no records itself.</summary>
        public event CancelEventHandler DeletingRecords;

        #endregion

        #region Binding and rows

        public void SetDataBinding(object source, string member)
        {
            dataSource = source;
            dataMember = member;
            Refetch();
        }

        /// <summary>Reads the rows again from the data source; the current position is kept when it still exists.</summary>
        public void Refetch()
        {
            if (initCount > 0) return;
            EndEdit(false);
            topRows.Clear();
            IEnumerable items = dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember) as IEnumerable;
            List<object> list = new List<object>();
            if (items != null)
                foreach (object o in items) list.Add(o);
            if (RootTable.Columns.Count == 0 && items != null) CreateColumns(items);
            GridEXColumn group = string.IsNullOrEmpty(RootTable.GroupBy) ? null : RootTable.Columns[RootTable.GroupBy];
            if (group != null)
            {
                SortedDictionary<string, GridEXRow> groups = new SortedDictionary<string, GridEXRow>(StringComparer.CurrentCultureIgnoreCase);
                foreach (object o in list)
                {
                    string value = FormatValue(ReadMember(o, group.DataMember), group);
                    GridEXRow g;
                    if (!groups.TryGetValue(value, out g))
                    {
                        g = new GridEXRow(this, RootTable, RowType.GroupHeader, null, null);
                        g.GroupCaption = group.Caption + ": " + value;
                        groups.Add(value, g);
                    }
                    g.Children.Add(new GridEXRow(this, RootTable, RowType.Record, o, g));
                }
                topRows.AddRange(groups.Values);
            }
            else
            {
                foreach (object o in list)
                {
                    GridEXRow r = new GridEXRow(this, RootTable, RowType.Record, o, null);
                    AddChildRows(r);
                    topRows.Add(r);
                }
            }
            int keep = current;
            RebuildShown();
            current = shown.Count == 0 ? -1 : Math.Max(0, Math.Min(keep, shown.Count - 1));
            LayoutChanged();
            OnSelectionChanged(EventArgs.Empty);
        }

        private void AddChildRows(GridEXRow row)
        {
            if (!Hierarchical) return;
            foreach (GridEXTable child in RootTable.ChildTables)
            {
                IEnumerable items = string.IsNullOrEmpty(child.DataMember) ? null : ReadMember(row.DataRow, child.DataMember) as IEnumerable;
                if (items == null) continue;
                foreach (object o in items) row.Children.Add(new GridEXRow(this, child, RowType.Record, o, row));
            }
        }

        private void CreateColumns(IEnumerable items)
        {
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(items);
            foreach (PropertyDescriptor p in props)
            {
                if (typeof(IList).IsAssignableFrom(p.PropertyType)) continue;
                GridEXColumn c = new GridEXColumn();
                c.Key = p.Name;
                c.Caption = p.Name;
                c.DataMember = p.Name;
                if (p.PropertyType == typeof(bool)) c.ColumnType = ColumnType.CheckBox;
                RootTable.Columns.Add(c);
            }
        }

        private void RebuildShown()
        {
            shown.Clear();
            foreach (GridEXRow r in topRows) AddShown(r);
        }

        private void AddShown(GridEXRow r)
        {
            shown.Add(r);
            if (r.Expanded)
                foreach (GridEXRow c in r.Children) AddShown(c);
        }

        /// <summary>The current row, or null when the grid has none.</summary>
        public GridEXRow GetRow()
        {
            return current >= 0 && current < shown.Count ? shown[current] : null;
        }

        /// <summary>The top-level rows: group rows when the grid is grouped, else the root records.</summary>
        public GridEXRow[] GetRows() { return topRows.ToArray(); }

        public GridEXRow[] GetCheckedRows()
        {
            List<GridEXRow> result = new List<GridEXRow>();
            foreach (GridEXRow r in AllRows(topRows))
                if (r.RowType == RowType.Record && r.IsChecked) result.Add(r);
            return result.ToArray();
        }

        private static IEnumerable<GridEXRow> AllRows(List<GridEXRow> rows)
        {
            foreach (GridEXRow r in rows)
            {
                yield return r;
                foreach (GridEXRow c in AllRows(r.Children)) yield return c;
            }
        }

        public void MoveFirst() { MoveTo(shown.Count > 0 ? 0 : -1); }
        public void MoveNext() { if (current + 1 < shown.Count) MoveTo(current + 1); }

        private void MoveTo(int index)
        {
            if (index == current) return;
            EndEdit(true);
            current = index;
            Invalidate();
            OnSelectionChanged(EventArgs.Empty);
        }

        public override void Refresh()
        {
            LayoutChanged();
            base.Refresh();
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (--initCount == 0) Refetch();
        }

        #endregion

        #region Values

        internal static object ReadMember(object item, string path)
        {
            object o = item;
            foreach (string name in path.Split('.'))
            {
                if (o == null) return null;
                PropertyDescriptor p = TypeDescriptor.GetProperties(o).Find(name, false);
                if (p == null) return null;
                o = p.GetValue(o);
            }
            return o == DBNull.Value ? null : o;
        }

        internal static bool WriteMember(object item, string path, object value)
        {
            int dot = path.LastIndexOf('.');
            object owner = dot < 0 ? item : ReadMember(item, path.Substring(0, dot));
            if (owner == null) return false;
            PropertyDescriptor p = TypeDescriptor.GetProperties(owner).Find(path.Substring(dot + 1), false);
            if (p == null || p.IsReadOnly) return false;
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (value is string && t != typeof(string))
                value = ((string)value).Length == 0 ? null : TypeDescriptor.GetConverter(t).ConvertFromString((string)value);
            p.SetValue(owner, value);
            return true;
        }

        internal static string FormatValue(object value, GridEXColumn column)
        {
            if (value == null) return string.Empty;
            IFormattable f = value as IFormattable;
            if (f != null && !string.IsNullOrEmpty(column.FormatString)) return f.ToString(column.FormatString, null);
            return value.ToString();
        }

        private bool CanEdit(GridEXRow row, GridEXColumn column)
        {
            if (row == null || row.RowType != RowType.Record || AllowEdit == InheritableBoolean.False) return false;
            if (column.ActAsSelector) return true;
            return column.EditType != EditType.NoEdit;
        }

        /// <summary>A check-box edit: EditingCell (cancellable), the new value, CellValueChanged, ParseEditValue, RecordUpdated.</summary>
        private void ToggleCheck(GridEXRow row, GridEXColumn column)
        {
            object old = row.GetValue(column);
            EditingCellEventArgs ea = new EditingCellEventArgs(column, old);
            if (EditingCell != null) EditingCell(this, ea);
            if (ea.Cancel) return;
            bool value = !(old is bool && (bool)old);
            CommitValue(row, column, value);
        }

        private void CommitValue(GridEXRow row, GridEXColumn column, object value)
        {
            row.SetValue(column, value);
            if (CellValueChanged != null) CellValueChanged(this, new ColumnActionEventArgs(column));
            ParseEditValueEventArgs pa = new ParseEditValueEventArgs(value, row, column);
            if (ParseEditValue != null) ParseEditValue(this, pa);
            if (!Equals(pa.Value, value)) row.SetValue(column, pa.Value);
            if (RecordUpdated != null) RecordUpdated(this, EventArgs.Empty);
            Invalidate();
        }

        private void BeginEdit(GridEXRow row, GridEXColumn column, Rectangle bounds)
        {
            EditingCellEventArgs ea = new EditingCellEventArgs(column, row.GetValue(column));
            if (EditingCell != null) EditingCell(this, ea);
            if (ea.Cancel) return;
            if (editor == null)
            {
                editor = new EditBox();
                editor.KeyDown += delegate(object s, KeyEventArgs k)
                {
                    if (k.KeyCode == Keys.Enter) EndEdit(true);
                    else if (k.KeyCode == Keys.Escape) EndEdit(false);
                };
                editor.LostFocus += delegate { EndEdit(true); };
                Controls.Add(editor);
            }
            editedCell = row.CellOf(column);
            editor.Text = editedCell.Text;
            editor.Bounds = bounds;
            editor.Visible = true;
            editor.Focus();
        }

        private void EndEdit(bool save)
        {
            if (editedCell == null) return;
            GridEXCell cell = editedCell;
            editedCell = null;
            editor.Visible = false;
            if (save && editor.Text != cell.Text) CommitValue(cell.Row, cell.Column, editor.Text);
        }

        #endregion

        #region Layout and painting

        internal void LayoutChanged()
        {
            if (initCount > 0) return;
            int height = shown.Count * RowHeight;
            int width = 0;
            foreach (GridEXRow r in shown) width = Math.Max(width, RowWidth(r));
            width = Math.Max(width, TableWidth(RootTable));
            Rectangle area = ClientRectangle;
            vScroll.Visible = height > area.Height - HeaderHeight - hScroll.Height;
            vScroll.Maximum = Math.Max(0, height);
            vScroll.LargeChange = Math.Max(1, area.Height - HeaderHeight);
            vScroll.SmallChange = RowHeight;
            hScroll.Visible = width > area.Width - vScroll.Width;
            hScroll.Maximum = Math.Max(0, width);
            hScroll.LargeChange = Math.Max(1, area.Width);
            Invalidate();
        }

        private static int TableWidth(GridEXTable t)
        {
            int w = 0;
            foreach (GridEXColumn c in t.Columns)
                if (c.Visible) w += c.Width;
            return w;
        }

        private static int RowWidth(GridEXRow r) { return r.Level * Indent + TableWidth(r.Table); }

        private int ScrollX { get { return hScroll.Visible ? hScroll.Value : 0; } }
        private int ScrollY { get { return vScroll.Visible ? vScroll.Value : 0; } }

        private Rectangle RowBounds(int index)
        {
            return new Rectangle(-ScrollX, HeaderHeight + index * RowHeight - ScrollY, Math.Max(ClientSize.Width, RowWidth(shown[index])) + ScrollX, RowHeight);
        }

        private IEnumerable<KeyValuePair<GridEXColumn, Rectangle>> CellBounds(GridEXTable table, int x, int y)
        {
            foreach (GridEXColumn c in table.Columns)
            {
                if (!c.Visible) continue;
                yield return new KeyValuePair<GridEXColumn, Rectangle>(c, new Rectangle(x, y, c.Width, RowHeight));
                x += c.Width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (initCount > 0) return;
            Graphics g = e.Graphics;
            int dataBottom = ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0);
            g.SetClip(new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, dataBottom - HeaderHeight)));
            for (int i = 0; i < shown.Count; i++)
            {
                Rectangle r = RowBounds(i);
                if (r.Bottom < HeaderHeight) continue;
                if (r.Top > dataBottom) break;
                PaintRow(g, shown[i], r, i == current);
            }
            g.ResetClip();
            Rectangle header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            g.FillRectangle(SystemBrushes.Control, header);
            foreach (KeyValuePair<GridEXColumn, Rectangle> cb in CellBounds(RootTable, -ScrollX, 0))
            {
                ControlPaint.DrawBorder3D(g, cb.Value, Border3DStyle.RaisedInner);
                TextRenderer.DrawText(g, cb.Key.Caption, Font, Rectangle.Inflate(cb.Value, -3, 0), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void PaintRow(Graphics g, GridEXRow row, Rectangle r, bool isCurrent)
        {
            int x = r.X + row.Level * Indent;
            if (row.RowType == RowType.GroupHeader)
            {
                g.FillRectangle(SystemBrushes.ControlLight, r);
                string text = (row.Expanded ? "[-] " : "[+] ") + row.GroupCaption + " (" + row.Children.Count + ")";
                TextRenderer.DrawText(g, text, new Font(Font, FontStyle.Bold), new Rectangle(x + 2, r.Y, r.Width, r.Height), isCurrent ? SystemColors.HotTrack : ForeColor, TextFormatFlags.VerticalCenter);
                return;
            }
            Color back = isCurrent && !FocusCellFormatStyle.BackColor.IsEmpty ? FocusCellFormatStyle.BackColor : BackColor;
            Color fore = isCurrent && !FocusCellFormatStyle.ForeColor.IsEmpty ? FocusCellFormatStyle.ForeColor : ForeColor;
            if (row.Children.Count > 0)
                TextRenderer.DrawText(g, row.Expanded ? "-" : "+", Font, new Rectangle(x - Indent, r.Y, Indent, r.Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            foreach (KeyValuePair<GridEXColumn, Rectangle> cb in CellBounds(row.Table, x, r.Y))
            {
                GridEXCell cell = row.CellOf(cb.Key);
                Rectangle b = cb.Value;
                Color cellBack = back;
                if (!isCurrent && cell.FormatStyle != null && !cell.FormatStyle.BackColor.IsEmpty) cellBack = cell.FormatStyle.BackColor;
                using (SolidBrush brush = new SolidBrush(cellBack)) g.FillRectangle(brush, b);
                if (cb.Key.IsCheck)
                {
                    object v = cell.Value;
                    Rectangle box = new Rectangle(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13);
                    ControlPaint.DrawCheckBox(g, box, (v is bool && (bool)v ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                }
                else if (cb.Key.ColumnType == ColumnType.Button)
                {
                    Rectangle btn = Rectangle.Inflate(b, -2, -2);
                    ControlPaint.DrawButton(g, btn, ButtonState.Normal);
                    if (cb.Key.ButtonImage != null) g.DrawImage(cb.Key.ButtonImage, btn.X + 2, btn.Y + (btn.Height - 16) / 2, 16, 16);
                    TextRenderer.DrawText(g, cb.Key.ButtonText ?? cb.Key.Caption, Font, btn, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                else
                {
                    TextRenderer.DrawText(g, cell.Text.Replace("\r", " ").Replace("\n", " "), Font, Rectangle.Inflate(b, -3, 0), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                }
                using (Pen pen = new Pen(Color.Gainsboro)) g.DrawRectangle(pen, b.X, b.Y, b.Width - 1, b.Height - 1);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChanged();
        }

        #endregion

        #region Mouse and keys

        /// <summary>What lies under the last point the mouse was at.</summary>
        public GridArea HitTest() { return HitTest(lastMouse.X, lastMouse.Y); }

        public GridArea HitTest(int x, int y)
        {
            GridEXRow row;
            GridEXColumn column;
            Rectangle bounds;
            return Hit(x, y, out row, out column, out bounds);
        }

        private GridArea Hit(int x, int y, out GridEXRow row, out GridEXColumn column, out Rectangle bounds)
        {
            row = null;
            column = null;
            bounds = Rectangle.Empty;
            if (y < HeaderHeight) return x < TableWidth(RootTable) - ScrollX ? GridArea.ColumnHeader : GridArea.NoWhere;
            int index = (y - HeaderHeight + ScrollY) / RowHeight;
            if (index < 0 || index >= shown.Count) return GridArea.NoWhere;
            row = shown[index];
            if (row.RowType == RowType.GroupHeader) return GridArea.GroupRow;
            Rectangle r = RowBounds(index);
            foreach (KeyValuePair<GridEXColumn, Rectangle> cb in CellBounds(row.Table, r.X + row.Level * Indent, r.Y))
            {
                if (cb.Value.Contains(x, y))
                {
                    column = cb.Key;
                    bounds = cb.Value;
                    return GridArea.Cell;
                }
            }
            return GridArea.NoWhere;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            lastMouse = e.Location;
            GridEXRow row;
            GridEXColumn column;
            Rectangle bounds;
            GridArea area = Hit(e.X, e.Y, out row, out column, out bounds);
            bool wasCurrent = row != null && row == GetRow();
            CurrentColumn = column;
            if (row != null) MoveTo(shown.IndexOf(row));
            if (e.Button == MouseButtons.Left)
            {
                if (area == GridArea.GroupRow || (row != null && row.Children.Count > 0 && e.X < row.Level * Indent - ScrollX + Indent && column == null))
                {
                    row.Expanded = !row.Expanded;
                    RebuildShown();
                    current = shown.IndexOf(row);
                    LayoutChanged();
                }
                else if (area == GridArea.Cell && CanEdit(row, column))
                {
                    if (column.IsCheck) ToggleCheck(row, column);
                    else if (column.EditType == EditType.TextBox && wasCurrent) BeginEdit(row, column, bounds);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            lastMouse = e.Location;
            GridEXRow row;
            GridEXColumn column;
            Rectangle bounds;
            string text = null;
            if (Hit(e.X, e.Y, out row, out column, out bounds) == GridArea.Cell)
            {
                text = row.CellOf(column).ToolTipText;
                if (string.IsNullOrEmpty(text) && column.CellToolTip == CellToolTip.ControlText) text = column.CellToolTipText;
            }
            if (text != tipText)
            {
                tipText = text;
                tip.SetToolTip(this, text);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vScroll.Visible) return;
            int v = vScroll.Value - Math.Sign(e.Delta) * RowHeight * 3;
            vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(v, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1)));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Down) MoveNext();
            else if (e.KeyCode == Keys.Up && current > 0) MoveTo(current - 1);
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null) SelectionChanged(this, e);
        }

        #endregion
    }
}
