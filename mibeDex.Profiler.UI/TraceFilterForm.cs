/*
 * Dialog for building filters on trace event columns, one filter object per column, each holding
 * comparison items joined by AND or OR. The caller must set EventColumnDtos and TraceFilterDtos
 * before the form loads, because Load reads both. Selecting a column in the list makes its filter
 * (found by event column Id, or newly made) the shared currentFilter. The grid, the operator combo
 * and the radio buttons then all act on currentFilter. Adding an item puts currentFilter into
 * TraceFilterDtos if its Id is not there yet, so the caller's list is changed in place. Answer
 * reports whether OK or Cancel was pressed.
 */
namespace mibeDex.Profiler.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using mibeDex.Profiler.Interfaces;
    using System.Text.RegularExpressions;
    public partial class TraceFilterForm : BaseDialogForm
    {
        private enum LogicalOperator
        {
            And = 0,
            Or
        }

        private enum SqlComparisonOperators
        {
            Equal = 0,
            NotEqual,
            GreaterThan,
            LessThan,
            GreaterThanOrEqual,
            LessThanOrEqual,
            Like,
            NotLike
        }

        /// <summary>
        /// Superset of SqlComparisonOperators: the first eight members share the same numbers (0 to
        /// 7), and RegEx, IsNull and IsNotNull follow as 8, 9 and 10. The filter items'
        /// ComparisonOperator integers are compared against these numbers.
        /// </summary>
        private enum ComparisonOperators
        {
            Equal = 0,
            NotEqual,
            GreaterThan,
            LessThan,
            GreaterThanOrEqual,
            LessThanOrEqual,
            Like,
            NotLike,
            RegEx,
            IsNull,
            IsNotNull
        }

        /// <summary>
        /// Event columns whose Value equals either of these constants are left out of the column
        /// list by LoadEventColumns.
        /// </summary>
        private const int DATABASENAME_VALUE = 35;
        private const int DATABASEID_VALUE = 3;

        private List<IEventColumnDto> eventColumnDtos;
        private List<ITraceFilterDto> traceFilterDtos;
        /// <summary>
        /// Clones of currentFilter's items, bound to the grid; it is rebuilt after every change so
        /// the grid never edits the filter's own item objects.
        /// </summary>
        private List<ITraceFilterItemDto> dgItems;

	    /// <summary>
	    /// Filter for the selected column; it stays null until a column is selected, and the radio
	    /// and grid handlers read it without checking.
	    /// </summary>
	    private ITraceFilterDto currentFilter;
        private DialogResult answer;
        
        public DialogResult Answer
        {
            get { return answer; }
            set { answer = value; }
        }

        public List<IEventColumnDto> EventColumnDtos
        {
            get { return eventColumnDtos; }
            set { eventColumnDtos = value; }
        }

        public List<ITraceFilterDto> TraceFilterDtos
        {
            get { return traceFilterDtos; }
            set { traceFilterDtos = value; }
        }

	    public TraceFilterForm()
        {
            InitializeComponent();
        }
        
        private void TraceFilterForm_Load(object sender, EventArgs e)
        {
	        // The designer sets the list to ascending sort, so item 0 below is the alphabetically
	        // first column, not the first DTO.
	        LoadEventColumns();
	        MakeBoldColumnsWithFilters();
	        lblEventColumnDescription.Text = "";
	        if (lstColumns.Items.Count > 0)
	        {
	            lstColumns.Items[0].Selected = true;
	            ChangeSelectedEventColumn();
	        }
        }

	    private void btnOk_Click(object sender, EventArgs e)
	    {
            Answer = DialogResult.OK;
	    }

	    private void btnCancel_Click(object sender, EventArgs e)
	    {
            Answer = DialogResult.Cancel;
            Close();
	    }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, including after the RegEx choice is
            // cleared under OR, so no item is added then.
            if (cmbComparisonOperators.SelectedIndex != -1)
            {
                if (IsFilterValid())
                {
                    IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();

                    ITraceFilterItemDto traceFilterItem = profilerFactory.CreateTraceFilterItem();

                    // The combo holds CmbItem values, so the operator stored is the enum number,
                    // not its display name.
                    traceFilterItem.ComparisonOperator = ((CmbItem)cmbComparisonOperators.SelectedItem).Value;
                    traceFilterItem.Value = txtValue.Text;
                    traceFilterItem.TraceFilter = currentFilter;
                    currentFilter.TraceFilterItems.Add(traceFilterItem);

                    // The grid is rebound to fresh clones rather than to TraceFilterItems
                    // directly.
                    dgItems = new List<ITraceFilterItemDto>();
                    CopyTraceFilterItems(currentFilter.TraceFilterItems, dgItems);

                    dgEvents.DataSource = dgItems;
                    dgEvents.Refetch();

                    txtValue.Text = String.Empty;

                    // A filter made for a column with no existing filter is not in TraceFilterDtos
                    // until its first item is added here; the match is by filter Id.
                    bool found = false;
                    for (int index = 0; index < TraceFilterDtos.Count && !found; ++index)
                    {
                        if (TraceFilterDtos[index].Id == currentFilter.Id)
                        {
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        TraceFilterDtos.Add(currentFilter);
                    }

                    ChangeColumnFont(currentFilter, FontStyle.Bold);
                }
            }
        }

        private void lstColumns_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstColumns.Items.Count > 0)
            {
                ChangeSelectedEventColumn();
            }
        }

        /// <summary>
        /// Wired to Click, not CheckedChanged. OR is refused while any item of the filter uses
        /// RegEx: a message is shown and AND is checked again. Because both buttons share one group
        /// box, checking AND clears OR, and the filter's LogicalOperator is left unchanged.
        /// </summary>
        private void rdbOr_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbOr.Checked)
            {
                bool notSupported = false;
                for (int index = 0; index < currentFilter.TraceFilterItems.Count && !notSupported; ++index)
                {
                    if (currentFilter.TraceFilterItems[index].ComparisonOperator == (int)ComparisonOperators.RegEx)
                    {
                        notSupported = true;
                        MessageBox.Show(Properties.Resources.NotSupportedRegExWithOR, Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                if (!notSupported)
                {
                    currentFilter.LogicalOperator = (int) LogicalOperator.Or;
                }
                else
                {
                    rdbAnd.Checked = true;
                }
            }
            else
            {
                currentFilter.LogicalOperator = (int) LogicalOperator.And;
            }

            dgEvents.Refresh();
        }

        /// <summary>
        /// Also wired to Click; it sets the filter's operator to match whichever button is now
        /// checked.
        /// </summary>
        private void rdbAnd_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAnd.Checked)
            {
                currentFilter.LogicalOperator = (int)LogicalOperator.And;
            }
            else
            {
                currentFilter.LogicalOperator = (int)LogicalOperator.Or;
            }

            dgEvents.Refresh();
        }

        private void lstColumns_KeyUp(object sender, KeyEventArgs e)
        {
            if (lstColumns.Items.Count > 0)
            {
                ChangeSelectedEventColumn();
            }
        }

        /// <summary>
        /// Acts only when the click lands in the grid column keyed "Delete". The grid row is a
        /// clone, so the original item is found by Id. Only the first item with that Id is removed,
        /// and when the last item goes the column's bold font is reset to regular.
        /// </summary>
        private void dgEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if ((dgEvents.CurrentColumn != null) && dgEvents.CurrentColumn.Key == "Delete")
            {
                Janus.Windows.GridEX.GridEXRow gridExRow = dgEvents.GetRow();
                ITraceFilterItemDto selectedTraceFilter = (ITraceFilterItemDto) gridExRow.DataRow;

                bool found = false;
                for (int index = 0; index < currentFilter.TraceFilterItems.Count && !found; ++index)
                {
                    if (currentFilter.TraceFilterItems[index].Id == selectedTraceFilter.Id)
                    {
                        found = true;
                        currentFilter.TraceFilterItems.RemoveAt(index);
                    }
                }

                if (currentFilter.TraceFilterItems.Count == 0)
                {
                    ChangeColumnFont(currentFilter, FontStyle.Regular);
                }

                dgItems = new List<ITraceFilterItemDto>();
                CopyTraceFilterItems(currentFilter.TraceFilterItems, dgItems);

                dgEvents.DataSource = dgItems;
                dgEvents.Refetch();
            }
        }

        /// <summary>
        /// Prepares the value box for the chosen operator. Like and NotLike prefill "%". IsNull and
        /// IsNotNull clear and disable the box, and other operators clear it. Choosing RegEx while
        /// OR is checked shows a message and resets the selection to -1; the event that raises
        /// again has a null SelectedItem and is skipped by the check below.
        /// </summary>
        private void cmbComparisonOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbComparisonOperators.SelectedItem != null)
            {
                txtValue.Enabled = true;

                ComparisonOperators comparisonOperator = (ComparisonOperators) ((CmbItem) cmbComparisonOperators.SelectedItem).Value;
                
                switch (comparisonOperator)
                {
                    case ComparisonOperators.Like:
                    case ComparisonOperators.NotLike:
                        txtValue.Text = "%";
                        break;
                    case ComparisonOperators.RegEx:
                        if (rdbOr.Checked)
                        {
                            MessageBox.Show(Properties.Resources.NotSupportedRegExWithOR, Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            cmbComparisonOperators.SelectedIndex = -1;
                        }
                        break;
                    case ComparisonOperators.IsNull:
                    case ComparisonOperators.IsNotNull:
                        txtValue.Text = "";
                        txtValue.Enabled = false;
                        break;
                    default:
                        txtValue.Text = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Only RegEx values are checked: constructing a Regex throws ArgumentException for a bad
        /// pattern, and its message is shown and false returned. Every other operator passes, even
        /// with an empty value.
        /// </summary>
        private bool IsFilterValid()
        {
            // Currently the only check is the regular expression
            if (((CmbItem) cmbComparisonOperators.SelectedItem).Value == (int) ComparisonOperators.RegEx)
            {
                try
                {
                    new Regex(txtValue.Text);
                    return true;
                }
                catch (ArgumentException ae)
                {
                    MessageBox.Show(ae.Message, Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

	    /// <summary>
	    /// Finds the list item whose tagged event column has the filter's column Id and restyles
	    /// only the first match; the font is rebuilt from the item's current font with the given
	    /// style.
	    /// </summary>
	    private void ChangeColumnFont(ITraceFilterDto traceFilter, FontStyle fontStyle)
	    {
            bool found = false;
            for (int index = 0; index < lstColumns.Items.Count && !found; ++index)
            {
                if (((IEventColumnDto) lstColumns.Items[index].Tag).Id == traceFilter.EventColumn.Id)
                {
                    found = true;

                    lstColumns.Items[index].Font = new Font(lstColumns.Items[index].Font, fontStyle);
                }
            }
	    }
        
        /// <summary>
        /// Run once on load so that every column with at least one existing item starts bold;
        /// filters with no items keep the regular font.
        /// </summary>
        private void MakeBoldColumnsWithFilters()
        {
            foreach (ITraceFilterDto traceFilter in TraceFilterDtos)
            {
                if (traceFilter.TraceFilterItems.Count > 0)
                {
                    bool found = false;
                    for (int index = 0; index < lstColumns.Items.Count && !found; ++index)
                    {
                        if (((IEventColumnDto) lstColumns.Items[index].Tag).Id == traceFilter.EventColumn.Id)
                        {
                            found = true;

                            lstColumns.Items[index].Font = new Font(lstColumns.Items[index].Font, FontStyle.Bold);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Appends clones of the source items to dest. Each clone's TraceFilter is set to the
        /// original item's filter object.
        /// </summary>
        private void CopyTraceFilterItems(List<ITraceFilterItemDto> source, List<ITraceFilterItemDto> dest)
        {
            ITraceFilterItemDto traceFilterItem;
            for (int index = 0; index < source.Count; ++index)
            {
                traceFilterItem = (ITraceFilterItemDto)source[index].Clone();
                traceFilterItem.TraceFilter = source[index].TraceFilter;
                dest.Add(traceFilterItem);
            }
        }
        
        /// <summary>
        /// Does nothing when no list item is selected. Otherwise it finds the filter for the
        /// selected column in TraceFilterDtos, gives it an empty item list if it has none, and sets
        /// the radio buttons from it. If no filter is found, a new one is made with the currently
        /// checked logical operator and is not added to TraceFilterDtos yet. The grid, operator
        /// combo, value box and description are then refreshed for that column.
        /// </summary>
        private void ChangeSelectedEventColumn()
        {
            if (lstColumns.SelectedItems.Count == 0)
            {
                return;
            }

            bool found = false;

            for (int index = 0; index < TraceFilterDtos.Count && !found; ++index)
            {
                if (((IEventColumnDto)lstColumns.SelectedItems[0].Tag).Id == TraceFilterDtos[index].EventColumn.Id)
                {
                    found = true;

                    currentFilter = TraceFilterDtos[index];
                    if (TraceFilterDtos[index].TraceFilterItems == null)
                    {
                        TraceFilterDtos[index].TraceFilterItems = new List<ITraceFilterItemDto>();
                    }

                    dgItems = new List<ITraceFilterItemDto>();
                    CopyTraceFilterItems(TraceFilterDtos[index].TraceFilterItems, dgItems);

                    if (TraceFilterDtos[index].LogicalOperator == (int) LogicalOperator.And)
                    {
                        // Setting Checked in code does not raise Click, so the radio handlers do
                        // not run here.
                        rdbAnd.Checked = true;
                    }
                    else
                    {
                        rdbOr.Checked = true;
                    }
                }
            }

            if (!found)
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();

                ITraceFilterDto traceFilter = profilerFactory.CreateTraceFilter();
                traceFilter.TraceFilterItems = new List<ITraceFilterItemDto>();
                traceFilter.EventColumn = ((IEventColumnDto)lstColumns.SelectedItems[0].Tag);
                traceFilter.LogicalOperator = rdbAnd.Checked ? (int) LogicalOperator.And : (int) LogicalOperator.Or;

                currentFilter = traceFilter;

                dgItems = new List<ITraceFilterItemDto>();
                CopyTraceFilterItems(traceFilter.TraceFilterItems, dgItems);
            }

            dgEvents.DataSource = dgItems;
            dgEvents.Refetch();

            FillComparisonOperators();

            txtValue.Text = "";
            lblEventColumnDescription.Text = ((IEventColumnDto)lstColumns.SelectedItems[0].Tag).Description;
        }

        /// <summary>
        /// Fills the combo with the column's supported operators, skipping any whose Value is
        /// already in the combo, then appends RegEx, IsNull and IsNotNull for every column. Those
        /// three are named with their enum names and are not checked for duplicates.
        /// </summary>
        private void FillComparisonOperators()
        {
            cmbComparisonOperators.Items.Clear();
            CmbItem cmbItem;

            for (int index = 0; index < currentFilter.EventColumn.SupportedOperators.Count; ++index)
            {
                if (!AlreadyAdded(currentFilter.EventColumn.SupportedOperators[index]))
                {
                    cmbItem = new CmbItem(currentFilter.EventColumn.SupportedOperators[index].Value, currentFilter.EventColumn.SupportedOperators[index].Name);
                    cmbComparisonOperators.Items.Add(cmbItem);
                }
            }

            // adding other ComparisonOperators
            List<int> comparisonOperatorsNotSqlOperators = GetComparisonOperatorsNotSqlOperators();

            foreach (int comparisonOperator in comparisonOperatorsNotSqlOperators)
            {
                cmbItem = new CmbItem(comparisonOperator, Enum.GetName(typeof(ComparisonOperators), comparisonOperator));
                cmbComparisonOperators.Items.Add(cmbItem);
            }
        }
        
        private bool AlreadyAdded(IEventColumnOperatorDto comparisonOperator)
        {
            bool found = false;
            for (int index = 0; index < cmbComparisonOperators.Items.Count && !found; ++index)
            {
                if (((CmbItem)cmbComparisonOperators.Items[index]).Value == comparisonOperator.Value)
                {
                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Returns the ComparisonOperators numbers that have no equal number in
        /// SqlComparisonOperators. For example, 0 to 7 all match, so the result is [8, 9, 10]
        /// (RegEx, IsNull, IsNotNull), in enum order.
        /// </summary>
        private List<int> GetComparisonOperatorsNotSqlOperators()
        {
            List<int> comparisonOperators = new List<int>();
            
            Array enumComparisonOperators = Enum.GetValues(typeof(ComparisonOperators));
            Array enumSqlComparisonOperators = Enum.GetValues(typeof(SqlComparisonOperators));
            
            foreach (object comparisonOperator in enumComparisonOperators)
            {
                bool found = false;
                foreach(object sqlComparisonOperator in enumSqlComparisonOperators)
                {
                    if (Convert.ToInt32(comparisonOperator) == Convert.ToInt32(sqlComparisonOperator))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    comparisonOperators.Add(Convert.ToInt32(comparisonOperator));
                }
            }

            return comparisonOperators;
        }

        /// <summary>
        /// Each list item is tagged with its event column DTO; the other methods cast Tag back to
        /// read the column Id and Description.
        /// </summary>
        private void LoadEventColumns()
        {
            ListViewItem lstItem;
            for (int index = 0; index < EventColumnDtos.Count; ++index)
            {
                if (EventColumnDtos[index].Value != DATABASENAME_VALUE && EventColumnDtos[index].Value != DATABASEID_VALUE)
                {
                    lstItem = new ListViewItem(EventColumnDtos[index].Name);
                    lstItem.Tag = EventColumnDtos[index];
                    lstColumns.Items.Add(lstItem);
                }
            }
        }

        /// <summary>
        /// Combo entry pairing an operator number with its label; ToString returns Name, so the
        /// combo shows the label.
        /// </summary>
        private struct CmbItem
        {
            public string Name;
            public int Value;

            public CmbItem(int value, string name)
            {
                this.Name = name;
                this.Value = value;
            }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
