using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// The "Query Database" tab: runs a statement the user writes on the profiler's trace data
    /// (view TRACE_RAW_DATA), shows the rows it returns and prints them. The list on the left holds
    /// the trace data columns; a double click puts a column's name into the statement.
    /// </summary>
    public class QueryTraceData : UserControl
    {
        #region Fields

        private SplitContainer splitContainer;
        private ListBox lstColumns;
        private Label lblColumns;
        private TextBox txtQuery;
        private Button btnExecute;
        private Button btnPrint;
        private GridEX dgResult;
        private DataTable result;

        #endregion

        #region Constructor

        public QueryTraceData()
        {
            this.InitializeComponent();
            this.Tag = "Query Database";
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                this.FillColumns();
            }
        }

        /// <summary>
        /// Lists the trace data columns the service offers, leaving out the excluded ones.
        /// </summary>
        private void FillColumns()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<string> excluded = new List<string>(factory.GetExcludedColumns());
            this.lstColumns.Items.Clear();
            foreach (string column in factory.GetRawTraceDataColumns())
            {
                if (!excluded.Contains(column))
                {
                    this.lstColumns.Items.Add(column);
                }
            }
        }

        #endregion

        #region Event Handlers

        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (this.txtQuery.Text.Trim().Length == 0)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                this.result = factory.QueryRawTraceData(this.txtQuery.Text);
                this.dgResult.RootTable.Columns.Clear();
                this.dgResult.DataSource = this.result;
                Program.MainWindow.statusBar.Text = string.Format(Properties.Resources.RowsAffectedQuery, this.result.Rows.Count);
            }
            catch (Exception ex)
            {
                Program.MainWindow.OutputMessage(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.result != null && this.dgResult.RootTable.Columns.Count > 0)
            {
                ReportsFactory.PrintQueryDatabase(this.result, this.dgResult.RootTable.Columns);
            }
        }

        private void lstColumns_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstColumns.SelectedItem != null)
            {
                this.txtQuery.SelectedText = this.lstColumns.SelectedItem.ToString();
                this.txtQuery.Focus();
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.lstColumns = new ListBox();
            this.lblColumns = new Label();
            this.txtQuery = new TextBox();
            this.btnExecute = new Button();
            this.btnPrint = new Button();
            this.dgResult = new GridEX();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblColumns
            // 
            this.lblColumns.Location = new Point(3, 3);
            this.lblColumns.Size = new Size(160, 18);
            this.lblColumns.Text = "Trace data columns";
            // 
            // lstColumns
            // 
            this.lstColumns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstColumns.IntegralHeight = false;
            this.lstColumns.Location = new Point(3, 24);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new Size(160, 150);
            this.lstColumns.DoubleClick += new EventHandler(this.lstColumns_DoubleClick);
            // 
            // txtQuery
            // 
            this.txtQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtQuery.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtQuery.Location = new Point(170, 3);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.ScrollBars = ScrollBars.Both;
            this.txtQuery.Size = new Size(560, 171);
            this.txtQuery.Text = "SELECT TOP 100 * FROM TRACE_RAW_DATA";
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExecute.Location = new Point(736, 3);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new Size(75, 23);
            this.btnExecute.Text = "Execute";
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrint.Location = new Point(736, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // dgResult
            // 
            this.dgResult.AllowEdit = InheritableBoolean.False;
            this.dgResult.Dock = DockStyle.Fill;
            this.dgResult.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
            this.dgResult.FocusCellFormatStyle.ForeColor = SystemColors.HighlightText;
            this.dgResult.Name = "dgResult";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.lblColumns);
            this.splitContainer.Panel1.Controls.Add(this.lstColumns);
            this.splitContainer.Panel1.Controls.Add(this.txtQuery);
            this.splitContainer.Panel1.Controls.Add(this.btnExecute);
            this.splitContainer.Panel1.Controls.Add(this.btnPrint);
            this.splitContainer.Panel2.Controls.Add(this.dgResult);
            this.splitContainer.Size = new Size(816, 451);
            this.splitContainer.SplitterDistance = 180;
            // 
            // QueryTraceData
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "QueryTraceData";
            this.Size = new Size(816, 451);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
