/*
 * Lays out a pairing result grid beside a fixed-width actions panel, and turns requests from
 * either one, or from ribbon calls, into four public events: compare, compare options, mapping
 * rules and refresh. Report and font size requests from the actions panel, and the other ribbon
 * calls, go straight to the grid. Settings requests for a paired table or view open a modal
 * ObjectSettingsForm and refresh the grid's current row when it closes with OK. LoadPairs gives
 * the grid its comparer and loads it. DisableComparison and EnableComparison switch both child
 * controls together, guarded by a flag so repeated calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 using mibeDex.DataCompare.UI.Common;
 using Syncfusion.Windows.Forms.Tools;
 using Syncfusion.Windows.Forms;
 using Syncfusion.Windows.Forms.Grid.Grouping;
 using Syncfusion.Windows.Forms.Grid;
 using mibeDex.DataCompare.Core;
using Syncfusion.Drawing;
namespace mibeDex.DataCompare.Oracle.UI
{
	/// <summary>
	/// This control displays all the paired objects and can be used to perform
	/// data compare operations on them.
	/// </summary>
 public class PairedObjectUserControl : UserControl, ISearchable, IRibbonMappedObjectsControl
	{
		/// <summary>
		/// Width given to the right panel that holds the actions control; the split container keeps
		/// Panel2 fixed, so resizing changes only the grid's share.
		/// </summary>
		private const int ACTION_PANEL_WIDTH = 300;

		/// <summary>
		/// This variable tells whether comparison is currently disabled.
		/// </summary>
		private bool disabled;

		private PairingResultGrid pairingGrid;
		private PairedObjectActionsUserControl pairingActions;

		private IContainer components;
		private StyledSplitContainerAdv splitContainer;
     
		#region Events
		/// <summary>
		/// This event occurs when the user has selected to compare the object pairs.
		/// </summary>
     public event EventHandler CompareRequested;

		/// <summary>
		/// This event occurs when the user has selected view comparison options.
		/// </summary>
		public event EventHandler CompareOptionsRequested;

		/// <summary>
		/// This event occurs when the user has selected to view mapping rules.
		/// </summary>
		public event EventHandler MappingRuleRequested;

		/// <summary>
		/// This event occurs when the user has selected to refresh the result.
		/// </summary>
		public event EventHandler RefreshRequested;
		#endregion

		public PairedObjectUserControl()
		{
			InitializeComponent();
			// InitMembers creates both child controls before CompleteLayout places them and
			// AttachEventHandlers subscribes to them, so these calls must stay in this order to
			// avoid null fields.
			InitMembers();
			CompleteLayout();
			AttachEventHandlers();
		}

		private void InitMembers()
		{
			disabled = false;
			pairingGrid = new PairingResultGrid();
			pairingActions = new PairedObjectActionsUserControl();
		}

		private void CompleteLayout()
		{
			// Add tables grid
			splitContainer.Panel1.Controls.Add(pairingGrid);
			pairingGrid.Dock = DockStyle.Fill;
			pairingGrid.Init(false, true, false);

			// Add comparison action user control
			splitContainer.Panel2.Width = ACTION_PANEL_WIDTH;
			splitContainer.Panel2.Controls.Add(pairingActions);
			pairingActions.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Compare, options, mapping rule and refresh requests from the grid and from the actions
		/// control share the same On methods, so subscribers see one event whichever control sent
		/// it; report and font requests are answered by the grid without raising an event.
		/// </summary>
		private void AttachEventHandlers()
		{
			// Grid events.
			this.pairingGrid.CompareRequested += new EventHandler(pairingGrid_CompareRequested);
			this.pairingGrid.ComparisonOptionsRequested += new EventHandler(pairingGrid_ComparisonOptionsRequested);
			this.pairingGrid.MappingRulesRequested += new EventHandler(pairingGrid_MappingRulesRequested);
			this.pairingGrid.PairedTableSettingsRequested += new EventHandler<PairedTableEventArgs>(pairingGrid_PairedTableSettings);
			this.pairingGrid.PairedViewSettingsRequested += new EventHandler<PairedViewEventArgs>(pairingGrid_PairedViewSettings);
			this.pairingGrid.RefreshRequested += new EventHandler(pairingGrid_RefreshRequested);

			// Actions control events.
			this.pairingActions.CompareRequested += new EventHandler(pairingActions_CompareRequested);
			this.pairingActions.CompareOptionsRequested += new EventHandler(pairingActions_CompareOptionsRequested);
			this.pairingActions.MappingRulesRequested += new EventHandler(pairingActions_MappingRulesRequested);
			this.pairingActions.GridRefreshRequested += new EventHandler(pairingActions_GridRefreshRequested);
			this.pairingActions.GridReportRequested += new EventHandler(pairingActions_GridReportRequested);
			this.pairingActions.GridFontIncreaseRequested += new EventHandler(pairingActions_GridFontIncreaseRequested);
			this.pairingActions.GridFontDecreaseRequested += new EventHandler(pairingActions_GridFontDecreaseRequested);
		}
		
		/// <summary>
		/// Each On method raises its event only when it has subscribers, with this control as
		/// sender and empty event arguments.
		/// </summary>
		private void OnCompareRequested()
		{
			if (CompareRequested != null)
			{
				CompareRequested(this, new EventArgs());
			}
		}

		private void OnCompareOptionsRequested()
		{
			if (CompareOptionsRequested != null)
			{
				CompareOptionsRequested(this, new EventArgs());
			}
		}

		private void OnMappingRuleRequested()
		{
			if (MappingRuleRequested != null)
			{
				MappingRuleRequested(this, new EventArgs());
			}
		}

		private void OnRefreshRequested()
		{
			if (RefreshRequested != null)
			{
				RefreshRequested(this, new EventArgs());
			}
		}

		private void pairingGrid_CompareRequested(object sender, EventArgs e)
		{
			this.OnCompareRequested();
		}

		private void pairingGrid_ComparisonOptionsRequested(object sender, EventArgs e)
		{
			this.OnCompareOptionsRequested();
		}

		private void pairingGrid_MappingRulesRequested(object sender, EventArgs e)
		{
			this.OnMappingRuleRequested();
		}

		/// <summary>
		/// Opens the settings form modally for the chosen table; only an OK result refreshes the
		/// grid row, so a cancelled dialog leaves the row as shown.
		/// </summary>
		private void pairingGrid_PairedTableSettings(object sender, PairedTableEventArgs e)
		{
			ObjectSettingsForm objSettingsForm = new ObjectSettingsForm(e.PairedTable);

			if (objSettingsForm.ShowDialog() == DialogResult.OK)
			{
				pairingGrid.RefreshCurrentRow();
			}
		}

		/// <summary>
		/// Same as the table handler, for a paired view.
		/// </summary>
		private void pairingGrid_PairedViewSettings(object sender, PairedViewEventArgs e)
		{
			ObjectSettingsForm objSettingsForm = new ObjectSettingsForm(e.PairedView);

			if (objSettingsForm.ShowDialog() == DialogResult.OK)
			{
				pairingGrid.RefreshCurrentRow();
			}
		}

		private void pairingGrid_RefreshRequested(object sender, EventArgs e)
		{
			this.OnRefreshRequested();
		}

		private void pairingActions_CompareRequested(object sender, EventArgs e)
		{
			this.OnCompareRequested();
		}

		private void pairingActions_CompareOptionsRequested(object sender, EventArgs e)
		{
			this.OnCompareOptionsRequested();
		}

		private void pairingActions_MappingRulesRequested(object sender, EventArgs e)
		{
			this.OnMappingRuleRequested();
		}

		private void pairingActions_GridRefreshRequested(object sender, EventArgs e)
		{
			this.OnRefreshRequested();
		}

		private void pairingActions_GridReportRequested(object sender, EventArgs e)
		{
			this.pairingGrid.GenerateReport();
		}

		private void pairingActions_GridFontIncreaseRequested(object sender, EventArgs e)
		{
			this.pairingGrid.IncreaseFontSize();
		}

		private void pairingActions_GridFontDecreaseRequested(object sender, EventArgs e)
		{
			this.pairingGrid.DecreaseFontSize();
		}

		/// <summary>
		/// This method can be used to load the object pairs to the control.
		/// </summary>
		/// <param name="comparer">The OracleDataCompare object.</param>
		public void LoadPairs(OracleDataCompare comparer)
		{
			// The comparer is assigned before LoadData, so the grid already holds the new comparer
			// when it loads.
			this.pairingGrid.Comparer = comparer;
			this.pairingGrid.LoadData(true);
		}

		/// <summary>
		/// This method can be used to refresh the data source.
		/// </summary>
		public void RefreshData()
		{
			// Reloads using the comparer set by the last LoadPairs call.
			this.pairingGrid.LoadData(true);
		}

		/// <inheritdoc/>
		public void Search(string text)
		{
			this.pairingGrid.Search(text);
		}

		/// <summary>
		/// This method can be used to disable comparison on the pair objects.
		/// </summary>
		/// <param name="disableAll">Set this true to disable everything.</param>
		public void DisableComparison(bool disableAll)
		{
			// The flag makes disabling one-way until EnableComparison: after
			// DisableComparison(false), a later DisableComparison(true) returns here and leaves
			// the actions control as it was.
			if (disabled)
			{
				return;
			}
			else
			{
				disabled = true;
			}

			// The grid takes no disableAll argument; only the actions control receives it.
			this.pairingGrid.DisableComparison();
			this.pairingActions.DisableComparison(disableAll);
		}

		/// <summary>
		/// This method can be used to re-enable comparison on the pair objects.
		/// </summary>
		public void EnableComparison()
		{
			// Calling this while comparison is enabled does nothing, matching the guard in
			// DisableComparison.
			if (!disabled)
			{
				return;
			}

			// Enable everything
			disabled = false;
			this.pairingGrid.EnableComparison();
			this.pairingActions.EnableComparison();
		}

		/// <summary>
		/// This property tells whether comparison is disabled.
		/// </summary>
		public bool Disabled
		{
			get
			{
				return disabled;
			}
		}

		#region IRibbonMappedObjectsControl Members
		/// <summary>
		/// The ribbon commands below either raise the same events as the grid and actions controls
		/// or call the grid directly, so a ribbon command and the matching panel request behave
		/// alike.
		/// </summary>
		public void CompareData()
		{
			this.OnCompareRequested();
		}

		public void ViewComparisonOptions()
		{
			this.OnCompareOptionsRequested();
		}

		public void ViewMappingRules()
		{
			this.OnMappingRuleRequested();
		}

		public void RefreshResult()
		{
			this.OnRefreshRequested();
		}

		public void IncreaseFontSize()
		{
			this.pairingGrid.IncreaseFontSize();
		}

		public void DecreaseFontSize()
		{
			this.pairingGrid.DecreaseFontSize();
		}

		public void SetDefaultFontSize()
		{
			this.pairingGrid.SetDefaultFontSize();
		}

		public void SelectAllObjects()
		{
			this.pairingGrid.SelectAll();
		}

		public void ClearAllObjects()
		{
			this.pairingGrid.ClearAll();
		}

		public void ToggleTables()
		{
			this.pairingGrid.ToggleTables();
		}

		public void ToggleViews()
		{
			this.pairingGrid.ToggleViews();
		}

		public void GenerateReport()
		{
			this.pairingGrid.GenerateReport();
		}

		public void ExportToExcel()
		{
			this.pairingGrid.ExportToExcel();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the split container filling the control, with Panel2 as the fixed panel and both
		/// panels given the same gradient background.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer = new StyledSplitContainerAdv();
			((ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
			this.splitContainer.Location = new Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.BackgroundColor = new BrushInfo((GradientStyle)4, Color.FromArgb(179, 209, 252), Color.FromArgb(231, 242, 255));
			this.splitContainer.Panel2.BackgroundColor = new BrushInfo((GradientStyle)4, Color.FromArgb(179, 209, 252), Color.FromArgb(231, 242, 255));
			this.splitContainer.Size = new Size(706, 574);
			this.splitContainer.SplitterDistance = 676;
			this.splitContainer.SplitterIncrement = 2;
			this.splitContainer.SplitterWidth = 5;
			this.splitContainer.Style = (Syncfusion.Windows.Forms.Tools.Enums.Style)2;
			this.splitContainer.TabIndex = 0;
			this.splitContainer.Text = "splitContainerComponent1";
			// 
			// PairedObjectUserControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.splitContainer);
			this.Name = "PairedObjectUserControl";
			this.Size = new Size(706, 574);
			((ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
