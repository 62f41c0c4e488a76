using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using mibeDex.Profiler.Interfaces;
using TD.SandBar;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// The "Event Definitions" tab: lists the event definitions and lets the user add, edit and
    /// delete them from the grid's context menu.
    /// </summary>
    public class Events : UserControl
    {
        #region Fields

        private GridEX dgEvents;
        private MenuBar mnuEvents;
        private ContextMenuBarItem mnuChangeEvent;
        private MenuButtonItem mniEditEvent;
        private MenuButtonItem mniAddEvent;
        private MenuButtonItem mniDeleteEvent;
        private MenuButtonItem mniRefresh;

        #endregion

        #region Constructor

        public Events()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The event definition of the grid's current row.
        /// </summary>
        public IEventDefinitionDto CurrentEventDefinition
        {
            get { return (IEventDefinitionDto)this.dgEvents.GetRow().DataRow; }
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                this.dgEvents.DataSource = this.GetEventDefinitions();
            }
        }

        private List<IEventDefinitionDto> GetEventDefinitions()
        {
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            return factory.GetAllEventDefitions();
        }

        /// <summary>
        /// Reads the event definitions again, e.g. after one was saved.
        /// </summary>
        internal void RefreshEventsList()
        {
            this.dgEvents.DataSource = this.GetEventDefinitions();
            this.dgEvents.Refetch();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the current event definition for editing; the main menu's "Edit Event Definition"
        /// calls it too.
        /// </summary>
        public void mniEditTrace_Activate(object sender, EventArgs e)
        {
            if (this.dgEvents.RowCount > 0)
            {
                DefineEventForm defineEvent = new DefineEventForm(this.CurrentEventDefinition);
                defineEvent.ShowDialog(this);
            }
        }

        private void mniAddEvent_Activate(object sender, EventArgs e)
        {
            Program.MainWindow.AddTraceDefinition();
        }

        /// <summary>
        /// A definition that traces use is not deleted; their names are listed instead.
        /// </summary>
        private void mniDeleteEvent_Activate(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.ConfirmEventDelete, Properties.Resources.MessageBoxTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            List<ITraceDto> traces = factory.GetTracesForThisEventDefinition(this.CurrentEventDefinition);
            if (traces.Count == 0)
            {
                factory.DeleteEventDefinition(this.CurrentEventDefinition);
                this.RefreshEventsList();
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                foreach (ITraceDto trace in traces)
                {
                    sb.Append("\n");
                    sb.Append("\t");
                    sb.Append(trace.Name);
                }
                MessageBox.Show(Properties.Resources.EventDefinitionsCannotBeRemovedBecauseThereAreTracesDefinedForThisEventDefinition + sb.ToString(),
                    Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mniRefresh_Activate(object sender, EventArgs e)
        {
            this.RefreshEventsList();
        }

        private void dgEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool onCell = this.dgEvents.HitTest(e.X, e.Y) == GridArea.Cell;
                this.mniEditEvent.Enabled = onCell;
                this.mniDeleteEvent.Enabled = onCell;
                this.mnuChangeEvent.Show(this.dgEvents, new Point(e.X, e.Y));
            }
        }

        private void dgEvents_DoubleClick(object sender, EventArgs e)
        {
            if (this.dgEvents.RowCount > 0 && this.dgEvents.HitTest() == GridArea.Cell)
            {
                this.mniEditTrace_Activate(sender, e);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            GridEXLayout gridEXLayout = new GridEXLayout();
            this.dgEvents = new GridEX();
            this.mnuEvents = new MenuBar();
            this.mnuChangeEvent = new ContextMenuBarItem();
            this.mniEditEvent = new MenuButtonItem();
            this.mniAddEvent = new MenuButtonItem();
            this.mniDeleteEvent = new MenuButtonItem();
            this.mniRefresh = new MenuButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // dgEvents
            // 
            gridEXLayout.LayoutString = "<GridEXLayoutData><RootTable Key=\"EventDefinitions\"><Columns>"
                + "<Column0 Key=\"Name\" Caption=\"Name\" DataMember=\"Name\" Width=\"200\" />"
                + "<Column1 Key=\"CategoryName\" Caption=\"Category\" DataMember=\"CategoryName\" Width=\"150\" />"
                + "<Column2 Key=\"EventsList\" Caption=\"Events\" DataMember=\"EventsList\" Width=\"250\" />"
                + "<Column3 Key=\"Description\" Caption=\"Description\" DataMember=\"Description\" Width=\"250\" />"
                + "</Columns></RootTable></GridEXLayoutData>";
            this.dgEvents.AllowEdit = InheritableBoolean.False;
            this.dgEvents.DesignTimeLayout = gridEXLayout;
            this.dgEvents.Dock = DockStyle.Fill;
            this.dgEvents.FocusCellFormatStyle.BackColor = SystemColors.Highlight;
            this.dgEvents.FocusCellFormatStyle.ForeColor = SystemColors.HighlightText;
            this.dgEvents.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dgEvents.Name = "dgEvents";
            this.dgEvents.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgEvents.MouseUp += new MouseEventHandler(this.dgEvents_MouseUp);
            this.dgEvents.DoubleClick += new EventHandler(this.dgEvents_DoubleClick);
            // 
            // mnuEvents
            // 
            this.mnuEvents.Dock = DockStyle.None;
            this.mnuEvents.Items.AddRange(new ToolbarItemBase[] { this.mnuChangeEvent });
            this.mnuEvents.Name = "mnuEvents";
            this.mnuEvents.Visible = false;
            // 
            // mnuChangeEvent
            // 
            this.mnuChangeEvent.Items.AddRange(new ToolbarItemBase[] {
                this.mniEditEvent,
                this.mniAddEvent,
                this.mniDeleteEvent,
                this.mniRefresh});
            this.mniEditEvent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.mniEditEvent.Text = "Edit Event Definition";
            this.mniEditEvent.Activate += new EventHandler(this.mniEditTrace_Activate);
            this.mniAddEvent.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_eventdefinition16x16;
            this.mniAddEvent.Text = "Add Event Definition";
            this.mniAddEvent.Activate += new EventHandler(this.mniAddEvent_Activate);
            this.mniDeleteEvent.Text = "Delete Event Definition";
            this.mniDeleteEvent.Activate += new EventHandler(this.mniDeleteEvent_Activate);
            this.mniRefresh.BeginGroup = true;
            this.mniRefresh.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_refresh_trace_list16x16;
            this.mniRefresh.Text = "Refresh";
            this.mniRefresh.Activate += new EventHandler(this.mniRefresh_Activate);
            // 
            // Events
            // 
            this.Controls.Add(this.mnuEvents);
            this.Controls.Add(this.dgEvents);
            this.Name = "Events";
            this.Size = new Size(816, 451);
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
