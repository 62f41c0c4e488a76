/*
 * A dialog where the user picks a left and right server and schema, reads their tables and views,
 * and pairs them; the read-only properties expose those choices from the TableCompareUserControl.
 * When the control raises RefreshRequested, StartReadingObjects asks the shared
 * OracleDataCompareManager to read both schemas under this form's session id. The manager's
 * SchemaReadStarting, SchemaReadFailed and SchemaReadSucceeded events are filtered by that id.
 * They switch the busy state on and off, and on success they load the two databases into the
 * control. These handlers are attached in InitMembers and detached in OnFormClosed. Validation
 * requires at least one paired object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using mibeDex.DataCompare.Oracle.UI.DataOptions;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
	public class TableSelectionForm : DialogBaseForm
	{
		private IContainer components;
		private TableCompareUserControl tableCompareUserControl;

		#region Constructors

		public TableSelectionForm()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Public Properties
			
		public ServerStorage LeftServer
		{
			get
			{
				return tableCompareUserControl.LeftServer;
			}
		}

		public ServerStorage RightServer
		{
			get
			{
				return tableCompareUserControl.RightServer;
			}
		}
		
		public string LeftSchema
		{
			get
			{
				return tableCompareUserControl.LeftSchema;
			}
		}
		
		public string RightSchema
		{
			get
			{
				return tableCompareUserControl.RightSchema;
			}
		}

		/// <summary>
		/// Each read calls GetPairedObjects again, so it reflects the pairing in the control at
		/// that moment.
		/// </summary>
		public PairedObjectCollection PairedObjects
		{
			get
			{
				return tableCompareUserControl.GetPairedObjects();
			}
		}
		
		#endregion Public Properties

		#region Overridden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion Overridden Methods
		
		#region Initialization

		private void InitializeComponent()
		{
			this.tableCompareUserControl = new TableCompareUserControl();
			this.centerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.tableCompareUserControl);
			this.centerPanel.Padding = new System.Windows.Forms.Padding(0);
			this.centerPanel.Size = new System.Drawing.Size(1231, 667);
			// 
			// statusLabel
			// 
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.statusLabel.Size = new System.Drawing.Size(433, 49);
			// 
			// tableCompareUserControl
			// 
			this.tableCompareUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableCompareUserControl.Location = new System.Drawing.Point(0, 0);
			this.tableCompareUserControl.Name = "tableCompareUserControl";
			this.tableCompareUserControl.Size = new System.Drawing.Size(1231, 667);
			this.tableCompareUserControl.TabIndex = 0;
			// 
			// TableSelectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "CompareTablesForm";
			this.ClientSize = new System.Drawing.Size(1231, 773);
			this.Name = "TableSelectionForm";
			this.StatusLabelVisible = true;
			this.Text = "CompareTablesForm";
			this.centerPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Initialization

		#region Const Data

		/// <summary>
		/// Applied as MinimumSize in LoadLayout: the dialog can shrink to 835 by 545 from its
		/// designed 1231 by 773 client size, but no further.
		/// </summary>
		private const int MIN_WIDTH = 835;
		private const int MIN_HEIGHT = 545;        

		#endregion Const Data

		#region Fields
		
		/// <summary>
		/// A new Guid is created per form instance in InitMembers and passed to ReadSchema. The
		/// manager is a singleton, so events carrying another session id come from reads started
		/// elsewhere and are ignored.
		/// </summary>
		private Guid sessionId;
		
		#endregion Fields

		#region Methods
		
		private void StartReadingObjects()
		{
			// Starts from the default options, then turns off indexes, foreign keys, triggers,
			// columns and types. Only tables and views are collected, and only as far as the
			// current comparison options ask for them.
			SchemaOptions options = SchemaOptions.DefaultOptions;
			options.CollectTables = OracleDataOptionManager.Default.Options.CompareTables;
			options.CollectViews = OracleDataOptionManager.Default.Options.CompareViews;
			options.CollectIndexes = false;
			options.CollectForeignKeys = false;
			options.CollectTriggers = false;
			options.CollectColumns = false;
			options.CollectTypes = false;			
			
			// Nothing is returned here: the result arrives later through the manager's events,
			// matched on sessionId.
			OracleDataCompareManager.Instance.ReadSchema(tableCompareUserControl.LeftServer,
				tableCompareUserControl.LeftSchema, tableCompareUserControl.RightServer,
				tableCompareUserControl.RightSchema, options, sessionId);
		}

		private void DispatchErrorMessage(Exception ex)
		{
			// A null exception falls back to the generic read-failed text; otherwise the
			// exception's full ToString text goes to the error log, the message dispatcher and the
			// warning dialog.
			string message = ex != null ? ex.ToString() : TextResource.SCHEMA_READ_FAILED;
			OracleErrorLog.Instance.Write(message);
			UIMessageDispatcher.Instance.WriteLine(message);

			DialogHelper.ShowWarningDialog(message);
		}
		
		protected override void InitMembers()
		{
			base.InitMembers();

			this.sessionId = Guid.NewGuid();
			// These subscriptions on the singleton must be removed in OnFormClosed, or the manager
			// keeps referencing this form and its handlers keep running after it closes.
			OracleDataCompareManager.Instance.SchemaReadStarting += new EventHandler<SessionProgressEventArgs>(oracleCompareManager_SchemaReadStarting);
			OracleDataCompareManager.Instance.SchemaReadFailed += new EventHandler<SessionExceptionEventArgs>(oracleCompareManager_SchemaReadFailed);
			OracleDataCompareManager.Instance.SchemaReadSucceeded += new EventHandler<SessionDatabaseEventArgs>(oracleCompareManager_SchemaReadSucceeded);
		}
		
		protected override void LoadLayout()
		{
			this.MinimumSize = new Size(MIN_WIDTH, MIN_HEIGHT);

			this.Caption = UILabelResource.TABLE_COMPARE_CAPTION;
			this.Title = UILabelResource.TABLE_COMPARE_TITLE;
			this.StatusLabelVisible = true;
			this.Icon = OracleImageManager.Instance.Icon;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			// With no AcceptButton, pressing Enter does not trigger a default button while the
			// user works in the selection control.
			this.AcceptButton = null;

			this.tableCompareUserControl.RefreshRequested += new EventHandler
				(tableCompareUserControl_RefreshRequested);
			this.tableCompareUserControl.SchemaReadStarting += new EventHandler
				(tableCompareUserControl_SchemaReadStarting);
			this.tableCompareUserControl.SchemaReadEnded += new EventHandler
				(tableCompareUserControl_SchemaReadEnded);

			Button optionsButton = new Button();
			optionsButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			optionsButton.Text = UILabelResource.COMPARISON_OPTIONS;
			optionsButton.Location = new System.Drawing.Point(850, 13);
			optionsButton.Size = new System.Drawing.Size(129, 23);
			optionsButton.UseVisualStyleBackColor = true;
			optionsButton.TabIndex = 4;
			optionsButton.Click += new EventHandler(optionsButton_Click);
			this.bottomLeftPanel.Controls.Add(optionsButton);

			// tab index
			this.SetButtonsTabIndex(16, 17);
		}

		protected override void LoadData()
		{
			this.tableCompareUserControl.LoadServers(OracleWorkspace.Instance.Servers);
		}
		
		protected override bool ValidateEntry()
		{
			//validate the selected paired objects
			PairedObjectCollection pairedObjects = this.tableCompareUserControl.GetPairedObjects();
			// An empty pairing shows a warning and reports the entry as invalid.
			if (pairedObjects.Count == 0)
			{
				DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIRING_NO_OBJECTS);
				return false;
			}

			return true;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			// Removing with new delegate instances works because delegates compare equal by target
			// and method.
			OracleDataCompareManager.Instance.SchemaReadStarting -= new EventHandler<SessionProgressEventArgs>(oracleCompareManager_SchemaReadStarting);
			OracleDataCompareManager.Instance.SchemaReadFailed -= new EventHandler<SessionExceptionEventArgs>(oracleCompareManager_SchemaReadFailed);
			OracleDataCompareManager.Instance.SchemaReadSucceeded -= new EventHandler<SessionDatabaseEventArgs>(oracleCompareManager_SchemaReadSucceeded);
		}
		
		#endregion Methods

		#region Events Handling

		private void tableCompareUserControl_RefreshRequested(object sender, EventArgs e)
		{
			StartReadingObjects();
		}

		private void tableCompareUserControl_SchemaReadStarting(object sender, EventArgs e)
		{
			// The control's own schema read shows the "reading schemas" status, while the
			// manager's read shows "reading objects"; both put the control and the form into the
			// busy state.
			this.UpdateStatus(TextResource.MANUAL_PAIRING_READING_SCHEMAS);
			this.tableCompareUserControl.StartBusyState();
			this.StartBusyState();
		}

		private void tableCompareUserControl_SchemaReadEnded(object sender, EventArgs e)
		{
			this.UpdateStatus(string.Empty);
			this.tableCompareUserControl.EndBusyState();
			this.EndBusyState();
		}

		private void oracleCompareManager_SchemaReadStarting(object sender, SessionProgressEventArgs e)
		{
			// Ignore events from another session
			if (e.SessionId != this.sessionId)
			{
				return;
			}
			
			this.UpdateStatus(TextResource.MANUAL_PAIRING_READING_OBJECTS);
			this.tableCompareUserControl.StartBusyState();
			this.StartBusyState();
		}

		private void oracleCompareManager_SchemaReadFailed(object sender, SessionExceptionEventArgs e)
		{
			// Ignore events from another session
			if (e.SessionId != this.sessionId)
			{
				return;
			}
			
			// The failed and succeeded paths both clear the status and end the busy states that
			// SchemaReadStarting began.
			this.UpdateStatus(string.Empty);
			this.tableCompareUserControl.EndBusyState();
			this.EndBusyState();
			
			this.DispatchErrorMessage(e.Exception);
		}

		private void oracleCompareManager_SchemaReadSucceeded(object sender, SessionDatabaseEventArgs e)
		{
			// Ignore events from another session
			if (e.SessionId != this.sessionId)
			{
				return;
			}
			
			this.UpdateStatus(string.Empty);
			this.tableCompareUserControl.EndBusyState();
			this.EndBusyState();

			// The objects are loaded only after the busy state ends, with the left and right
			// databases carried by the event.
			this.tableCompareUserControl.LoadObjects(e.LeftDatabase, e.RightDatabase);
		}

		private void optionsButton_Click(object sender, EventArgs e)
		{
			// The dialog works on the current options, which are replaced only on OK, so Cancel
			// leaves them as they were. The next refresh reads CompareTables and CompareViews from
			// whatever is stored.
			ComparisonOptionsForm form = new ComparisonOptionsForm(OracleDataOptionManager.Default.Options);
			if (form.ShowDialog() == DialogResult.OK)
			{
				OracleDataOptionManager.Default.Options = form.Options;
			}
		}
		
		#endregion Events Handling
	}
}
