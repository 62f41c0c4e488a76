/*
 * Builds a comparison results view from a grid of compared object pairs, an actions panel and a
 * row panel, nested in two split containers. Script, options and refresh requests from the grid,
 * the actions panel and the public methods are all turned into four outward events for the host to
 * handle. Navigation, toggles, selection, export and font changes go straight to the grid, or to
 * the row panel for row export. When the grid asks for a paired table or view's rows, they are
 * loaded into the row panel. The constructor's steps must run in order, because each step uses
 * what the one before created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public class CompareResultUserControl: UserControl, ISearchable, IRibbonComparisonResultsControl
	{
		#region Constants

		/// <summary>
		/// Initial width of the actions panel and initial height of the row panel, in pixels.
		/// </summary>
		private const int ACTION_PANEL_WIDTH = 370;
		private const int ROW_PANEL_HEIGHT = 270;
		#endregion

		#region Fields

		private IContainer components;
		/// <summary>
		/// May be null when the parameterless constructor is used; the grid then gets a null
		/// comparer and the actions panel is built without database details.
		/// </summary>
		private OracleDataCompare comparer;
		private StyledSplitContainerAdv vContainer;
		private StyledSplitContainerAdv hContainer;
		private ComparisonResultGrid compareGrid;
		private CompareActionsUserControl compareActions;
		private RowUserControl rowControl;
		/// <summary>
		/// True while scripting is turned off in both the grid and the actions panel; it makes
		/// repeated Disable or Enable calls do nothing.
		/// </summary>
		private bool disabled;
		#endregion

		#region Events

		/// <summary>
		/// The only outward events; every script, options or refresh request from the grid, the
		/// actions panel or a public method ends in one of these four.
		/// </summary>
		public event EventHandler ComparisonOptionsRequested;
		public event EventHandler LeftDatabaseScriptRequested;
		public event EventHandler RightDatabaseScriptRequested;
		public event EventHandler RefreshRequested;
		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Name = "CompareResultUserControl";
			this.Size = new Size(867, 619);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Chains with a null comparer, so members are built without database names or schema
		/// filters.
		/// </summary>
		public CompareResultUserControl(): this(null)
		{
		}

		/// <summary>
		/// The comparer must be stored before InitMembers reads it, members must exist before
		/// CompleteLayout places them, and handlers are attached last, once all child controls are
		/// non-null.
		/// </summary>
		public CompareResultUserControl(OracleDataCompare comparer)
		{
			InitializeComponent();
			this.comparer = comparer;
			InitMembers();
			CompleteLayout();
			AttachEventHandlers();
		}
		#endregion

		#region Initialization

		private void InitMembers()
		{
			hContainer = new StyledSplitContainerAdv();
			hContainer.Orientation = Orientation.Vertical;
			vContainer = new StyledSplitContainerAdv();
			vContainer.Orientation = Orientation.Horizontal;
			compareGrid = new ComparisonResultGrid();
			compareGrid.Comparer = comparer;
			// The left and right database names and schema filters can only be read when a
			// comparer exists; otherwise the actions panel uses its parameterless constructor.
			if(comparer == null)
				compareActions = new CompareActionsUserControl();
			else
				compareActions = new CompareActionsUserControl(comparer.LeftDatabase.Name, comparer.LeftDatabase.SchemaFilter, comparer.RightDatabase.Name, comparer.RightDatabase.SchemaFilter);
			rowControl = new RowUserControl();
			disabled = false;
		}

		private void CompleteLayout()
		{
			// Layout is suspended so the nested adds and docking are applied as one batch at
			// ResumeLayout.
			this.SuspendLayout();
			vContainer.Panel1.Controls.Add(compareGrid);
			compareGrid.Dock = DockStyle.Fill;
			vContainer.Panel2.Width = ACTION_PANEL_WIDTH;
			vContainer.Panel2.Controls.Add(compareActions);
			compareActions.Dock = DockStyle.Fill;
			// The outer container fills the control; its first panel holds the inner container
			// (grid and actions), its second the row panel.
			this.Controls.Add(hContainer);
			hContainer.Dock = DockStyle.Fill;
			hContainer.Panel1.Controls.Add(vContainer);
			vContainer.Dock = DockStyle.Fill;
			hContainer.Panel2.Height = ROW_PANEL_HEIGHT;
			hContainer.Panel2.Controls.Add(rowControl);
			rowControl.Dock = DockStyle.Fill;
			this.ResumeLayout(false);
		}

		private void AttachEventHandlers()
		{
			// Grid script, options and refresh requests are forwarded outward; row requests feed
			// the row panel.
			compareGrid.ComparisonOptionsRequested += comparedGrid_ComparisonOptionsRequested;
			compareGrid.SyncLeftTargetRequested += comparedGrid_SyncLeftTargetRequested;
			compareGrid.SyncRightTargetRequested += comparedGrid_SyncRightTargetRequested;
			compareGrid.PairedTableSettingRequested += comparedGrid_PairedTableSettingRequested;
			compareGrid.PairedViewSettingRequested += comparedGrid_PairedViewSettingRequested;
			compareGrid.PairedTableRowRequested += comparedGrid_PairedTableRowRequested;
			compareGrid.PairedViewRowRequested += comparedGrid_PairedViewRowRequested;
			compareGrid.RefreshRequested += comparedGrid_RefreshRequested;
			// Actions panel script and refresh requests are forwarded outward; navigation and
			// toggles go to the grid.
			compareActions.LeftDatabaseScriptRequested += compareActions_LeftDatabaseScriptRequested;
			compareActions.RightDatabaseScriptRequested += compareActions_RightDatabaseScriptRequested;
			compareActions.RefreshRequested += compareActions_RefreshRequested;
			compareActions.NextDifferenceRequested += compareActions_NextDifferenceRequested;
			compareActions.PreviousDifferenceRequested += compareActions_PreviousDifferenceRequested;
			compareActions.ToggleEqualObjectsRequested += compareActions_ToggleEqualObjectsRequested;
			compareActions.ToggleInvalidObjectsRequested += compareActions_ToggleInvalidObjectsRequested;
		}
		#endregion

		#region Event raisers

		/// <summary>
		/// Each raiser fires only when at least one handler is subscribed, with this control as
		/// sender.
		/// </summary>
		private void OnComparisonOptionsRequested()
		{
			if(ComparisonOptionsRequested != null)
				ComparisonOptionsRequested(this, new EventArgs());
		}

		private void OnSyncLeftTargetRequested()
		{
			if(LeftDatabaseScriptRequested != null)
				LeftDatabaseScriptRequested(this, new EventArgs());
		}

		private void OnSyncRightTargetRequested()
		{
			if(RightDatabaseScriptRequested != null)
				RightDatabaseScriptRequested(this, new EventArgs());
		}

		private void OnRefreshRequested()
		{
			if(RefreshRequested != null)
				RefreshRequested(this, new EventArgs());
		}
		#endregion

		#region Public methods

		public void InitEmpty()
		{
			// Prepares the grid without loading comparison data; LoadResults loads the data
			// instead.
			compareGrid.Init(true, true, false);
		}

		public void LoadResults()
		{
			compareGrid.LoadData(true);
		}

		public void UpdatePairIncludedFlag()
		{
			compareGrid.UpdatePairIncludedFlag();
		}

		/// <summary>
		/// Returns early if already disabled, so the grid and actions panel are only told to stop
		/// scripting on a real state change.
		/// </summary>
		public void DisableComparison()
		{
			if(disabled)
				return;
			disabled = true;
			compareGrid.DisableScripting();
			compareActions.DisableScripting();
		}

		/// <summary>
		/// Mirror of DisableComparison: acts only when currently disabled.
		/// </summary>
		public void EnableComparison()
		{
			if(!disabled)
				return;
			disabled = false;
			compareGrid.EnableScripting();
			compareActions.EnableScripting();
		}

		public void Search(string text)
		{
			compareGrid.Search(text);
		}

		/// <summary>
		/// Produces no script itself; it only raises RightDatabaseScriptRequested, so nothing
		/// happens unless the host subscribes. The left script, options and refresh methods below
		/// behave the same way.
		/// </summary>
		public void GenerateRightTargetScript()
		{
			OnSyncRightTargetRequested();
		}

		public void GenerateLeftTargetScript()
		{
			OnSyncLeftTargetRequested();
		}

		public void ViewCompareOptions()
		{
			OnComparisonOptionsRequested();
		}

		public void RefreshResult()
		{
			OnRefreshRequested();
		}

		public void GoToNextDifference()
		{
			compareGrid.GoToNextDifference();
		}

		public void GoToPreviousDifference()
		{
			compareGrid.GoToPreviousDifference();
		}

		public void ToggleTables()
		{
			compareGrid.ToggleTables();
		}

		public void ToggleViews()
		{
			compareGrid.ToggleViews();
		}

		public void ToggleEqualObject()
		{
			compareGrid.ToggleEqualObjects();
		}

		public void ToggleInvalidObjects()
		{
			compareGrid.ToggleInvalidObjects();
		}

		public void SelectAllObjects()
		{
			compareGrid.SelectAll();
		}

		public void ClearAllObjects()
		{
			compareGrid.ClearAll();
		}

		public void GenerateReport()
		{
			compareGrid.GenerateReport();
		}

		public void ExportObjectsGrid()
		{
			compareGrid.ExportToExcel();
		}

		/// <summary>
		/// Exports the rows shown in the row panel, unlike ExportObjectsGrid, which exports the
		/// object grid.
		/// </summary>
		public void ExportDataGrid()
		{
			rowControl.ExportRows();
		}

		public void IncreaseFontSize()
		{
			compareGrid.IncreaseFontSize();
		}

		public void DecreaseFontSize()
		{
			compareGrid.DecreaseFontSize();
		}

		public void SetDefaultFontSize()
		{
			compareGrid.SetDefaultFontSize();
		}
		#endregion

		#region Properties

		public bool Disabled
		{
			get { return disabled; }
		}
		#endregion

		#region Event handlers

		private void comparedGrid_ComparisonOptionsRequested(object sender, EventArgs e)
		{
			OnComparisonOptionsRequested();
		}

		private void comparedGrid_SyncLeftTargetRequested(object sender, EventArgs e)
		{
			OnSyncLeftTargetRequested();
		}

		private void comparedGrid_SyncRightTargetRequested(object sender, EventArgs e)
		{
			OnSyncRightTargetRequested();
		}

		private void comparedGrid_PairedTableSettingRequested(object sender, PairedTableEventArgs e)
		{
		}

		private void comparedGrid_PairedViewSettingRequested(object sender, PairedViewEventArgs e)
		{
		}

		/// <summary>
		/// Shows the rows of the table pair the grid asked for in the row panel, replacing whatever
		/// it showed.
		/// </summary>
		private void comparedGrid_PairedTableRowRequested(object sender, PairedTableEventArgs e)
		{
			rowControl.LoadRows(e.PairedTable);
		}

		/// <summary>
		/// Same as the table case, for a view pair.
		/// </summary>
		private void comparedGrid_PairedViewRowRequested(object sender, PairedViewEventArgs e)
		{
			rowControl.LoadRows(e.PairedView);
		}

		private void comparedGrid_RefreshRequested(object sender, EventArgs e)
		{
			OnRefreshRequested();
		}

		private void compareActions_LeftDatabaseScriptRequested(object sender, EventArgs e)
		{
			OnSyncLeftTargetRequested();
		}

		private void compareActions_RightDatabaseScriptRequested(object sender, EventArgs e)
		{
			OnSyncRightTargetRequested();
		}

		private void compareActions_RefreshRequested(object sender, EventArgs e)
		{
			OnRefreshRequested();
		}

		/// <summary>
		/// Navigation from the actions panel goes straight to the grid, the same calls that
		/// GoToNextDifference and GoToPreviousDifference make.
		/// </summary>
		private void compareActions_NextDifferenceRequested(object sender, EventArgs e)
		{
			compareGrid.GoToNextDifference();
		}

		private void compareActions_PreviousDifferenceRequested(object sender, EventArgs e)
		{
			compareGrid.GoToPreviousDifference();
		}

		/// <summary>
		/// Routed through the public toggle methods, so the actions panel and the host trigger the
		/// same grid behaviour.
		/// </summary>
		private void compareActions_ToggleEqualObjectsRequested(object sender, EventArgs e)
		{
			ToggleEqualObject();
		}

		private void compareActions_ToggleInvalidObjectsRequested(object sender, EventArgs e)
		{
			ToggleInvalidObjects();
		}
		#endregion
	}
}
