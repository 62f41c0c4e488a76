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
    /// The "Custom Query Templates" tab: runs one of the stored query templates on the trace data,
    /// with the values the user gives its parameters and the same filters as the trace data view
    /// (trace, server, database, event, user, text, time range), and prints the rows it returns.
    /// </summary>
    public class CustomQueryTemplate : UserControl
    {
        #region Fields

        private Label lblTemplate;
        private ComboBox cmbTemplates;
        private GridEX dgParameters;
        private Label lblTrace;
        private ComboBox cmbTraces;
        private Label lblServer;
        private ComboBox cmbServers;
        private Label lblDatabase;
        private ComboBox cmbDatabases;
        private Label lblEvent;
        private ComboBox cmbEvents;
        private Label lblUser;
        private TextBox txtUser;
        private Label lblText;
        private TextBox txtTextData;
        private Label lblFrom;
        private DateTimePicker dtpFrom;
        private Label lblTo;
        private DateTimePicker dtpTo;
        private Button btnRun;
        private Button btnPrint;
        private GridEX dgResult;
        private DataTable result;

        #endregion

        #region Constructor

        public CustomQueryTemplate()
        {
            this.InitializeComponent();
            this.Tag = "Custom Query Templates";
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }

            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            this.cmbTemplates.DataSource = factory.GetAllQueryTemplates();
            this.cmbTemplates.DisplayMember = "Description";

            List<ITraceDto> traces = new List<ITraceDto>();
            traces.Add(factory.GetEmptyTraceDto());
            traces.AddRange(factory.GetAllTraces());
            this.cmbTraces.DataSource = traces;
            this.cmbTraces.DisplayMember = "Name";

            List<ISqlServerDto> servers = new List<ISqlServerDto>();
            servers.Add(factory.GetEmptyServer());
            servers.AddRange(factory.GetServers());
            this.cmbServers.DataSource = servers;
            this.cmbServers.DisplayMember = "ServerName";

            List<IEventDefinitionDto> events = new List<IEventDefinitionDto>();
            events.Add(factory.GetEmpyEventDefinition());
            events.AddRange(factory.GetAllEventDefitions());
            this.cmbEvents.DataSource = events;
            this.cmbEvents.DisplayMember = "Name";
        }

        /// <summary>
        /// The chosen item, or null when the empty first entry (any) is chosen.
        /// </summary>
        private static object Chosen(ComboBox combo)
        {
            return combo.SelectedIndex > 0 ? combo.SelectedItem : null;
        }

        #endregion

        #region Event Handlers

        private void cmbTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            IQueryTemplateDto template = this.cmbTemplates.SelectedItem as IQueryTemplateDto;
            this.dgParameters.DataSource = template == null ? null : template.Parameters;
        }

        /// <summary>
        /// Lists the databases of the chosen server with their ids on it, which the query filters by.
        /// </summary>
        private void cmbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ISqlServerDto server = Chosen(this.cmbServers) as ISqlServerDto;
            List<IDatabaseDto> databases = new List<IDatabaseDto>();
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            databases.Add(factory.GetEmptyDatabaseDto());
            if (server != null)
            {
                databases.AddRange(factory.LoadDatabaseIdsByName(server).Databases);
            }
            this.cmbDatabases.DataSource = databases;
            this.cmbDatabases.DisplayMember = "Name";
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            IQueryTemplateDto template = this.cmbTemplates.SelectedItem as IQueryTemplateDto;
            if (template == null)
            {
                return;
            }

            DateTime? from = null;
            if (this.dtpFrom.Checked)
            {
                from = this.dtpFrom.Value;
            }
            DateTime? to = null;
            if (this.dtpTo.Checked)
            {
                to = this.dtpTo.Value;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                this.result = factory.QueryRawTraceData(template, (ISqlServerDto)Chosen(this.cmbServers), (IDatabaseDto)Chosen(this.cmbDatabases),
                    this.txtUser.Text, from, to, this.txtTextData.Text, (IEventDefinitionDto)Chosen(this.cmbEvents), (ITraceDto)Chosen(this.cmbTraces));
                this.dgResult.RootTable.Columns.Clear();
                this.dgResult.DataSource = this.result;
                Program.MainWindow.statusBar.Text = string.Format(Properties.Resources.RowsAffectedQuery, this.result.Rows.Count);
            }
            catch (Exception ex)
            {
                Program.MainWindow.OutputMessage(Properties.Resources.QueryTemplateFailed + " " + ex.Message, SeverityLevel.Error);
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

        #endregion

        #region Component Designer generated code

        private static void Place(Control control, int x, int y, int width)
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 20);
        }

        private void InitializeComponent()
        {
            GridEXLayout parametersLayout = new GridEXLayout();
            this.lblTemplate = new Label();
            this.cmbTemplates = new ComboBox();
            this.dgParameters = new GridEX();
            this.lblTrace = new Label();
            this.cmbTraces = new ComboBox();
            this.lblServer = new Label();
            this.cmbServers = new ComboBox();
            this.lblDatabase = new Label();
            this.cmbDatabases = new ComboBox();
            this.lblEvent = new Label();
            this.cmbEvents = new ComboBox();
            this.lblUser = new Label();
            this.txtUser = new TextBox();
            this.lblText = new Label();
            this.txtTextData = new TextBox();
            this.lblFrom = new Label();
            this.dtpFrom = new DateTimePicker();
            this.lblTo = new Label();
            this.dtpTo = new DateTimePicker();
            this.btnRun = new Button();
            this.btnPrint = new Button();
            this.dgResult = new GridEX();
            this.SuspendLayout();
            this.lblTemplate.Text = "Template";
            Place(this.lblTemplate, 3, 6, 90);
            this.cmbTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTemplates.Name = "cmbTemplates";
            Place(this.cmbTemplates, 96, 3, 420);
            this.cmbTemplates.SelectedIndexChanged += new EventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // dgParameters: the template's parameters, whose values the user types
            // 
            parametersLayout.LayoutString = "<GridEXLayoutData><RootTable Key=\"Parameters\"><Columns>"
                + "<Column0 Key=\"Name\" Caption=\"Parameter\" DataMember=\"Name\" Width=\"120\" />"
                + "<Column1 Key=\"Description\" Caption=\"Description\" DataMember=\"Description\" Width=\"200\" />"
                + "<Column2 Key=\"DataType\" Caption=\"Type\" DataMember=\"DataType\" Width=\"60\" />"
                + "<Column3 Key=\"Value\" Caption=\"Value\" DataMember=\"Value\" Width=\"120\" EditType=\"TextBox\" />"
                + "</Columns></RootTable></GridEXLayoutData>";
            this.dgParameters.DesignTimeLayout = parametersLayout;
            this.dgParameters.Location = new Point(96, 28);
            this.dgParameters.Name = "dgParameters";
            this.dgParameters.Size = new Size(520, 80);
            this.lblTrace.Text = "Trace";
            Place(this.lblTrace, 3, 117, 90);
            this.cmbTraces.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.cmbTraces, 96, 114, 200);
            this.lblServer.Text = "Server";
            Place(this.lblServer, 3, 142, 90);
            this.cmbServers.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.cmbServers, 96, 139, 200);
            this.cmbServers.SelectedIndexChanged += new EventHandler(this.cmbServers_SelectedIndexChanged);
            this.lblDatabase.Text = "Database";
            Place(this.lblDatabase, 3, 167, 90);
            this.cmbDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.cmbDatabases, 96, 164, 200);
            this.lblEvent.Text = "Event";
            Place(this.lblEvent, 3, 192, 90);
            this.cmbEvents.DropDownStyle = ComboBoxStyle.DropDownList;
            Place(this.cmbEvents, 96, 189, 200);
            this.lblUser.Text = "User";
            Place(this.lblUser, 320, 117, 60);
            Place(this.txtUser, 384, 114, 200);
            this.lblText.Text = "Text";
            Place(this.lblText, 320, 142, 60);
            Place(this.txtTextData, 384, 139, 200);
            this.lblFrom.Text = "From";
            Place(this.lblFrom, 320, 167, 60);
            this.dtpFrom.Checked = false;
            this.dtpFrom.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpFrom.Format = DateTimePickerFormat.Custom;
            this.dtpFrom.ShowCheckBox = true;
            Place(this.dtpFrom, 384, 164, 200);
            this.lblTo.Text = "To";
            Place(this.lblTo, 320, 192, 60);
            this.dtpTo.Checked = false;
            this.dtpTo.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpTo.Format = DateTimePickerFormat.Custom;
            this.dtpTo.ShowCheckBox = true;
            Place(this.dtpTo, 384, 189, 200);
            this.btnRun.Text = "Run";
            this.btnRun.Name = "btnRun";
            this.btnRun.Location = new Point(630, 3);
            this.btnRun.Size = new Size(75, 23);
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            this.btnPrint.Text = "Print";
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Location = new Point(630, 32);
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.dgResult.AllowEdit = InheritableBoolean.False;
            this.dgResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgResult.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
            this.dgResult.FocusCellFormatStyle.ForeColor = SystemColors.HighlightText;
            this.dgResult.Location = new Point(3, 216);
            this.dgResult.Name = "dgResult";
            this.dgResult.Size = new Size(810, 232);
            this.Controls.AddRange(new Control[] {
                this.lblTemplate, this.cmbTemplates, this.dgParameters, this.lblTrace, this.cmbTraces, this.lblServer, this.cmbServers,
                this.lblDatabase, this.cmbDatabases, this.lblEvent, this.cmbEvents, this.lblUser, this.txtUser, this.lblText, this.txtTextData,
                this.lblFrom, this.dtpFrom, this.lblTo, this.dtpTo, this.btnRun, this.btnPrint, this.dgResult });
            this.Name = "CustomQueryTemplate";
            this.Size = new Size(816, 451);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
