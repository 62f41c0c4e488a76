/*
 * Shows the keys and indexes of one side of a comparison in a read-only Xceed grid, one row per
 * KeyGridEntity, each wrapping a DataIndex. A KeyGridEntityCollection built from a table's or
 * view's DataIndexes is passed in. LoadData creates the columns, fills one row per entity with the
 * entity kept in the row Tag, and hooks cell events. The leftEntity flag mirrors the layout: the
 * left grid puts the type column before the name, and the right grid puts it after. Row selection,
 * cell double-clicks and deletion of custom indexes with the Delete key reach listeners as events,
 * and AddCustomKey and DeleteCustomKey keep the grid rows and the backing collection in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.ComponentModel;

using mibeDex.DataCompare.Core;

using Xceed.Grid;

using Column = Xceed.Grid.Column;

namespace mibeDex.DataCompare.Oracle.UI
{
    #region KeyGrid Class

    /// <summary>
    /// Grid for one side of the comparison; the left and right instances differ only in column
    /// order, alignment and the name column title.
    /// </summary>
    public sealed class KeyGrid : mibeDex.DataCompare.UI.Common.XceedGridBase
    {
        #region Constants

        private const int MIN_WIDTH = 50;
        /// <summary>
        /// The type column gets this value as width, minimum and maximum, so it cannot be resized.
        /// </summary>
        private const int KEY_IMAGE_WIDTH = 32;
        /// <summary>
        /// The field names double as column names, cell keys and property names of KeyGridEntity;
        /// GetItemProperties looks them up by name, so they must match the EntityType and KeyName
        /// properties exactly.
        /// </summary>
        private const string KEY_IMAGE_FIELD = "EntityType";
        private const int KEY_NAME_WIDTH = 320;
        private const string KEY_NAME_FIELD = "KeyName";

        #endregion

        #region Private Fields

        /// <summary>
        /// Backing list of entities; rows are built from it, and AddCustomKey and DeleteCustomKey
        /// add and remove entries so it stays in step with the rows.
        /// </summary>
        private KeyGridEntityCollection keyGridEntities;
        /// <summary>
        /// True for the left-hand grid; it decides column order and the name column's title and
        /// alignment.
        /// </summary>
        private bool leftEntity;
        /// <summary>
        /// One tooltip shared by the whole grid; cell_MouseEnter changes its text as the mouse
        /// moves over rows.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        #endregion

        #region Ctor

        public KeyGrid(KeyGridEntityCollection keyGridEntities, bool leftEntity)
        {
            // init specifics
            this.leftEntity = leftEntity;
            this.keyGridEntities = keyGridEntities;

            // columns resizing
            this.resizeColumns = true;
            this.minColumnsWidth = MIN_WIDTH;

            // The resizable column list is filled in the same side-dependent order that
            // CreateUnboundColumns uses. Only the name column is passed false for its last
            // argument; the fixed 32-pixel type column is passed true.
            if (leftEntity == true)
            {
                this.resizableColumns.Add(new ResizableColumn(KEY_IMAGE_FIELD, KEY_IMAGE_WIDTH, true));
                this.resizableColumns.Add(new ResizableColumn(KEY_NAME_FIELD, KEY_NAME_WIDTH, false));
            }
            else
            {
                this.resizableColumns.Add(new ResizableColumn(KEY_NAME_FIELD, KEY_NAME_WIDTH, false));
                this.resizableColumns.Add(new ResizableColumn(KEY_IMAGE_FIELD, KEY_IMAGE_WIDTH, true));
            }

            // Called after both columns are registered, because the coefficients depend on the
            // full list.
            base.UpdateResizableColumnsCoef();
        }

        #endregion

        #region XceedGridBase Overrides

        protected override void InitMembers()
        {
            base.InitMembers();

            // create tooltip
            toolTip = new System.Windows.Forms.ToolTip();
        }

        /// <summary>
        /// issueBeginInit is false when LoadData calls this, because LoadData already holds its own
        /// BeginInit/EndInit pair around the whole rebuild.
        /// </summary>
        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            // issue init
            if (issueBeginInit == true)
                BeginInit();

            // columns properties
            this.columnManager.AllowSort = true;
            this.FixedColumnSplitter.Visible = false;

            // remove row styles
            this.DataRowTemplateStyles.Clear();

            // custom row
            this.DataRowTemplate = new mibeDex.DataCompare.UI.Common.CustomRow();

            // row selector pane
            this.RowSelectorPane.Visible = false;

            // grid is readonly
            this.ReadOnly = true;

            // issue init
            if (issueBeginInit == true)
                EndInit();
        }

        /// <summary>
        /// Side-dependent order: left is type then name, right is name then type, so the name
        /// columns of the two grids end up next to each other.
        /// </summary>
        protected override void CreateUnboundColumns()
        {
            if (leftEntity == true)
            {
                InitKeyImageColumn();
                InitKeyNameColumn();
            }
            else
            {
                InitKeyNameColumn();
                InitKeyImageColumn();
            }
        }

        /// <summary>
        /// Nothing to finalize: both columns are unbound and PerformDataBinding fills them row by
        /// row.
        /// </summary>
        protected override void FinalizeBoundColumns() { }

        /// <summary>
        /// Rows are added by hand rather than bound. Each row's Tag holds its KeyGridEntity, and
        /// the selection, tooltip, double-click and delete code all read the entity back from
        /// there.
        /// </summary>
        protected override void PerformDataBinding()
        {
            // bind the data
            foreach (KeyGridEntity keyEntity in keyGridEntities)
            {
                // create new data row for cell entity
                DataRow dataRow = this.DataRows.AddNew();

                dataRow.Cells[KEY_IMAGE_FIELD].Value = keyEntity.EntityType;
                dataRow.Cells[KEY_NAME_FIELD].Value = keyEntity.KeyName;
                dataRow.Tag = keyEntity;

                dataRow.EndEdit();
            }
        }

        /// <summary>
        /// The handlers are attached to the template's cells, looked up by field name. The columns
        /// must already exist, which LoadData ensures by calling CreateUnboundColumns first.
        /// </summary>
        protected override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            Cell cell = this.DataRowTemplate.Cells[KEY_IMAGE_FIELD];

            cell.MouseEnter += new EventHandler(cell_MouseEnter);
            cell.DoubleClick += new EventHandler(cell_DoubleClick);

            cell = this.DataRowTemplate.Cells[KEY_NAME_FIELD];

            cell.MouseEnter += new EventHandler(cell_MouseEnter);
            cell.DoubleClick += new EventHandler(cell_DoubleClick);
        }

        /// <summary>
        /// Passes the current row's entity to KeyGridEntitySelected. When no row is current, for
        /// example right after LoadData clears it, no event is raised.
        /// </summary>
        protected override void OnSelectedRowsChanged(EventArgs e)
        {
            base.OnSelectedRowsChanged(e);

            // cell changed
            if (CurrentRow == null)
                return;

            // get key grid entity
            KeyGridEntity keyEntity = CurrentRow.Tag as KeyGridEntity;

            // select the appropriate index
            OnKeyGridEntitySelected(keyEntity);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Delete only removes custom indexes; DeleteCustomKey ignores other key types.
            if (e.KeyCode == Keys.Delete)
            {
                // delete custom index
                DeleteCustomKey();
            }
        }

        #endregion

        #region Private Methods

        private void InitKeyImageColumn()
        {
            // Column typed by the grid entity enum; it holds EntityType, and its title is left
            // blank.
            Column keyColumn = new Column(KEY_IMAGE_FIELD, typeof(mibeDex.DataCompare.UI.Common.GridEntityTypeEnum));

            keyColumn.Title = string.Empty;

            keyColumn.Width = KEY_IMAGE_WIDTH;
            keyColumn.MinWidth = KEY_IMAGE_WIDTH;
            keyColumn.MaxWidth = KEY_IMAGE_WIDTH;

            keyColumn.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;

            this.Columns.Add(keyColumn);
        }

        private void InitKeyNameColumn()
        {
            Column nameColumn = new Column(KEY_NAME_FIELD, typeof(string));

            // The title tells which side the grid shows. The left grid right-aligns names so they
            // sit against the right grid's name column.
            nameColumn.Title = leftEntity == true ?
                Resources.Text.UILabelResource.GRID_LEFT_KEY : 
                Resources.Text.UILabelResource.GRID_RIGHT_KEY;
            nameColumn.Width = KEY_NAME_WIDTH;
            nameColumn.MinWidth = MIN_WIDTH;
            nameColumn.HorizontalAlignment = leftEntity == true ? Xceed.Grid.HorizontalAlignment.Right : Xceed.Grid.HorizontalAlignment.Left;

            this.Columns.Add(nameColumn);
        }

        /// <summary>
        /// Removes the current row only when its entity is a custom index. The position is read
        /// before removal so the row that moves into that slot can be selected. Example with three
        /// rows: deleting row 1 leaves two rows and selects the old row 2, now at index 1. Deleting
        /// row 2 leaves index 2 equal to Count 2, so the selection wraps to row 0.
        /// </summary>
        private void DeleteCustomKey()
        {
            // check index precondition
            if (CurrentRow == null)
                return;

            // get grid entity
            KeyGridEntity keyEntity = CurrentRow.Tag as KeyGridEntity;

            // check entity type
            if (keyEntity.EntityType != mibeDex.DataCompare.UI.Common.GridEntityTypeEnum.CustomIndex)
                return;

            int index = this.DataRows.IndexOf(this.CurrentRow as DataRow);

            // remove row
            this.DataRows.Remove(this.CurrentRow as DataRow);

            // Selection is cleared before the replacement row is chosen, so the removed row does
            // not stay selected.
            this.SelectedRows.Clear();

            // select other row and make it current
            if (this.DataRows.Count > 0)
            {
                // last row was removed
                if (index == this.DataRows.Count)
                    index = 0;

                this.SelectedRows.Add(this.DataRows[index]);
                this.CurrentRow = this.DataRows[index];
            }
            else
            {
                // No rows remain, so listeners receive a null entity to clear their selection.
                this.OnKeyGridEntitySelected(null);
            }

            // remove key
            keyGridEntities.Remove(keyEntity);

            // notify UI
            this.OnKeyGridEntityDeleted(keyEntity);
        }

        #endregion

        #region Events

        public event EventHandler<DataIndexEventArgs> DataIndexSelected;
        /// <summary>
        /// Raised from cell_DoubleClick with the double-clicked row's DataIndex.
        /// </summary>
        private void OnDataIndexSelected(mibeDex.DataCompare.Core.DataIndex index)
        {
            if (DataIndexSelected != null)
                DataIndexSelected(this, new DataIndexEventArgs(index));
        }

        public event EventHandler<KeyGridEntityEventArgs> KeyGridEntitySelected;
        private void OnKeyGridEntitySelected(KeyGridEntity keyEntity)
        {
            if (KeyGridEntitySelected != null)
                KeyGridEntitySelected(this, new KeyGridEntityEventArgs(keyEntity));
        }

        public event EventHandler<KeyGridEntityEventArgs> KeyGridEntityDeleted;
        private void OnKeyGridEntityDeleted(KeyGridEntity keyEntity)
        {
            if (KeyGridEntityDeleted != null)
                KeyGridEntityDeleted(this, new KeyGridEntityEventArgs(keyEntity));
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Shows the description with line breaks for the row under the mouse. The text is set on
        /// the grid control, not the cell. When the description is empty, the tooltip keeps its
        /// previous text.
        /// </summary>
        private void cell_MouseEnter(object sender, EventArgs e)
        {
            // check sender
            Cell cell = sender as Cell;

            if (cell == null)
                return;

            // get key entity
            KeyGridEntity keyEntity = cell.ParentRow.Tag as KeyGridEntity;

            // try to set tooltip
            string description = keyEntity.GetKeyDescription(true);

            if (description != string.Empty)
            {
                // try to set tooltip
                toolTip.SetToolTip(this, description);
            }
        }

        /// <summary>
        /// Any double-clicked cell in a row passes that row's DataIndex to DataIndexSelected
        /// listeners.
        /// </summary>
        private void cell_DoubleClick(object sender, EventArgs e)
        {
            // check sender
            Cell cell = sender as Cell;

            if (cell == null)
                return;

            // get key entity
            KeyGridEntity keyEntity = cell.ParentRow.Tag as KeyGridEntity;

            // redirect
            OnDataIndexSelected(keyEntity.Index);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the grid while drawing is suspended: appearance first, then columns, rows and
        /// event hooks in that order. Afterwards the selection and current row are cleared so no
        /// key starts selected. The false arguments stop the appearance methods from issuing a
        /// nested BeginInit/EndInit.
        /// </summary>
        public override void LoadData(bool clearContent)
        {
            // disable redrawing
            this.BeginInit();

            // clear content
            if (clearContent == true)
                this.Clear();

            base.InitCoreAppearance(false);
            this.InitCustomAppearance(false);

            this.CreateUnboundColumns();
            this.PerformDataBinding();

            this.SubscribeToEvents();

            // re-enable redrawing
            this.EndInit();

            // clear selection
            this.SelectedRows.Clear();
            this.CurrentRow = null;
        }

        /// <summary>
        /// Adds the entity to the backing collection and appends a matching row directly, without a
        /// reload. The new row is made current and the only selected row, then scrolled into view.
        /// </summary>
        public void AddCustomKey(KeyGridEntity keyEntity)
        {
            // update related key collection
            keyGridEntities.Add(keyEntity);

            // add and select row
            DataRow addedRow = this.DataRows.AddNew();

            addedRow.Cells[KEY_IMAGE_FIELD].Value = keyEntity.EntityType;
            addedRow.Cells[KEY_NAME_FIELD].Value = keyEntity.KeyName;
            addedRow.Tag = keyEntity;

            addedRow.EndEdit();

            // make current
            this.CurrentRow = addedRow;

            // select row
            this.SelectedRows.Clear();
            this.SelectedRows.Add(addedRow);

            // bring into view
            addedRow.BringIntoView();
        }

        #endregion

        #region KeyGridEntity Class

        /// <summary>
        /// Wraps one DataIndex for display: type, name and a formatted description. Equality
        /// compares key names only.
        /// </summary>
        public sealed class KeyGridEntity : IEquatable<KeyGridEntity>
        {
            #region Private Fields

            private DataIndex index;

            #endregion

            #region Construction

            public KeyGridEntity(DataIndex index)
            {
                // init members
                this.index = index;
            }

            #endregion

            #region Public Properties

            public DataIndex Index
            {
                get
                {
                    return index;
                }
            }

            /// <summary>
            /// Maps the index type to a display type. A plain Index is shown as UniqueIndex, and
            /// every other value, including CustomIndex, becomes CustomIndex. DeleteCustomKey
            /// relies on this mapping to decide what may be deleted.
            /// </summary>
            public mibeDex.DataCompare.UI.Common.GridEntityTypeEnum EntityType
            {
                get
                {
                    switch (index.IndexType)
                    {
                        case DataIndexTypeEnum.PrimaryKey:
                            return mibeDex.DataCompare.UI.Common.GridEntityTypeEnum.PrimaryKey;
                        case DataIndexTypeEnum.UniqueConstraint:
                            return mibeDex.DataCompare.UI.Common.GridEntityTypeEnum.UniqueConstraint;
                        case DataIndexTypeEnum.Index:
                            return mibeDex.DataCompare.UI.Common.GridEntityTypeEnum.UniqueIndex;
                        default:
                            return mibeDex.DataCompare.UI.Common.GridEntityTypeEnum.CustomIndex;
                    }
                }
            }

            public string KeyName
            {
                get
                {
                    return index.Name;
                }
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Builds "label: name" followed by the column list from GetColumns. With
            /// appendLikeBreaks true, columns go on separate lines indented by three spaces; with
            /// false, everything stays on one line. Index types outside the four handled cases give
            /// an empty string, which cell_MouseEnter treats as no tooltip.
            /// </summary>
            public string GetKeyDescription(bool appendLikeBreaks)
            {
                string keyDescription;

                string breakSeparator = appendLikeBreaks == true ? Environment.NewLine : string.Empty;
                string tabSeparator = appendLikeBreaks == true ? "   " : string.Empty;

                // type
                switch (index.IndexType)
                {
                    case DataIndexTypeEnum.PrimaryKey:
                        keyDescription = string.Format("{0}: {1}{2}",
                            Resources.Text.UILabelResource.GRID_PRIMARY_KEY, index.FullNameDelimited, GetColumns(breakSeparator, tabSeparator));
                        break;
                    case DataIndexTypeEnum.UniqueConstraint:
                        keyDescription = string.Format("{0}: {1}{2}",
                            Resources.Text.UILabelResource.GRID_UNIQUE_CONSTRAINT, index.FullNameDelimited, GetColumns(breakSeparator, tabSeparator));
                        break;
                    case DataIndexTypeEnum.Index:
                        keyDescription = string.Format("{0}: {1}{2}",
                            Resources.Text.UILabelResource.GRID_INDEX, index.FullNameDelimited, GetColumns(breakSeparator, tabSeparator));
                        break;
                    case DataIndexTypeEnum.CustomIndex:
                        keyDescription = string.Format("{0}: {1}{2}",
                            Resources.Text.UILabelResource.GRID_CUSTOM_INDEX, index.FullNameDelimited, GetColumns(breakSeparator, tabSeparator));
                        break;
                    default:
                        keyDescription = string.Empty;
                        break;
                }

                return keyDescription;
            }

            /// <summary>
            /// Wraps the index columns in parentheses, each column followed by ASC or DESC. The
            /// first column is prefixed by tabSep alone, and each later one by a comma, a line
            /// break and tabSep. Example with columns A ascending and B descending and no breaks:
            /// "(A ASC,B DESC)". With breaks: newline, "(", newline, "   A ASC,", newline, "   B
            /// DESC", newline, ")". With no columns and no breaks the result is "()".
            /// </summary>
            private string GetColumns(string newLineSep, string tabSep)
            {
                // surround with left and right paraenthesis
                StringBuilder idxBuilder = new StringBuilder();
                string indent = tabSep;

                idxBuilder.Append(newLineSep).Append("(").Append(newLineSep);

                // add index columns
                foreach (DataIndexColumn indexColumn in index.Columns)
                {
                    idxBuilder.AppendFormat("{0}{1} {2}",
                        indent,
                        indexColumn.FullNameDelimited,
                        indexColumn.SortOrder == DataIndexColumnSortOrder.Ascending ? "ASC" : "DESC");
                    indent = "," + newLineSep + tabSep;
                }

                idxBuilder.Append(newLineSep).Append(")");

                return idxBuilder.ToString();
            }

            #endregion

            #region IEquatable<KeyGridEntity> Members

            /// <summary>
            /// Only KeyName is compared, through StringHelper.Compare, so two entities with the
            /// same name and different columns count as equal. Collection&lt;T&gt;.Remove and
            /// Contains(KeyGridEntity) depend on this.
            /// </summary>
            public bool Equals(KeyGridEntity other)
            {
                if (other == null)
                {
                    return false;
                }

                // check only key name
                return StringHelper.Compare(KeyName, other.KeyName) == 0;
            }

            #endregion
        }

        #endregion

        #region KeyGridEntityCollection Class

        /// <summary>
        /// List of grid entities built from a table's or view's indexes. As an ITypedList it
        /// exposes EntityType and KeyName in the same side-dependent order the grid uses.
        /// </summary>
        public sealed class KeyGridEntityCollection : Collection<KeyGridEntity>, ITypedList
        {
            #region Private Fields

            private bool leftEntity;

            #endregion

            #region Construction

            public KeyGridEntityCollection(mibeDex.DataCompare.Core.Table table, bool leftEntity)
            {
                this.leftEntity = leftEntity;

                foreach (DataIndex tableIndex in table.DataIndexes)
                {
                    this.Items.Add(new KeyGridEntity(tableIndex));
                }
            }

            public KeyGridEntityCollection(mibeDex.DataCompare.Core.View view, bool leftEntity)
            {
                this.leftEntity = leftEntity;

                foreach (DataIndex viewIndex in view.DataIndexes)
                {
                    this.Items.Add(new KeyGridEntity(viewIndex));
                }
            }

            #endregion

            #region Public Members

            /// <summary>
            /// Stricter than KeyGridEntity.Equals: the name must match through
            /// StringHelper.Compare, and OracleIndexSelector.EqualIndexes must also accept the two
            /// indexes.
            /// </summary>
            public bool Contains(DataIndex index)
            {
                // check name
                // compare actual index columns
                OracleIndexSelector selector = new OracleIndexSelector();

                foreach (KeyGridEntity item in this.Items)
                {
                    if (StringHelper.Compare(index.Name, item.KeyName) == 0 &&
                        selector.EqualIndexes(index, item.Index) == true)
                    {
                        return true;
                    }
                }

                return false;
            }

            #endregion

            #region ITypedList Members

            /// <summary>
            /// Returns the EntityType and KeyName descriptors ordered like the grid's columns. The
            /// PropertyDescriptorCollection name indexer returns null for an unknown name, so the
            /// field constants must match the property names.
            /// </summary>
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                // return type props
                PropertyDescriptorCollection coreProps = TypeDescriptor.GetProperties(typeof(KeyGridEntity));
                PropertyDescriptorCollection returnProps = new PropertyDescriptorCollection(null);

                if (leftEntity == true)
                {
                    returnProps.Add(coreProps[KEY_IMAGE_FIELD]);
                    returnProps.Add(coreProps[KEY_NAME_FIELD]);
                }
                else
                {
                    returnProps.Add(coreProps[KEY_NAME_FIELD]);
                    returnProps.Add(coreProps[KEY_IMAGE_FIELD]);
                }

                return returnProps;
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                // the name of the type
                return this.GetType().Name;
            }

            #endregion
        }

        #endregion

        #region KeyGridEntityEventArgs Class

        /// <summary>
        /// Event data for KeyGridEntitySelected and KeyGridEntityDeleted. KeyEntity is null when
        /// the last row has been deleted.
        /// </summary>
        public sealed class KeyGridEntityEventArgs : EventArgs
        {
            #region Private Fields

            private KeyGridEntity keyEntity;

            #endregion

            #region Construction

            public KeyGridEntityEventArgs(KeyGridEntity keyEntity)
            {
                // save member
                this.keyEntity = keyEntity;
            }

            #endregion

            #region Public Members

            public KeyGridEntity KeyEntity
            {
                get
                {
                    return keyEntity;
                }
            }

            #endregion
        }

        #endregion
    }

    #endregion
}
