/*
 * Shows one database's tables and views in a read-only grid, one row per entity with type, schema
 * and name cells, filtered by a case-insensitive name prefix. The constructor stores the database,
 * filter and side, and registers the resizable columns. LoadData then works inside one
 * BeginInit/EndInit block: it resets appearance, creates the columns, and adds table rows followed
 * by view rows. The side flag mirrors the layout: a left grid reads type, schema, name with
 * right-aligned text, and a right grid reads name, schema, type with left-aligned text. Each row's
 * Tag keeps the source Table or View, which GetSelectedRow turns into a GridItem.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common.Resources.Style;
using mibeDex.DataCompare.UI.Common.Resources.Text;

using Xceed.Grid;
using Column = Xceed.Grid.Column;
using Xceed.Grid.Reporting;

using View = mibeDex.DataCompare.Core.View;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

namespace mibeDex.DataCompare.UI.Common
{
    public sealed class EntityGrid : XceedGridBase
    {
        #region Consts

        /// <summary>
        /// Passed to the base as the minimum width for the resizable columns.
        /// </summary>
        private const int COLUMNS_MIN_WIDTH = 50;

        /// <summary>
        /// Each field name keys a column, the cells set in AddRow and a resizable column entry, so
        /// it must stay identical in all three places.
        /// </summary>
        private const int ENTITY_TYPE_COLUMN_WIDTH = 40;
        private const string ENTITY_TYPE_COLUMN_FIELD = "EntityType";

        private const int ENTITY_OWNER_COLUMN_WIDTH = 65;
        private const string ENTITY_OWNER_COLUMN_FIELD = "Schema";

        private const int ENTITY_NAME_COLUMN_WIDTH = 170;
        private const string ENTITY_NAME_COLUMN_FIELD = "Name";

        #endregion

        #region Members

        private Database database;
        private bool isLeftDatabase;
        /// <summary>
        /// Prefix that entity names must start with to be shown; string.Empty shows every table and
        /// view.
        /// </summary>
        private string filter;

        private ToolTip toolTip;

        #endregion

        #region Logic

        /// <summary>
        /// The type column is locked to 40 pixels by equal width, minimum and maximum, cannot be
        /// sorted, and is hidden when the grid is printed as a report.
        /// </summary>
        private void InitEntityTypeColumn()
        {
            Column entityTypeColumn = new Column(ENTITY_TYPE_COLUMN_FIELD, typeof(GridEntityTypeEnum));
            entityTypeColumn.CanBeSorted = false;
            entityTypeColumn.Title = UILabelResource.GRID_ENTITY_TYPE;
            entityTypeColumn.ReportStyle.Visible = false;
            entityTypeColumn.Width = ENTITY_TYPE_COLUMN_WIDTH;
            entityTypeColumn.MinWidth = ENTITY_TYPE_COLUMN_WIDTH;
            entityTypeColumn.MaxWidth = ENTITY_TYPE_COLUMN_WIDTH;
            entityTypeColumn.HorizontalAlignment = HorizontalAlignment.Center;
            Columns.Add(entityTypeColumn);
        }

        private void InitEntitySchemaColumn()
        {
            Column schemaColumn = new Column(ENTITY_OWNER_COLUMN_FIELD, typeof(string));
            schemaColumn.Title = UILabelResource.GRID_ENTITY_SCHEMA;
            schemaColumn.Width = ENTITY_OWNER_COLUMN_WIDTH;
            // Left grids right-align and right grids left-align, matching the mirrored column
            // order.
            schemaColumn.HorizontalAlignment = isLeftDatabase ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            Columns.Add(schemaColumn);
        }

        private void InitEntityNameColumn()
        {
            Column entityNameColumn = new Column(ENTITY_NAME_COLUMN_FIELD, typeof(string));
            entityNameColumn.Title = UILabelResource.GRID_ENTITY_NAME;
            entityNameColumn.Width = ENTITY_NAME_COLUMN_WIDTH;
            entityNameColumn.HorizontalAlignment = isLeftDatabase ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            Columns.Add(entityNameColumn);
        }

        private void LoadTables()
        {
            foreach (Table table in database.Tables)
            {
                // Case-insensitive prefix test: with filter "ord", "Orders" and "ORDERLINES" are
                // kept but "CustOrders" is dropped. The filter must be non-null, and string.Empty
                // skips the test.
                if (filter == string.Empty || table.Name.StartsWith(filter, StringComparison.OrdinalIgnoreCase))
                {
                    AddRow(table);
                }
            }
        }

        private void LoadViews()
        {
            foreach (View view in database.Views)
            {
                // Same prefix rule as LoadTables, applied to views.
                if (filter == string.Empty || view.Name.StartsWith(filter, StringComparison.OrdinalIgnoreCase))
                {
                    AddRow(view);
                }
            }
        }

        #endregion

        protected override void InitMembers()
        {
            base.InitMembers();
            filter = string.Empty;
            toolTip = new ToolTip();
        }

        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            // With true, the method batches its property changes in its own BeginInit/EndInit
            // pair; LoadData passes false because it already holds one open.
            if (issueBeginInit)
            {
                BeginInit();
            }

            columnManager.AllowSort = true;

            this.DataRowTemplate = new CustomRow();
            FixedColumnSplitter.Visible = false;
            DataRowTemplateStyles.Clear();
            ReadOnly = true;
            ShowFocusRectangle = true;
            RowSelectorPane.Visible = false;

            if (issueBeginInit)
            {
                EndInit();
            }
        }

        protected override void CreateUnboundColumns()
        {
            // Mirrors the order in which the constructor registers resizable columns for the same
            // side.
            if (isLeftDatabase)
            {
                InitEntityTypeColumn();
                InitEntitySchemaColumn();
                InitEntityNameColumn();
            }
            else
            {
                InitEntityNameColumn();
                InitEntitySchemaColumn();
                InitEntityTypeColumn();
            }
        }

        /// <summary>
        /// Rows are added by hand in LoadData, so binding and bound-column finalization have
        /// nothing to do.
        /// </summary>
        protected override void PerformDataBinding()
        {

        }

        protected override void FinalizeBoundColumns()
        {

        }

        public EntityGrid(Database database, string filter, bool isLeftDatabase)
        {
            this.database = database;
            this.isLeftDatabase = isLeftDatabase;
            this.filter = filter;

            // Registers the three columns for the base's resizing in the same side-dependent order
            // as CreateUnboundColumns; the type and schema entries get true as third argument and
            // the name entry gets false.
            resizeColumns = true;
            minColumnsWidth = COLUMNS_MIN_WIDTH;
            if (this.isLeftDatabase)
            {
                resizableColumns.Add(new ResizableColumn(ENTITY_TYPE_COLUMN_FIELD, ENTITY_TYPE_COLUMN_WIDTH, true));
                resizableColumns.Add(new ResizableColumn(ENTITY_OWNER_COLUMN_FIELD, ENTITY_OWNER_COLUMN_WIDTH, true));
                resizableColumns.Add(new ResizableColumn(ENTITY_NAME_COLUMN_FIELD, ENTITY_NAME_COLUMN_WIDTH, false));
            }
            else
            {
                resizableColumns.Add(new ResizableColumn(ENTITY_NAME_COLUMN_FIELD, ENTITY_NAME_COLUMN_WIDTH, false));
                resizableColumns.Add(new ResizableColumn(ENTITY_OWNER_COLUMN_FIELD, ENTITY_OWNER_COLUMN_WIDTH, true));
                resizableColumns.Add(new ResizableColumn(ENTITY_TYPE_COLUMN_FIELD, ENTITY_TYPE_COLUMN_WIDTH, true));
            }

            // Called once the list is complete, so the base works from all three entries.
            UpdateResizableColumnsCoef();
        }

        public override void LoadData(bool clearContent)
        {
            // Everything up to EndInit is batched; the appearance methods get false so they do not
            // open a nested init block.
            BeginInit();

            // When clearContent is false, Clear is skipped and the steps below run on the existing
            // content.
            if (clearContent) {
                Clear();
            }

            InitCoreAppearance(false);
            InitCustomAppearance(false);
            CreateUnboundColumns();
            // Tables are added before views, so after a load every table row precedes every view
            // row.
            LoadTables();
            LoadViews();

            EndInit();

            // Runs after EndInit so the freshly loaded grid starts with no row selected or
            // current.
            SelectedRows.Clear();
            CurrentRow = null;
        }

        public GridItem GetSelectedRow()
        {
            if (CurrentRow == null)
            {
                return null;
            }

            GridItem gridItem = null;
            // The Tag set in AddRow identifies the entity; any row whose Tag is not a Table is
            // treated as a View.
            Table table = CurrentRow.Tag as Table;
            if (table != null)
            {
                gridItem = new GridItem(GridEntityTypeEnum.Table, table.Schema, table.Name, table.FullNameDelimited);
            }
            else
            {
                View view = CurrentRow.Tag as View;
                gridItem = new GridItem(GridEntityTypeEnum.View, view.Schema, view.Name, view.FullNameDelimited);
            }

            return gridItem;
        }

        public void AddRow(Table table)
        {
            // Cells are filled by field name and Tag keeps the Table itself, so GetSelectedRow can
            // rebuild a GridItem; EndEdit commits the new row.
            DataRow row = DataRows.AddNew();
            row.Cells[ENTITY_TYPE_COLUMN_FIELD].Value = GridEntityTypeEnum.Table;
            row.Cells[ENTITY_OWNER_COLUMN_FIELD].Value = table.Schema;
            row.Cells[ENTITY_NAME_COLUMN_FIELD].Value = table.Name;

            row.Tag = table;
            row.EndEdit();
        }

        public void AddRow(View view)
        {
            // Same steps as the Table overload, but the row is marked and tagged as a View.
            DataRow row = DataRows.AddNew();
            row.Cells[ENTITY_TYPE_COLUMN_FIELD].Value = GridEntityTypeEnum.View;
            row.Cells[ENTITY_OWNER_COLUMN_FIELD].Value = view.Schema;
            row.Cells[ENTITY_NAME_COLUMN_FIELD].Value = view.Name;

            row.Tag = view;
            row.EndEdit();
        }

        /// <summary>
        /// Moves the selection and current row to the next row and scrolls it into view. Nothing
        /// changes when no row is current, the row is not found, or it is the last one: with 5 rows
        /// and the current row at index 4, index becomes 5, which is not below Count, so the method
        /// returns. Exceptions are caught and discarded.
        /// </summary>
        public void AdvanceCurrentRow()
        {
            try
            {
                if (CurrentRow == null)
                {
                    return;
                }

                int index = DataRows.IndexOf(CurrentRow);
                if (index < 0) return;

                index++;
                if (index >= DataRows.Count)
                {
                    return;
                }

                SelectedRows.Clear();
                SelectedRows.Add(DataRows[index]);
                CurrentRow = DataRows[index];
                CurrentRow.BringIntoView();
            }
            catch (Exception)
            {
            }
        }

        public void Search(string text)
        {
            // Limits the search to the Name column; the matching itself is done by the base's
            // SearchInternal.
            SearchInternal(text, new string[] { ENTITY_NAME_COLUMN_FIELD });
        }

        #region Nested Classes

        /// <summary>
        /// Holder built by GetSelectedRow with the entity type, schema, name and delimited full
        /// name of the selected entity.
        /// </summary>
        public class GridItem
        {
            private GridEntityTypeEnum entityType;
            private string schema;
            private string name;
            private string fullName;

            public GridItem(GridEntityTypeEnum entityType, string schema, string name, string fullName)
            {
                this.entityType = entityType;
                this.schema = schema;
                this.name = name;
                this.fullName = fullName;
            }

            public GridEntityTypeEnum EntityType { get { return entityType; } set { entityType = value; } }
            public string Schema { get { return schema; } set { schema = value; } }
            public string Name { get { return name; } set { name = value; } }
            public string FullName { get { return fullName; } set { fullName = value; } }
        }

        #endregion
    }
}
