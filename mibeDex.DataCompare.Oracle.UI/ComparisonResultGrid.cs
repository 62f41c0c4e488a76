/*
 * A WinForms grid control, built on XceedGridBase, that shows one row per paired table or view
 * from an OracleDataCompare run. PerformDataBinding wraps the comparer's pairs in a typed
 * collection, filtered by four visibility flags, and binds it. FinalizeDataLoad then marks every
 * row as different or equal, bolds the names on different rows and records their indices, so
 * GoToNextDifference and GoToPreviousDifference can cycle through them. The toggle methods first
 * copy each row's Included checkbox back to its pair, then flip a flag and reload. Context-menu
 * actions and row changes are passed to the host as events rather than handled here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Xceed.Grid;

using Column = Xceed.Grid.Column;
using Xceed.Grid.Reporting;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

using ORCUIResource = mibeDex.DataCompare.Oracle.UI.Resources.Text.UILabelResource;

namespace mibeDex.DataCompare.Oracle.UI
{
	public sealed partial class ComparisonResultGrid : XceedGridBase
	{
        #region Constants

        /// <summary>
        /// Row tags stored in GridElement.Tag by FinalizeDataLoad. OnCurrentRowChanged compares
        /// Tag.ToString() against EQUAL_ROW_TAG, so the two values must stay distinct.
        /// </summary>
        private const string DIFFERENT_ROW_TAG = "1";
        private const string EQUAL_ROW_TAG = "0";
        /// <summary>
        /// Widths in pixels. The entity-type and status columns also use their width as min and
        /// max, so they cannot be resized; the other columns only get a starting width.
        /// </summary>
        private const int ENTITY_TYPE_COLUMN_WIDTH = 40;
        private const int STATUS_COLUMN_WIDTH = 50;
        private const int INCLUDE_COLUMN_WIDTH = 60;
        private const int LEFT_NAME_COLUMN_WIDTH = 250;
        private const int RIGHT_NAME_COLUMN_WIDTH = 250;
        private const int LEFT_WHERE_CLAUSE_COLUMN_WIDTH = 155;
        private const int RIGHT_WHERE_CLAUSE_COLUMN_WIDTH = 155;
        private const int TOTAL_ROWS_COLUMN_WIDTH = 110;
        private const int EQUAL_ROWS_COLUMN_WIDTH = 90;
        private const int LEFT_ROWS_COLUMN_WIDTH = 90;
        private const int RIGHT_ROWS_COLUMN_WIDTH = 90;
        private const int DIFFERENT_ROWS_COLUMN_WIDTH = 110;
        /// <summary>
        /// Field names of the three separator columns. InitMembers leaves them out of export and
        /// report output.
        /// </summary>
        private const string NAME_SEP_COLUMN_FIELD = "NameSeparator";
        private const string WHERE_CLAUSE_SEP_COLUMN_FIELD = "WhereSeparator";
        private const string TOTAL_ROW_SEP_COLUMN_FIELD = "TotalRowSeparator";
        /// <summary>
        /// Separator positions in the column list. Read as insert positions over the 12 data
        /// columns and applied in InitUnboundColumns' order, 4 falls between LeftName and
        /// RightName. 7 then falls after TotalRows, because the name separator already occupies a
        /// slot. 13 then falls between LeftWhereClause and RightWhereClause. Changing the call
        /// order or the column list shifts where they land.
        /// </summary>
        private const int NAME_SEP_COLUMN_INDEX = 4;
        private const int TOTAL_ROW_SEP_COLUMN_INDEX = 7;
        private const int WHERE_CLAUSE_SEP_COLUMN_INDEX = 13;

        #endregion

        #region Static

        private static Color ROW_DIFFERENCE_BACKCOLOR = Color.FromArgb(255, 235, 150);
        private static Color ROW_DIFFERENCE_FORECOLOR = Color.DarkBlue;

        #endregion

        #region Interfaces

        /// <summary>
        /// The row shape the grid binds to. GetItemProperties reads property descriptors from this
        /// interface type, so the property names here must match the *_PROPERTY constants in
        /// ComparedGridEntityCollection. Members it does not pick, such as LeftOwner or Valid,
        /// never become columns.
        /// </summary>
        private interface IComparedGridEntity
        {
            TableOrViewImageBoundGridObject Pair { get; }
            bool Included { get; set; }
            string LeftOwner { get; }
            string LeftName { get; }
            string RightName { get; }
            string RightOwner { get; }
            string LeftWhereClause { get; }
            string RightWhereClause { get; }
            string TotalRows { get; }
            int LeftRows { get; }
            int RightRows { get; }
            int DifferentRows { get; }
            int EqualRows { get; }
            GridEntityComparisonStatusEnum EntityStatus { get; }
            bool IsDataEqual { get; }
            bool Valid { get; }
            bool Compared { get; }
            bool CanBeIncluded { get; }
            void UpdatePairIncludedFlag();
        }

        #endregion

        #region Classes

        private partial class ComparedGridEntityBase<TPair, TEntity>
            : IEquatable<ComparedGridEntityBase<TPair, TEntity>>, IComparedGridEntity
            where TPair : PairedTableViewBase<TEntity>
            where TEntity : TableViewBase
        {
            /// <summary>
            /// pair is the typed comparison result that the row counts and IsDataEqual read from.
            /// corePair is the object shown in the Pair column and handed to event handlers.
            /// included backs the editable checkbox.
            /// </summary>
            protected TPair pair;
            protected TableOrViewImageBoundGridObject corePair;
            protected bool included;

            public TableOrViewImageBoundGridObject Pair { get { return corePair; } }
            /// <summary>
            /// Checked in priority order, so an entity that is both invalid and excluded reports
            /// Invalid. An entity that is valid and included but not yet compared reports
            /// NotCompared.
            /// </summary>
            public GridEntityComparisonStatusEnum EntityStatus
            {
                get
                {
                    if (!Valid)
                        return GridEntityComparisonStatusEnum.Invalid;
                    else if (!Included)
                        return GridEntityComparisonStatusEnum.Excluded;
                    else if (!Compared)
                        return GridEntityComparisonStatusEnum.NotCompared;
                    else
                        return GridEntityComparisonStatusEnum.Compared;
                }
            }
            /// <summary>
            /// Setting this only changes the row's flag. UpdatePairIncludedFlag is what carries it
            /// to the pair.
            /// </summary>
            public bool Included { get { return included; } set { included = value; } }
            public int LeftRows { get { return pair.LeftRowCount; } }
            public int RightRows { get { return pair.RightRowCount; } }
            public int DifferentRows { get { return pair.DifferentRowCount; } }
            public int EqualRows { get { return pair.EqualRowCount; } }
            public bool IsDataEqual { get { return pair.IsDataEqual; } }

            /// <summary>
            /// Only a valid, compared pair whose data differs may be checked for sync.
            /// FinalizeDataLoad hides the checkbox when this is false, and SelectAll/ClearAll skip
            /// such entities.
            /// </summary>
            public bool CanBeIncluded
            {
                get
                {
                    if (!Valid || !Compared || IsDataEqual)
                        return false;
                    else
                        return true;
                }
            }
        }

        /// <summary>
        /// Closes the generic base over table pairs and tags it as a Table, which decides which
        /// event RaiseEntityRowsRequestedEvent raises for the row.
        /// </summary>
        private sealed class ComparedTableGridEntity : ComparedGridEntityBase<PairedTable, Table>
        {
            public ComparedTableGridEntity(PairedTable pair)
                : base(pair, GridEntityTypeEnum.Table)
            { }
        }

        private sealed class ComparedViewGridEntity : ComparedGridEntityBase<PairedView, mibeDex.DataCompare.Core.View>
        {
            public ComparedViewGridEntity(PairedView pair)
                : base(pair, GridEntityTypeEnum.View)
            { }
        }

        /// <summary>
        /// Binding source for the grid. It implements ITypedList, so the grid sees a fixed, ordered
        /// set of columns taken from the interface rather than from each concrete entity class.
        /// </summary>
        private class ComparedGridEntityCollection : Collection<IComparedGridEntity>, ITypedList
        {
            #region Fields

            /// <summary>
            /// Property names on IComparedGridEntity. They double as column field names in
            /// CreateUnboundColumns and FinalizeBoundColumns.
            /// </summary>
            internal const string ENTITY_PROPERTY = "Pair";
            internal const string STATUS_PROPERTY = "EntityStatus";
            internal const string INCLUDE_PROPERTY = "Included";
            internal const string LEFT_NAME_PROPERTY = "LeftName";
            internal const string RIGHT_NAME_PROPERTY = "RightName";
            internal const string LEFT_WHERE_CLAUSE_PROPERTY = "LeftWhereClause";
            internal const string RIGHT_WHERE_CLAUSE_PROPERTY = "RightWhereClause";
            internal const string TOTAL_ROWS_PROPERTY = "TotalRows";
            internal const string EQUAL_ROWS_PROPERTY = "EqualRows";
            internal const string LEFT_ROWS_PROPERTY = "LeftRows";
            internal const string RIGHT_ROWS_PROPERTY = "RightRows";
            internal const string DIFFERENT_ROWS_PROPERTY = "DifferentRows";

            #endregion

            #region CTOR

            /// <summary>
            /// Empty collection with no entities.
            /// </summary>
            public ComparedGridEntityCollection()
                : base() { }

            /// <summary>
            /// Builds the rows: all tables first, then all views, each in the order of its source
            /// collection. That order is the row index FinalizeDataLoad uses against DataRows. A
            /// null pairedTables is never enumerated when includeTable is false, and likewise for
            /// pairedViews.
            /// </summary>
            public ComparedGridEntityCollection(
                PairedTableCollection pairedTables,
                PairedViewCollection pairedViews,
                bool includeTable,
                bool includeView,
                bool includeEqualObjects,
                bool includeInvalidObjects)
            {
                if (includeTable)
                {
                    foreach (PairedTable pair in pairedTables)
                    {
                        // Equal pairs are dropped only when equal objects are hidden. With
                        // includeEqualObjects true they are kept, but CanBeIncluded still stops
                        // them from being checked.
                        if (!includeEqualObjects && pair.IsDataEqual)
                            continue;
                        // Pairs whose Valid is false are dropped when invalid objects are hidden.
                        if (!includeInvalidObjects && includeInvalidObjects == false && pair.Valid == false)
                            continue;
                        Items.Add(new ComparedTableGridEntity(pair));
                    }
                }
                if (includeView)
                {
                    foreach (PairedView pair in pairedViews)
                    {
                        if (!includeEqualObjects && pair.IsDataEqual)
                            continue;
                        if (!includeInvalidObjects && includeInvalidObjects == false && pair.Valid == false)
                            continue;
                        Items.Add(new ComparedViewGridEntity(pair));
                    }
                }
            }

            /// <summary>
            /// Ignores listAccessors and always returns the same 12 descriptors. Their order fixes
            /// the bound column order: Pair, EntityStatus, Included, the two names, TotalRows, the
            /// four counts, then the two where clauses.
            /// </summary>
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                // Read from the interface type, not from an item, so the descriptors are the same
                // whether the collection holds tables, views or nothing.
                PropertyDescriptorCollection tableOrViewProperties = TypeDescriptor.GetProperties(typeof(IComparedGridEntity));
                PropertyDescriptorCollection outputProperties = new PropertyDescriptorCollection(null);

                outputProperties.Add(tableOrViewProperties[ENTITY_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[STATUS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[INCLUDE_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[LEFT_NAME_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[RIGHT_NAME_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[TOTAL_ROWS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[EQUAL_ROWS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[LEFT_ROWS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[RIGHT_ROWS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[DIFFERENT_ROWS_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[LEFT_WHERE_CLAUSE_PROPERTY]);
                outputProperties.Add(tableOrViewProperties[RIGHT_WHERE_CLAUSE_PROPERTY]);

                return outputProperties;
            }

            /// <summary>
            /// Returns the runtime type name.
            /// </summary>
            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return GetType().Name;
            }

            #endregion
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitContextMenu runs here, so syncLeftMenuItem and syncRightMenuItem exist before
        /// FinalizeDataLoad rewrites their text.
        /// </summary>
        public ComparisonResultGrid()
            : base()
        {
            InitContextMenu();
            toolTip = new ToolTip();
            differentRows = new List<int>();
            // -1 means no difference is current, so the first GoToNextDifference moves to the
            // first entry.
            currentDifferentRowIndex = -1;
        }

        #endregion

        #region Members

        /// <summary>
        /// Must be set before data is loaded. PerformDataBinding and FinalizeDataLoad dereference
        /// it and its two databases without a null check.
        /// </summary>
        private OracleDataCompare comparer;
        /// <summary>
        /// Null until the first PerformDataBinding. UpdatePairIncludedFlag, SelectAll and ClearAll
        /// enumerate it, so they need data to have been loaded.
        /// </summary>
        private ComparedGridEntityCollection comparedEntities;
        private ContextMenuStrip contexMenu;
        private ToolStripMenuItem syncRightMenuItem;
        private ToolStripMenuItem syncLeftMenuItem;
        private ToolTip toolTip;
        /// <summary>
        /// DataRows indices of rows whose entity CanBeIncluded, in ascending order. Rebuilt by each
        /// FinalizeDataLoad.
        /// </summary>
        private List<int> differentRows;
        /// <summary>
        /// Position within differentRows, not a DataRows index. -1 when no difference is current.
        /// </summary>
        private int currentDifferentRowIndex;
        /// <summary>
        /// Four filters passed to the collection constructor. InitMembers starts them all true, and
        /// the Toggle* methods flip them.
        /// </summary>
        private bool equalObjectsVisible;
        private bool invalidObjectsVisible;
        private bool tablesVisible;
        private bool viewsVisible;
        /// <summary>
        /// Bold font put on the name cells of different rows.
        /// </summary>
        private Font differencesFont;

        #endregion

        #region Properties

        /// <summary>
        /// The comparison whose results are shown.
        /// </summary>
        public OracleDataCompare Comparer { get { return comparer; } set { comparer = value; } }

        #endregion

        #region Events

        #region SyncRightTargetRequested

        /// <summary>
        /// The On* raisers below each create fresh EventArgs and do nothing when no handler is
        /// attached. The sync, options and refresh events carry no data; the host decides what to
        /// do with them.
        /// </summary>
        public event EventHandler SyncRightTargetRequested;
        private void OnSyncRightTargetRequested()
        {
            if (SyncRightTargetRequested != null)
            {
                SyncRightTargetRequested(this, new EventArgs());
            }
        }

        #endregion

        #region SyncLeftTargetRequested

        public event EventHandler SyncLeftTargetRequested;
        private void OnSyncLeftTargetRequested()
        {
            if (SyncLeftTargetRequested != null)
            {
                SyncLeftTargetRequested(this, new EventArgs());
            }
        }

        #endregion

        #region ComparisonOptionsRequested

        public event EventHandler ComparisonOptionsRequested;
        private void OnComparisonOptionsRequested()
        {
            if (ComparisonOptionsRequested != null)
            {
                ComparisonOptionsRequested(this, new EventArgs());
            }
        }

        #endregion

        #region RefreshRequested

        public event EventHandler RefreshRequested;
        private void OnRefreshRequested()
        {
            if (RefreshRequested != null)
            {
                RefreshRequested(this, new EventArgs());
            }
        }

        #endregion

        #region PairedTableSettingRequested

        /// <summary>
        /// Raised with the table pair so the host can edit its settings. It is not raised anywhere
        /// in this control.
        /// </summary>
        public event EventHandler<PairedTableEventArgs> PairedTableSettingRequested;
        private void OnPairedTableSettingRequested(PairedTable pair)
        {
            if (PairedTableSettingRequested != null)
            {
                PairedTableSettingRequested(this, new PairedTableEventArgs(pair));
            }
        }

        #endregion

        #region PairedViewSettingRequested

        public event EventHandler<PairedViewEventArgs> PairedViewSettingRequested;
        private void OnPairedViewSettingRequested(PairedView pair)
        {
            if (PairedViewSettingRequested != null)
            {
                PairedViewSettingRequested(this, new PairedViewEventArgs(pair));
            }
        }

        #endregion

        #region PairedTableRowRequested

        /// <summary>
        /// Raised from RaiseEntityRowsRequestedEvent whenever the current row moves to a table row.
        /// </summary>
        public event EventHandler<PairedTableEventArgs> PairedTableRowRequested;
        private void OnPairedTableRowRequested(PairedTable pair)
        {
            if (PairedTableRowRequested != null)
            {
                PairedTableRowRequested(this, new PairedTableEventArgs(pair));
            }
        }

        #endregion

        #region PairedViewRowRequested

        public event EventHandler<PairedViewEventArgs> PairedViewRowRequested;
        private void OnPairedViewRowRequested(PairedView pair)
        {
            if (PairedViewRowRequested != null)
            {
                PairedViewRowRequested(this, new PairedViewEventArgs(pair));
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// EndEdit commits any open checkbox edit first. The search is limited to the LeftName and
        /// RightName columns.
        /// </summary>
        public void Search(string text)
        {
            EndEdit();

            SearchInternal(text, "LeftName","RightName");
        }

        /// <summary>
        /// Cycles forward and wraps around. For example, with 3 differences the index goes 2 → 3,
        /// which is past the end, so it resets to 0. From -1 it goes to 0. An empty list is a
        /// no-op.
        /// </summary>
        public void GoToNextDifference()
        {
            EndEdit();

            if (differentRows.Count == 0)
                return;
            currentDifferentRowIndex++;
            if (currentDifferentRowIndex >= differentRows.Count)
                currentDifferentRowIndex = 0;
            SetSelectedRow(differentRows[currentDifferentRowIndex]);
        }

        /// <summary>
        /// Cycles backward. From -1 the index becomes -2, which is below 0, so it moves to the last
        /// entry. From 0 it also wraps to the last entry. An empty list is a no-op.
        /// </summary>
        public void GoToPreviousDifference()
        {
            EndEdit();

            if (differentRows.Count == 0)
                return;
            currentDifferentRowIndex--;
            if (currentDifferentRowIndex < 0)
                currentDifferentRowIndex = differentRows.Count - 1;
            SetSelectedRow(differentRows[currentDifferentRowIndex]);
        }

        /// <summary>
        /// The checkbox states are saved to the pairs before reloading, because PerformDataBinding
        /// builds new entities from the pairs and the old entities' flags would otherwise be lost.
        /// </summary>
        public void ToggleEqualObjects()
        {
            UpdatePairIncludedFlag();
            equalObjectsVisible = !equalObjectsVisible;
            // LoadData comes from the base class; PerformDataBinding reads the flipped flag when
            // it rebuilds the collection.
            LoadData(true);
        }

        public void ToggleInvalidObjects()
        {
            UpdatePairIncludedFlag();
            invalidObjectsVisible = !invalidObjectsVisible;
            LoadData(true);
        }

        /// <summary>
        /// Pushes each entity's Included value into its pair, after EndEdit so a checkbox still
        /// being edited is counted. Only entities in the current filtered collection are touched.
        /// </summary>
        public void UpdatePairIncludedFlag()
        {
            EndEdit();
            foreach (IComparedGridEntity entity in comparedEntities)
            {
                entity.UpdatePairIncludedFlag();
            }
        }

        public void ToggleTables()
        {
            UpdatePairIncludedFlag();
            tablesVisible = !tablesVisible;
            LoadData(true);
        }

        public void ToggleViews()
        {
            UpdatePairIncludedFlag();
            viewsVisible = !viewsVisible;
            LoadData(true);
        }

        /// <summary>
        /// Checks every row that may be synced. Rows that cannot be included keep their value.
        /// </summary>
        public void SelectAll()
        {
            EndEdit();
            BeginInit();
            foreach (IComparedGridEntity entity in comparedEntities)
            {
                // Invalid, uncompared and equal entities are skipped, matching the hidden
                // checkboxes.
                if (!entity.CanBeIncluded)
                    continue;
                entity.Included = true;
            }
            // Invalidate repaints the grid, because the flags are changed on the entities directly
            // rather than through cells.
            Invalidate();
            EndInit();
        }

        /// <summary>
        /// Same as SelectAll, but unchecks the rows instead.
        /// </summary>
        public void ClearAll()
        {
            EndEdit();
            BeginInit();
            foreach (IComparedGridEntity entity in comparedEntities)
            {
                if (!entity.CanBeIncluded)
                    continue;
                entity.Included = false;
            }
            Invalidate();
            EndInit();
        }

        /// <summary>
        /// Detaches the whole context menu, not only the sync items. WinForms processes the items'
        /// shortcut keys through the control's ContextMenuStrip, so those keys stop working as
        /// well.
        /// </summary>
        public void DisableScripting()
        {
            ContextMenuStrip = null;
        }

        /// <summary>
        /// Reattaches the menu built in InitContextMenu.
        /// </summary>
        public void EnableScripting()
        {
            ContextMenuStrip = contexMenu;
        }

        #endregion

        #region Protected

        /// <summary>
        /// Defaults set before any binding: no comparer, all four filters on, and the helper
        /// columns kept out of output.
        /// </summary>
        protected override void InitMembers()
        {
            base.InitMembers();
            comparer = null;
            comparedEntities = null;
            // The type image, status, checkbox and separator columns are dropped from Excel export
            // and the printed report, so output keeps only names, counts and where clauses.
            excludedFromExportColumns.Add("EntityStatus");
            excludedFromExportColumns.Add("Included");
            excludedFromExportColumns.Add("Pair");
            excludedFromExportColumns.Add(NAME_SEP_COLUMN_FIELD);
            excludedFromExportColumns.Add(TOTAL_ROW_SEP_COLUMN_FIELD);
            excludedFromExportColumns.Add(WHERE_CLAUSE_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add("EntityStatus");
            excludedFromReportColumns.Add("Included");
            excludedFromReportColumns.Add("Pair");
            excludedFromReportColumns.Add(NAME_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add(TOTAL_ROW_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add(WHERE_CLAUSE_SEP_COLUMN_FIELD);
            equalObjectsVisible = true;
            invalidObjectsVisible = true;
            tablesVisible = true;
            viewsVisible = true;
            differencesFont = new Font("Segoe UI", 9, FontStyle.Bold);
        }

        /// <summary>
        /// Hooks MouseEnter on the template's Pair cell. This relies on DataRowTemplate already
        /// being a CellRow that has a Pair cell.
        /// </summary>
        protected override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            ((VisualGridElement)((CellRow)DataRowTemplate).Cells["Pair"]).MouseEnter += new EventHandler(entityTypeCell_MouseEnter);
        }

        /// <summary>
        /// issueBeginInit lets a caller that is already inside BeginInit/EndInit avoid opening a
        /// second batch.
        /// </summary>
        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            if (issueBeginInit)
                BeginInit();
            columnManager.AllowSort = true;
            // CustomRow is the row type that OnCurrentRowChanged tests for before raising row
            // events.
            DataRowTemplate = new CustomRow();

            if (issueBeginInit)
                EndInit();
        }

        /// <summary>
        /// Unbound path: creates the 12 columns with the same names, types and order that
        /// GetItemProperties exposes, and applies the same Init* settings as the bound path.
        /// </summary>
        protected override void CreateUnboundColumns()
        {
            Column column = new Column("Pair", typeof(TableOrViewImageBoundGridObject));
            InitEntityTypeColumn(column);
            Columns.Add(column);
            column = new Column("EntityStatus", typeof(GridEntityComparisonStatusEnum));
            InitStatusColumn(column);
            Columns.Add(column);
            column = new Column("Included", typeof(bool));
            InitIncludedColumn(column);
            Columns.Add(column);
            column = new Column("LeftName", typeof(string));
            InitLeftNameColumn(column);
            Columns.Add(column);
            column = new Column("RightName", typeof(string));
            InitRightNameColumn(column);
            Columns.Add(column);
            column = new Column("TotalRows", typeof(string));
            InitTotalRowsColumn(column);
            Columns.Add(column);
            column = new Column("EqualRows", typeof(int));
            InitEqualRowsColumn(column);
            Columns.Add(column);
            column = new Column("LeftRows", typeof(int));
            InitLeftRowsColumn(column);
            Columns.Add(column);
            column = new Column("RightRows", typeof(int));
            InitRightRowsColumn(column);
            Columns.Add(column);
            column = new Column("DifferentRows", typeof(int));
            InitDifferentRowsColumn(column);
            Columns.Add(column);
            column = new Column("LeftWhereClause", typeof(string));
            InitLeftWhereColumn(column);
            Columns.Add(column);
            column = new Column("RightWhereClause", typeof(string));
            InitRightWhereColumn(column);
            Columns.Add(column);
        }

        /// <summary>
        /// Bound path: the columns already exist from binding, so they are fetched by name and
        /// styled. A missing name would make the indexer return nothing to style.
        /// </summary>
        protected override void FinalizeBoundColumns()
        {
            Column column = Columns["Pair"];
            InitEntityTypeColumn(column);
            column = Columns["EntityStatus"];
            InitStatusColumn(column);
            column = Columns["Included"];
            InitIncludedColumn(column);
            column = Columns["LeftName"];
            InitLeftNameColumn(column);
            column = Columns["RightName"];
            InitRightNameColumn(column);
            column = Columns["TotalRows"];
            InitTotalRowsColumn(column);
            column = Columns["EqualRows"];
            InitEqualRowsColumn(column);
            column = Columns["LeftRows"];
            InitLeftRowsColumn(column);
            column = Columns["RightRows"];
            InitRightRowsColumn(column);
            column = Columns["DifferentRows"];
            InitDifferentRowsColumn(column);
            column = Columns["LeftWhereClause"];
            InitLeftWhereColumn(column);
            column = Columns["RightWhereClause"];
            InitRightWhereColumn(column);
            // The separators are added only after all data columns are in place, since their
            // positions count those columns.
            InitUnboundColumns();
        }

        /// <summary>
        /// Each load builds a new collection from the comparer's current pairs and filters,
        /// replacing the previous entities.
        /// </summary>
        protected override void PerformDataBinding()
        {
            comparedEntities = new ComparedGridEntityCollection(comparer.PairedTables, comparer.PairedViews,
                tablesVisible, viewsVisible, equalObjectsVisible, invalidObjectsVisible);
            DataSource = comparedEntities;
        }

		/// <summary>
		/// Runs after rows exist. It relabels the sync items, sorts rows into different and equal,
		/// and selects the first difference.
		/// </summary>
		protected override void FinalizeDataLoad()
		{
			base.FinalizeDataLoad();
            // An empty schema filter is shown as "<default>". For example, a left filter of ""
            // produces a menu label built from the left database's delimited name and "<default>".
            string leftSchemaFilter = comparer.LeftDatabase.SchemaFilter == String.Empty ?
                "<default>" : comparer.LeftDatabase.SchemaFilter;
            string rightSchemaFilter = comparer.RightDatabase.SchemaFilter == String.Empty ?
                "<default>" : comparer.RightDatabase.SchemaFilter;
            // syncLeftMenuItem is labelled with the left database and syncRightMenuItem with the
            // right database. Each uses the same format string.
            syncLeftMenuItem.Text = String.Format(ORCUIResource.GRID_CONTEXT_GENERATE_SYNC_SCRIPT,
                comparer.LeftDatabase.FullNameDelimited, leftSchemaFilter);
            syncRightMenuItem.Text = String.Format(ORCUIResource.GRID_CONTEXT_GENERATE_SYNC_SCRIPT,
                comparer.RightDatabase.FullNameDelimited, rightSchemaFilter);
            // Both lists are rebuilt, so indices from the previous load do not carry over.
            differentRows = new List<int>();
            // Records every bolded cell by row index and column name for the base class.
            fontOverrideColumns = new Collection<FontOverrideColumn>();
            // Matches comparedEntities[index] to DataRows[index], which assumes the grid rows are
            // in collection order.
            for (int index = 0; index < comparedEntities.Count; index++)
            {
                // Rows that cannot be synced are tagged equal and their checkbox is hidden.
                if (!comparedEntities[index].CanBeIncluded)
                {
                    GridElement ge = DataRows[index];
                    ge.Tag = EQUAL_ROW_TAG;
                    CellRow row = ge as CellRow;
                    row.Cells["Included"].Visible = false;
                }
                else
                {
                    ((GridElement)DataRows[index]).Tag = DIFFERENT_ROW_TAG;
                    CellRow row = DataRows[index] as CellRow;
                    // Different rows get bold names and join the navigation list.
                    row.Cells["LeftName"].Font = differencesFont;
                    row.Cells["RightName"].Font = differencesFont;
                    differentRows.Add(index);
                    fontOverrideColumns.Add(new FontOverrideColumn(index, "LeftName"));
                    fontOverrideColumns.Add(new FontOverrideColumn(index, "RightName"));
                }
            }
            // If nothing differs, no row is selected and currentDifferentRowIndex is left as it
            // was. Navigation still returns early because differentRows is empty.
            if (differentRows.Count > 0)
            {
                currentDifferentRowIndex = 0;
                SetSelectedRow(differentRows[currentDifferentRowIndex]);
            }
		}

        /// <summary>
        /// Keeps navigation in step with the selection and tells the host which pair's rows to
        /// show.
        /// </summary>
        protected override void OnCurrentRowChanged(EventArgs e)
        {
            if (CurrentRow == null)
                return;

            // When the user lands on an equal row, the index is reset to -1 so that Next goes to
            // the first difference and Previous to the last.
            if (CurrentRow.Tag != null && CurrentRow.Tag.ToString() == EQUAL_ROW_TAG)
                currentDifferentRowIndex = -1;

            // Rows that are not CustomRow, and a null current row, return before
            // base.OnCurrentRowChanged and Select run.
            CustomRow row;
            if ((row = CurrentRow as CustomRow) == null)
            {
                return;
            }
            // The Pair cell holds the bound TableOrViewImageBoundGridObject. A null value is
            // dropped inside RaiseEntityRowsRequestedEvent.
            TableOrViewImageDataCell cell = row.Cells["Pair"] as TableOrViewImageDataCell;
            TableOrViewImageBoundGridObject coreEntity = cell.Value as TableOrViewImageBoundGridObject;
            RaiseEntityRowsRequestedEvent(coreEntity);

            base.OnCurrentRowChanged(e);
            // Gives focus back to the grid after the host handles the event.
            Select();
        }

        #endregion

        #region Private

        /// <summary>
        /// Builds the menu once; items are wired to handlers that mostly just raise events. Each
        /// item also gets a shortcut key from ShortcutKeys.Instance.
        /// </summary>
        private void InitContextMenu()
        {
            contexMenu = new ContextMenuStrip();

            ToolStripMenuItem m = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_COMPARE_OPTIONS, OracleImageManager.Instance.ComparisonOptionsImage);
            m.Click += new EventHandler(optionsMenuItem_Click);
            m.ShortcutKeys = ShortcutKeys.Instance.Options;

            // These placeholder captions are replaced in FinalizeDataLoad with the database name
            // and schema filter.
            syncRightMenuItem = new ToolStripMenuItem("Sync Left Database", OracleImageManager.Instance.TargetRightImage);
            syncRightMenuItem.Click += new EventHandler(syncRightMenuItem_Click);
            syncRightMenuItem.ShortcutKeys = ShortcutKeys.Instance.SyncRightTarget;

            syncLeftMenuItem = new ToolStripMenuItem("Sync Right Database", OracleImageManager.Instance.TargetLeftImage);
            syncLeftMenuItem.Click += new EventHandler(syncLeftMenuItem_Click);
            syncLeftMenuItem.ShortcutKeys = ShortcutKeys.Instance.SyncLeftTarget;

            ToolStripMenuItem r = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_REFRESH, OracleImageManager.Instance.RefreshImage);
            r.Click += new EventHandler(refreshMenuItem_Click);
            r.ShortcutKeys = ShortcutKeys.Instance.Refresh;

            ToolStripMenuItem n = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_GOTO_NEXT_DIFFERENCE, OracleImageManager.Instance.NextDifferenceImage);
            n.Click += new EventHandler(nextDifferenceMenuItem_Click);
            n.ShortcutKeys = ShortcutKeys.Instance.GoToNextDifference;

            ToolStripMenuItem p = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_GOTO_PREVIOUS_DIFFERENCE, OracleImageManager.Instance.PreviousDifferenceImage);
            p.Click += new EventHandler(previousDifferenceMenuItem_Click);
            p.ShortcutKeys = ShortcutKeys.Instance.GoToPreviousDifference;

            ToolStripMenuItem e = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_TOGGLE_EQUAL_OBJECTS, OracleImageManager.Instance.ToggleEqualObjectsImage);
            e.ShortcutKeys = ShortcutKeys.Instance.ShowHideEqualObjects;
            e.Click += new EventHandler(toggleEqualObjectsMenuItem_Click);

            ToolStripMenuItem i = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_TOGGLE_INVALID_OBJECTS, OracleImageManager.Instance.ToggleInvalidObjectsImage);
            i.ShortcutKeys = ShortcutKeys.Instance.ShowHideInvalidObjects;
            i.Click += new EventHandler(toggleInvalidObjectsMenuItem_Click);

            ToolStripMenuItem t = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_TOGGLE_TABLES, OracleImageManager.Instance.TableImage);
            t.ShortcutKeys = ShortcutKeys.Instance.ShowHideTables;
            t.Click += new EventHandler(toggleTablesMenuItem_Click);

            ToolStripMenuItem w = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_TOGGLE_VIEWS, OracleImageManager.Instance.ViewImage);
            w.ShortcutKeys = ShortcutKeys.Instance.ShowHideViews;
            w.Click += new EventHandler(toggleViewsMenuItem_Click);

            ToolStripMenuItem s = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_SELECT_ALL, OracleImageManager.Instance.SelectAllImage);
            s.Click += new EventHandler(selectAllMenuItem_Click);
            s.ShortcutKeys = ShortcutKeys.Instance.SelectAll;

            ToolStripMenuItem c = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_CLEAR_ALL, OracleImageManager.Instance.ClearSelectionImage);
            c.Click += new EventHandler(clearAllMenuItem_Click);
            c.ShortcutKeys = ShortcutKeys.Instance.ClearAll;

            ToolStripMenuItem l = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_REPORT, OracleImageManager.Instance.ReportImage);
            l.Click += new EventHandler(reportMenuItem_Click);
            l.ShortcutKeys = ShortcutKeys.Instance.GridGenerateReport;

            ToolStripMenuItem x = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_EXPORT, OracleImageManager.Instance.ExportImage);
            x.Click += new EventHandler(exportMenuItem_Click);
            x.ShortcutKeys = ShortcutKeys.Instance.GridExport;

            ToolStripMenuItem fsm = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_FONT_SIZE);

            ToolStripMenuItem fim = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_INCREASE_FONT, OracleImageManager.Instance.FontIncreaseImage);
            fim.Click += new EventHandler(increaseFontMenuItem_Click);
            fim.ShortcutKeys = ShortcutKeys.Instance.FontIncrease;

            ToolStripMenuItem fdm = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_DESCREASE_FONT, OracleImageManager.Instance.FontDecreaseImage);
            fdm.Click += new EventHandler(decreaseFontMenuItem_Click);
            fdm.ShortcutKeys = ShortcutKeys.Instance.FontDecrease;

            ToolStripMenuItem resetFim = new ToolStripMenuItem(ORCUIResource.GRID_CONTEXT_DEFAULT_FONT);
            resetFim.Click += new EventHandler(defaultFontMenuItem_Click);
            resetFim.ShortcutKeys = ShortcutKeys.Instance.FontDefault;

            // Font items form a submenu: reset, a separator, then increase and decrease.
            fsm.DropDownItems.AddRange(new ToolStripItem[] { resetFim, new ToolStripSeparator(), fim, fdm });

            contexMenu.Items.AddRange(new ToolStripItem[] {
                m, new ToolStripSeparator(), syncRightMenuItem, syncLeftMenuItem,
                new ToolStripSeparator(), r, new ToolStripSeparator(), n, p, e,
                new ToolStripSeparator(), s, c, new ToolStripSeparator(), t, w, i, 
                new ToolStripSeparator(), fsm, new ToolStripSeparator(), l, x,
                });

            // Attached at construction. DisableScripting and EnableScripting swap it in and out.
            this.ContextMenuStrip = contexMenu;
        }

        /// <summary>
        /// Any entity type other than Table is routed as a view. If the pair does not match the
        /// expected type, `as` passes null to the handler.
        /// </summary>
        private void RaiseEntityRowsRequestedEvent(TableOrViewImageBoundGridObject coreEntity)
        {
            if (coreEntity == null || coreEntity.Pair == null)
                return;
            if (coreEntity.EntityType == GridEntityTypeEnum.Table)
            {
                OnPairedTableRowRequested(coreEntity.Pair as PairedTable);
            }
            else
            {
                OnPairedViewRowRequested(coreEntity.Pair as PairedView);
            }
        }

        #region Cell init methods

        /// <summary>
        /// Fixed width, centred and read-only.
        /// </summary>
        private void InitStatusColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_STATUS;
            // Fixed columns stay in place while the grid scrolls horizontally, as do the Included
            // and type-image columns.
            column.Fixed = true;
            column.Width = STATUS_COLUMN_WIDTH;
            column.MinWidth = STATUS_COLUMN_WIDTH;
            column.MaxWidth = STATUS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            column.ReadOnly = true;
        }

        /// <summary>
        /// The only editable column. Its checkbox feeds Included on the entity.
        /// </summary>
        private void InitIncludedColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_INCLUDE_SYNC;
            column.Fixed = true;
            column.Width = INCLUDE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            column.VerticalAlignment = VerticalAlignment.Center;
            column.ReadOnly = false;
        }

        /// <summary>
        /// No title, and hidden in reports as well as listed in excludedFromReportColumns.
        /// </summary>
        private void InitEntityTypeColumn(Column column)
        {
            column.Title = String.Empty;
            column.Fixed = true;
            column.ReportStyle.Visible = false;
            column.Width = ENTITY_TYPE_COLUMN_WIDTH;
            column.MinWidth = ENTITY_TYPE_COLUMN_WIDTH;
            column.MaxWidth = ENTITY_TYPE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            column.ReadOnly = true;
        }

        /// <summary>
        /// The left name is right-aligned and the right name left-aligned, so the two names meet at
        /// the name separator between them. The where-clause columns use the same pairing.
        /// </summary>
        private void InitLeftNameColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_LEFT_NAME;
            column.Width = LEFT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitRightNameColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_RIGHT_NAME;
            column.Width = RIGHT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            column.ReadOnly = true;
        }

        private void InitLeftWhereColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_LEFT_WHERE_CLAUSE;
            column.Width = LEFT_WHERE_CLAUSE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitRightWhereColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_RIGHT_WHERE_CLAUSE;
            column.Width = RIGHT_WHERE_CLAUSE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            column.ReadOnly = true;
        }

        private void InitTotalRowsColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_TOTAL_ROW_COUNT;
            column.Width = TOTAL_ROWS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitEqualRowsColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_EQUAL_ROW_COUNT;
            column.Width = EQUAL_ROWS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitLeftRowsColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_LEFT_ROW_COUNT;
            column.Width = LEFT_ROWS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitRightRowsColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_RIGHT_ROW_COUNT;
            column.Width = RIGHT_ROWS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitDifferentRowsColumn(Column column)
        {
            column.Title = ORCUIResource.GRID_DIFFERENT_ROW_COUNT;
            column.Width = DIFFERENT_ROWS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        #endregion

        #region Separator column methods

        /// <summary>
        /// Places the NameSeparator column at index 4 through the base helper.
        /// </summary>
        private void InitNameSeparatorColumn()
        {
            base.InitSeparatorColumn(NAME_SEP_COLUMN_FIELD, NAME_SEP_COLUMN_INDEX);
        }

        private void InitWhereSeparatorColumn()
        {
            base.InitSeparatorColumn(WHERE_CLAUSE_SEP_COLUMN_FIELD, WHERE_CLAUSE_SEP_COLUMN_INDEX);
        }

        private void InitTotalRowSeparatorColumn()
        {
            base.InitSeparatorColumn(TOTAL_ROW_SEP_COLUMN_FIELD, TOTAL_ROW_SEP_COLUMN_INDEX);
        }

        #endregion

        #region Column state switch methods

        /// <summary>
        /// Order matters: each later index assumes the earlier separators are already present.
        /// </summary>
        private void InitUnboundColumns()
        {
            InitNameSeparatorColumn();
            InitTotalRowSeparatorColumn();
            InitWhereSeparatorColumn();
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// The menu handlers below forward to a raiser or a public method, so menu clicks, shortcut
        /// keys and direct calls follow the same path.
        /// </summary>
        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            OnComparisonOptionsRequested();
        }

        private void syncRightMenuItem_Click(object sender, EventArgs e)
        {
            OnSyncRightTargetRequested();
        }

        private void syncLeftMenuItem_Click(object sender, EventArgs e)
        {
            OnSyncLeftTargetRequested();
        }

        private void refreshMenuItem_Click(object sender, EventArgs e)
        {
            OnRefreshRequested();
        }

        private void nextDifferenceMenuItem_Click(object sender, EventArgs e)
        {
            GoToNextDifference();
        }

        private void previousDifferenceMenuItem_Click(object sender, EventArgs e)
        {
            GoToPreviousDifference();
        }

        private void toggleEqualObjectsMenuItem_Click(object sender, EventArgs e)
        {
            ToggleEqualObjects();
        }

        private void toggleInvalidObjectsMenuItem_Click(object sender, EventArgs e)
        {
            ToggleInvalidObjects();
        }

        private void toggleTablesMenuItem_Click(object sender, EventArgs e)
        {
            ToggleTables();
        }

        private void toggleViewsMenuItem_Click(object sender, EventArgs e)
        {
            ToggleViews();
        }

        private void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void clearAllMenuItem_Click(object sender, EventArgs e)
        {
            ClearAll();
        }

        private void reportMenuItem_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        private void exportMenuItem_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        private void increaseFontMenuItem_Click(object sender, EventArgs e)
        {
            IncreaseFontSize();
        }

        private void decreaseFontMenuItem_Click(object sender, EventArgs e)
        {
            DecreaseFontSize();
        }

        private void defaultFontMenuItem_Click(object sender, EventArgs e)
        {
            SetDefaultFontSize();
        }

        /// <summary>
        /// Sets the tooltip on the whole grid control, not on the cell, based on the hovered row's
        /// entity type. Empty cells leave the previous tooltip in place.
        /// </summary>
        private void entityTypeCell_MouseEnter(object sender, EventArgs e)
        {
            object cellValue = (sender as Cell).Value;
            if (cellValue == null)
                return;
            TableOrViewImageBoundGridObject obj = (TableOrViewImageBoundGridObject)cellValue;
            GridEntityTypeEnum oet = obj.EntityType;
            // Any type other than Table is shown as "View".
            if (oet == GridEntityTypeEnum.Table)
                toolTip.SetToolTip(this, "Table");
            else
                toolTip.SetToolTip(this, "View");
        }

        #endregion

        #endregion

        #endregion        
    }
}
