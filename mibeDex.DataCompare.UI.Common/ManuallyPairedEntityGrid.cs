/*
 * Read-only grid that lists manually paired entities, one row per GridItem, showing the entity
 * type, the left name, a gray spacer and the right name. LoadData rebuilds the grid inside one
 * BeginInit/EndInit pair: an optional clear, the base and custom appearance, then the four unbound
 * columns. Rows are not data-bound; AddItem appends each row, stores its GridItem in the row's Tag
 * and selects it, and GetSelectedMappedEntities reads that Tag back. The nested GridItemCollection
 * keys items by their ToString text.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

using mibeDex.DataCompare.Core;


namespace mibeDex.DataCompare.UI.Common
{
    public sealed class ManuallyPairedEntityGrid : XceedGridBase
    {
        private const int COLUMNS_MIN_WIDTH = 60;
        private const int ENTITY_TYPE_COLUMN_WIDTH = 50;
        /// <summary>
        /// Each field name constant is used as a column name, as a key in resizableColumns and as a
        /// cell key in AddItem, so it must match in all three places.
        /// </summary>
        private const string ENTITY_TYPE_COLUMN_FIELD = "EntityType";
        
        private const int LEFT_NAME_COLUMN_WIDTH = 200;
        private const string LEFT_NAME_COLUMN_FIELD = "LeftName";
        
        private const int RIGHT_NAME_COLUMN_WIDTH = 200;
        private const string RIGHT_NAME_COLUMN_FIELD = "RightName";

        /// <summary>
        /// The separator column is pinned at 4 pixels by equal Width, MinWidth and MaxWidth, just
        /// as the entity type column is pinned at 50.
        /// </summary>
        private const int NAME_SEP_COLUMN_WIDTH = 4;
        private const string NAME_SEP_COLUMN_FIELD = "NameSeparator";

        private System.Windows.Forms.ToolTip toolTip;


        #region Init grid columns

        private void InitEntityTypeColumn()
        {
            Xceed.Grid.Column column = new Xceed.Grid.Column(ENTITY_TYPE_COLUMN_FIELD, typeof(GridEntityTypeEnum));
            
            column.Title = Resources.Text.UILabelResource.GRID_ENTITY_TYPE;
            column.ReportStyle.Visible = false;
            column.CanBeSorted = false;

            column.Width = ENTITY_TYPE_COLUMN_WIDTH;
            column.MinWidth = ENTITY_TYPE_COLUMN_WIDTH;
            column.MaxWidth = ENTITY_TYPE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;

            Columns.Add(column);
        }

        private void InitLeftNameColumn()
        {
            Xceed.Grid.Column column = new Xceed.Grid.Column(LEFT_NAME_COLUMN_FIELD, typeof(string));

            column.Title = Resources.Text.UILabelResource.GRID_LEFT_ENTITY_NAME;
            column.Width = LEFT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;

            Columns.Add(column);
        }

        private void InitNameSeparatorColumn()
        {
            // AddItem sets no value for this column; it serves as a gray divider between the two
            // name columns.
            Xceed.Grid.Column column = new Xceed.Grid.Column(NAME_SEP_COLUMN_FIELD, typeof(SpacerCell));
            
            column.Title = string.Empty;
            column.Width = NAME_SEP_COLUMN_WIDTH;
            column.MinWidth = NAME_SEP_COLUMN_WIDTH;
            column.MaxWidth = NAME_SEP_COLUMN_WIDTH;
            column.BackColor = Color.Gray;
            column.CanBeSorted = false;

            Columns.Add(column);
        }

        private void InitRightNameColumn()
        {
            Xceed.Grid.Column column = new Xceed.Grid.Column(RIGHT_NAME_COLUMN_FIELD, typeof(string));

            column.Title = Resources.Text.UILabelResource.GRID_RIGHT_ENTITY_NAME;
            column.Width = RIGHT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

            Columns.Add(column);
        }
        #endregion

        protected override void InitMembers()
        {
            base.InitMembers();

            this.toolTip = new System.Windows.Forms.ToolTip();

            this.resizeColumns = true;
            this.minColumnsWidth = COLUMNS_MIN_WIDTH;

            // The flag is true for the two columns pinned by equal MinWidth and MaxWidth and false
            // for the two name columns.
            this.resizableColumns.Add(new ResizableColumn(ENTITY_TYPE_COLUMN_FIELD, ENTITY_TYPE_COLUMN_WIDTH, true));
            this.resizableColumns.Add(new ResizableColumn(LEFT_NAME_COLUMN_FIELD, LEFT_NAME_COLUMN_WIDTH, false));
            this.resizableColumns.Add(new ResizableColumn(NAME_SEP_COLUMN_FIELD, NAME_SEP_COLUMN_WIDTH, true));
            this.resizableColumns.Add(new ResizableColumn(RIGHT_NAME_COLUMN_FIELD, RIGHT_NAME_COLUMN_WIDTH, false));
        }

        #region Grid Init routine
        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            // LoadData passes false because it already wraps the whole rebuild in its own
            // BeginInit/EndInit pair.
            if (issueBeginInit)
            {
                BeginInit();
            }

            this.columnManager.AllowSort = true;

            this.DataRowTemplate = new CustomRow();
            this.FixedColumnSplitter.Visible = false;
            this.DataRowTemplateStyles.Clear();
            this.RowSelectorPane.Visible = false;

            // The grid is display-only; its rows are filled in code by AddItem.
            this.ReadOnly = true;

            if (issueBeginInit)
            {
                EndInit();
            }
        }

        /// <summary>
        /// Columns are appended in this order, which sets their left-to-right order: type, left
        /// name, separator, right name.
        /// </summary>
        protected override void CreateUnboundColumns()
        {
            this.InitEntityTypeColumn();
            this.InitLeftNameColumn();
            this.InitNameSeparatorColumn();
            this.InitRightNameColumn();
        }

        /// <summary>
        /// Both overrides are empty because the grid has no data source; rows come only from
        /// AddItem.
        /// </summary>
        protected override void PerformDataBinding() { }

        protected override void FinalizeBoundColumns() { }
        #endregion

        public ManuallyPairedEntityGrid() { }

        public override void LoadData(bool clearContent)
        {
            this.BeginInit();

            // With clearContent false, Clear is skipped and only the appearance and the columns
            // are applied again.
            if (clearContent)
            {
                Clear();
            }

            this.InitCoreAppearance(false);
            this.InitCustomAppearance(false);

            this.CreateUnboundColumns();

            this.EndInit();
        }

        public void AddItem(GridItem pairItem)
        {
            // The separator cell is left unset, and the Tag keeps the whole GridItem, including
            // the schema values that have no column, for GetSelectedMappedEntities.
            Xceed.Grid.DataRow row = this.DataRows.AddNew();

            row.Cells[ENTITY_TYPE_COLUMN_FIELD].Value = pairItem.EntityType;
            row.Cells[LEFT_NAME_COLUMN_FIELD].Value = pairItem.LeftFullName;
            row.Cells[RIGHT_NAME_COLUMN_FIELD].Value = pairItem.RightFullName;
            row.Tag = pairItem;

            row.EndEdit();
            // Clearing the selection first leaves only the new row selected; that row is then made
            // current and scrolled into view.
            this.SelectedRows.Clear();
            this.SelectedRows.Add(row);

            this.CurrentRow = row;
            this.CurrentRow.BringIntoView();
        }

        public GridItem GetSelectedMappedEntities()
        {
            // Returns null when there is no current row, or when the current row's Tag is not a
            // GridItem.
            if (this.CurrentRow == null)
            {
                return null;
            }

            return this.CurrentRow.Tag as GridItem;
        }

        public void RemoveCurrentMappedEntities()
        {
            RemoveCurrentRow();
        }

        #region Additional data stuctures

        /// <summary>
        /// Keys come from GridItem.ToString, so adding a second item with the same schemas, names
        /// and entity type throws, because KeyedCollection rejects duplicate keys; full names are
        /// not part of the key.
        /// </summary>
        public class GridItemCollection : KeyedCollection<string, GridItem>
        {
            public GridItemCollection()
                : base()
            { }
            
            protected override string GetKeyForItem(GridItem item)
            {
                return item.ToString();
            }
        }

        /// <summary>
        /// One manual pairing: the x fields back the Left properties and the y fields back the
        /// Right properties.
        /// </summary>
        public class GridItem : IEquatable<GridItem>
        {
            private string xSchema;
            private string xName;
            private string xFullName;

            private string ySchema;
            private string yName;
            private string yFullName;

            private GridEntityTypeEnum entityType;

            public GridItem(string xSchema, string xName, string xFullName,
                            string ySchema, string yName, string yFullName, GridEntityTypeEnum entityType)
            {
                this.xSchema = xSchema;
                this.xName = xName;
                this.xFullName = xFullName;

                this.ySchema = ySchema;
                this.yName = yName;
                this.yFullName = yFullName;

                this.entityType = entityType;
            }

            #region Properties
            public string LeftSchema
            {
                get { return this.xSchema; }
                set { this.xSchema = value; }
            }

            public string LeftName
            {
                get { return this.xName; }
                set { this.xName = value; }
            }

            public string LeftFullName
            {
                get { return this.xFullName; }
                set { this.xFullName = value; }
            }

            public string RightSchema
            {
                get { return this.ySchema; }
                set { this.ySchema = value; }
            }

            public string RightName
            {
                get { return this.yName; }
                set { this.yName = value; }
            }

            public string RightFullName
            {
                get { return this.yFullName; }
                set { this.yFullName = value; }
            }

            public GridEntityTypeEnum EntityType
            {
                get { return this.entityType; }
                set { this.entityType = value; }
            }
            #endregion

            /// <summary>
            /// Joins both schemas and names with dots and ends with 1 for Table and 2 for every
            /// other entity type; for example left schema s1, name A paired with right schema s2,
            /// name B as a table gives s1.A.s2.B.1.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}.{1}.{2}.{3}.{4}", this.xSchema, this.xName,
                        this.ySchema, this.yName, ((this.entityType == GridEntityTypeEnum.Table) ? "1" : "2"));
            }

            #region IEquatable<GridItem> members
            public bool Equals(GridItem other)
            {
                // Check for null value.
                if (other == null)
                {
                    return false;
                }

                // Compares the same four schema and name values that ToString uses, through
                // StringHelper.Compare, plus the entity type; full names are ignored.
                return (StringHelper.Compare((this.xSchema), other.LeftSchema) == 0)
                    && (StringHelper.Compare((this.xName), other.LeftName) == 0)
                    && (StringHelper.Compare((this.ySchema), other.RightSchema) == 0)
                    && (StringHelper.Compare((this.yName), other.RightName) == 0)
                    && (this.entityType == other.EntityType);
            }
            #endregion
        }
        #endregion
    }
}
