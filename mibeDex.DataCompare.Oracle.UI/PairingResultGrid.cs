/*
 * Shows the pairs of Oracle tables and views that an OracleDataCompare has matched, one row each,
 * in an Xceed grid, and lets the user tick pairs for comparison and ask for compare, options,
 * mapping and refresh actions. The nested PairedGridEntityCollection wraps each PairedTable or
 * PairedView in a row object and, through ITypedList, fixes which properties become columns and in
 * what order. PerformDataBinding reads the Comparer property and the two visibility flags to
 * rebuild that collection. The column Init helpers then style the bound or unbound columns and
 * place separator columns at fixed positions. Menu items and cell clicks only raise events or call
 * base grid helpers, leaving the real work to subscribers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Windows.Forms;

using Xceed.Grid;

using Column = Xceed.Grid.Column;
using Xceed.Grid.Reporting;


using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    public sealed partial class PairingResultGrid : XceedGridBase
    {
        #region Appearance Properties

        /// <summary>
        /// Pixel widths for the columns. The button and entity type widths are also used as both
        /// minimum and maximum, which pins those two columns to a fixed size.
        /// </summary>
        const int BUTTON_COLUMN_WIDTH = 32;
        const int INCLUDE_COLUMN_WIDTH = 70;
        const int MAPPING_STATUS_COLUMN_WIDTH = 65;
        const int ENTITY_TYPE_COLUMN_WIDTH = 50;
        const int LEFT_NAME_COLUMN_WIDTH = 260;
        const int RIGHT_NAME_COLUMN_WIDTH = 260;
        const int LEFT_KEY_COLUMN_WIDTH = 190;
        const int RIGHT_KEY_COLUMN_WIDTH = 190;
        const int LEFT_WHERE_CLAUSE_COLUMN_WIDTH = 190;
        const int RIGHT_WHERE_CLAUSE_COLUMN_WIDTH = 190;

        /// <summary>
        /// Field names of the unbound separator columns; InitMembers keeps these out of both export
        /// and report.
        /// </summary>
        const string NAME_1_SEP_COLUMN_FIELD = "Name1Separator";
        const string NAME_2_SEP_COLUMN_FIELD = "Name2Separator";
        const string KEY_SEP_COLUMN_FIELD = "KeySeparator";
        const string WHERE_SEP_COLUMN_FIELD = "WhereSeparator";

        /// <summary>
        /// Column positions passed to InitSeparatorColumn. Read as positions among the ten bound
        /// properties in GetItemProperties order, counting each earlier separator once placed: 4
        /// falls between LeftName and MappingsStatus, 6 before RightName, 9 between LeftKey and
        /// RightKey, and 12 between the two where-clause columns.
        /// </summary>
        const int NAME_1_SEPARATOR_COLUMN_INDEX = 4;
        const int NAME_2_SEPARATOR_COLUMN_INDEX = 6;
        const int KEY_SEPARATOR_COLUMN_INDEX = 9;
        const int WHERE_SEPARATOR_COLUMN_INDEX = 12;

        #endregion

        #region Instance Data

        /// <summary>
        /// Source of the PairedTables and PairedViews collections; PerformDataBinding dereferences
        /// it, so it must be assigned before data is loaded.
        /// </summary>
        private OracleDataCompare comparer;
        /// <summary>
        /// Current data source; replaced with a new collection on every binding, and walked by
        /// SelectAll and ClearAll.
        /// </summary>
        private PairedGridEntityCollection pairedEntities;
        /// <summary>
        /// Kept in a field so EnableComparison can reattach the same menu after DisableComparison
        /// has detached it.
        /// </summary>
        private ContextMenuStrip contexMenu;
        /// <summary>
        /// One tooltip shared by all where-clause cells; it is set on the grid control itself, not
        /// on a cell.
        /// </summary>
        private ToolTip toolTip;
        /// <summary>
        /// Visibility filters read by PerformDataBinding when it builds the row collection; both
        /// start true in InitMembers and are flipped by ToggleTables and ToggleViews.
        /// </summary>
        private bool tablesVisible;
        private bool viewsVisible;

        #endregion

        #region Events

        public event EventHandler CompareRequested;
        public event EventHandler ComparisonOptionsRequested;
        public event EventHandler MappingRulesRequested;
        public event EventHandler RefreshRequested;
        public event EventHandler<PairedTableEventArgs> PairedTableSettingsRequested;
        public event EventHandler<PairedViewEventArgs> PairedViewSettingsRequested;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the context menu after the base constructor has run, and attaches it to the grid
        /// right away.
        /// </summary>
        public PairingResultGrid()
            : base()
        {
            InitContextMenu();
        }


        /// <summary>
        /// Resets grid state and registers columns that must not appear in exports or reports: the
        /// button, include checkbox, entity type image and the four separators. Only names, keys,
        /// mapping status and where clauses are left to be written out.
        /// </summary>
        protected override void InitMembers()
        {
            base.InitMembers();

            comparer = null;
            pairedEntities = null;
            toolTip = new ToolTip();

            // Export and report use separate exclusion lists, so a new column meant to be hidden
            // from both must be added to each.
            excludedFromExportColumns.Add("Pair");
            excludedFromExportColumns.Add("Included");
            excludedFromExportColumns.Add("EntityType");
            excludedFromExportColumns.Add(NAME_1_SEP_COLUMN_FIELD);
            excludedFromExportColumns.Add(NAME_2_SEP_COLUMN_FIELD);
            excludedFromExportColumns.Add(KEY_SEP_COLUMN_FIELD);
            excludedFromExportColumns.Add(WHERE_SEP_COLUMN_FIELD);

            excludedFromReportColumns.Add("Pair");
            excludedFromReportColumns.Add("Included");
            excludedFromReportColumns.Add("EntityType");
            excludedFromReportColumns.Add(NAME_1_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add(NAME_2_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add(KEY_SEP_COLUMN_FIELD);
            excludedFromReportColumns.Add(WHERE_SEP_COLUMN_FIELD);

            // Both entity kinds are shown by default; the first binding therefore lists tables
            // followed by views.
            tablesVisible = true;
            viewsVisible = true;

            // auto-enable the column manager options
            // to select the row in which the mouse cursor is
            // when raising a context menu
            selectRowOnRightClick = true;
        }

        /// <summary>
        /// Handlers are attached to cells of DataRowTemplate by column name, so the rows built from
        /// this template react to the button click and to hovering over either where-clause cell.
        /// </summary>
        protected override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            // A click on the Pair button cell opens the mapping details of that row's pair, the
            // same path the Customize Mapping menu item uses.
            Cell cell = DataRowTemplate.Cells[PairedGridEntityCollection.PAIR_PROPERTY];
            cell.Click += new EventHandler(buttonCell_Click);

            // Left and right where-clause cells share one enter and one leave handler, since both
            // show their full text as a tooltip.
            cell = DataRowTemplate.Cells[PairedGridEntityCollection.LEFT_WHERE_CLAUSE_PROPERTY];
            cell.MouseEnter += new EventHandler(whereClauseCell_MouseEnter);
            cell.MouseLeave += new System.EventHandler(this.whereClauseCell_MouseLeave);

            cell = DataRowTemplate.Cells[PairedGridEntityCollection.RIGHT_WHERE_CLAUSE_PROPERTY];
            cell.MouseEnter += new EventHandler(whereClauseCell_MouseEnter);
            cell.MouseLeave += new System.EventHandler(this.whereClauseCell_MouseLeave);
        }

        /// <summary>
        /// When issueBeginInit is true the changes are bracketed by BeginInit and EndInit so the
        /// grid applies them as one batch; callers already inside an init block pass false.
        /// </summary>
        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            if (issueBeginInit)
                BeginInit();

            columnManager.AllowSort = true;

            // Installs a new CustomRow as the row template; because this is a new object, cell
            // handlers must be attached to it afterwards, as SubscribeToEvents does.
            DataRowTemplate = new CustomRow();

            if (issueBeginInit)
                EndInit();
        }

        /// <summary>
        /// Creates string, bool and enum columns named after the collection's properties and styles
        /// them with the same Init helpers as FinalizeBoundColumns, so a column looks the same
        /// whether it was created here or produced by binding.
        /// </summary>
        protected override void CreateUnboundColumns()
        {
            // entity type column. this column will only show an image that represents the
            // entity type (i.e. table or view) of the pair
            Column typeColumn = new Column("EntityType", typeof(GridEntityTypeEnum));
            InitEntityTypeColumn(typeColumn);
            this.Columns.Add(typeColumn);

            // include column
            Column includeColumn = new Column("Included", typeof(bool));
            InitIncludedColumn(includeColumn);
            this.Columns.Add(includeColumn);

            // left name column
            Column leftName = new Column("LeftName", typeof(string));
            InitLeftNameColumn(leftName);
            this.Columns.Add(leftName);

            // mapping status column
            Column mappingColumn = new Column("MappingsStatus", typeof(string));
            InitMappingStatusColumn(mappingColumn);
            this.Columns.Add(mappingColumn);

            // right name column
            Column rightName = new Column("RightName", typeof(string));
            InitRightNameColumn(rightName);
            this.Columns.Add(rightName);

            // left key column
            Column leftKeyName = new Column("LeftKey", typeof(string));
            InitLeftKeyColumn(leftKeyName);
            this.Columns.Add(leftKeyName);

            // right key column
            Column rightKeyName = new Column("RightKey", typeof(string));
            InitRightKeyColumn(rightKeyName);
            this.Columns.Add(rightKeyName);

            // left where column
            Column leftWhere = new Column("LeftWhereClause", typeof(string));
            InitLeftWhereColumn(leftWhere);
            this.Columns.Add(leftWhere);

            // right where column
            Column rightWhere = new Column("RightWhereClause", typeof(string));
            InitRightWhereColumn(rightWhere);
            this.Columns.Add(rightWhere);
        }

        // must be called after setting the DataSource
        protected override void FinalizeBoundColumns()
        {
            // Looks up each bound column by the property name constant and restyles it; the Pair
            // button column is styled only here.
            Column buttonColumn = this.Columns[PairedGridEntityCollection.PAIR_PROPERTY];
            InitButtonColumn(buttonColumn);

            Column entityTypeColumn = this.Columns[PairedGridEntityCollection.ENTITY_TYPE_PROPERTY];
            InitEntityTypeColumn(entityTypeColumn);

            Column includeColumn = this.Columns[PairedGridEntityCollection.INCLUDE_PROPERTY];
            InitIncludedColumn(includeColumn);

            Column leftColumn = this.Columns[PairedGridEntityCollection.LEFT_NAME_PROPERTY];
            InitLeftNameColumn(leftColumn);

            Column mappingColumn = this.Columns[PairedGridEntityCollection.MAPPING_STATUS_PROPERTY];
            InitMappingStatusColumn(mappingColumn);

            Column rightColumn = this.Columns[PairedGridEntityCollection.RIGHT_NAME_PROPERTY];
            InitRightNameColumn(rightColumn);

            Column leftKeyColumn = this.Columns[PairedGridEntityCollection.LEFT_KEY_PROPERTY];
            InitLeftKeyColumn(leftKeyColumn);

            Column rightKeyColumn = this.Columns[PairedGridEntityCollection.RIGHT_KEY_PROPERTY];
            InitRightKeyColumn(rightKeyColumn);

            Column leftWhereColumn = this.Columns[PairedGridEntityCollection.LEFT_WHERE_CLAUSE_PROPERTY];
            InitLeftWhereColumn(leftWhereColumn);

            Column rightWhereColumn = this.Columns[PairedGridEntityCollection.RIGHT_WHERE_CLAUSE_PROPERTY];
            InitRightWhereColumn(rightWhereColumn);

            // Separators are added last, after all bound columns exist, so their position indexes
            // are counted against the full bound layout.
            InitUnboundColumns();
        }

        /// <summary>
        /// Builds a fresh row collection from the comparer's pairs, honouring the current table and
        /// view filters, and hands it to the grid as its DataSource.
        /// </summary>
        protected override void PerformDataBinding()
        {
            pairedEntities = new PairedGridEntityCollection(comparer.PairedTables, comparer.PairedViews, tablesVisible, viewsVisible);
            DataSource = pairedEntities;
        }

        #endregion

        #region Members

        /// <summary>
        /// Must be set before any data load, since PerformDataBinding reads PairedTables and
        /// PairedViews from it.
        /// </summary>
        public OracleDataCompare Comparer
        {
            get { return comparer; }
            set { comparer = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Commits any pending cell edit first, then searches only the left and right name columns;
        /// keys, where clauses and mapping status are not searched.
        /// </summary>
        public void Search(string text)
        {
            EndEdit();
            SearchInternal(text, new string[] { PairedGridEntityCollection.LEFT_NAME_PROPERTY, PairedGridEntityCollection.RIGHT_NAME_PROPERTY });
        }

        /// <summary>
        /// Marks every listed pair as included. Only rows in the current collection are touched, so
        /// while tables are hidden only view pairs change.
        /// </summary>
        public void SelectAll()
        {
            EndEdit();
            BeginInit();

            // The flag is set through the pair wrapper rather than the Included property, so the
            // change goes to the underlying pair; the grid is then invalidated to repaint the
            // checkboxes.
            foreach (IPairedGridEntity entity in pairedEntities)
                entity.Pair.SetIncludeStatus(true);

            Invalidate();
            EndInit();
        }

        public void ClearAll()
        {
            EndEdit();
            BeginInit();

            foreach (IPairedGridEntity entity in pairedEntities)
                entity.Pair.SetIncludeStatus(false);

            Invalidate();
            EndInit();
        }

        /// <summary>
        /// Flips the table filter and reloads; the new flag takes effect when the row collection is
        /// rebuilt in PerformDataBinding. Calling it twice restores the previous list.
        /// </summary>
        public void ToggleTables()
        {
            EndEdit();
            tablesVisible = !tablesVisible;
            LoadData(true);
        }

        /// <summary>
        /// Same as ToggleTables but for view pairs; each filter is independent, so both can be off
        /// and leave an empty grid.
        /// </summary>
        public void ToggleViews()
        {
            EndEdit();
            viewsVisible = !viewsVisible;
            LoadData(true);
        }

        /// <summary>
        /// Detaching the menu removes every context action at once, including compare and refresh,
        /// while the grid keeps showing its rows.
        /// </summary>
        public void DisableComparison()
        {
            this.ContextMenuStrip = null;
        }

        public void EnableComparison()
        {
            this.ContextMenuStrip = contexMenu;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the right-click menu: each item gets a label from resources, an image from
        /// OracleImageManager, a click handler and a shortcut from ShortcutKeys.Instance. Items are
        /// grouped with separators in this order: compare, mapping and options, refresh, table and
        /// view toggles, font size submenu, select and clear all, report and export.
        /// </summary>
        private void InitContextMenu()
        {
            OracleImageManager resmgr = OracleImageManager.Instance;

            contexMenu = new ContextMenuStrip();

            ToolStripMenuItem compareMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_COMPARE, resmgr.CompareImage);
            compareMenuItem.Click += new EventHandler(compareMenuItem_Click);
            compareMenuItem.ShortcutKeys = ShortcutKeys.Instance.Compare;

            ToolStripMenuItem optionsMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_COMPARE_OPTIONS, resmgr.ComparisonOptionsImage);
            optionsMenuItem.Click += new EventHandler(optionsMenuItem_Click);
            optionsMenuItem.ShortcutKeys = ShortcutKeys.Instance.Options;

            ToolStripMenuItem mappingRulesMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_MAPPING_RULES, resmgr.LinkImage);
            mappingRulesMenuItem.Click += new EventHandler(mappingRulesMenuItem_Click);
            mappingRulesMenuItem.ShortcutKeys = ShortcutKeys.Instance.MappingRules;

            ToolStripMenuItem customizeMappingMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_CUSTOMIZE_MAPPING);
            customizeMappingMenuItem.Click += new EventHandler(customizeMappingMenuItem_Click);
            customizeMappingMenuItem.ShortcutKeys = ShortcutKeys.Instance.CustomizeMapping;

            ToolStripMenuItem refreshMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_REFRESH, resmgr.RefreshImage);
            refreshMenuItem.Click += new EventHandler(refreshMenuItem_Click);
            refreshMenuItem.ShortcutKeys = ShortcutKeys.Instance.Refresh;

            ToolStripMenuItem toggleTablesMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_TOGGLE_TABLES, resmgr.TableImage);
            toggleTablesMenuItem.Click += new EventHandler(toggleTablesMenuItem_Click);
            toggleTablesMenuItem.ShortcutKeys = ShortcutKeys.Instance.ShowHideTables;

            ToolStripMenuItem toggleViewsMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_TOGGLE_VIEWS, resmgr.ViewImage);
            toggleViewsMenuItem.Click += new EventHandler(toggleViewsMenuItem_Click);
            toggleViewsMenuItem.ShortcutKeys = ShortcutKeys.Instance.ShowHideViews;

            ToolStripMenuItem reportMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_REPORT, resmgr.ReportImage);
            reportMenuItem.Click += new EventHandler(reportMenuItem_Click);
            reportMenuItem.ShortcutKeys = ShortcutKeys.Instance.GridGenerateReport;

            ToolStripMenuItem exportMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_EXPORT, resmgr.ExportImage);
            exportMenuItem.Click += new EventHandler(exportMenuItem_Click);
            exportMenuItem.ShortcutKeys = ShortcutKeys.Instance.GridExport;

            // Font size submenu; its default entry is listed first and separated from the increase
            // and decrease entries.
            ToolStripMenuItem fontSizeMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_FONT_SIZE);
            {
                ToolStripMenuItem increaseFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_INCREASE_FONT, resmgr.FontIncreaseImage);
                increaseFontMenuItem.Click += new EventHandler(increaseFontMenuItem_Click);
                increaseFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontIncrease;

                ToolStripMenuItem decreaseFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_DESCREASE_FONT, resmgr.FontDecreaseImage);
                decreaseFontMenuItem.Click += new EventHandler(decreaseFontMenuItem_Click);
                decreaseFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontDecrease;

                ToolStripMenuItem defaultFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_DEFAULT_FONT);
                defaultFontMenuItem.Click += new EventHandler(defaultFontMenuItem_Click);
                defaultFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontDefault;

                fontSizeMenuItem.DropDownItems.AddRange(new ToolStripItem[] { defaultFontMenuItem, new ToolStripSeparator(), increaseFontMenuItem, decreaseFontMenuItem });
            }

            ToolStripMenuItem checkAllMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_SELECT_ALL, resmgr.SelectAllImage);
            checkAllMenuItem.Click += new EventHandler(selectAllMenuItem_Click);
            checkAllMenuItem.ShortcutKeys = ShortcutKeys.Instance.SelectAll;

            ToolStripMenuItem unCheckAllMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_CLEAR_ALL, resmgr.ClearSelectionImage);
            unCheckAllMenuItem.Click += new EventHandler(clearAllMenuItem_Click);
            unCheckAllMenuItem.ShortcutKeys = ShortcutKeys.Instance.ClearAll;

            // Create menu item collection and fill it
            contexMenu.Items.AddRange(new ToolStripItem[] { compareMenuItem, new ToolStripSeparator(), customizeMappingMenuItem,
                                                            optionsMenuItem, mappingRulesMenuItem, new ToolStripSeparator(),
                                                            refreshMenuItem, new ToolStripSeparator(),
                                                            toggleTablesMenuItem, toggleViewsMenuItem, new ToolStripSeparator(),
                                                            fontSizeMenuItem, new ToolStripSeparator(),
                                                            checkAllMenuItem, unCheckAllMenuItem, new ToolStripSeparator(),
                                                            reportMenuItem, exportMenuItem
                                                            });

            // Attaches the finished menu; contexMenu keeps the reference so EnableComparison can
            // restore it later.
            this.ContextMenuStrip = contexMenu;
        }

        /// <summary>
        /// Chooses which settings event to raise from the pair's entity type: Table raises
        /// PairedTableSettingsRequested, any other value is treated as a view. A null wrapper or a
        /// wrapper without a pair raises nothing.
        /// </summary>
        private void RaiseEntityDetailsEvent(ButtonBoundGridObject coreEntity)
        {
            if (coreEntity == null || coreEntity.Pair == null)
                return;

            if (coreEntity.EntityType == GridEntityTypeEnum.Table)
            {
                OnPairedTableSettingsRequested(coreEntity.Pair as PairedTable);
                return;
            }

            OnPairedViewSettingsRequested(coreEntity.Pair as PairedView);
        }

        #region Column Initialization
        /// <summary>
        /// Button column: no title, fixed, read-only, not sortable and hidden in reports, with its
        /// width locked at 32 pixels.
        /// </summary>
        private void InitButtonColumn(Column column)
        {
            column.ReportStyle.Visible = false;
            column.Fixed = true;
            column.Title = String.Empty;
            column.Width = BUTTON_COLUMN_WIDTH;
            column.MinWidth = BUTTON_COLUMN_WIDTH;
            column.MaxWidth = BUTTON_COLUMN_WIDTH;
            column.ReadOnly = true;
            column.CanBeSorted = false;
        }

        /// <summary>
        /// Read-only, centered column showing the mapping status text for the pair.
        /// </summary>
        private void InitMappingStatusColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_MAPPING_STATUS;
            column.Width = MAPPING_STATUS_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            column.ReadOnly = true;
        }


        /// <summary>
        /// The include checkbox is the only column set editable, and it stays fixed while the rest
        /// of the grid scrolls.
        /// </summary>
        private void InitIncludedColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_INCLUDE_COMPARE;
            column.Fixed = true;
            column.Width = INCLUDE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            column.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            column.ReadOnly = false;
        }

        /// <summary>
        /// Image-only column with no title, fixed, hidden in reports and locked to 50 pixels.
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
        /// Left-side values are right-aligned and right-side values left-aligned, so each left and
        /// right pair sits against the separator column between them.
        /// </summary>
        private void InitLeftNameColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_LEFT_NAME;
            column.Width = LEFT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }


        private void InitRightNameColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_RIGHT_NAME;
            column.Width = RIGHT_NAME_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            column.ReadOnly = true;
        }

        private void InitLeftKeyColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_LEFT_KEY;
            column.Width = LEFT_KEY_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitRightKeyColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_RIGHT_KEY;
            column.Width = RIGHT_KEY_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            column.ReadOnly = true;
        }

        private void InitLeftWhereColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_LEFT_WHERE_CLAUSE;
            column.Width = LEFT_WHERE_CLAUSE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            column.ReadOnly = true;
        }

        private void InitRightWhereColumn(Column column)
        {
            column.Title = Resources.Text.UILabelResource.GRID_RIGHT_WHERE_CLAUSE;
            column.Width = RIGHT_WHERE_CLAUSE_COLUMN_WIDTH;
            column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            column.ReadOnly = true;
        }

        /// <summary>
        /// Each wrapper hands one separator's field name and position to InitSeparatorColumn in the
        /// base class.
        /// </summary>
        private void InitName1SeparatorColumn()
        {
            InitSeparatorColumn(NAME_1_SEP_COLUMN_FIELD, NAME_1_SEPARATOR_COLUMN_INDEX);
        }

        private void InitName2SeparatorColumn()
        {
            InitSeparatorColumn(NAME_2_SEP_COLUMN_FIELD, NAME_2_SEPARATOR_COLUMN_INDEX);
        }

        private void InitKeySeparatorColumn()
        {
            InitSeparatorColumn(KEY_SEP_COLUMN_FIELD, KEY_SEPARATOR_COLUMN_INDEX);
        }

        private void InitWhereSeparatorColumn()
        {
            InitSeparatorColumn(WHERE_SEP_COLUMN_FIELD, WHERE_SEPARATOR_COLUMN_INDEX);
        }

        /// <summary>
        /// Called in ascending index order: 4, 6, 9, 12. Each position is read after the earlier
        /// separators are in place, so changing this order would change where they land.
        /// </summary>
        private void InitUnboundColumns()
        {
            InitName1SeparatorColumn();
            InitName2SeparatorColumn();
            InitKeySeparatorColumn();
            InitWhereSeparatorColumn();
        }
        #endregion

        /// <summary>
        /// Opens the settings of the current row's pair by reading the wrapper from its Pair cell.
        /// Nothing happens when there is no current row, the row is not a cell row, or the cell
        /// holds no pair.
        /// </summary>
        private void ShowMappingDetails()
        {
            if (CurrentRow != null)
            {
                CellRow cr = CurrentRow as CellRow;
                if (cr != null)
                {
                    EntityButtonDataCell dataCell = cr.Cells[PairedGridEntityCollection.PAIR_PROPERTY] as EntityButtonDataCell;
                    ButtonBoundGridObject pairObj = dataCell.Value as ButtonBoundGridObject;

                    if (pairObj != null && pairObj.Pair != null)
                        RaiseEntityDetailsEvent(pairObj);
                }
            }
        }

        #region Event Raising Methods
        /// <summary>
        /// Each On method raises its event only when there is at least one subscriber, with this
        /// grid as sender.
        /// </summary>
        private void OnCompareRequested()
        {
            if (CompareRequested != null)
                CompareRequested(this, new EventArgs());
        }

        private void OnComparisonOptionsRequested()
        {
            if (ComparisonOptionsRequested != null)
                ComparisonOptionsRequested(this, new EventArgs());
        }

        private void OnMappingRulesRequested()
        {
            if (MappingRulesRequested != null)
                MappingRulesRequested(this, new EventArgs());
        }

        /// <summary>
        /// Wraps the pair in the event arguments so a subscriber can open settings for that
        /// specific table pair.
        /// </summary>
        private void OnPairedTableSettingsRequested(PairedTable pair)
        {
            if (PairedTableSettingsRequested != null)
                PairedTableSettingsRequested(this, new PairedTableEventArgs(pair));
        }

        private void OnPairedViewSettingsRequested(PairedView pair)
        {
            if (PairedViewSettingsRequested != null)
                PairedViewSettingsRequested(this, new PairedViewEventArgs(pair));
        }

        private void OnRefreshRequested()
        {
            if (RefreshRequested != null)
                RefreshRequested(this, new EventArgs());
        }
        #endregion

        #region Menu Item Event Handlers
        /// <summary>
        /// Menu handlers only forward: compare, options, mapping rules and refresh raise events for
        /// the owning form, while report, export and font sizing call base grid methods.
        /// </summary>
        private void compareMenuItem_Click(object sender, EventArgs e)
        {
            OnCompareRequested();
        }

        private void customizeMappingMenuItem_Click(object sender, EventArgs e)
        {
            ShowMappingDetails();
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            OnComparisonOptionsRequested();
        }

        private void mappingRulesMenuItem_Click(object sender, EventArgs e)
        {
            OnMappingRulesRequested();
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

        private void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void clearAllMenuItem_Click(object sender, EventArgs e)
        {
            this.ClearAll();
        }

        private void toggleTablesMenuItem_Click(object sender, EventArgs e)
        {
            this.ToggleTables();
        }

        private void toggleViewsMenuItem_Click(object sender, EventArgs e)
        {
            this.ToggleViews();
        }

        private void refreshMenuItem_Click(object sender, EventArgs e)
        {
            OnRefreshRequested();
        }
        #endregion

        #region Cell Event Handlers (with Customizations)
        /// <summary>
        /// Button cell clicks go through ShowMappingDetails, which reads the current row, so the
        /// clicked row is expected to have become current first.
        /// </summary>
        private void buttonCell_Click(object sender, EventArgs e)
        {
            ShowMappingDetails();
        }

        /// <summary>
        /// Sets the grid tooltip to "Table" or "View" from the cell's entity type value; a null
        /// value leaves the tooltip unchanged.
        /// </summary>
        private void entityTypeCell_MouseEnter(object sender, EventArgs e)
        {
            object val = (sender as Cell).Value;
            if (val == null)
                return;

            GridEntityTypeEnum entityType = (GridEntityTypeEnum)val;
            if(entityType == GridEntityTypeEnum.Table)
                toolTip.SetToolTip(this, "Table");
            else
                // because a pair can only have tables and views
                toolTip.SetToolTip(this, "View");
        }

        /// <summary>
        /// Shows the full where clause as a tooltip when the pointer enters the cell; an empty
        /// clause shows nothing.
        /// </summary>
        private void whereClauseCell_MouseEnter(object sender, EventArgs e)
        {
            DataCell cell = sender as DataCell;
            if (cell == null)
                return;

            if (cell.Value.ToString() == "")
                return;

            // The tooltip is set on the whole grid control, so MouseLeave has to clear it or the
            // text would stay for other cells.
            toolTip.SetToolTip(this, cell.Value.ToString());
        }

        /// <summary>
        /// Removes every tooltip the shared ToolTip holds for the grid, not only the where-clause
        /// one.
        /// </summary>
        private void whereClauseCell_MouseLeave(object sender, EventArgs e)
        {
            toolTip.RemoveAll();
        }
        #endregion

        #endregion

        #region Helper Classes
        /// <summary>
        /// Row contract for binding: GetItemProperties reads its properties through TypeDescriptor
        /// and picks the columns by name, so each name constant in PairedGridEntityCollection must
        /// match a property here.
        /// </summary>
        private interface IPairedGridEntity
        {
            ButtonBoundGridObject Pair { get; }
            GridEntityTypeEnum EntityType { get; }
            bool Included { get; set; }
            string MappingsStatus { get; }
            string LeftOwner { get; }
            string LeftName { get; }
            string RightName { get; }
            string RightOwner { get; }
            string LeftKey { get; }
            string RightKey { get; }
            string LeftWhereClause { get; }
            string RightWhereClause { get; }
        }

        private partial class PairedGridEntityBase<TPair, TEntity> : IPairedGridEntity, IEquatable<PairedGridEntityBase<TPair, TEntity>>
            where TPair : PairedTableViewBase<TEntity>
            where TEntity : TableViewBase
        {
            #region Constants
            private const string PARTIALLY_MAPPED_LABEL = "Partial";
            private const string FULLY_MAPPED_LABEL = "";
            #endregion

            #region Instance Data
            /// <summary>
            /// pair is the wrapped table or view pair, objectType its kind, and corePair a wrapper
            /// built once in the constructor and returned by Pair for the button cell and
            /// include-status changes.
            /// </summary>
            protected TPair pair;
            protected GridEntityTypeEnum objectType;
            protected ButtonBoundGridObject corePair;
            #endregion

            /// <summary>
            /// Builds the button wrapper from the same pair and type, so Pair.Pair and EntityType
            /// always describe the same object.
            /// </summary>
            protected PairedGridEntityBase(TPair pair, GridEntityTypeEnum entityType)
            {
                this.pair = pair;
                this.objectType = entityType;
                this.corePair = new ButtonBoundGridObject(pair, entityType);
            }

            public ButtonBoundGridObject Pair
            {
                get { return corePair; }
            }

            public GridEntityTypeEnum EntityType
            {
                get { return objectType; }
            }
        }

        /// <summary>
        /// Row for a table pair; its type is fixed to Table, which RaiseEntityDetailsEvent uses to
        /// raise the table settings event.
        /// </summary>
        private sealed class PairedTableGridEntity : PairedGridEntityBase<PairedTable, Table>
        {
            public PairedTableGridEntity(PairedTable pair)
                : base(pair, GridEntityTypeEnum.Table)
            {
            }
        }

        /// <summary>
        /// Row for a view pair; its type is fixed to View, so RaiseEntityDetailsEvent raises the
        /// view settings event.
        /// </summary>
        private sealed class PairedViewGridEntity : PairedGridEntityBase<PairedView, mibeDex.DataCompare.Core.View>
        {
            public PairedViewGridEntity(PairedView pair)
                : base(pair, GridEntityTypeEnum.View)
            {
             
            }
        }

        /// <summary>
        /// List bound as the grid's DataSource; implementing ITypedList lets it state the exact
        /// columns and their order instead of leaving binding to infer them from the row classes.
        /// </summary>
        private sealed class PairedGridEntityCollection : Collection<IPairedGridEntity>, ITypedList
        {
            /// <summary>
            /// Property names shared by the column lookups, the cell subscriptions and
            /// GetItemProperties; renaming an interface property means changing its constant too.
            /// </summary>
            internal const string PAIR_PROPERTY = "Pair";
            internal const string INCLUDE_PROPERTY = "Included";
            internal const string MAPPING_STATUS_PROPERTY = "MappingsStatus";
            internal const string ENTITY_TYPE_PROPERTY = "EntityType";
            internal const string LEFT_OWNER_PROPERTY = "LeftOwner";
            internal const string LEFT_NAME_PROPERTY = "LeftName";
            internal const string RIGHT_NAME_PROPERTY = "RightName";
            internal const string RIGHT_OWNER_PROPERTY = "RightOwner";
            internal const string LEFT_KEY_PROPERTY = "LeftKey";
            internal const string RIGHT_KEY_PROPERTY = "RightKey";
            internal const string LEFT_WHERE_CLAUSE_PROPERTY = "LeftWhereClause";
            internal const string RIGHT_WHERE_CLAUSE_PROPERTY = "RightWhereClause";

            public PairedGridEntityCollection()
                : base()
            {
            }

            /// <summary>
            /// Adds one row per pair, tables before views. A false flag skips that kind entirely;
            /// for example, 3 tables and 2 views with views hidden give 3 rows.
            /// </summary>
            public PairedGridEntityCollection(PairedTableCollection pairedTables, PairedViewCollection pairedViews, bool includeTable, bool includeView)
            {
                #region Paired Tables
                if (includeTable)
                {
                    foreach (PairedTable pair in pairedTables)
                        this.Items.Add(new PairedTableGridEntity(pair));
                }
                #endregion

                #region Paired Views
                if (includeView)
                {
                    foreach (PairedView pair in pairedViews)
                        this.Items.Add(new PairedViewGridEntity(pair));
                }
                #endregion
            }

            #region ITypedList Implementation
            /// <summary>
            /// Returns ten properties of IPairedGridEntity in a fixed order that sets the bound
            /// column order: Pair 0, EntityType 1, Included 2, LeftName 3, MappingsStatus 4,
            /// RightName 5, LeftKey 6, RightKey 7, LeftWhereClause 8, RightWhereClause 9.
            /// </summary>
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                // Properties are taken from the interface type rather than from an item, so an
                // empty collection still yields the full column set.
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(IPairedGridEntity));
                PropertyDescriptorCollection returnProps = new PropertyDescriptorCollection(null);

                // LeftOwner and RightOwner are left out here, so they never become grid columns.
                returnProps.Add(props[PAIR_PROPERTY]);
                returnProps.Add(props[ENTITY_TYPE_PROPERTY]);
                returnProps.Add(props[INCLUDE_PROPERTY]);
                returnProps.Add(props[LEFT_NAME_PROPERTY]);
                returnProps.Add(props[MAPPING_STATUS_PROPERTY]);
                returnProps.Add(props[RIGHT_NAME_PROPERTY]);
                returnProps.Add(props[LEFT_KEY_PROPERTY]);
                returnProps.Add(props[RIGHT_KEY_PROPERTY]);
                returnProps.Add(props[LEFT_WHERE_CLAUSE_PROPERTY]);
                returnProps.Add(props[RIGHT_WHERE_CLAUSE_PROPERTY]);

                return returnProps;
            }

            /// <summary>
            /// Returns the class name, PairedGridEntityCollection, as the list name.
            /// </summary>
            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return this.GetType().Name;
            }
            #endregion
        }
        #endregion
    }
}
