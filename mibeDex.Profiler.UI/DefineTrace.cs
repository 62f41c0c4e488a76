/*
 * A dialog that creates or edits a trace definition. It gathers the name and options, the servers
 * and databases to trace, the selected event columns per event, schedules and filters, then saves
 * the result through the profiler factory. OnLoad builds the working state in a fixed order:
 * column defaults, one working event per event definition, the column grid, and, for a saved
 * trace, the stored values on top. The grids and trees edit in-memory lists held in fields.
 * OnClosing validates when the dialog result is OK, and btnOk_Click copies the lists onto the
 * trace object with Write before saving.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.Service;
using mibeDex.Profiler.UI.ObjectTree;
using mibeDex.Profiler.UI.Properties;
using Janus.Windows.GridEX;

#endregion

namespace mibeDex.Profiler.UI
{
    public partial class DefineTrace : BaseDialogForm
    {
        #region Private Fields

        /// <summary>
        /// Display item for the schedule-interval combo box: Value is the numeric interval stored
        /// on a schedule, and Name is the caption shown in the list. Because it is a struct, two
        /// instances are equal when both fields are equal. EditButton relies on this to select an
        /// entry by building a new item.
        /// </summary>
        private struct CmbItem
        {
            public string Name;
            public int Value;
            public CmbItem(int value, string name)
            {
                Name = name;
                Value = value;
            }

            /// <summary>
            /// The combo box shows an item through ToString, so this is what makes the caption
            /// appear instead of the type name.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The trace being created or edited. The parameterless constructor sets it to a fresh
        /// factory trace, and the other constructor replaces it with the one passed in. Write
        /// copies all form state onto it.
        /// </summary>
        private ITraceDto trace;
        /// <summary>
        /// Non-null while a schedule row is being edited; btnAdd_Click then updates this object in
        /// place instead of adding a new schedule, and clears it afterwards. DeleteButton also
        /// clears it.
        /// </summary>
        private ITraceScheduleDto editingSchedule;
        /// <summary>
        /// Working list with one entry per event definition, built in GetTraceEventDefinitions.
        /// Each entry's EventColumnDtos holds the columns currently ticked for that event; Write
        /// keeps only entries with at least one column.
        /// </summary>
        private List<ITraceEventDto> traceEvents;
        /// <summary>
        /// Columns currently shown in the events grid. It points at either CommonEventColumns or
        /// MergeEventColumns, not at a copy, so sorting it in AddEventColumnsToGrid reorders that
        /// shared list.
        /// </summary>
        private List<IEventColumnDto> eventColumnDtos;
        /// <summary>
        /// Column definitions for the two key-identified columns (Resources.SpidKey and
        /// Resources.EventClassKey), loaded in SetDefaults. They get no grid checkbox and are added
        /// or removed automatically by ProcessInternalEventColumns.
        /// </summary>
        private IEventColumnDto SpidEventColumnDto, EventClassEventColumnDto;
        private List<ITraceScheduleDto> traceScheduleDtos;
        private List<ITraceFilterDto> traceFilterDtos;
        /// <summary>
        /// Flattened view of the items of every filter in traceFilterDtos, rebuilt by
        /// PrepareTraceFilterItemList and bound to dgFilters.
        /// </summary>
        private List<ITraceFilterItemDto> traceFilterItemDtos;
        /// <summary>
        /// Repeat masks applied to new or edited schedules when the interval is Weekly or Monthly.
        /// They are changed through the day-picker dialogs or loaded from a schedule in EditButton.
        /// </summary>
        private int weeklyRepeatMask = 64;
        private int monthlyRepeatMask = 1;
        /// <summary>
        /// Index of the first dynamic column in dgEvents; columns before it come from the
        /// design-time layout and are never removed by RemoveGridEventColumns.
        /// </summary>
        private int firstEventColumnIndex = 4;
        /// <summary>
        /// Result of the most recent IsValid call, which OnClosing runs; btnOk_Click reads this
        /// flag rather than validating itself.
        /// </summary>
        private bool isUserInputValid;
        private List<IEventColumnDto> mergeEventColumns;
        private List<IEventColumnDto> commonEventColumns;
        /// <summary>
        /// Per-server load interval overrides in seconds, keyed by server Id. Filled from the
        /// stored trace in Read and from the Set Load Frequency dialog, and read by Write when
        /// building each trace server entry.
        /// </summary>
        private Dictionary<Guid, int> serverLoadIntervals;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Sets up a new, empty trace through the factory and wires the trace-tree events that keep
        /// btnSetLoadInterval enabled only while a node in the selected-servers tree is selected.
        /// Data loading waits until OnLoad, when the controls exist.
        /// </summary>
        public DefineTrace()
        {
            InitializeComponent();

            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            trace = profilerFactory.CreateTrace();
            isUserInputValid = true;
            // Cleared so a new trace shows no notes text; Read fills it with the stored notes for
            // an existing trace.
            lblNotes.Text = "";
            serverLoadIntervals = new Dictionary<Guid, int>();
            treeTraceServers.Click += new EventHandler(treeTraceServers_Click);
            treeTraceServers.MouseUp += new MouseEventHandler(treeTraceServers_MouseUp);
            treeTraceServers.AfterSelect += new TreeViewEventHandler(treeTraceServers_AfterSelect);
        }

        /// <summary>
        /// Edits an existing trace: the chained constructor runs first and creates a throwaway
        /// trace, which is then replaced by traceDto. OnLoad checks IsNew on this object to decide
        /// whether to read stored data.
        /// </summary>
        public DefineTrace(ITraceDto traceDto)
            : this()
        {
            trace = traceDto;
        }

        #endregion

        #region Public Enums

        /// <summary>
        /// Values stored in the trace's Status field: Stoped is 0, Started 1 and Closed 2.
        /// CheckIfTraceIsStarted compares against Started, and Write sets new traces to Stoped.
        /// </summary>
        public enum TraceStatus
        { 
            Stoped = 0,
            Started,
            Closed
        }

        /// <summary>
        /// Status values for a per-server trace entry. After the explicit 0 and 1 the members count
        /// on, so Started is 2, Stopped 3 and Closed 4; Write stores Stopped, that is 3.
        /// </summary>
        public enum TraceSqlServerStatus
        { 
            OK = 0,
            FilesNotDeleted = 1,
            Started,
            Stopped,
            Closed
        }

        /// <summary>
        /// Numeric schedule intervals (Daily 0, Weekly 1, Monthly 2) that match the CmbItem values.
        /// FillScheduleIntervals also adds a fourth item with value 3 that has no member here, so
        /// code that compares against these members handles none of its cases.
        /// </summary>
        public enum ScheduleInterval
        {
            Daily = 0,
            Weekly,
            Monthly
        }

        #endregion

        #region Properties

        #region Public Properties

        /// <summary>
        /// Subset of MergeEventColumns whose Common flag is set; shown when "Show all Columns" is
        /// unchecked.
        /// </summary>
        public List<IEventColumnDto> CommonEventColumns
        {
            get { return commonEventColumns; }
            set { commonEventColumns = value; }
        }

        /// <summary>
        /// Union of all columns across all event definitions, de-duplicated by Id; shown when "Show
        /// all Columns" is checked and offered to the filter dialog.
        /// </summary>
        public List<IEventColumnDto> MergeEventColumns
        {
            get { return mergeEventColumns; }
            set { mergeEventColumns = value; }
        }

        /// <summary>
        /// Each setter only stores the value; the mask is copied onto a schedule when btnAdd_Click
        /// runs.
        /// </summary>
        public int MonthlyRepeatMask
        {
            get { return monthlyRepeatMask; }
            set { monthlyRepeatMask = value; }
        }

        public int WeeklyRepeatMask
        {
            get { return weeklyRepeatMask; }
            set { weeklyRepeatMask = value; }
        }

        #endregion

        #region Private Properties

        private ITraceDto Trace
        {
            get { return trace; }
            set { trace = value; }
        }
        #endregion

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Builds the form in dependency order. SetDefaults must load the two key columns before
        /// ProcessInternalEventColumns can use them. CommonEventColumns is derived from
        /// MergeEventColumns, so it is computed second. ShowOnlyCommonColumns needs traceEvents to
        /// bind the grid, and Read ticks grid cells, so it runs after the grid exists. The
        /// databases of a saved trace are moved into the right-hand tree later, when treeAllServers
        /// raises FinishedLoading.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DrawForm();

            SetDefaults();

            traceEvents = GetTraceEventDefinitions();
            MergeEventColumns = GetAllEventColumnDtos();
            CommonEventColumns = GetCommonEventColumnDtos();

            // Schedule list starts empty for a new trace; ReadTraceSchedules replaces it with the
            // stored schedules for an existing one.
            traceScheduleDtos = new List<ITraceScheduleDto>();
            ShowOnlyCommonColumns();

            dgSchedule.DataSource = traceScheduleDtos;
            FillScheduleIntervals();

            // Stored values overwrite the application defaults set above only for a saved trace; a
            // started trace is then made read-only by disabling OK.
            if (!trace.IsNew)
            {
                Read();
                CheckIfTraceIsStarted();
            }

            // ReadDatabases needs the full server tree, so it is deferred to this event instead of
            // being called here.
            treeAllServers.FinishedLoading += new ObjectTree.ObjectTree.AfterLoading(ReadDatabases);
            SetFixedColumnsTooltip();
            ToggleSetIntervalButton();
        }


        void treeTraceServers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ToggleSetIntervalButton();
        }

        void treeTraceServers_MouseUp(object sender, MouseEventArgs e)
        {
            ToggleSetIntervalButton();
        }

        void treeTraceServers_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the load-interval dialog for the first selected node found by a depth-first search
        /// of the selected-servers tree. SetLoadInterval maps a database node to its server, so
        /// either kind of node works. Nothing happens when no node is selected.
        /// </summary>
        private void btnSetLoadInterval_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = null;
            bool found = false;
            for (int i = 0; i < treeTraceServers.Nodes.Count && !found; i++)
            {
                selectedNode = GetSelectedNode(treeTraceServers.Nodes[i]);
                if (selectedNode != null)
                {
                    SetLoadInterval(selectedNode);
                    found = true;
                }
            }
        }

        #endregion

        #region Event Handling

        #region Generic Events

        /// <summary>
        /// Runs when OK is clicked and only proceeds when the last validation passed. Write copies
        /// the form onto Trace, the factory saves it, and the main window's trace list and status
        /// bar are refreshed. The success message is chosen from Trace.IsNew as read after the save
        /// call.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (isUserInputValid)
            {
                Write();

                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                profilerFactory.SaveTraceDefinition(Trace);
                Program.MainWindow.RefreshTracesTab();
                if (Trace.IsNew)
                {
                    Program.MainWindow.statusBar.Text = Resources.TraceAddedSuccessfully;
                }
                else
                {
                    Program.MainWindow.statusBar.Text = Resources.TraceEditedSuccessfully;
                }
            }
        }

        #endregion

        #region Events datagrid

        /// <summary>
        /// Keeps the event's selected-column list in step with a checkbox edit before the value is
        /// committed. Only cells at column index 3 or above are handled. The column is matched by
        /// name against the event's own definition, so editing a column the definition lacks
        /// changes nothing. Ticking adds the column unless its Id is already present; unticking
        /// removes the first entry with that Id. The two key columns are then re-evaluated.
        /// </summary>
        private void dgEvents_ParseEditValue(object sender, ParseEditValueEventArgs e)
        {
            if (e.Column.Index >= 3)
            {
                bool found = false;
                ITraceEventDto traceEventDto = (ITraceEventDto)e.Row.DataRow;

                for (int i = 0; i < traceEventDto.EventDefinitionDto.EventColumnDtos.Count && !found; i++)
                {
                    if (traceEventDto.EventDefinitionDto.EventColumnDtos[i].Name == e.Column.Key)
                    {
                        if ((bool)e.Value)
                        {
                            if (!ListContainsEventColumn(traceEventDto.EventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos[i]))
                            {
                                traceEventDto.EventColumnDtos.Add(traceEventDto.EventDefinitionDto.EventColumnDtos[i]);
                            }
                        }
                        else
                        {
                            RemoveEventColumn(traceEventDto.EventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos[i]);
                        }
                        found = true;
                    }
                }
                ProcessInternalEventColumns(traceEventDto.EventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos);
            }
        }

        /// <summary>
        /// After a row is committed, every selected column that has a grid column is ticked again,
        /// and the row's unsupported cells are greyed, because committing can reset unbound cell
        /// values and styles.
        /// </summary>
        private void dgEvents_RecordUpdated(object sender, EventArgs e)
        {
            GridEXRow row = dgEvents.GetRow();
            ITraceEventDto traceEventDto = (ITraceEventDto)row.DataRow;
            for (int i = 0; i < traceEventDto.EventColumnDtos.Count; i++)
            {
                if (GridContainsColumn(traceEventDto.EventColumnDtos[i].Name))
                {
                    row.Cells[traceEventDto.EventColumnDtos[i].Name].Value = true;
                }
            }

            ChangeRowFormatStyle(row);
        }
        
        /// <summary>
        /// Blocks editing of a checkbox for a column that the row's event definition does not
        /// contain (the greyed cells from ChangeRowFormatStyle). The column is matched by key
        /// against the definition's column names, and only columns from index 3 are checked.
        /// </summary>
        private void dgEvents_EditingCell(object sender, EditingCellEventArgs e)
        {
            if (e.Column.Index >= 3)
            {
                GridEXRow row = dgEvents.GetRow();
                ITraceEventDto traceEventDto = (ITraceEventDto)row.DataRow;
                bool found = false;

                for (int i = 0; i < traceEventDto.EventDefinitionDto.EventColumnDtos.Count && !found; i++)
                {
                    if (traceEventDto.EventDefinitionDto.EventColumnDtos[i].Name == e.Column.Key)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles two kinds of change. The Selector column selects or clears every column of the
        /// row's event. Any other column toggles that single column by name; the row checkbox then
        /// follows, ticked when the selected count equals either the number of shown columns or the
        /// number of columns in the definition. Example: a definition with 12 columns and 11 ticked
        /// leaves the row unchecked; ticking the twelfth checks it.
        /// </summary>
        private void dgEvents_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            GridEXRow row = dgEvents.GetRow();
            ITraceEventDto traceEventDto = (ITraceEventDto)row.DataRow;
            if (e.Column.Key == "Selector")
            {
                if ((bool)row.Cells[e.Column.Key].Value)
                {
                    // Adaugam toti parametrii la evenimentul curent
                    for (int i = 0; i < traceEventDto.EventDefinitionDto.EventColumnDtos.Count; i++)
                    {
                        // All definition columns go into the selection, including ones hidden in
                        // the current view and the two key columns; only cells that exist in the
                        // grid and are not key columns are ticked on screen.
                        InsertIfNotExists(traceEventDto.EventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos[i]);

                        if (ListContainsEventColumn(eventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos[i])
                            && CurrentCellIsNotSystemColumn(traceEventDto.EventDefinitionDto.EventColumnDtos[i]))
                        {
                            row.Cells[traceEventDto.EventDefinitionDto.EventColumnDtos[i].Name].Value = true;
                        }
                    }

                    // Selecting an event can add columns that are not shown, so the hint label is
                    // checked again while only common columns are visible.
                    if (!chkAllColumn.Checked && !lblInvisibleColumns.Visible)
                    {
                        CheckForInvisibleSelectedColumns();
                    }
                }
                else
                {
                    // Clearing removes hidden columns too, so the hint label is hidden and then
                    // recomputed from the remaining events.
                    traceEventDto.EventColumnDtos.Clear();
                    for (int i = 0; i < traceEventDto.EventDefinitionDto.EventColumnDtos.Count; i++)
                    {
                        if (ListContainsEventColumn(eventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos[i])
                                    && CurrentCellIsNotSystemColumn(traceEventDto.EventDefinitionDto.EventColumnDtos[i]))
                        {
                            row.Cells[traceEventDto.EventDefinitionDto.EventColumnDtos[i].Name].Value = false;
                        }
                    }

                    if (!chkAllColumn.Checked && lblInvisibleColumns.Visible)
                    {
                        lblInvisibleColumns.Visible = false;
                        CheckForInvisibleSelectedColumns();
                    }
                }

            }
            else
            {
                // The grid column key is the column name, so it is mapped back to a column
                // definition from the shown set. Membership is then tested by Id to decide between
                // remove and add.
                IEventColumnDto newCurrentColumn = GetEventColumnByName(eventColumnDtos, e.Column.Key);
                if (ListContainsEventColumn(traceEventDto.EventColumnDtos, newCurrentColumn))
                {
                    RemoveEventColumn(traceEventDto.EventColumnDtos, newCurrentColumn);
                }
                else
                {
                    traceEventDto.EventColumnDtos.Add(newCurrentColumn);
                }

                if (traceEventDto.EventColumnDtos.Count == eventColumnDtos.Count || traceEventDto.EventColumnDtos.Count == traceEventDto.EventDefinitionDto.EventColumnDtos.Count)
                {
                    row.IsChecked = true;
                }
                else
                {
                    row.IsChecked = false;
                }
            }
            ProcessInternalEventColumns(traceEventDto.EventColumnDtos, traceEventDto.EventDefinitionDto.EventColumnDtos);
        }

        /// <summary>
        /// Returns false for the two columns whose Id text equals Resources.SpidKey or
        /// Resources.EventClassKey. These have no grid column, so writing their cells by name would
        /// fail.
        /// </summary>
        private bool CurrentCellIsNotSystemColumn(IEventColumnDto selectedColumn)
        {
            if (selectedColumn.Id.ToString() != Resources.SpidKey)
            {
                if (selectedColumn.Id.ToString() != Resources.EventClassKey)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the two key columns in lst only while some other column is selected and the event
        /// definition supports them. Each key column is first removed, then added back if lst still
        /// holds anything, so it appears once and at the end. Example: lst holds [Spid] only, and
        /// Spid is removed, which leaves zero columns, so nothing is re-added. With [Duration,
        /// Spid], Spid is removed and re-appended, giving [Duration, Spid].
        /// </summary>
        private void ProcessInternalEventColumns(List<IEventColumnDto> lst, List<IEventColumnDto> lstEventDefinitionColumns)
        {
            if (ListContainsEventColumn(lst, SpidEventColumnDto)
                && ListContainsEventColumn(lstEventDefinitionColumns, SpidEventColumnDto))
            {
                RemoveEventColumn(lst, SpidEventColumnDto);
            }

            if (ListContainsEventColumn(lst, EventClassEventColumnDto)
                && ListContainsEventColumn(lstEventDefinitionColumns, EventClassEventColumnDto))
            {
                RemoveEventColumn(lst, EventClassEventColumnDto);
            }

            if (lst.Count > 0)
            {
                if (ListContainsEventColumn(lstEventDefinitionColumns, SpidEventColumnDto))
                {
                    lst.Add(SpidEventColumnDto);
                }

                if (ListContainsEventColumn(lstEventDefinitionColumns, EventClassEventColumnDto))
                {
                    lst.Add(EventClassEventColumnDto);
                }
            }
        }

        #endregion

        #region Trace events

        /// <summary>
        /// Moves the first selected node of the available tree, found depth-first, into the
        /// selected tree. It moves a whole server with its databases, or a single database under
        /// its server. At most one node moves per click.
        /// </summary>
        private void btnAddTrace_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = null;
            bool found = false;
            for (int i = 0; i < treeAllServers.Nodes.Count && !found; i++)
            {
                selectedNode = GetSelectedNode(treeAllServers.Nodes[i]);
                if (selectedNode != null)
                {
                    ProcessTreeNode(treeAllServers, treeTraceServers, selectedNode);

                    found = true;
                }
            }

            ToggleSetIntervalButton();
        }

        /// <summary>
        /// Reverse of btnAddTrace_Click: moves the first selected node from the selected tree back
        /// to the available tree.
        /// </summary>
        private void btnRemoveTrace_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = null;
            bool found = false;
            for (int i = 0; i < treeTraceServers.Nodes.Count && !found; i++)
            {
                selectedNode = GetSelectedNode(treeTraceServers.Nodes[i]);
                if (selectedNode != null)
                {
                    ProcessTreeNode(treeTraceServers, treeAllServers, selectedNode);

                    found = true;
                }
            }

            ToggleSetIntervalButton();
        }

        /// <summary>
        /// Enables btnSetLoadInterval exactly when some node anywhere in the selected-servers tree
        /// is selected, using the same depth-first search as the buttons.
        /// </summary>
        private void ToggleSetIntervalButton()
        {
            TreeNode selectedNode = null;
            bool found = false;
            for (int i = 0; i < treeTraceServers.Nodes.Count && !found; i++)
            {
                selectedNode = GetSelectedNode(treeTraceServers.Nodes[i]);
                if (selectedNode != null)
                {
                    found = true;
                }
            }

            btnSetLoadInterval.Enabled = found;

        }

        /// <summary>
        /// A trace whose Status equals Started (1) can be viewed but not saved: the user is told so
        /// and OK is disabled.
        /// </summary>
        private void CheckIfTraceIsStarted()
        {
            if (Trace.Status == (int)TraceStatus.Started)
            {
                MessageBox.Show(Resources.TraceCannotChangeBecauseIsAlreadyStarted, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btnOk.Enabled = false;
            }

        }
        
        /// <summary>
        /// Warns about columns that some selected server version does not support, in two separate
        /// Yes/No prompts: one for selected event columns and one for filter columns. Answering No
        /// to either returns false, which IsValid turns into a failed validation. An empty list
        /// skips its prompt.
        /// </summary>
        private bool CheckNotSupportedColumns()
        {
            List<IEventColumnDto> notSupportedColumns = GetNotSupportedSelectedColumns();

            StringBuilder sb;
            DialogResult answer;
            if (notSupportedColumns.Count > 0)
            {
                // Builds a message such as "\nColumns:\n\tDuration\n\tReads\nDo you want to
                // continue?" and appends it to the resource text.
                sb = new StringBuilder("\nColumns:\n");

                foreach (IEventColumnDto eventColumnDto in notSupportedColumns)
                {
                    sb.Append("\t" + eventColumnDto.Name);
                    sb.Append("\n");
                }
                sb.Append("Do you want to continue?");
                answer = MessageBox.Show(Resources.ColumnsNotSupported + sb.ToString(), Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (answer == DialogResult.No)
                {
                    return false;
                }
            }

            notSupportedColumns = GetNotSupportedFilterColumns();
            if (notSupportedColumns.Count > 0)
            {
                sb = new StringBuilder("\nColumns:\n");

                foreach (IEventColumnDto eventColumnDto in notSupportedColumns)
                {
                    sb.Append("\t" + eventColumnDto.Name);
                    sb.Append("\n");
                }
                sb.Append("Do you want to continue?");
                answer = MessageBox.Show(Resources.FilterColumnsNotSupported + sb.ToString(), Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (answer == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Collects each selected column, de-duplicated by Id across all events, that is missing
        /// from at least one selected server version.
        /// </summary>
        private List<IEventColumnDto> GetNotSupportedSelectedColumns()
        {
            List<ISqlServerVersionDto> selectedSqlServerVersions = GetAllSelectedSqlServerVersions();
            List<IEventColumnDto> res = new List<IEventColumnDto>();

            List<string> eventColumnIds = new List<string>();

            foreach (ITraceEventDto traceEvent in traceEvents)
            {
                foreach (IEventColumnDto eventColumn in traceEvent.EventColumnDtos)
                {
                    if (!eventColumnIds.Contains(eventColumn.Id.ToString()))
                    {
                        eventColumnIds.Add(eventColumn.Id.ToString());

                        if (!ColumnIsSupportedByAllServerVersions(selectedSqlServerVersions, eventColumn))
                        {
                            res.Add(eventColumn);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Only filters that still contain items are checked, matching Write, which saves only such
        /// filters. Nothing is returned when no filters have been loaded or created.
        /// </summary>
        private List<IEventColumnDto> GetNotSupportedFilterColumns()
        {
            List<IEventColumnDto> res = new List<IEventColumnDto>();
            List<ISqlServerVersionDto> selectedSqlServerVersions = GetAllSelectedSqlServerVersions();
            if (traceFilterDtos != null)
            {
                foreach (ITraceFilterDto traceFilter in traceFilterDtos)
                {
                    if (traceFilter.TraceFilterItems.Count > 0)
                    {
                        if (!ColumnIsSupportedByAllServerVersions(selectedSqlServerVersions, traceFilter.EventColumn))
                        {
                            res.Add(traceFilter.EventColumn);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Prefers the servers in the selected tree. If both trees are empty, which happens before
        /// the server tree has loaded, an existing trace falls back to its stored servers. As a
        /// side effect this also replaces Trace.TraceSqlServerDtos with the stored list.
        /// </summary>
        private List<ISqlServerDto> GetAllSelectedServers()
        {
            List<ISqlServerDto> lstSqlServerDto = new List<ISqlServerDto>();
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            if (treeAllServers.Nodes.Count != 0 || treeTraceServers.Nodes.Count != 0)
            {
                for (int i = 0; i < treeTraceServers.Nodes.Count; i++)
                {
                    lstSqlServerDto.Add(((SqlServerNode)treeTraceServers.Nodes[i]).Server);
                }
            }
            else
            {
                if (!Trace.IsNew)
                {
                    Trace.TraceSqlServerDtos = profilerFactory.GetTraceSqlServers(Trace);
                    for (int i = 0; i < Trace.TraceSqlServerDtos.Count; i++)
                    {
                        lstSqlServerDto.Add(Trace.TraceSqlServerDtos[i].SqlServerDto);
                    }
                }
            }
            return lstSqlServerDto;
        }

        /// <summary>
        /// Reduces the selected servers to their distinct versions, compared by the text of the
        /// version Id, so two servers of the same version are checked only once.
        /// </summary>
        private List<ISqlServerVersionDto> GetAllSelectedSqlServerVersions()
        {
            List<ISqlServerDto> selectedSqlServers = GetAllSelectedServers();
            List<string> sqlServerVersions = new List<string>();
            List<ISqlServerVersionDto> res = new List<ISqlServerVersionDto>();

            foreach (ISqlServerDto sqlServer in selectedSqlServers)
            {
                if (!sqlServerVersions.Contains(sqlServer.Version.Id.ToString()))
                {
                    sqlServerVersions.Add(sqlServer.Version.Id.ToString());
                    res.Add(sqlServer.Version);
                }
            }
            return res;
        }

        /// <summary>
        /// True when every listed version has a supported column with the same Id. An empty version
        /// list, such as a new trace with no servers, therefore accepts every column.
        /// </summary>
        private bool ColumnIsSupportedByAllServerVersions(List<ISqlServerVersionDto> selectedSqlServerVersions, IEventColumnDto eventColumn)
        {
            bool found;
            foreach (ISqlServerVersionDto serverVersion in selectedSqlServerVersions)
            {
                found = false;
                for (int i = 0; i < serverVersion.SupportedEventColumns.Count && !found; i++)
                {
                    if (serverVersion.SupportedEventColumns[i].Id == eventColumn.Id)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows lblInvisibleColumns when any event has a selected column that is not among the
        /// shown columns. It stops as soon as the label is visible and never hides it, so callers
        /// hide it first when a fresh check is needed.
        /// </summary>
        private void CheckForInvisibleSelectedColumns()
        {
            for (int i = 0; i < traceEvents.Count && !lblInvisibleColumns.Visible; i++)
            {
                for (int j = traceEvents[i].EventColumnDtos.Count; j > 0 && !lblInvisibleColumns.Visible; j--)
                {
                    if (!ListContainsEventColumn(eventColumnDtos, traceEvents[i].EventColumnDtos[j - 1]))
                    {
                        lblInvisibleColumns.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Drops from each event every selected column that is not currently shown. The inner loop
        /// runs from the end so that RemoveAt-style shifts never skip an unvisited entry.
        /// </summary>
        private void RemoveSelectedColumnsNotInCommon()
        {
            for (int i = 0; i < traceEvents.Count; i++)
            {
                for (int j = traceEvents[i].EventColumnDtos.Count; j > 0; j--)
                {
                    if (!ListContainsEventColumn(eventColumnDtos, traceEvents[i].EventColumnDtos[j - 1]))
                    {
                        traceEvents[i].EventColumnDtos.Remove(traceEvents[i].EventColumnDtos[j - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Checks in order: non-blank name; for a new trace, at least one server or database in the
        /// selected tree; at least one selected column on some event; integer text for the maximum
        /// file size, the maximum file count and the load interval; and finally the user's answers
        /// about unsupported columns. The first failure shows its message, records false in
        /// isUserInputValid and returns.
        /// </summary>
        private bool IsValid()
        {
            isUserInputValid = true;

            // Trim catches names made only of spaces, such as "   ".
            if (txTraceName.Text.Length == 0 || txTraceName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Resources.TraceNameIsNotValid, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }

            // Existing traces skip this check because their servers may come from storage when the
            // trees are empty.
            if (Trace.IsNew && treeTraceServers.Nodes.Count == 0)
            {
                MessageBox.Show(Resources.DatabasesListIsEmpty, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }

            bool emptySelectedColumns = true;
            for (int i = 0; i < traceEvents.Count && emptySelectedColumns != false; i++)
            {
                if (traceEvents[i].EventColumnDtos.Count > 0)
                {
                    emptySelectedColumns = false;
                }
            }

            if (emptySelectedColumns)
            {
                MessageBox.Show(Resources.EmptySelectedColumnList, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }

            if (!IsInteger(txtMaxFileSize.Text))
            {
                MessageBox.Show(Resources.MaxFileSizeIsNotCorrect, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }

            // txtMaxFileCount is hidden in the layout, but its default text "5" or the loaded
            // value still has to parse.
            if (!IsInteger(txtMaxFileCount.Text))
            {
                MessageBox.Show(Resources.MaxFileCountIsNotCorrect, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }

            if (!IsInteger(txtLoadInterval.Text))
            {
                MessageBox.Show(Resources.LoadDataFrequencyIsNotCorrect, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isUserInputValid = false;
                return false;
            }
            
            isUserInputValid = CheckNotSupportedColumns();
            if (!isUserInputValid)
            {
                return false;
            }
            
            return true;
        }


        #endregion

        #region Filters

        /// <summary>
        /// Opens the filter editor on clones of the current filters, so edits made before Cancel
        /// are discarded; only an OK answer swaps in the edited copies. The flat item list and grid
        /// are rebuilt in both cases.
        /// </summary>
        private void btnFilters_Click(object sender, EventArgs e)
        {
            TraceFilterForm traceFilterForm = new TraceFilterForm();

            traceFilterForm.EventColumnDtos = MergeEventColumns;
            if (traceFilterDtos == null)
            {
                traceFilterDtos = new List<ITraceFilterDto>();
            }
            List<ITraceFilterDto> filtersCopy = new List<ITraceFilterDto>();
            CopyTraceFilter(traceFilterDtos, filtersCopy);
            traceFilterForm.TraceFilterDtos = filtersCopy;
            traceFilterForm.ShowDialog();
            if (traceFilterForm.Answer == DialogResult.OK)
            {
                traceFilterDtos = filtersCopy;
            }
            PrepareTraceFilterItemList();
            dgFilters.DataSource = traceFilterItemDtos;
            dgFilters.Refetch();
        }

        private void dgFilters_DeletingRecords(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Clicking a cell in the "Delete" column removes that filter item from its parent filter,
        /// then rebuilds and rebinds the flattened list so the grid reflects the change.
        /// </summary>
        private void dgFilters_MouseUp(object sender, MouseEventArgs e)
        {
            if (dgFilters.CurrentColumn != null && dgFilters.CurrentColumn.Key == "Delete")
            {
                DeleteRow();

                PrepareTraceFilterItemList();
                dgFilters.DataSource = traceFilterItemDtos;
                dgFilters.Refetch();

            }
        }

        #endregion

        #region Schedule

        /// <summary>
        /// Acts as a button column handler: the column under the current cell decides whether the
        /// current row is deleted or loaded into the editor fields.
        /// </summary>
        private void dgSchedule_MouseUp(object sender, MouseEventArgs e)
        {
            if (dgSchedule.CurrentColumn != null)
            {
                switch (dgSchedule.CurrentColumn.Key)
                {
                    case "Delete":
                        {
                            DeleteButton();
                            break;
                        }
                    case "Edit":
                        {
                            EditButton();
                            break;
                        }
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Adds or saves depending on editingSchedule. For a new schedule all fields come from the
        /// inputs and RepeatPeriod is 0. The repeat mask is set only for Weekly and Monthly; Daily
        /// and value 3 leave it as the factory or the edited schedule had it. Either way the form
        /// returns to "Add" mode.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (editingSchedule == null)
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                mibeDex.Profiler.Interfaces.ITraceScheduleDto traceScheduleDto = profilerFactory.CreateTraceSchedule();
                traceScheduleDto.Active = chkStatus.Checked;
                traceScheduleDto.StartDate = dtpStartDate.Value;
                traceScheduleDto.EndDate = dtpEndDate.Value;
                traceScheduleDto.FromTime = dtpFromTime.Value;
                traceScheduleDto.ToTime = dtpToTime.Value;
                traceScheduleDto.RepeatPeriod = 0;
                traceScheduleDto.ScheduleInterval = ((CmbItem)cmbScheduleInterval.SelectedItem).Value;

                if (traceScheduleDto.ScheduleInterval == (int)ScheduleInterval.Weekly)
                {
                    traceScheduleDto.RepeatMask = WeeklyRepeatMask;
                }
                else
                {
                    if (traceScheduleDto.ScheduleInterval == (int)ScheduleInterval.Monthly)
                    {
                        traceScheduleDto.RepeatMask = MonthlyRepeatMask;
                    }
                }
                
                traceScheduleDtos.Add(traceScheduleDto);
                dgSchedule.Refetch();

            }
            else
            {
                editingSchedule.Active = chkStatus.Checked;
                editingSchedule.StartDate = dtpStartDate.Value;
                editingSchedule.EndDate = dtpEndDate.Value;
                editingSchedule.FromTime = dtpFromTime.Value;
                editingSchedule.ToTime = dtpToTime.Value;
                editingSchedule.ScheduleInterval = ((CmbItem)cmbScheduleInterval.SelectedItem).Value;
                
                if (editingSchedule.ScheduleInterval == (int)ScheduleInterval.Weekly)
                {
                    editingSchedule.RepeatMask = WeeklyRepeatMask;
                }
                else
                {
                    if (editingSchedule.ScheduleInterval == (int)ScheduleInterval.Monthly)
                    {
                        editingSchedule.RepeatMask = MonthlyRepeatMask;
                    }
                }

                // The edited object is already in the bound list, so a redraw is enough, whereas a
                // new row needs Refetch.
                dgSchedule.Refresh();
                editingSchedule = null;
            }
            btnAdd.Text = "Add";
            lblAction.Text = "Add new schedule";
        }

        /// <summary>
        /// The day picker only applies to Weekly and Monthly. Daily disables it; value 3 matches
        /// none of the branches.
        /// </summary>
        private void cmbScheduleInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((CmbItem)cmbScheduleInterval.SelectedItem).Value == (int)ScheduleInterval.Daily)
            {
                btnDays.Enabled = false;
            }
            else
            {
                if (((CmbItem)cmbScheduleInterval.SelectedItem).Value == (int)ScheduleInterval.Weekly)
                {
                    btnDays.Enabled = true;
                }
                else
                {
                    if (((CmbItem)cmbScheduleInterval.SelectedItem).Value == (int)ScheduleInterval.Monthly)
                    {
                        btnDays.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the weekly or monthly day picker for the current interval; other intervals do
        /// nothing.
        /// </summary>
        private void btnDays_Click(object sender, EventArgs e)
        {
            if (((CmbItem)cmbScheduleInterval.SelectedItem).Value == (int)ScheduleInterval.Weekly)
            {
                ShowDaysOfWeek();
            }
            else
            {
                if (((CmbItem)cmbScheduleInterval.SelectedItem).Value == (int)ScheduleInterval.Monthly)
                {
                    ShowDaysOfMonth();
                }
            }
        }

        /// <summary>
        /// Modal day-of-month picker seeded with the current mask; the mask changes only when the
        /// dialog returns OK.
        /// </summary>
        private void ShowDaysOfMonth()
        {
            DaysOfMonthForm daysForm = new DaysOfMonthForm();
            daysForm.MonthlyMask = MonthlyRepeatMask;
            daysForm.ShowDialog();

            if (daysForm.Answer == DialogResult.OK)
            {
                this.MonthlyRepeatMask = daysForm.MonthlyMask;
            }
        }

        private void ShowDaysOfWeek()
        {
            DaysOfWeekForm daysForm = new DaysOfWeekForm();
            daysForm.WeeklyMask = WeeklyRepeatMask;
            daysForm.ShowDialog();

            if (daysForm.Answer == DialogResult.OK)
            {
                this.WeeklyRepeatMask = daysForm.WeeklyMask;
            }
        }

        /// <summary>
        /// Loads the current schedule row into the input controls and switches btnAdd to "Save".
        /// The row's object itself is kept in editingSchedule, so saving mutates it in place.
        /// </summary>
        private void EditButton()
        {
            GridEXRow currentRow = dgSchedule.GetRow();
            editingSchedule = (ITraceScheduleDto)currentRow.DataRow;

            chkStatus.Checked = editingSchedule.Active;
            dtpStartDate.Value = editingSchedule.StartDate;
            // DateTime.MinValue marks an unset end date and is outside the range a DateTimePicker
            // accepts, so in that case the picker keeps its current date.
            if (editingSchedule.EndDate != DateTime.MinValue)
                dtpEndDate.Value = editingSchedule.EndDate;
            dtpFromTime.Value = editingSchedule.FromTime;
            dtpToTime.Value = editingSchedule.ToTime;
            // Works through struct equality: the new item matches an existing combo entry only
            // when both Value and ScheduleIntervalName equal that entry's value and caption.
            cmbScheduleInterval.SelectedItem = new CmbItem(editingSchedule.ScheduleInterval, editingSchedule.ScheduleIntervalName);
            // The mask that does not apply is zeroed; for Daily both masks keep their previous
            // values.
            if (editingSchedule.ScheduleInterval == (int)ScheduleInterval.Weekly)
            {
                WeeklyRepeatMask = editingSchedule.RepeatMask;
                MonthlyRepeatMask = 0;
            }
            else
            {
                if (editingSchedule.ScheduleInterval == (int)ScheduleInterval.Monthly)
                {
                    WeeklyRepeatMask = 0;
                    MonthlyRepeatMask = editingSchedule.RepeatMask;
                }
            }
            
            btnAdd.Text = "Save";
            lblAction.Text = "Editing schedule with Frequency: " + editingSchedule.ScheduleIntervalName + ", Start date: " + editingSchedule.StartDate.ToShortDateString();
        }

        /// <summary>
        /// Leaves edit mode so a pending edit cannot target the deleted row, removes the schedule,
        /// then rebinds the grid to a new list holding the same schedules so it refetches from a
        /// fresh source.
        /// </summary>
        private void DeleteButton()
        {
            editingSchedule = null;
            DeleteSchedule();
            
            List<ITraceScheduleDto> traceScheduleTemp = new List<ITraceScheduleDto>();

            traceScheduleTemp.AddRange(traceScheduleDtos);
            traceScheduleDtos = traceScheduleTemp;
            dgSchedule.DataSource = traceScheduleDtos;
            dgSchedule.Refetch();
        }

        /// <summary>
        /// Removes the first schedule whose Id equals the current row's Id.
        /// </summary>
        private void DeleteSchedule()
        {
            bool found = false;
            GridEXRow currentRow = dgSchedule.GetRow();
            ITraceScheduleDto deletingRow = (ITraceScheduleDto)currentRow.DataRow;
            for (int i = 0; i < traceScheduleDtos.Count && !found; i++)
            {
                if (traceScheduleDtos[i].Id == deletingRow.Id)
                {
                    found = true;
                    traceScheduleDtos.RemoveAt(i);
                }
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Rebuilds the event grid with either all columns or only common ones. Rebinding clears
        /// the unbound checkbox values, so each event's selection is written back to the grid
        /// afterwards. Showing all columns leaves nothing hidden, so the hint is hidden as well.
        /// </summary>
        private void chkAllColumn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllColumn.Checked)
            {
                ShowAllColumns();

                lblInvisibleColumns.Visible = false;
            }
            else
            {
                // Ascund toate coloanele necomune
                ShowOnlyCommonColumns();

                CheckForInvisibleSelectedColumns();
            }

            for (int i = 0; i < traceEvents.Count; i++)
            {
                SetUnboundColumnValues(traceEvents[i]);
            }
        }

        #endregion

        /// <summary>
        /// The matching of the selected page relies on the page Name from the designer,
        /// "tabEvents".
        /// </summary>
        private void tabTrace_SelectedPageChanged(object sender, EventArgs e)
        {
            // afiseaza optiunea cu afisarea tuturor columnelor cand este selectta 
            // tabheata cu coloanele
            if (tabTrace.SelectedPage.Name == "tabEvents")
            {
                chkAllColumn.Visible = true;
                CheckForInvisibleSelectedColumns();
                
            }
            else
            {
                chkAllColumn.Visible = false;
                // The hint label belongs to the events tab, so it is hidden with the checkbox on
                // other tabs.
                lblInvisibleColumns.Visible = false;
            }
        }

        #endregion

        #region Private Methods

        #region Validation

        /// <summary>
        /// Deletes the filter item behind the current dgFilters row from traceFilterDtos.
        /// </summary>
        private void DeleteRow()
        {
            GridEXRow currentRow = dgFilters.GetRow();
            ITraceFilterItemDto deletingRow = (ITraceFilterItemDto)currentRow.DataRow;
            RemoveFilterItem(deletingRow);
        }

        /// <summary>
        /// Appends a Clone of each filter to dest, so the filter dialog works on separate objects
        /// from the saved list.
        /// </summary>
        private void CopyTraceFilter(List<ITraceFilterDto> source, List<ITraceFilterDto> dest)
        {
            for (int i = 0; i < source.Count; i++)
            {
                dest.Add((ITraceFilterDto)source[i].Clone());
            }
        }

        /// <summary>
        /// Finds the parent filter by the item's TraceFilter.Id, then the item by its own Id, and
        /// removes only the first match.
        /// </summary>
        private void RemoveFilterItem(ITraceFilterItemDto deletingRow)
        {
            bool found = false;
            for (int i = 0; i < traceFilterDtos.Count && !found; i++)
            {
                if (traceFilterDtos[i].Id == deletingRow.TraceFilter.Id)
                {
                    for (int j = 0; j < traceFilterDtos[i].TraceFilterItems.Count && !found; j++)
                    {
                        if (traceFilterDtos[i].TraceFilterItems[j].Id == deletingRow.Id)
                        {
                            found = true;
                            traceFilterDtos[i].TraceFilterItems.RemoveAt(j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the items of all filters in list order. When traceFilterDtos is null the
        /// previous list is kept unchanged.
        /// </summary>
        private void PrepareTraceFilterItemList()
        {
            if (traceFilterDtos != null)
            {
                traceFilterItemDtos = new List<ITraceFilterItemDto>();
                for (int i = 0; i < traceFilterDtos.Count; i++)
                {
                    traceFilterItemDtos.AddRange(traceFilterDtos[i].TraceFilterItems);
                }
            }
        }

        #endregion

        #region Methods for processsing

        /// <summary>
        /// Depth-first, pre-order search: returns the node itself if selected, otherwise the first
        /// selected descendant, or null when none in the subtree is selected.
        /// </summary>
        private TreeNode GetSelectedNode(TreeNode currentNode)
        {
            if (currentNode.IsSelected)
            {
                return currentNode;
            }
            if (currentNode.Nodes.Count > 0)
            {
                TreeNode selectedNode = null;
                for (int i = 0; i < currentNode.Nodes.Count; i++)
                {
                    selectedNode = GetSelectedNode(currentNode.Nodes[i]);
                    if (selectedNode != null)
                    {
                        return selectedNode;
                    }
                }
                return selectedNode;
            }
            return null;
        }

        /// <summary>
        /// Finds the top-level server node in tree whose server Id equals that of searchNode; both
        /// must be SqlServerNode instances for the casts to succeed.
        /// </summary>
        private TreeNode GetNode(ObjectTree.ObjectTree tree, TreeNode searchNode)
        {
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                if (((SqlServerNode)tree.Nodes[i]).Server.Id == ((SqlServerNode)searchNode).Server.Id)
                {
                    return tree.Nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Asks for a load interval in seconds for the server of the selected node; a database node
        /// is replaced by its parent server. The dialog starts from this form's override for that
        /// server if one exists, then the server's DefaultLoadIntervalInSeconds, then the trace's
        /// LoadInterval converted from milliseconds. Example: no override, no default and
        /// LoadInterval 60000 shows 60.
        /// </summary>
        private void SetLoadInterval(TreeNode selectedNode)
        {
            TreeNode parent = selectedNode.Parent;

            if(parent != null)
            {
                selectedNode =parent;
            }

            SqlServerNode nodeToFind = selectedNode as SqlServerNode; 

            if (nodeToFind != null)
            {
                SetTraceSqlServerLoadInterval form = new SetTraceSqlServerLoadInterval();
                if(serverLoadIntervals.ContainsKey(nodeToFind.Server.Id))
                {
                    form.Interval = serverLoadIntervals[nodeToFind.Server.Id];
                }
                else
                {
                    if(nodeToFind.Server.DefaultLoadIntervalInSeconds!=null)
                    {
                        form.Interval = nodeToFind.Server.DefaultLoadIntervalInSeconds.Value;
                    }
                    else
                    {
                        form.Interval = Trace.LoadInterval / 1000;
                    }
                }
                form.WindowTitle = string.Format("SQL Server: {0}", nodeToFind.Server.Name);
                form.ShowDialog(this);

                // Only a positive value confirmed with OK is stored; 0, negatives or Cancel leave
                // the override as it was.
                if(form.DialogResult==DialogResult.OK && form.Interval>0)
                {
                    if(serverLoadIntervals.ContainsKey(nodeToFind.Server.Id))
                    {
                        serverLoadIntervals[nodeToFind.Server.Id] = form.Interval;
                    }
                    else
                    {
                        serverLoadIntervals.Add(nodeToFind.Server.Id, form.Interval);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a node between the two trees. A server node is added at top level after absorbing
        /// the children of any node for the same server already in the destination, so the server
        /// appears once. A database node is placed under the destination's node for its server,
        /// which is created when missing. If moving it empties its old server, that server is
        /// removed from the source.
        /// </summary>
        private void ProcessTreeNode(ObjectTree.ObjectTree sourceTree, ObjectTree.ObjectTree destTree, TreeNode selectedNode)
        {
            // The parent must be captured before removal, because a removed node no longer has
            // one.
            TreeNode beforeRemoveParent = selectedNode.Parent;

            sourceTree.Nodes.Remove(selectedNode);

            if (beforeRemoveParent == null)
            {
                for (int i = 0; i < destTree.Nodes.Count; i++)
                {
                    if (((SqlServerNode)destTree.Nodes[i]).Server.Id == ((SqlServerNode)selectedNode).Server.Id)
                    {
                        while (destTree.Nodes[i].Nodes.Count > 0)
                        {
                            TreeNode nodeToAdd = destTree.Nodes[i].Nodes[0];
                            destTree.Nodes.Remove(nodeToAdd);
                            selectedNode.Nodes.Add(nodeToAdd);
                        }
                        destTree.Nodes.Remove(destTree.Nodes[i]);
                    }
                }

                destTree.Nodes.Add(selectedNode);
            }
            else
            {
                // cand nu mai exista nici un nod de baza de data in lista de servere
                // eliminam serverul
                if (beforeRemoveParent.Nodes.Count == 0)
                {
                    sourceTree.Nodes.Remove(beforeRemoveParent);
                }

                TreeNode nodeServer = GetNode(destTree, beforeRemoveParent);

                if (nodeServer != null)
                {
                    nodeServer.Nodes.Add(selectedNode);
                }
                else
                {
                    // A new server node is built instead of moving the old parent, because the old
                    // parent may still hold other databases in the source tree.
                    TreeNode originalServerNode = CreateServerNode(beforeRemoveParent);
                    destTree.Nodes.Add(originalServerNode);
                    originalServerNode.Nodes.Add(selectedNode);
                    originalServerNode.Expand();
                }
            }
        }

        /// <summary>
        /// Makes a childless copy of a server node for the same server, with the same icons.
        /// </summary>
        private TreeNode CreateServerNode(TreeNode originalServerNode)
        {
            SqlServerNode serverNode = new SqlServerNode(((SqlServerNode)originalServerNode).Server);
            serverNode.SelectedImageIndex = originalServerNode.SelectedImageIndex;
            serverNode.ImageIndex = originalServerNode.ImageIndex;

            return serverNode;
        }

        /// <summary>
        /// Adds one checkbox column per shown column, sorted by Program.CompareIEventColumns, and
        /// skips the two key columns. The column Key is the column name, which the rest of the form
        /// uses to find cells, so names need to be unique. The tooltip shows the column
        /// description.
        /// </summary>
        private void AddEventColumnsToGrid()
        {
            eventColumnDtos.Sort(Program.CompareIEventColumns);

            foreach (IEventColumnDto eventColumnDto in eventColumnDtos)
            {
                GridEXColumn column = new GridEXColumn();
                if (eventColumnDto.Id.ToString() != Resources.SpidKey && eventColumnDto.Id.ToString() != Resources.EventClassKey)
                {
                    column.Caption = eventColumnDto.Name;
                    column.Key = eventColumnDto.Name;
                    column.ColumnType = ColumnType.CheckBox;
                    column.Tag = eventColumnDto.Value;
                    column.EditType = EditType.CheckBox;
                    column.AllowDrag = false;
                    column.CellToolTip = CellToolTip.ControlText;
                    column.CellToolTipText = eventColumnDto.Description;
                    dgEvents.CurrentTable.Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// Union of the columns of every event definition, kept in first-seen order and
        /// de-duplicated by Id.
        /// </summary>
        private List<IEventColumnDto> GetAllEventColumnDtos()
        {
            List<IEventColumnDto> lst = new List<IEventColumnDto>();

            foreach (ITraceEventDto traceEvent in traceEvents)
            {
                foreach (IEventColumnDto eventColumn in traceEvent.EventDefinitionDto.EventColumnDtos)
                {
                    InsertIfNotExists(lst, eventColumn);
                }
            }

            return lst;
        }

        /// <summary>
        /// Reads MergeEventColumns, so it returns an empty list unless that has been filled first.
        /// </summary>
        private List<IEventColumnDto> GetCommonEventColumnDtos()
        {
            List<IEventColumnDto> lst = new List<IEventColumnDto>();

            foreach (IEventColumnDto eventColumn in MergeEventColumns)
            {
                if (eventColumn.Common)
                {
                    lst.Add(eventColumn);
                }
            }

            return lst;
        }

        private void InsertIfNotExists(List<IEventColumnDto> lst, IEventColumnDto eventColumn)
        {
            if (!ListContainsEventColumn(lst, eventColumn))
            {
                lst.Add(eventColumn);
            }

        }

        /// <summary>
        /// Membership test by Id only, so different instances of the same column, such as the
        /// clones made in ReadTraceEvents, count as equal.
        /// </summary>
        private bool ListContainsEventColumn(List<IEventColumnDto> lst, IEventColumnDto eventColumn)
        {
            bool found = false;

            for (int i = 0; i < lst.Count && !found; i++)
            {
                if (lst[i].Id == eventColumn.Id)
                {
                    found = true;
                }
            }

            return found;
        }

        private void RemoveEventColumn(List<IEventColumnDto> lst, IEventColumnDto eventColumn)
        {
            bool found = false;
            for (int i = 0; i < lst.Count && !found; i++)
            {
                if (lst[i].Id == eventColumn.Id)
                {
                    lst.RemoveAt(i);
                    found = true;

                }
            }
        }

        /// <summary>
        /// Returns the first column with exactly this name, or null when none matches.
        /// </summary>
        private IEventColumnDto GetEventColumnByName(List<IEventColumnDto> lst, string eventColumnName)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].Name == eventColumnName)
                {
                    return lst[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Creates one working trace event per event definition from the factory, sharing the
        /// definition's Id and starting with no selected columns.
        /// </summary>
        private List<ITraceEventDto> GetTraceEventDefinitions()
        {

            List<ITraceEventDto> lstTraceEvents = new List<ITraceEventDto>();

            List<IEventDefinitionDto> lstEventDefinition = new List<IEventDefinitionDto>();

            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            lstEventDefinition = profilerFactory.GetAllEventDefitions();

            ITraceEventDto traceEvent;
            for (int i = 0; i < lstEventDefinition.Count; i++)
            {
                traceEvent = profilerFactory.CreateTraceEvent();
                traceEvent.Id = lstEventDefinition[i].Id;
                traceEvent.EventColumnDtos = new List<IEventColumnDto>();
                traceEvent.EventDefinitionDto = lstEventDefinition[i];
                lstTraceEvents.Add(traceEvent);
            }

            return lstTraceEvents;
            
        }

        /// <summary>
        /// Greys unsupported cells on every child row of each top-level row in the events grid.
        /// </summary>
        private void DisableInvalidColumns()
        {
            GridEXRow[] childs;
            foreach (GridEXRow rowGlobalEvent in dgEvents.GetRows())
            {
                childs = rowGlobalEvent.GetChildRows();
                for (int j = 0; j < childs.Length; j++)
                {
                    ChangeRowFormatStyle(childs[j]);
                }
            }
        }

        /// <summary>
        /// Shows each event definition's description as the tooltip of the third cell of its row.
        /// </summary>
        private void SetFixedColumnsTooltip()
        {
            GridEXRow[] childs;
            foreach (GridEXRow rowGlobalEvent in dgEvents.GetRows())
            {
                childs = rowGlobalEvent.GetChildRows();
                for (int j = 0; j < childs.Length; j++)
                {
                    childs[j].Cells[2].ToolTipText = ((ITraceEventDto)childs[j].DataRow).EventDefinitionDto.Description;                   
                }
            }
        }

        /// <summary>
        /// Paints light grey each cell whose grid column is shown but missing from the row's event
        /// definition; dgEvents_EditingCell blocks editing these same cells.
        /// </summary>
        private void ChangeRowFormatStyle(GridEXRow gridRow)
        {
            GridEXFormatStyle style = new GridEXFormatStyle();
            style.BackColor = Color.LightGray;
            ITraceEventDto traceEventDto = (ITraceEventDto)gridRow.DataRow;
            for (int i = 0; i < eventColumnDtos.Count; i++)
            {
                if (GridContainsColumn(eventColumnDtos[i].Name) && !ListContainsEventColumn(traceEventDto.EventDefinitionDto.EventColumnDtos, eventColumnDtos[i]))
                {
                    gridRow.Cells[eventColumnDtos[i].Name].FormatStyle = style;
                }

            }
        }

        #endregion

        #region Methods for reading

        /// <summary>
        /// Fills the controls from a saved trace and loads its events, schedules and filters.
        /// LoadInterval is stored in milliseconds and shown in whole seconds, with a minimum of 1.
        /// Example: 45000 shows 45, and 500 gives 0, which shows "1".
        /// </summary>
        private void Read()
        {
            if (!Trace.IsNew)
            {
                Text = Resources.EditTrace;
                txTraceName.Text = Trace.Name;
                lblNotes.Text = Trace.Notes;
                txtMaxFileSize.Text = Trace.MaxFileSize.ToString();
                txtMaxFileCount.Text = Trace.MaxFileCount.ToString();
                chkAutomaticallyDeleteTraceFiles.Checked = Trace.AutomaticallyDeleteTraceFiles;
                chkIncludeNulls.Checked = Trace.IncludeNullDatabaseName;
                int loadInterval = Trace.LoadInterval / 1000;
                if (loadInterval > 0)
                {
                    txtLoadInterval.Text = loadInterval.ToString();
                }
                else
                {
                    txtLoadInterval.Text = "1";
                }

                chkIsServerLevel.Checked = Trace.IsServerLevelTrace;
                chkLoadDataDirectlyToDb.Checked = Trace.LoadTraceFilesDirectlyToProfilerDb;
                ReadTraceEvents();
                ReadTraceSchedules();
                ReadFilters();

                // Each entry must be the concrete TraceSqlServerDto for this cast to succeed.
                // Dictionary.Add throws if the same server Id appears twice with an interval.
                foreach (mibeDex.Profiler.Interfaces.ITraceSqlServerDto currentTraceSqlServer in Trace.TraceSqlServerDtos)
                {
                    TraceSqlServerDto traceSqlServer = (TraceSqlServerDto)currentTraceSqlServer;
                    if (traceSqlServer.LoadIntervalInSeconds != null)
                    {
                        serverLoadIntervals.Add(traceSqlServer.SqlServerDto.Id, traceSqlServer.LoadIntervalInSeconds.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the stored filters into the working list and shows their items.
        /// </summary>
        private void ReadFilters()
        {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            traceFilterDtos = profilerFactory.GetTraceFilters(Trace);
            
            PrepareTraceFilterItemList();
            dgFilters.DataSource = traceFilterItemDtos;
            dgFilters.Refetch();
        }

        /// <summary>
        /// The working schedule list is the same list object as Trace.TraceSchedulesDtos, so grid
        /// edits change it directly until DeleteButton swaps in a copy.
        /// </summary>
        private void ReadTraceSchedules()
        {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            Trace.TraceSchedulesDtos = profilerFactory.GetTraceSchedules(Trace);

            traceScheduleDtos = Trace.TraceSchedulesDtos;
            dgSchedule.DataSource = traceScheduleDtos;
            dgSchedule.Refetch();
        }

        /// <summary>
        /// Copies each stored event's selected columns onto the working event with the same
        /// definition Id, cloning every column, then ticks the matching cells in the grid. Stored
        /// events with no matching definition are ignored.
        /// </summary>
        private void ReadTraceEvents()
        {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            Trace.TraceEventDtos = profilerFactory.GetTraceEvents(Trace);

            for (int i = 0; i < Trace.TraceEventDtos.Count; i++)
            {
                bool traceEventExists = false;
                for (int j = 0; j < traceEvents.Count && !traceEventExists; j++)
                {
                    if (traceEvents[j].EventDefinitionDto.Id == Trace.TraceEventDtos[i].EventDefinitionDto.Id)
                    {
                        traceEventExists = true;
                        for (int k = 0; k < Trace.TraceEventDtos[i].EventColumnDtos.Count; k++)
                        {
                            IEventColumnDto eventColumnDto = (IEventColumnDto)Trace.TraceEventDtos[i].EventColumnDtos[k].Clone();
                            traceEvents[j].EventColumnDtos.Add(eventColumnDto);
                        }
                        SetUnboundColumnValues(traceEvents[j]);
                    }
                }
            }

        }

        /// <summary>
        /// Ticks a row's cells for the event's selected columns. It finds the row by walking the
        /// grid with MoveFirst and MoveNext and compares the event Id with the text of the second
        /// cell, ignoring case. The whole row checkbox is set when every column of the definition
        /// is selected. The walk moves the grid's current row.
        /// </summary>
        private void SetUnboundColumnValues(ITraceEventDto traceEvent)
        {
            bool foundEvent = false;
            bool foundColumn = false;

            dgEvents.MoveFirst();
            for (int j = 0; j < dgEvents.RowCount && !foundEvent; j++)
            {
                GridEXRow row = dgEvents.GetRow();
                if (traceEvent.Id.ToString().ToUpper() == row.Cells[1].Text.ToUpper())
                {
                    foundEvent = true;
                    if (traceEvent.EventColumnDtos.Count == traceEvent.EventDefinitionDto.EventColumnDtos.Count)
                    {
                        row.IsChecked = true;
                    }

                    for (int k = 0; k < traceEvent.EventColumnDtos.Count; k++)
                    {
                        foundColumn = false;
                        for (int l = 0; l < row.Cells.Count && !foundColumn; l++)
                        {
                            if (row.Cells[l].Column.Key == traceEvent.EventColumnDtos[k].Name)
                            {
                                foundColumn = true;
                                row.Cells[l].Value = true;
                            }
                        }
                    }
                }
                dgEvents.MoveNext();
            }
        }

        /// <summary>
        /// Runs when treeAllServers finishes loading. For a saved trace it moves every stored
        /// database from the available tree to the selected tree, matching second-level nodes by
        /// database Id, and then refreshes the interval button state.
        /// </summary>
        private void ReadDatabases()
        {
            if (!Trace.IsNew)
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                Trace.DatabaseDtos = profilerFactory.GetTraceDatabases(Trace);

                bool found = false;
                for (int i = 0; i < Trace.DatabaseDtos.Count; i++)
                {
                    found = false;
                    for (int j = 0; j < treeAllServers.Nodes.Count && !found; j++)
                    {
                        for (int k = 0; j < treeAllServers.Nodes.Count && k < treeAllServers.Nodes[j].Nodes.Count && !found; k++)
                        {
                            if (((DatabaseNode)treeAllServers.Nodes[j].Nodes[k]).Database.Id == Trace.DatabaseDtos[i].Id)
                            {
                                found = true;
                                ProcessTreeNode(treeAllServers, treeTraceServers, treeAllServers.Nodes[j].Nodes[k]);
                            }
                        }
                    }
                }
                ToggleSetIntervalButton();
            }

        }

        #endregion

        /// <summary>
        /// Verifica daca textul primit ca parametru este un numar intreg
        /// </summary>
        /// <param name="s">Sirul de caractere care va fi verificat daca se poate transforma in numar intreg</param>
        private bool IsInteger(string s)
        {
            // int.Parse with default styles accepts surrounding spaces and a sign, so " 10 " and
            // "-3" pass, while an empty string, "1.5" or a value beyond the range of int returns
            // false.
            try
            {
                int number = int.Parse(s);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Writing

        /// <summary>
        /// Copies the whole form onto Trace for saving. DateCreated is reset to now on every save.
        /// Run-state fields are initialised only for a new trace. All child lists are replaced with
        /// new lists and refilled, so nothing stale carries over. Numeric fields are written only
        /// when the text parses; IsValid has already rejected bad text before this point.
        /// </summary>
        private void Write()
        {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            if (Trace == null)
            {
                Trace = profilerFactory.CreateTrace();
            }
            Trace.Name = txTraceName.Text;
            Trace.DateCreated = DateTime.Now;
            if (Trace.IsNew)
            {
                Trace.Active = true;
                Trace.Status = (int)TraceStatus.Stoped;
                Trace.LastRun = null;
                Trace.LastLoadedData = DateTime.Now;
                Trace.StartedFromSchedule = false;
                Trace.TotalRows = 0;
            }

            Trace.IncludeNullDatabaseName = chkIncludeNulls.Checked;

            if (IsInteger(txtMaxFileSize.Text))
            {
                Trace.MaxFileSize = Convert.ToInt32(txtMaxFileSize.Text);
            }
            if (IsInteger(txtMaxFileCount.Text))
            {
                Trace.MaxFileCount = Convert.ToInt32(txtMaxFileCount.Text);
            }

            if (IsInteger(txtLoadInterval.Text))
            {
                //get milisec
                int interval = Convert.ToInt32(txtLoadInterval.Text);
                // Stored in milliseconds: 30 seconds becomes 30000.
                Trace.LoadInterval = interval * 1000;
            }

            Trace.AutomaticallyDeleteTraceFiles = chkAutomaticallyDeleteTraceFiles.Checked;
            Trace.IsServerLevelTrace = chkIsServerLevel.Checked;
            Trace.LoadTraceFilesDirectlyToProfilerDb = chkLoadDataDirectlyToDb.Checked;
            Trace.TraceEventDtos = new List<ITraceEventDto>();
            Trace.TraceSqlServerDtos = new List<ITraceSqlServerDto>();
            Trace.DatabaseDtos = new List<IDatabaseDto>();
            Trace.TraceSchedulesDtos = new List<ITraceScheduleDto>();
            Trace.TraceFilterDtos = new List<ITraceFilterDto>();

            // Events without any selected column are not part of the trace.
            for (int i = 0; i < traceEvents.Count; i++)
            {
                if (traceEvents[i].EventColumnDtos.Count > 0)
                {
                    Trace.TraceEventDtos.Add(traceEvents[i]);
                }
            }
            // Daca nu au fost modificari in selectia de baze de date atunci luam lista bazelor de date asociata cu trace selectat
            if (treeAllServers.Nodes.Count != 0 || treeTraceServers.Nodes.Count != 0)
            {
                for (int i = 0; i < treeTraceServers.Nodes.Count; i++)
                {
                    ITraceSqlServerDto traceSqlServerDto = profilerFactory.CreateTraceSqlServer();
                    traceSqlServerDto.SqlServerDto = ((SqlServerNode)treeTraceServers.Nodes[i]).Server;
                    traceSqlServerDto.LastRun = null;
                    traceSqlServerDto.Status = (int)TraceSqlServerStatus.Stopped;

                    foreach (KeyValuePair<Guid, int> tuple in serverLoadIntervals)
                    {
                        if(tuple.Key==traceSqlServerDto.SqlServerDto.Id)
                        {
                            traceSqlServerDto.LoadIntervalInSeconds = tuple.Value;
                            break;
                        }
                    }

                    Trace.TraceSqlServerDtos.Add(traceSqlServerDto);
                    for (int j = 0; j < treeTraceServers.Nodes[i].Nodes.Count; j++)
                    {
                        Trace.DatabaseDtos.Add(((DatabaseNode)treeTraceServers.Nodes[i].Nodes[j]).Database);
                    }
                }
            }
            else
            {
                if (!Trace.IsNew)
                {
                    Trace.TraceSqlServerDtos = profilerFactory.GetTraceSqlServers(Trace);
                    Trace.DatabaseDtos = profilerFactory.GetTraceDatabases(Trace);
                }
            }

            // Every schedule is saved; filters are saved only when they still hold at least one
            // item.
            for (int i = 0; i < traceScheduleDtos.Count; i++)
            {
                Trace.TraceSchedulesDtos.Add(traceScheduleDtos[i]);
            }
            if (traceFilterDtos != null)
            {
                for (int i = 0; i < traceFilterDtos.Count; i++)
                {
                    if (traceFilterDtos[i].TraceFilterItems.Count > 0)
                    {
                        Trace.TraceFilterDtos.Add(traceFilterDtos[i]);
                    }
                }
            }

        }

        #endregion

        #endregion

        #region Ui Drawing and stuf

        /// <summary>
        /// Clears the backgrounds of the listed labels and checkboxes so they show the tab page
        /// background.
        /// </summary>
        private void DrawForm()
        {
            lblName.BackColor = Color.Transparent;
            lblProviders.BackColor = Color.Transparent;
            lblEndDate.BackColor = Color.Transparent;
            lblStartDate.BackColor = Color.Transparent;
            lblFromTime.BackColor = Color.Transparent;
            lblToTime.BackColor = Color.Transparent;
            lblFrequency.BackColor = Color.Transparent;
            chkStatus.BackColor = Color.Transparent;
            lblMaxFileSize.BackColor = Color.Transparent;
            lblMaxFileCount.BackColor = Color.Transparent;
            lblLoadInterval.BackColor = Color.Transparent;
            chkIncludeNulls.BackColor = Color.Transparent;
            lblAction.BackColor = Color.Transparent;
            lblNotes.BackColor = Color.Transparent;
            chkLoadDataDirectlyToDb.BackColor = Color.Transparent;
            chkIsServerLevel.BackColor = Color.Transparent;
            label1.BackColor = Color.Transparent;
            label2.BackColor = Color.Transparent;
            chkAutomaticallyDeleteTraceFiles.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Fills the four interval choices; value 3 has no ScheduleInterval member. Selecting index
        /// 0 raises SelectedIndexChanged, which disables the day picker button for Daily.
        /// </summary>
        private void FillScheduleIntervals()
        {
            cmbScheduleInterval.Items.Clear();
            CmbItem cmbItem = new CmbItem((int)ScheduleInterval.Daily, "Daily");
            cmbScheduleInterval.Items.Add(cmbItem);
            cmbItem = new CmbItem((int)ScheduleInterval.Weekly, "Weekly");
            cmbScheduleInterval.Items.Add(cmbItem);
            cmbItem = new CmbItem((int)ScheduleInterval.Monthly, "Monthly");
            cmbScheduleInterval.Items.Add(cmbItem);
            cmbItem = new CmbItem(3, "One time only");
            cmbScheduleInterval.Items.Add(cmbItem);
            cmbScheduleInterval.SelectedIndex = 0;

        }

        /// <summary>
        /// Loads the two key column definitions and the application defaults for file size, file
        /// count, load interval and deletion. The load interval setting is in milliseconds and is
        /// shown in seconds with a minimum of 1: 30000 shows 30, 999 gives 0 and shows "1".
        /// </summary>
        private void SetDefaults()
        {
            IProfilerFactory profileFacory = FactoryProvider.GetProfilerFactory();

            SpidEventColumnDto = profileFacory.GetEventColumnDtoById(Resources.SpidKey);
            EventClassEventColumnDto = profileFacory.GetEventColumnDtoById(Resources.EventClassKey);

            IApplicationSettingsDto settings = profileFacory.GetApplicationSettings();
            txtMaxFileSize.Text = settings.MaximumFileSize.ToString();
            txtMaxFileCount.Text = settings.MaximumFileCount.ToString();

            int loadInterval = settings.LoadInterval;

            int finalInterval = loadInterval / 1000;
            if (finalInterval > 0)
            {
                txtLoadInterval.Text = finalInterval.ToString();
            }
            else
            {
                txtLoadInterval.Text = "1";
            }

            chkAutomaticallyDeleteTraceFiles.Checked = settings.AutomaticallyDeleteTraceFiles;
        }

        /// <summary>
        /// Removes dynamic columns from the end of the fixed ones until only the first four remain;
        /// with 4 fixed and 30 dynamic columns this loops 30 times.
        /// </summary>
        private void RemoveGridEventColumns()
        {
            while (dgEvents.CurrentTable.Columns.Count > firstEventColumnIndex)
            {
                dgEvents.CurrentTable.Columns.RemoveAt(firstEventColumnIndex);
            }
        }

        /// <summary>
        /// Switches the shown set to all columns, rebuilds the dynamic grid columns, rebinds the
        /// events and greys unsupported cells. Rebinding clears ticks, so callers restore them with
        /// SetUnboundColumnValues.
        /// </summary>
        private void ShowAllColumns()
        {
            eventColumnDtos = MergeEventColumns;

            RemoveGridEventColumns();
            AddEventColumnsToGrid();

            traceScheduleDtos = new List<ITraceScheduleDto>();

            dgEvents.DataSource = traceEvents;
            dgEvents.Refetch();

            DisableInvalidColumns();
        }

        /// <summary>
        /// Same steps as ShowAllColumns but with the common column subset.
        /// </summary>
        private void ShowOnlyCommonColumns()
        {
            eventColumnDtos = CommonEventColumns;

            RemoveGridEventColumns();
            AddEventColumnsToGrid();

            traceScheduleDtos = new List<ITraceScheduleDto>();

            dgEvents.DataSource = traceEvents;
            dgEvents.Refetch();

            DisableInvalidColumns();
        }

        /// <summary>
        /// Linear search of the events grid columns by Key, which is the column name.
        /// </summary>
        private bool GridContainsColumn(string columnKey)
        {
            bool found = false;
            for (int i = 0; i < dgEvents.CurrentTable.Columns.Count && !found; i++)
            {
                if (dgEvents.CurrentTable.Columns[i].Key == columnKey)
                {
                    found = true;
                }
            }
            return found;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Validation runs only when the dialog is closing with DialogResult.OK; a failure cancels
        /// the close so the user can correct the input, and any other close skips validation.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (!IsValid())
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }
        #endregion
    }
}
