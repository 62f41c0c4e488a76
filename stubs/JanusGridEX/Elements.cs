// Stand-in for Janus GridEX for WinForms (not the vendor's code): tables, columns, rows, cells, the
// layout and the event arguments, written from what the profiler UI calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace Janus.Windows.Common.Layouts
{
    /// <summary>An object (an image) that a layout names by its path, e.g. "...Column6.ButtonImage".</summary>
    public class JanusLayoutReference
    {
        public JanusLayoutReference(string path, object value)
        {
            Path = path;
            Value = value;
        }

        public string Path { get; private set; }
        public object Value { get; private set; }
    }
}

namespace Janus.Windows.GridEX
{
    using Janus.Windows.Common.Layouts;

    public enum SelectionMode { SingleSelection, MultipleSelection }
    public enum ButtonAppearance { Default, Regular }
    public enum GridArea { NoWhere, Cell, ColumnHeader, GroupRow }
    public enum InheritableBoolean { Default, True, False }
    public enum ColumnType { Text, CheckBox, Button }
    public enum EditType { NoEdit, TextBox, CheckBox }
    public enum CellToolTip { Default, ControlText }
    public enum RowType { Record, GroupHeader }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
    public delegate void EditingCellEventHandler(object sender, EditingCellEventArgs e);
    public delegate void ParseEditValueEventHandler(object sender, ParseEditValueEventArgs e);

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; private set; }
    }

    public class EditingCellEventArgs : CancelEventArgs
    {
        public EditingCellEventArgs(GridEXColumn column, object value) { Column = column; Value = value; }
        public GridEXColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public class ParseEditValueEventArgs : EventArgs
    {
        public ParseEditValueEventArgs(object value, GridEXRow row, GridEXColumn column) { Value = value; Row = row; Column = column; }
        public object Value { get; set; }
        public GridEXRow Row { get; private set; }
        public GridEXColumn Column { get; private set; }
    }

    /// <summary>Colours a cell or the focused row is painted with; empty colours leave the default.</summary>
    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class GridEXEditorsStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    public class GridEXColumn
    {
        public GridEXColumn()
        {
            Visible = true;
            Width = 100;
            Caption = string.Empty;
            Key = string.Empty;
            EditType = EditType.NoEdit;
        }

        public string Key { get; set; }
        public string Caption { get; set; }
        /// <summary>Property (dotted path allowed) of the row's object; empty for an unbound column.</summary>
        public string DataMember { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
        public bool AllowDrag { get; set; }
        public ColumnType ColumnType { get; set; }
        public EditType EditType { get; set; }
        public CellToolTip CellToolTip { get; set; }
        public string CellToolTipText { get; set; }
        /// <summary>The column's check box is the row's check (GridEXRow.IsChecked).</summary>
        public bool ActAsSelector { get; set; }
        public string ButtonText { get; set; }
        public Image ButtonImage { get; set; }
        public string FormatString { get; set; }
        public GridEXTable Table { get; internal set; }

        public int Index { get { return Table == null ? -1 : Table.Columns.IndexOf(this); } }

        internal bool IsCheck { get { return ActAsSelector || ColumnType == ColumnType.CheckBox; } }
    }

    public class GridEXColumnCollection : IEnumerable
    {
        private readonly List<GridEXColumn> list = new List<GridEXColumn>();
        private readonly GridEXTable table;

        internal GridEXColumnCollection(GridEXTable table) { this.table = table; }

        public int Count { get { return list.Count; } }
        public GridEXColumn this[int index] { get { return list[index]; } }

        public GridEXColumn this[string key]
        {
            get
            {
                foreach (GridEXColumn c in list)
                    if (c.Key == key) return c;
                return null;
            }
        }

        public GridEXColumn Add(GridEXColumn column)
        {
            column.Table = table;
            list.Add(column);
            table.Changed();
            return column;
        }

        public void RemoveAt(int index)
        {
            list[index].Table = null;
            list.RemoveAt(index);
            table.Changed();
        }

        public void Clear()
        {
            list.Clear();
            table.Changed();
        }

        public int IndexOf(GridEXColumn column) { return list.IndexOf(column); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A level of the grid: the root table, or a child table whose rows come from a list property.</summary>
    public class GridEXTable
    {
        private readonly GridEX grid;

        internal GridEXTable(GridEX grid)
        {
            this.grid = grid;
            Columns = new GridEXColumnCollection(this);
            ChildTables = new List<GridEXTable>();
            Key = string.Empty;
        }

        public GridEXColumnCollection Columns { get; private set; }
        public string Key { get; set; }
        private string dataMember;

        /// <summary>For a child table, the list property of the parent row's object that holds its rows; setting it reads the rows again.</summary>
        public string DataMember
        {
            get { return dataMember; }
            set
            {
                dataMember = value;
                if (grid != null && grid.RootTable != null && grid.RootTable != this) grid.Refetch();
            }
        }
        /// <summary>Key of the column whose values group the rows; empty for no grouping.</summary>
        public string GroupBy { get; set; }
        internal List<GridEXTable> ChildTables { get; private set; }

        internal GridEXColumn SelectorColumn
        {
            get
            {
                foreach (GridEXColumn c in Columns)
                    if (c.ActAsSelector) return c;
                return null;
            }
        }

        internal void Changed() { if (grid != null) grid.LayoutChanged(); }
    }

    public class GridEXTableCollection
    {
        private readonly GridEX grid;
        internal GridEXTableCollection(GridEX grid) { this.grid = grid; }

        /// <summary>The root table or a child table by its key.</summary>
        public GridEXTable this[string key]
        {
            get
            {
                if (grid.RootTable.Key == key) return grid.RootTable;
                foreach (GridEXTable t in grid.RootTable.ChildTables)
                    if (t.Key == key) return t;
                return null;
            }
        }
    }

    public class GridEXCell
    {
        private readonly GridEXRow row;

        internal GridEXCell(GridEXRow row, GridEXColumn column)
        {
            this.row = row;
            Column = column;
        }

        public GridEXColumn Column { get; private set; }
        public GridEXRow Row { get { return row; } }
        public string ToolTipText { get; set; }
        public GridEXFormatStyle FormatStyle { get; set; }

        public object Value
        {
            get { return row.GetValue(Column); }
            set { row.SetValue(Column, value); }
        }

        public string Text { get { return GridEX.FormatValue(Value, Column); } }
    }

    public class GridEXCellCollection : IEnumerable
    {
        private readonly GridEXRow row;
        internal GridEXCellCollection(GridEXRow row) { this.row = row; }

        public int Count { get { return row.Table.Columns.Count; } }
        public GridEXCell this[int index] { get { return row.CellOf(row.Table.Columns[index]); } }

        public GridEXCell this[string key]
        {
            get
            {
                GridEXColumn c = row.Table.Columns[key];
                if (c == null) throw new ArgumentException("No column with key " + key);
                return row.CellOf(c);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<GridEXCell> cells = new List<GridEXCell>();
            foreach (GridEXColumn c in row.Table.Columns) cells.Add(row.CellOf(c));
            return cells.GetEnumerator();
        }
    }

    public class GridEXRow
    {
        private readonly GridEX grid;
        private readonly Dictionary<GridEXColumn, object> unbound = new Dictionary<GridEXColumn, object>();
        private readonly Dictionary<GridEXColumn, GridEXCell> cells = new Dictionary<GridEXColumn, GridEXCell>();
        private bool isChecked;

        internal GridEXRow(GridEX grid, GridEXTable table, RowType type, object dataRow, GridEXRow parent)
        {
            this.grid = grid;
            Table = table;
            RowType = type;
            DataRow = dataRow;
            Parent = parent;
            Children = new List<GridEXRow>();
            Expanded = true;
        }

        public object DataRow { get; private set; }
        public GridEXRow Parent { get; private set; }
        public RowType RowType { get; private set; }
        public GridEXTable Table { get; private set; }
        public GridEXCellCollection Cells { get { return new GridEXCellCollection(this); } }
        internal List<GridEXRow> Children { get; private set; }
        internal string GroupCaption { get; set; }
        internal bool Expanded { get; set; }
        internal int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }

        public GridEXRow[] GetChildRows() { return Children.ToArray(); }

        /// <summary>The row's check: the value of its table's selector column when it has one.</summary>
        public bool IsChecked
        {
            get
            {
                GridEXColumn selector = Table.SelectorColumn;
                if (selector == null || RowType != RowType.Record) return isChecked;
                object v = GetValue(selector);
                return v is bool && (bool)v;
            }
            set
            {
                GridEXColumn selector = Table.SelectorColumn;
                if (selector == null || RowType != RowType.Record) isChecked = value;
                else SetValue(selector, value);
                grid.Invalidate();
            }
        }

        internal GridEXCell CellOf(GridEXColumn column)
        {
            GridEXCell cell;
            if (!cells.TryGetValue(column, out cell))
            {
                cell = new GridEXCell(this, column);
                cells[column] = cell;
            }
            return cell;
        }

        internal object GetValue(GridEXColumn column)
        {
            if (RowType != RowType.Record) return null;
            if (!string.IsNullOrEmpty(column.DataMember)) return GridEX.ReadMember(DataRow, column.DataMember);
            object v;
            return unbound.TryGetValue(column, out v) ? v : null;
        }

        internal void SetValue(GridEXColumn column, object value)
        {
            if (RowType != RowType.Record) return;
            if (!string.IsNullOrEmpty(column.DataMember) && GridEX.WriteMember(DataRow, column.DataMember, value)) { grid.Invalidate(); return; }
            unbound[column] = value;
            grid.Invalidate();
        }
    }

    public class GridEXLayout
    {
        public GridEXLayout() { LayoutReferences = new List<JanusLayoutReference>(); }

        /// <summary>
        /// The stand-in's own layout text: &lt;GridEXLayoutData&gt;&lt;RootTable Key GroupBy&gt;&lt;Columns&gt;
        /// &lt;ColumnN Key Caption DataMember Width Visible ColumnType EditType ActAsSelector ButtonText
        /// FormatString/&gt;...&lt;/Columns&gt;&lt;ChildTables&gt;&lt;Table Key DataMember&gt;&lt;Columns&gt;...
        /// </summary>
        public string LayoutString { get; set; }
        public List<JanusLayoutReference> LayoutReferences { get; private set; }

        internal void ApplyTo(GridEX grid)
        {
            if (string.IsNullOrEmpty(LayoutString)) return;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(LayoutString);
            XmlElement root = (XmlElement)doc.SelectSingleNode("GridEXLayoutData/RootTable");
            if (root == null) return;
            ReadTable(root, grid.RootTable);
            grid.RootTable.ChildTables.Clear();
            foreach (XmlElement child in root.SelectNodes("ChildTables/Table"))
            {
                GridEXTable t = new GridEXTable(grid);
                ReadTable(child, t);
                grid.RootTable.ChildTables.Add(t);
            }
            foreach (JanusLayoutReference r in LayoutReferences)
            {
                string[] parts = r.Path.Split('.');
                if (parts.Length == 5 && parts[1] == "RootTable" && parts[4] == "ButtonImage")
                {
                    XmlElement c = root.SelectSingleNode("Columns/" + parts[3]) as XmlElement;
                    GridEXColumn column = c == null ? null : grid.RootTable.Columns[c.GetAttribute("Key")];
                    if (column != null) column.ButtonImage = r.Value as Image;
                }
            }
        }

        private static void ReadTable(XmlElement e, GridEXTable table)
        {
            table.Key = e.GetAttribute("Key");
            if (e.HasAttribute("DataMember")) table.DataMember = e.GetAttribute("DataMember");
            table.GroupBy = e.GetAttribute("GroupBy");
            table.Columns.Clear();
            XmlNode columns = e.SelectSingleNode("Columns");
            if (columns == null) return;
            foreach (XmlNode n in columns.ChildNodes)
            {
                XmlElement c = n as XmlElement;
                if (c == null) continue;
                GridEXColumn column = new GridEXColumn();
                column.Key = c.GetAttribute("Key");
                column.Caption = c.HasAttribute("Caption") ? c.GetAttribute("Caption") : column.Key;
                column.DataMember = c.HasAttribute("DataMember") ? c.GetAttribute("DataMember") : null;
                if (c.HasAttribute("Width")) column.Width = int.Parse(c.GetAttribute("Width"), CultureInfo.InvariantCulture);
                if (c.HasAttribute("Visible")) column.Visible = bool.Parse(c.GetAttribute("Visible"));
                if (c.HasAttribute("ColumnType")) column.ColumnType = (ColumnType)Enum.Parse(typeof(ColumnType), c.GetAttribute("ColumnType"));
                if (c.HasAttribute("EditType")) column.EditType = (EditType)Enum.Parse(typeof(EditType), c.GetAttribute("EditType"));
                if (c.HasAttribute("ActAsSelector")) column.ActAsSelector = bool.Parse(c.GetAttribute("ActAsSelector"));
                if (c.HasAttribute("ButtonText")) column.ButtonText = c.GetAttribute("ButtonText");
                if (c.HasAttribute("FormatString")) column.FormatString = c.GetAttribute("FormatString");
                table.Columns.Add(column);
            }
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    /// <summary>The text box the grid puts over a cell whose column's EditType is TextBox.</summary>
    public class EditBox : TextBox
    {
        public EditBox()
        {
            BorderStyle = BorderStyle.None;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);
        }
    }
}
