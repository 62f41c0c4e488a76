/*
 * A WinForms user control for filtering captured trace rows, showing them in a grid with the
 * selected row's text in a read-only pane below. OnLoad fills the event, server and trace lists
 * from the profiler factory. For a trace handed to the constructor, it first loads that trace's
 * rows. The Filter button gathers all the filter controls into one factory query, binds the result
 * to the grid, then hides columns that the relevant trace events do not record. The shared
 * traceDto field drives both the query and the visible column set. A right-click menu clears the
 * grid, copies it as tab-separated text or writes it to disk as an HTML table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using TD.SandBar;
using mibeDex.Profiler.Interfaces;
namespace mibeDex.Profiler.UI
{
    public class TraceData : UserControl
    {
        #region Private Members

        /// <summary>
        /// DisplayEventColumns starts hiding at this index, so the first five grid columns always
        /// stay visible.
        /// </summary>
        private const int ALWAY_VISIBLE_COLUMNS = 5;
        /// <summary>
        /// The trace whose rows and columns are shown; null means none. The constructor sets it,
        /// and btnFilter_Click overwrites it from the trace list on each click.
        /// </summary>
        private ITraceDto traceDto;
        /// <summary>
        /// Distinct event columns, by Name, whose captions DisplayEventColumns keeps visible.
        /// </summary>
        private List<IEventColumnDto> mergeEventColumns;

        private IContainer components;
        /// <summary>
        /// Grid bound to the raw trace rows. Its columns come from the layout loaded in
        /// InitializeComponent, and the code relies on their keys and order.
        /// </summary>
        private GridEX dgTraces;
        private Label lblHeader;
        private Label label1;
        /// <summary>
        /// Whatever is typed here goes to FilterTraceData as the user filter, unchanged, even when
        /// empty.
        /// </summary>
        private TextBox txtUer;
        private Label lblUser;
        private ComboBox cmbEvents;
        private Label lblEventName;
        private Label label2;
        private Label label3;
        private TextBox txtTextData;
        private Label label4;
        private Button btnFilter;
        private DateTimePicker dtpTo;
        private DateTimePicker dtpFrom;
        private GroupBox groupBox1;
        private ComboBox cmbDatabases;
        private Label label5;
        private ComboBox cmbServers;
        /// <summary>
        /// Trace list with a placeholder at index 0. btnFilter_Click reads its selection back into
        /// traceDto.
        /// </summary>
        private ComboBox cmbTraces;
        private Label lblTrace;
        private SplitContainer splitContainer1;
        private RichTextBox rtfTextData;
        /// <summary>
        /// Kept hidden. It only owns mnuResultAction, so that menu can be popped up over the grid.
        /// </summary>
        private MenuBar menuBar1;
        private ContextMenuBarItem mnuResultAction;
        private MenuButtonItem mniClearGrid;
        private MenuButtonItem mniCopyToClipboard;
        private MenuButtonItem mniExportToExcel;
        private Button btnPrint;
        /// <summary>
        /// Row limit for both loading paths. GetTraceData and btnFilter_Click parse it separately,
        /// with different results for blank input.
        /// </summary>
        private TextBox txtMaxRows;
        private Label label6;

        #endregion

        #region Public Properties

        /// <summary>
        /// DisplayEventColumns replaces this list on every load or filter, so a value set from
        /// outside does not last.
        /// </summary>
        public List<IEventColumnDto> MergeEventColumns
        {
            get { return mergeEventColumns; }
            set { mergeEventColumns = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// With no trace, OnLoad loads no rows, so the grid stays empty until Filter is clicked.
        /// </summary>
        public TraceData()
        {
            InitializeComponent();
            // Default row limit shown to the user. The user may clear it to remove the limit.
            txtMaxRows.Text = "1000";
        }

        /// <summary>
        /// The trace is stored before OnLoad runs, and that is what makes OnLoad load its rows.
        /// </summary>
        public TraceData(ITraceDto trace)
            : this()
        {
            traceDto = trace;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Rows for a trace passed to the constructor are loaded before the filter lists are
        /// filled. GetTraces then selects that trace in its list.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (traceDto != null)
            {
                GetTraceRawData();
            }
            GetRegisteredServers();
            GetEventDefinitions();
            // GetTraces runs last so it can select traceDto in the list. btnFilter_Click rebuilds
            // traceDto from that selection, so the first Filter click keeps the same trace.
            GetTraces();
        }

        #endregion

        #region Private Methods

        private void GetTraces()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<ITraceDto> traceDtos = factory.GetAllTraces();
            List<ITraceDto> localTraceDtos = new List<ITraceDto>();

            // The placeholder entry sits at index 0, ahead of the stored traces. SelectedIndex -1
            // leaves the list showing nothing, and btnFilter reads an empty Text as no filter.
            ITraceDto allTraceDto = factory.GetEmptyTraceDto();
            localTraceDtos.Add(allTraceDto);
            localTraceDtos.AddRange(traceDtos);
            cmbTraces.DataSource = localTraceDtos;
            cmbTraces.DisplayMember = "Name";
            // Binding a list to a combo box selects its first item, so the index is reset here to
            // start with nothing selected.
            cmbTraces.SelectedIndex = -1;

            if (traceDto != null)
            {
                // The trace is matched by Id, not by reference, because the list holds objects
                // returned by the factory.
                for (int x = 0; x < cmbTraces.Items.Count; x++)
                {
                    ITraceDto currentDto = cmbTraces.Items[x] as ITraceDto;
                    if (currentDto.Id == traceDto.Id)
                    {
                        cmbTraces.SelectedIndex = x;
                        // If no listed trace has the same Id, the loop ends with the index still
                        // at -1 and nothing selected.
                        return;
                    }
                }
            }
            else
            {
                cmbTraces.SelectedIndex = -1;
            }
        }

        private void GetRegisteredServers()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<ISqlServerDto> serverDtos = factory.GetServers();
            List<ISqlServerDto> localServerDtos = new List<ISqlServerDto>();
            // As with the trace list, the placeholder sits ahead of the stored servers, and the
            // list starts unselected.
            ISqlServerDto allServerDto = factory.GetEmptyServer();
            localServerDtos.Add(allServerDto);
            localServerDtos.AddRange(serverDtos);
            cmbServers.DataSource = localServerDtos;
            cmbServers.DisplayMember = "ServerName";
            cmbServers.SelectedIndex = -1;
        }

        private void GetEventDefinitions()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<IEventDefinitionDto> eventDefinitionDtos = factory.GetAllEventDefitions();
            List<IEventDefinitionDto> localEventDefinitionDtos = new List<IEventDefinitionDto>();
            IEventDefinitionDto allEventDefinitionDto = factory.GetEmpyEventDefinition();
            localEventDefinitionDtos.Add(allEventDefinitionDto);
            localEventDefinitionDtos.AddRange(eventDefinitionDtos);
            cmbEvents.DataSource = localEventDefinitionDtos;
            cmbEvents.DisplayMember = "Name";
            cmbEvents.SelectedIndex = -1;
        }

        private List<IRawTraceDataDto> GetTraceData()
        {
            List<IRawTraceDataDto> rawTraceDataDtos = new List<IRawTraceDataDto>();
            // A blank or non-numeric entry means no limit (int.MaxValue). Zero and negative values
            // are passed on as typed.
            int maxRows = int.MaxValue;
            int parsedMaxRows;
            if (txtMaxRows.Text.Length > 0
                && Int32.TryParse(txtMaxRows.Text, out parsedMaxRows))
            {
                maxRows = parsedMaxRows;
            }
          IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
          // Only GetTraceRawData calls this, and OnLoad calls that only when traceDto is set, so a
          // trace is always passed here.
          rawTraceDataDtos = factory.GetTraceRawData(traceDto, maxRows);
          return rawTraceDataDtos;
        }

        private void GetTraceRawData()
        {
            List<IRawTraceDataDto> rawTraceDataDtos = GetTraceData();
            // Refetch reloads the rows from the new source before columns are hidden.
            dgTraces.DataSource = rawTraceDataDtos;
            dgTraces.Refetch();
            DisplayEventColumns();
        }

        private void DisplayEventColumns()
        {
            // The column set is rebuilt from traceDto each time, so choosing a different trace
            // changes which columns stay visible.
            mergeEventColumns = GetAllEventColumnDtos();
            // Columns hidden by an earlier pass are shown again before hiding starts.
            for (int x = ALWAY_VISIBLE_COLUMNS; x < dgTraces.CurrentTable.Columns.Count; x++)
            {
                dgTraces.CurrentTable.Columns[x].Visible = true;
            }
            foreach (IEventColumnDto eventColumnDto in mergeEventColumns)
            {
                // The inner pass never reads eventColumnDto, so the outer loop only decides
                // whether hiding runs at all. With no event columns collected, every column stays
                // visible.
                for (int x = ALWAY_VISIBLE_COLUMNS; x < dgTraces.CurrentTable.Columns.Count; x++)
                {
                    // Example: if one event has columns TextData and Duration and another has
                    // Duration and Reads, the merged list holds TextData, Duration and Reads. A
                    // column captioned CPU at index 5 or later is then hidden.
                    GridEXColumn column = dgTraces.CurrentTable.Columns[x];
                    // Grid captions are matched case-sensitively against event column names.
                    // DatabaseName stays visible even when no event lists it.
                    if (!ListContainsEventColumn(column.Caption, MergeEventColumns)
                        && column.Key != "DatabaseName")
                    {
                        column.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the distinct event columns of the current trace. With no trace set, it uses
        /// every trace event.
        /// </summary>
        private List<IEventColumnDto> GetAllEventColumnDtos()
        {
            // This empty list is only a default; both branches replace it.
            List<ITraceEventDto> traceEventDtos = new List<ITraceEventDto>();
            if (traceDto != null)
            {
                // A chosen trace supplies its own events, so no factory call is made in that case.
                traceEventDtos = traceDto.TraceEventDtos;
            }
            else
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                traceEventDtos = factory.GetAllTraceEvents();
            }
            List<IEventColumnDto> eventColumnDtos = new List<IEventColumnDto>();
            foreach (ITraceEventDto traceEventDto in traceEventDtos)
            {
                foreach (IEventColumnDto eventColumnDto in traceEventDto.EventColumnDtos)
                {
                    // In the example under DisplayEventColumns, the second event's Duration is
                    // skipped because the first event already added it.
                    InsertIfNotExists(eventColumnDtos, eventColumnDto);
                }
            }
            return eventColumnDtos;
        }

        /// <summary>
        /// Duplicates are decided by Name, and the first occurrence is kept.
        /// </summary>
        private void InsertIfNotExists(List<IEventColumnDto> lst, IEventColumnDto eventColumn)
        {
            if (!ListContainsEventColumn(eventColumn.Name, lst))
            {
                lst.Add(eventColumn);
            }
        }

        private bool ListContainsEventColumn(string columnName, List<IEventColumnDto> columns)
        {
            bool result = false;
            // The !result test ends the loop at the first match. An empty list gives false.
            for (int x = 0; x < columns.Count && !result; x++)
            {
                // String == compares ordinally and case-sensitively, so "textdata" does not match
                // "TextData".
                if (columns[x].Name == columnName)
                {
                    result = true;
                }
            }
            return result;
        }

        private string GetFilePath()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Only .xls is offered, to match the HTML table that CreateFile writes.
            dlg.Filter = "Excel Files (*.xls)| *.xls";
            dlg.RestoreDirectory = true;

            // OverwritePrompt keeps its default, so the user confirms before an existing file is
            // replaced.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.FileName;
            }

            // ExportDataToExcel reads this empty string as a cancel.
            return string.Empty;
        }

        /// <summary>
        /// GetFilePath returns an empty string when the dialog is cancelled, and no file is written
        /// in that case.
        /// </summary>
        private void ExportDataToExcel()
        {
            string path = GetFilePath();
            if (path.Length > 0)
            {
                CreateFile(path);
            }
        }

        private void WriteColumnHeaders(StreamWriter sw)
        {
            sw.WriteLine("<tr>");
            // Headers use the same Visible test as WriteGridData, so each header sits above its
            // own data cells.
            foreach (GridEXColumn column in dgTraces.RootTable.Columns)
            {
                if (column.Visible)
                {
                    sw.WriteLine("<td><b>");
                    sw.WriteLine(column.Caption);
                    sw.WriteLine("</b></td>");
                }
            }

            sw.WriteLine("</tr>");
        }

        /// <summary>
        /// Covers the rows the grid returns from GetRows and only visible columns, so the export
        /// matches the on-screen layout.
        /// </summary>
        private void WriteGridData(StreamWriter sw)
        {
            GridEXRow[] rows = dgTraces.GetRows();
            foreach (GridEXRow row in rows)
            {
                sw.WriteLine("<tr>");
                foreach (GridEXCell cell in row.Cells)
                {
                    if (cell.Column.Visible)
                    {
                        sw.WriteLine("<td>");
                        // A null value still writes an empty cell, which keeps the later cells
                        // under the right headers.
                        if (cell.Value != null)
                        {
                            // Encoding stops markup characters in the data from breaking the
                            // table; for example, a<b is written as a&lt;b.
                            sw.WriteLine(System.Net.WebUtility.HtmlEncode(cell.Value.ToString()));
                        }
                        sw.WriteLine("</td>");
                    }
                }
                sw.WriteLine("</tr>");
            }
        }

        /// <summary>
        /// Writes an HTML table under an .xls name, which spreadsheet programs open as a sheet. Any
        /// existing file at the path is overwritten.
        /// </summary>
        private void CreateFile(string filePath)
        {
            // StreamWriter writes UTF-8 by default and creates or truncates the file.
            StreamWriter sw = new StreamWriter(filePath);
            sw.WriteLine("<table border=\"1\">");
            WriteColumnHeaders(sw);

            WriteGridData(sw);
            sw.WriteLine("</table>");
            // Close flushes the buffered output. Without it, the end of the table could be missing
            // from the file.
            sw.Close();
        }

        /// <summary>
        /// Produces tab-separated text with one header line, then one line per grid row, using
        /// visible columns only. Every line ends with a tab before the newline.
        /// </summary>
        private string GetDataGridAsString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GridEXColumn column in dgTraces.RootTable.Columns)
            {
                if (column.Visible)
                {
                    sb.Append(column.Caption);
                    sb.Append("\t");
                }
            }
            // Lines end with \n only, not \r\n.
            sb.Append("\n");
            GridEXRow[] rows = dgTraces.GetRows();
            foreach (GridEXRow row in rows)
            {
                foreach (GridEXCell cell in row.Cells)
                {
                    if (cell.Column.Visible)
                    {
                        // Example: with visible columns A and B and one row holding 1 and null,
                        // the result is "A\tB\t\n1\t\t\n".
                        sb.Append(GetCurrentCellValue(cell));
                        sb.Append("\t");
                    }
                }
                sb.Append("\n");
            }
            return sb.ToString();
        }

        private string GetCurrentCellValue(GridEXCell currentCell)
        {
            if (currentCell.Value != null)
            {
                if (currentCell.Column.Key == "TextData")
                {
                    // Both \r and \n become spaces, so one event stays on one pasted line. For
                    // example, "SELECT 1\r\nFROM t" becomes "SELECT 1  FROM t". No other column
                    // gets this treatment.
                    string value = currentCell.Value.ToString().Replace("\n", " ");
                    value = value.Replace("\r", " ");
                    return value;
                }

                return currentCell.Value.ToString();
            }
            // Null becomes an empty field, so the tabs still line up with the header.
            return "";
        }

        private void CopyDataToClipboard()
        {
            // The header newline is always present, so the text is never empty, which
            // Clipboard.SetText rejects.
            Clipboard.SetText(GetDataGridAsString());
        }

        private List<IDatabaseDto> GetOnlineDatabases(ISqlServerDto server)
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // The factory's result replaces the argument, and the databases are read from the
            // returned object.
            server = factory.LoadDatabaseIdsByName(server);
            List<IDatabaseDto> databaseDtos = new List<IDatabaseDto>();
            foreach (IDatabaseDto databaseDto in server.Databases)
            {
                // Entries whose id is still 0 after the lookup are left out of the list.
                if (databaseDto.DatabaseId != 0)
                {
                    databaseDtos.Add(databaseDto);
                }
            }
            return databaseDtos;
        }


        #endregion

        #region Control Events


        private void btnFilter_Click(object sender, EventArgs e)
        {
          // The wait cursor is set on this control and put back once the grid has been rebound.
          Cursor = Cursors.WaitCursor;
            ISqlServerDto serverDto = null;
            IDatabaseDto databaseDto = null;

            IEventDefinitionDto eventDefinitionDto = null;

            string user = txtUer.Text;
            DateTime? from = null;
            // An unchecked picker means no bound on that side of the range.
            if (dtpFrom.Checked)
            {
                from = dtpFrom.Value;
            }
            DateTime? to = null;
            if (dtpTo.Checked)
            {
                to = dtpTo.Value;
            }
            // The text filter is passed as typed, even when empty.
            string textData = txtTextData.Text;

            // Nothing selected leaves this filter null.
            if (cmbEvents.Text.Length > 0)
            {
                // SelectedItem is passed rather than Text, so the chosen object itself goes to the
                // query, placeholder included.
                eventDefinitionDto = cmbEvents.SelectedItem as IEventDefinitionDto;
            }

            if (cmbServers.Text.Length > 0)
            {
                serverDto = cmbServers.SelectedItem as ISqlServerDto;
            }

            if (cmbDatabases.Text.Length > 0)
            {
                databaseDto = cmbDatabases.SelectedItem as IDatabaseDto;
            }

            // This overwrites the field, so DisplayEventColumns below takes its column set from
            // the chosen trace. With no trace chosen, it uses every trace event.
            if (cmbTraces.Text.Length > 0)
            {
                traceDto = cmbTraces.SelectedItem as ITraceDto;
            }
            else
            {
                traceDto = null;
            }

            // Unlike GetTraceData, a blank or non-numeric entry passes null rather than
            // int.MaxValue. Zero and negative numbers pass through unchanged.
            int? maxRows = null;
            int parsedMaxRows;
            if (txtMaxRows.Text.Length > 0
                && Int32.TryParse(txtMaxRows.Text, out parsedMaxRows))
            {
                maxRows = parsedMaxRows;
            }

            string columnName = cmbEvents.Text;
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            // Each null argument stands for a filter the user left unset.
            List<IRawTraceDataDto> rawTraceDataDtos = factory.FilterTraceData(serverDto,
                                                                                databaseDto,
                                                                                user,
                                                                                from,
                                                                                to,
                                                                                textData,
                                                                                eventDefinitionDto,
                                                                                traceDto,
                                                                                maxRows);
            // Same bind, refetch and column pass as GetTraceRawData, so the columns follow the
            // trace just chosen.
            dgTraces.DataSource = rawTraceDataDtos;
            dgTraces.Refetch();
            DisplayEventColumns();
          Cursor = Cursors.Default;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the whole list bound to the grid, together with the root table's columns,
            // rather than the rows GetRows returns for export and copy.
            ReportsFactory.PrintViewTraceData((List<IRawTraceDataDto>)dgTraces.DataSource, dgTraces.RootTable.Columns);
        }

        private void cmbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resetting SelectedIndex to -1 raises this event with no selected item, and this
            // check skips that case.
            if (cmbServers.SelectedItem != null)
            {
                ISqlServerDto server = cmbServers.SelectedItem as ISqlServerDto;
                // Picking the placeholder server (empty Id) leaves the previous database list in
                // place.
                if (server != null && server.Id != Guid.Empty)
                {
                    List<IDatabaseDto> eventDatabases = new List<IDatabaseDto>();
                    IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                    IDatabaseDto emptyDatabaseDto = factory.GetEmptyDatabaseDto();
                    eventDatabases.Add(emptyDatabaseDto);
                    // Only databases with a nonzero id after the lookup are listed, behind a
                    // placeholder at index 0.
                    eventDatabases.AddRange(GetOnlineDatabases(server));
                    cmbDatabases.DataSource = eventDatabases;
                    cmbDatabases.DisplayMember = "Name";
                    // The database filter starts unselected after each server change, so a
                    // database from the previous server is not carried over.
                    cmbDatabases.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// The pane is cleared first, so it stays empty when there is no current row or the row
        /// carries no IRawTraceDataDto.
        /// </summary>
        private void dgTraces_SelectionChanged(object sender, EventArgs e)
        {
            rtfTextData.Text = string.Empty;
            // GetRow returns the current row. With multiple selection, the pane shows only that
            // row's text.
            GridEXRow row = dgTraces.GetRow();
            if (row != null)
            {
                IRawTraceDataDto dto = row.DataRow as IRawTraceDataDto;
                if (dto != null)
                {
                    rtfTextData.Text = dto.TextData;
                }
            }
        }

        /// <summary>
        /// menuBar1 is hidden and only hosts this menu. The point is relative to the grid.
        /// </summary>
        private void dgTraces_MouseUp(object sender, MouseEventArgs e)
        {
            
            if (e.Button == MouseButtons.Right)
            {
                mnuResultAction.Show(dgTraces, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Only the rows and the text pane are cleared. The column visibility and filters stay as
        /// they are.
        /// </summary>
        private void mniClearGrid_Activate(object sender, EventArgs e)
        {
            dgTraces.DataSource = null;
            dgTraces.Refresh();
            rtfTextData.Text = "";
        }

        private void mniExportToExcel_Activate(object sender, EventArgs e)
        {
            ExportDataToExcel();
        }

        private void mniCopyToClipboard_Activate(object sender, EventArgs e)
        {
            CopyDataToClipboard();
        }


        #endregion

        #region Component Designer

        /// <summary>
        /// Releases the components container when disposing. base.Dispose then releases the child
        /// controls through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: a horizontal split with the filters, buttons, grid and hidden
        /// menu bar in the top panel, and the text pane in the bottom panel. The grid layout is
        /// read from a resource string, and its first three columns are frozen. Both date pickers
        /// show a check box and start unchecked, which btnFilter_Click reads as no bound. Handlers
        /// for the grid, server list, buttons and menu items are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            GridEXLayout gridEXLayout = new GridEXLayout();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TraceData));
            dgTraces = new GridEX();
            cmbTraces = new ComboBox();
            lblTrace = new Label();
            cmbDatabases = new ComboBox();
            label5 = new Label();
            cmbServers = new ComboBox();
            groupBox1 = new GroupBox();
            dtpTo = new DateTimePicker();
            dtpFrom = new DateTimePicker();
            btnFilter = new Button();
            txtTextData = new TextBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            txtUer = new TextBox();
            lblUser = new Label();
            cmbEvents = new ComboBox();
            lblEventName = new Label();
            lblHeader = new Label();
            splitContainer1 = new SplitContainer();
            btnPrint = new Button();
            menuBar1 = new MenuBar();
            mnuResultAction = new ContextMenuBarItem();
            mniClearGrid = new MenuButtonItem();
            mniCopyToClipboard = new MenuButtonItem();
            mniExportToExcel = new MenuButtonItem();
            rtfTextData = new RichTextBox();
            txtMaxRows = new TextBox();
            label6 = new Label();
            ((ISupportInitialize)dgTraces).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // dgTraces
            // 
            dgTraces.AllowEdit = InheritableBoolean.False;
            dgTraces.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridEXLayout.LayoutString = resources.GetString("gridEXLayout3.LayoutString");
            dgTraces.DesignTimeLayout = gridEXLayout;
            dgTraces.EditorsControlStyle.ButtonAppearance = ButtonAppearance.Regular;
            dgTraces.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
            dgTraces.FocusCellFormatStyle.ForeColor = SystemColors.HighlightText;
            dgTraces.Font = new Font("Microsoft Sans Serif", 8.25F);
            dgTraces.FrozenColumns = 3;
            dgTraces.Location = new Point(6, 158);
            dgTraces.Name = "dgTraces";
            dgTraces.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            dgTraces.Size = new Size(848, 353);
            dgTraces.TabIndex = 4;
            dgTraces.MouseUp += new MouseEventHandler(dgTraces_MouseUp);
            dgTraces.SelectionChanged += new EventHandler(dgTraces_SelectionChanged);
            // 
            // cmbTraces
            // 
            cmbTraces.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTraces.FormattingEnabled = true;
            cmbTraces.Location = new Point(103, 131);
            cmbTraces.Name = "cmbTraces";
            cmbTraces.Size = new Size(196, 21);
            cmbTraces.TabIndex = 21;
            // 
            // lblTrace
            // 
            lblTrace.Location = new Point(2, 134);
            lblTrace.Name = "lblTrace";
            lblTrace.Size = new Size(100, 20);
            lblTrace.TabIndex = 20;
            lblTrace.Text = "Trace";
            // 
            // cmbDatabases
            // 
            cmbDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDatabases.FormattingEnabled = true;
            cmbDatabases.Location = new Point(103, 82);
            cmbDatabases.Name = "cmbDatabases";
            cmbDatabases.Size = new Size(196, 21);
            cmbDatabases.TabIndex = 19;
            // 
            // label5
            // 
            label5.Location = new Point(2, 82);
            label5.Name = "label5";
            label5.Size = new Size(100, 20);
            label5.TabIndex = 18;
            label5.Text = "Database";
            // 
            // cmbServers
            // 
            cmbServers.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbServers.FormattingEnabled = true;
            cmbServers.Location = new Point(103, 57);
            cmbServers.Name = "cmbServers";
            cmbServers.Size = new Size(196, 21);
            cmbServers.TabIndex = 17;
            cmbServers.SelectedIndexChanged += new EventHandler(cmbServers_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Location = new Point(0, 26);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(897, 2);
            groupBox1.TabIndex = 16;
            groupBox1.TabStop = false;
            groupBox1.Text = "groupBox1";
            // 
            // dtpTo
            // 
            dtpTo.Checked = false;
            dtpTo.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            dtpTo.Format = DateTimePickerFormat.Custom;
            dtpTo.Location = new Point(445, 82);
            dtpTo.Name = "dtpTo";
            dtpTo.ShowCheckBox = true;
            dtpTo.Size = new Size(200, 20);
            dtpTo.TabIndex = 15;
            // 
            // dtpFrom
            // 
            dtpFrom.Checked = false;
            dtpFrom.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            dtpFrom.Format = DateTimePickerFormat.Custom;
            dtpFrom.Location = new Point(445, 57);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.ShowCheckBox = true;
            dtpFrom.Size = new Size(200, 20);
            dtpFrom.TabIndex = 14;
            dtpFrom.Value = new DateTime(2008, 4, 3, 0, 0, 0, 0);
            // 
            // btnFilter
            // 
            btnFilter.Location = new Point(656, 132);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new Size(75, 23);
            btnFilter.TabIndex = 13;
            btnFilter.Text = "Filter";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += new EventHandler(btnFilter_Click);
            // 
            // txtTextData
            // 
            txtTextData.Location = new Point(103, 108);
            txtTextData.Name = "txtTextData";
            txtTextData.Size = new Size(542, 20);
            txtTextData.TabIndex = 12;
            // 
            // label4
            // 
            label4.Location = new Point(2, 108);
            label4.Name = "label4";
            label4.Size = new Size(100, 20);
            label4.TabIndex = 11;
            label4.Text = "Text";
            // 
            // label3
            // 
            label3.Location = new Point(339, 82);
            label3.Name = "label3";
            label3.Size = new Size(100, 20);
            label3.TabIndex = 9;
            label3.Text = "To";
            // 
            // label2
            // 
            label2.Location = new Point(339, 57);
            label2.Name = "label2";
            label2.Size = new Size(100, 20);
            label2.TabIndex = 7;
            label2.Text = "From ";
            // 
            // label1
            // 
            label1.Location = new Point(2, 57);
            label1.Name = "label1";
            label1.Size = new Size(100, 20);
            label1.TabIndex = 5;
            label1.Text = "Server";
            // 
            // txtUer
            // 
            txtUer.Location = new Point(445, 34);
            txtUer.Name = "txtUer";
            txtUer.Size = new Size(200, 20);
            txtUer.TabIndex = 4;
            // 
            // lblUser
            // 
            lblUser.Location = new Point(339, 34);
            lblUser.Name = "lblUser";
            lblUser.Size = new Size(100, 20);
            lblUser.TabIndex = 3;
            lblUser.Text = "User";
            // 
            // cmbEvents
            // 
            cmbEvents.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEvents.FormattingEnabled = true;
            cmbEvents.Location = new Point(103, 31);
            cmbEvents.Name = "cmbEvents";
            cmbEvents.Size = new Size(196, 21);
            cmbEvents.Sorted = true;
            cmbEvents.TabIndex = 2;
            // 
            // lblEventName
            // 
            lblEventName.Location = new Point(2, 34);
            lblEventName.Name = "lblEventName";
            lblEventName.Size = new Size(100, 20);
            lblEventName.TabIndex = 1;
            lblEventName.Text = "Event";
            // 
            // lblHeader
            // 
            lblHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblHeader.BackColor = SystemColors.HighlightText;
            lblHeader.Location = new Point(0, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(857, 28);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "Select values to filter trace data";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(txtMaxRows);
            splitContainer1.Panel1.Controls.Add(label6);
            splitContainer1.Panel1.Controls.Add(btnPrint);
            splitContainer1.Panel1.Controls.Add(menuBar1);
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel1.Controls.Add(cmbTraces);
            splitContainer1.Panel1.Controls.Add(dgTraces);
            splitContainer1.Panel1.Controls.Add(lblTrace);
            splitContainer1.Panel1.Controls.Add(lblHeader);
            splitContainer1.Panel1.Controls.Add(cmbDatabases);
            splitContainer1.Panel1.Controls.Add(label5);
            splitContainer1.Panel1.Controls.Add(txtUer);
            splitContainer1.Panel1.Controls.Add(cmbServers);
            splitContainer1.Panel1.Controls.Add(lblEventName);
            splitContainer1.Panel1.Controls.Add(dtpTo);
            splitContainer1.Panel1.Controls.Add(cmbEvents);
            splitContainer1.Panel1.Controls.Add(dtpFrom);
            splitContainer1.Panel1.Controls.Add(lblUser);
            splitContainer1.Panel1.Controls.Add(btnFilter);
            splitContainer1.Panel1.Controls.Add(label1);
            splitContainer1.Panel1.Controls.Add(txtTextData);
            splitContainer1.Panel1.Controls.Add(label2);
            splitContainer1.Panel1.Controls.Add(label4);
            splitContainer1.Panel1.Controls.Add(label3);
            splitContainer1.Panel2.Controls.Add(rtfTextData);
            splitContainer1.Size = new Size(857, 629);
            splitContainer1.SplitterDistance = 514;
            splitContainer1.TabIndex = 6;
            // 
            // btnPrint
            // 
            btnPrint.Location = new Point(739, 132);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(75, 23);
            btnPrint.TabIndex = 23;
            btnPrint.Text = "Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += new EventHandler(btnPrint_Click);
            // 
            // menuBar1
            // 
            menuBar1.Dock = DockStyle.Bottom;
            menuBar1.Guid = new Guid("fed1e407-408e-4ab0-963f-727b245b7fef");
            menuBar1.Items.AddRange(new ToolbarItemBase[] {
                mnuResultAction});
            menuBar1.Location = new Point(0, 493);
            menuBar1.Name = "menuBar1";
            menuBar1.OwnerForm = null;
            menuBar1.Size = new Size(857, 21);
            menuBar1.TabIndex = 22;
            menuBar1.Text = "menuBar1";
            menuBar1.Visible = false;
            // 
            // mnuResultAction
            // 
            mnuResultAction.Items.AddRange(new ToolbarItemBase[] {
                mniClearGrid,
                mniCopyToClipboard,
                mniExportToExcel});
            // 
            // mniClearGrid
            // 
            mniClearGrid.Text = "Clear";
            mniClearGrid.Activate += new EventHandler(mniClearGrid_Activate);
            // 
            // mniCopyToClipboard
            // 
            mniCopyToClipboard.Text = "Copy to Clipboard";
            mniCopyToClipboard.Activate += new EventHandler(mniCopyToClipboard_Activate);
            // 
            // mniExportToExcel
            // 
            mniExportToExcel.Text = "Export to Excel";
            mniExportToExcel.Activate += new EventHandler(mniExportToExcel_Activate);
            // 
            // rtfTextData
            // 
            rtfTextData.BackColor = Color.White;
            rtfTextData.BorderStyle = BorderStyle.None;
            rtfTextData.Dock = DockStyle.Fill;
            rtfTextData.Location = new Point(0, 0);
            rtfTextData.Name = "rtfTextData";
            rtfTextData.ReadOnly = true;
            rtfTextData.Size = new Size(857, 111);
            rtfTextData.TabIndex = 0;
            rtfTextData.Text = "";
            // 
            // txtMaxRows
            // 
            txtMaxRows.Location = new Point(445, 134);
            txtMaxRows.Name = "txtMaxRows";
            txtMaxRows.Size = new Size(200, 20);
            txtMaxRows.TabIndex = 25;
            // 
            // label6
            // 
            label6.Location = new Point(339, 134);
            label6.Name = "label6";
            label6.Size = new Size(100, 20);
            label6.TabIndex = 24;
            label6.Text = "Max Rows";
            // 
            // TraceData
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Name = "TraceData";
            Size = new Size(857, 629);
            ((ISupportInitialize)dgTraces).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
