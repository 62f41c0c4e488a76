/*
 * Lets the user create or edit an event definition: a name, description, category, a set of
 * checked SQL events, a set of checked event columns and a list of filters. OnLoad fills the event
 * grid and category list from the profiler factory. When editing, it restores the saved
 * selections, then loads the columns those events support. The Get Columns button re-queries the
 * columns for whichever events are checked, keeping the column checks already made. Validation
 * runs in OnClosing and stores its outcome in isUserInputValid, which btnOk_Click reads before
 * building and saving the definition.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using mibeDex.Profiler.Interfaces;
using Janus.Windows.GridEX;

namespace mibeDex.Profiler.UI
{
    public partial class DefineEventForm : BaseDialogForm
    {
        /// <summary>
        /// Column Value codes that RemoveDatabaseColumns strips from every column list before it is
        /// bound to dgcolumns.
        /// </summary>
        private const int DATABASE_NAME_VALUE = 35;
        private const int DATABASE_ID = 3;

        /// <summary>
        /// Holds the outcome of the most recent IsValid call, or true if IsValid has not run yet;
        /// btnOk_Click saves only while it is true.
        /// </summary>
        private bool isUserInputValid;

        private List<ISqlEventDto> sqlEvents;
        /// <summary>
        /// Working copy of the filters, edited through the filter dialog and written to the
        /// definition only when it is saved.
        /// </summary>
        private List<IEventDefinitionFilterDto> eventFilters;

        /// <summary>
        /// Null when adding a new definition; set by the editing constructor, or created in
        /// btnOk_Click on the first save.
        /// </summary>
        private IEventDefinitionDto eventDto;

        public DefineEventForm()
        {
            InitializeComponent();

            isUserInputValid = true;
            eventFilters = new List<IEventDefinitionFilterDto>();
        }

        public DefineEventForm(IEventDefinitionDto eventDto) :
            this()
        {
            // The filters are cloned rather than referenced, so changes made in the filter dialog
            // do not reach the passed definition unless it is saved.
            this.eventDto = eventDto;
            
            // Create a copy of the event filters defined for this event 
            CopyEventDefinitionFilter(this.eventDto.EventFilters, eventFilters);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Validation runs only when the form is closing with OK; a failed check cancels the
            // close, so the dialog stays open for correction.
            if (DialogResult == DialogResult.OK)
            {
                if (IsValid() == false)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Retrieve the list of SqlEvents
            sqlEvents = GetSqlEvents();
            // The grid must be bound before the tooltip pass, because that pass walks the grid
            // rows.
            dgEvents.DataSource = sqlEvents;

            // Set tooltips over the cells
            SetSqlEventCellsTooltip();

            // Get all event categories
            List<IEventCategoryDto> categories = GetCategories();
            cmbEventCategories.DataSource = categories;

            if (eventDto != null)
            {
                this.Text = Properties.Resources.EditTraceDefinition;

                // Select the EventCategory for this TraceDefinition
                for (int i = 0; i < cmbEventCategories.Items.Count; i++)
                {
                    // The category is matched by Id, not by reference, because the saved category
                    // and the freshly loaded list are separate objects. If no Id matches, the
                    // combo keeps its default selection.
                    IEventCategoryDto category = cmbEventCategories.Items[i] as IEventCategoryDto;
                    if (category.Id == eventDto.Category.Id)
                    {
                        cmbEventCategories.SelectedIndex = i;
                        break;
                    }
                }
                
                txtDescription.Text = eventDto.Description;
                txtName.Text = eventDto.Name;

                // Select the corresponding SqlEventDtos for this TraceDefinition
                SetSelectedEvents(eventDto);

                // Get all columns for the selected SqlEventDtos in GridEx
                List<ISqlEventDto> selectedSqlEvents = GetSelectedSqlEvents();
                // Columns must be loaded for the restored events before SetSelectedColumns can
                // find rows to check.
                GetSqlEventColumns(selectedSqlEvents);

                // Select the event columns that are associated with this event
                SetSelectedColumns(eventDto);

                // Check for started traces; this definiton cannot be edited if there are started traces
                // associated with it                
                CheckForStartedTraces();

                // Individual event column tooltips
                SetEventColumnsTooltip();
            }
        }

        private void SetSelectedColumns(IEventDefinitionDto iEventDefinitionDto)
        {
            // Each row in dgcolumns is checked if the saved definition holds a column with the
            // same Id.
            GridEXRow[] rows = dgcolumns.GetRows();
            for(int i = 0; i < rows.Length; i++)
            {
                IEventColumnDto column = (IEventColumnDto)rows[i].DataRow;
                if(Contains(eventDto.EventColumnDtos, column) == true)
                {
                    rows[i].IsChecked = true;
                }
            }
        }

        private void SetSelectedEvents(IEventDefinitionDto eventDto)
        {
            // The SQL events sit one level below the top-level rows of dgEvents, so only child
            // rows are cast and checked.
            foreach (GridEXRow r in dgEvents.GetRows())
            {
                GridEXRow[] rows = r.GetChildRows();
                for (int i = 0; i < rows.Length; i++)
                {
                    ISqlEventDto row = (ISqlEventDto)rows[i].DataRow;
                    if(Contains(eventDto.SqlEvents, row) == true)
                    {
                        rows[i].IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search that matches by Id, so an event loaded separately from the one stored in
        /// the definition still counts as contained.
        /// </summary>
        private bool Contains(List<ISqlEventDto> list, ISqlEventDto sqlevent)
        {
            bool contains = false;
            foreach (ISqlEventDto item in list)
            {
                if (item.Id == sqlevent.Id)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        private bool Contains(List<IEventColumnDto> list, IEventColumnDto column)
        {
            bool contains = false;
            foreach (IEventColumnDto item in list)
            {
                if (item.Id == column.Id)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        private void SetSqlEventCellsTooltip()
        {
            foreach (GridEXRow r in dgEvents.GetRows())
            {
                GridEXRow[] rows = r.GetChildRows();
                for (int i = 0; i < rows.Length; i++)
                {
                    // Cells[1] gets the event description as its tooltip; only child rows are
                    // touched, the same as in SetSelectedEvents.
                    rows[i].Cells[1].ToolTipText = ((ISqlEventDto)rows[i].DataRow).Description;
                }
            }
        }

        private void SetEventColumnsTooltip()
        {
            GridEXRow[] rows = dgcolumns.GetRows();
            for (int i = 0; i < rows.Length; i++)
            {
                // Runs after every rebinding of dgcolumns, because new rows carry no tooltips.
                rows[i].Cells[1].ToolTipText = ((IEventColumnDto)rows[i].DataRow).Description;
            }
        }

        private void CheckForStartedTraces()
        {            
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<ITraceDto> traces = factory.GetStartedTracesForEventDefinition(eventDto);
            // With started traces, their names are joined one per line into the message; for
            // traces A and B the inserted text is "\nA\nB\n". Disabling OK leaves the form
            // view-only.
            if (traces.Count > 0)
            {
                StringBuilder sb = new StringBuilder("\n");
                foreach (ITraceDto td in traces)
                {
                    sb.Append(td.Name);
                    sb.Append("\n");
                }
                MessageBox.Show(string.Format(Properties.Resources.CannotModifyEventDefinitionBecauseOfStartedTraces, 
                        sb.ToString()),
                    Properties.Resources.MessageBoxTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                btnOk.Enabled = false;
            }
        }

        private List<IEventCategoryDto> GetCategories()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();

            // Get all event categories
            List<IEventCategoryDto> eventCategories = factory.GetAllEventCategories();

            return eventCategories;
        }

        private List<ISqlEventDto> GetSqlEvents()
        {
            List<ISqlEventDto> result = new List<ISqlEventDto>();

            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            
            // Get all event (collections)            
            result = factory.GetAllSqlEvents();

            return result;
        }

        private List<IEventColumnDto> GetSelectedEventColumns()
        {
            List<IEventColumnDto> eventColumns = new List<IEventColumnDto>();
            // Returns the checked column objects in grid order; an empty list means no column is
            // checked, which IsValid rejects.
            foreach (GridEXRow row in dgcolumns.GetCheckedRows())
            {
                IEventColumnDto eventColumn = (IEventColumnDto)row.DataRow;
                eventColumns.Add(eventColumn);
            }

            return eventColumns;
        }

        private List<ISqlEventDto> GetSelectedSqlEvents()
        {
            // Collects checked child rows across every top-level row of dgEvents; checks on
            // top-level rows themselves are ignored.
            GridEXRow[] rows = dgEvents.GetRows();
            List<ISqlEventDto> result = new List<ISqlEventDto>(); 
            for (int i = 0; i < rows.Length; i++)
            {
                GridEXRow[] childRows = rows[i].GetChildRows();
                for (int j = 0; j < childRows.Length; j++)
                {
                    if (childRows[j].IsChecked == true)
                    {
                        ISqlEventDto row = (ISqlEventDto)childRows[j].DataRow;
                        result.Add(row); 
                    }
                }
            }

            return result;
        }


        private bool IsValid()
        {
            isUserInputValid = true;
            // The checks run in order: name, then events, then columns. Only the first failure is
            // reported; a name of only spaces fails because Trim leaves it empty.
            if (txtName.Text.Length == 0 || txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Properties.Resources.TraceDefinitionNameIsNotCorrect,
                            Properties.Resources.MessageBoxTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                            );
               
              
                isUserInputValid = false;
                return false;
            }
            if (GetSelectedSqlEvents().Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoEventSelected,
                        Properties.Resources.MessageBoxTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                 
                
                isUserInputValid = false;
                return false;
            }
            if (GetSelectedEventColumns().Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoEventColumnSelected,
                        Properties.Resources.MessageBoxTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                
                
                isUserInputValid = false;
                return false;
            }

            return true;
        }

        private void CopyEventDefinitionFilter(List<IEventDefinitionFilterDto> source, List<IEventDefinitionFilterDto> dest)
        {
            for (int i = 0; i < source.Count; i++)
            {
                // Each filter is cloned, so the destination list can be edited or discarded
                // without affecting the source.
                dest.Add((IEventDefinitionFilterDto)source[i].Clone());
            }
        }

        private List<IEventDefinitionFilterDto> CreateEventFilters()
        {
            List<IEventDefinitionFilterDto> result = new List<IEventDefinitionFilterDto>();
            foreach (IEventDefinitionFilterDto edfd in eventFilters)
            {
                // When all filter items are deleted by the user, don't save it
                // this definition
                if (edfd.EventDefinitionFilterItems.Count > 0)
                {
                    result.Add(edfd);
                }
            }
            return result;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reads the validation outcome stored by IsValid rather than validating again.
            if (isUserInputValid == true)
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();                
                if (eventDto == null)
                {
                    eventDto = factory.CreateEventDefition();
                }
                
                // All fields are written onto the same dto, so for an existing definition the
                // saved object is the one passed to the constructor.
                IEventCategoryDto eventCategory = cmbEventCategories.SelectedItem as IEventCategoryDto;
                eventDto.Category = eventCategory;
                eventDto.Description = txtDescription.Text;

                eventDto.EventColumnDtos = GetSelectedEventColumns();
               
                eventDto.Name = txtName.Text;
                eventDto.SqlEvents = GetSelectedSqlEvents();

                eventDto.EventFilters = CreateEventFilters();

                // After saving, the main window status text is updated and its events tab is
                // refreshed, so the new or edited definition shows there.
                factory.SaveEventDefinition(eventDto);

                Program.MainWindow.statusBar.Text = Properties.Resources.TraceDefinitionAddedSuccessfully;
                Program.MainWindow.RefreshEventsTab();
            }
        }

        private void btnFilters_Click(object sender, EventArgs e)
        {
            // The filter dialog is offered only the columns currently checked, so columns must be
            // chosen before filters can refer to them.
            EventDefinitionFilterForm filterForm = new EventDefinitionFilterForm(GetSelectedEventColumns());

            // Should normally not occur, because this object is created in the constructor
            // however it's better to be safe then sorry;
            if (eventFilters == null)
            {
                eventFilters = new List<IEventDefinitionFilterDto>();
            }

            // The dialog edits a cloned list; eventFilters is replaced only on OK, so Cancel
            // discards every change made in the dialog.
            List<IEventDefinitionFilterDto> intermediary = new List<IEventDefinitionFilterDto>();
            CopyEventDefinitionFilter(eventFilters, intermediary);
            filterForm.EventFilterDtos = intermediary;

            DialogResult result = filterForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                eventFilters = filterForm.EventFilterDtos;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Re-queries columns for the currently checked events and restores tooltips; checked
            // columns the new set still supports stay checked.
            List<ISqlEventDto> selectedEvents = GetSelectedSqlEvents();
            GetSqlEventColumns(selectedEvents);
            SetEventColumnsTooltip();
        }

        private void GetSqlEventColumns(List<ISqlEventDto> sqlEvents)
        {
            // Gets the columns that are supported by all events selected in GridEx
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // The factory returns the columns supported by the given events; the database columns
            // are removed before binding.
            List<IEventColumnDto> eventColumns = factory.GetSqlEventColumns(sqlEvents);

            // We must remove the DatabaseName and DatabaseId columns
            RemoveDatabaseColumns(eventColumns);

            // Get the selected even columns, we'll need it to reset the selection after the binding
            // of the eventColums, because the selection is always reset.
            List<Guid> eventColumnsIds = GetSelectedColumnsIds();

            dgcolumns.SetDataBinding(eventColumns, string.Empty);

            // Reset the user selection
            ResetCurrentSelection(eventColumnsIds);
        }

        private List<Guid> GetSelectedColumnsIds()
        {
            List<Guid> result = new List<Guid>();
            GridEXRow[] rows = dgcolumns.GetCheckedRows();
            foreach(GridEXRow r in rows)
            {
                result.Add(((IEventColumnDto)r.DataRow).Id);
            }

            return result;
        }

        private void ResetCurrentSelection(List<Guid> eventColumnsIds)
        {
            GridEXRow[] rows = dgcolumns.GetRows();
            bool found;
            foreach (Guid id in eventColumnsIds)
            {
                found = false;
                for (int i = 0; i < rows.Length && found == false; i++)
                {
                    // Ids not found among the new rows are skipped; at most one row per Id is
                    // checked, because the inner loop stops on the first match.
                    if (id == ((IEventColumnDto)rows[i].DataRow).Id)
                    {
                        rows[i].IsChecked = true;
                        found = true;
                    }
                }
            }
        }

        private void RemoveDatabaseColumns(List<IEventColumnDto> eventColumns)
        {
            // Removes entries whose Value equals either constant and stops after two removals.
            // After RemoveAt, i is stepped back so the shifted element is not skipped. For [Value
            // 3, Value 35, Value 7], the 3 goes first (k=1, i back to 0), then the 35 goes (k=2),
            // and the loop ends with only the 7 left.
            for (int i = 0, k = 0; i < eventColumns.Count && k < 2; i++)
            {
                if (eventColumns[i].Value == DATABASE_NAME_VALUE || eventColumns[i].Value == DATABASE_ID)
                {
                    k++;
                    eventColumns.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
