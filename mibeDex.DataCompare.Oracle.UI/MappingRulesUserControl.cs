/*
 * Hosts the Oracle mapping-rule editors on a page control that has a Tables page, a Views page, or
 * both, according to the comparer's options. Each page holds a tab control with one tab, and that
 * tab holds a NameMappingRulesUserControl set up for tables or for views. Comparer and
 * MappingManager must be set before LoadRules, because LoadRules reads comparer.Options to build
 * the pages. LoadRules, ValidateEntry and SaveRules each pass the call on to the child rule
 * controls, Tables first and then Views.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI {
	public partial class MappingRulesUserControl : UserControl, IMappingRuleControl {
		/// <summary>
		/// CompleteLayout applies this value, which replaces the designer's minimum page width of
		/// 180.
		/// </summary>
		private const int MIN_PAGE_HEADER_WIDTH = 80;
		private const string TABLE_PAGE_KEY = "Tables";
		private const string VIEW_PAGE_KEY = "Views";
		private OracleDataCompare comparer;
		private OracleMappingManager mappingManager;
		private TabControl tableTabControl;
		private NameMappingRulesUserControl tableNamePairingUserControl;
		private TabControl viewTabControl;
		private NameMappingRulesUserControl viewNamePairingUserControl;
		private List<IMappingRuleControl> ruleControls;
		/// <summary>
		/// InitializeComponent must run first, because it creates the pageUserControl that
		/// CompleteLayout changes.
		/// </summary>
		public MappingRulesUserControl() {
			InitializeComponent();
			InitMembers();
			CompleteLayout();
		}
		private void InitMembers() {
			this.comparer = null;
			this.mappingManager = null;
			this.tableTabControl = null;
			this.tableNamePairingUserControl = null;
			this.viewTabControl = null;
			this.viewNamePairingUserControl = null;
			this.ruleControls = new List<IMappingRuleControl>();
		}
		private void CompleteLayout() {
			this.pageUserControl.MinPageWidth = MIN_PAGE_HEADER_WIDTH;
		}
		/// <summary>
		/// Adds the single tab page that the Init*NamePairingControl methods later fill through
		/// TabPages[0], so this method must run before them.
		/// </summary>
		private void InitTabControl(TabControl tabControl, int tabIndex) {
			TabPage tabPage = new TabPage();
			tabPage.Padding = new System.Windows.Forms.Padding(5);
			tabPage.TabIndex = 1;
			tabPage.Text = Resources.Text.UILabelResource.DIALOG_MAPPING_TAB_NAME;
			tabPage.UseVisualStyleBackColor = true;
			tabControl.Size = new Size(50, 50);
			tabControl.Controls.Add(tabPage);
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = tabIndex;
		}
		private void InitTableTabControl() {
			this.tableTabControl = new TabControl();
			this.pageUserControl.AddContentControl(TABLE_PAGE_KEY, this.tableTabControl);
			tableTabControl.Dock = DockStyle.Fill;
			this.InitTabControl(tableTabControl, 0);
		}
		/// <summary>
		/// The child gets the comparer and mapping manager held at this moment. Setting Comparer or
		/// MappingManager later does not reach the child until LoadRules runs again.
		/// </summary>
		private void InitTableNamePairingControl() {
			this.tableNamePairingUserControl = new NameMappingRulesUserControl();
			this.tableTabControl.TabPages[0].Controls.Add(this.tableNamePairingUserControl);
			tableNamePairingUserControl.Dock = DockStyle.Fill;
			this.tableNamePairingUserControl.Comparer = comparer;
			this.tableNamePairingUserControl.MappingManager = mappingManager;
			this.tableNamePairingUserControl.TableObjects = true;
		}
		private void InitViewTabControl() {
			this.viewTabControl = new TabControl();
			this.pageUserControl.AddContentControl(VIEW_PAGE_KEY, this.viewTabControl);
			viewTabControl.Dock = DockStyle.Fill;
			this.InitTabControl(viewTabControl, 1);
		}
		private void InitViewNamePairingControl() {
			this.viewNamePairingUserControl = new NameMappingRulesUserControl();
			this.viewTabControl.TabPages[0].Controls.Add(this.viewNamePairingUserControl);
			viewNamePairingUserControl.Dock = DockStyle.Fill;
			this.viewNamePairingUserControl.Comparer = this.comparer;
			this.viewNamePairingUserControl.MappingManager = this.mappingManager;
			this.viewNamePairingUserControl.TableObjects = false;
		}
		/// <summary>
		/// ruleControls is rebuilt on every call, so only the pages enabled by the current options
		/// take part in loading, validating and saving.
		/// </summary>
		private void InitControls() {
			this.SuspendLayout();
			this.ruleControls = new List<IMappingRuleControl>();
			if (comparer.Options.CompareTables) {
				this.pageUserControl.AddPage(TABLE_PAGE_KEY, TABLE_PAGE_KEY);
				this.InitTableTabControl();
				this.InitTableNamePairingControl();
				this.ruleControls.Add(this.tableNamePairingUserControl);
			}
			if (comparer.Options.CompareViews) {
				this.pageUserControl.AddPage(VIEW_PAGE_KEY, VIEW_PAGE_KEY);
				this.InitViewTabControl();
				this.InitViewNamePairingControl();
				this.ruleControls.Add(this.viewNamePairingUserControl);
			}
			this.ResumeLayout(false);
			this.PerformLayout();
			// The Tables page is selected when tables are compared. Otherwise the Views page is
			// selected.
			if (comparer.Options.CompareTables) {
				this.pageUserControl.SelectPage(TABLE_PAGE_KEY);
			}
			else {
				this.pageUserControl.SelectPage(VIEW_PAGE_KEY);
			}

		}
		public OracleDataCompare Comparer {
			set {
				this.comparer = value;
			}
			get {
				return this.comparer;
			}
		}
		public OracleMappingManager MappingManager {
			set {
				this.mappingManager = value;
			}
			get {
				return this.mappingManager;
			}
		}
		/// <summary>
		/// Until this runs, ruleControls is the empty list from InitMembers. In that state
		/// ValidateEntry returns true and SaveRules does nothing.
		/// </summary>
		public void LoadRules() {
			this.InitControls();
			foreach (IMappingRuleControl ruleControl in this.ruleControls) {
				ruleControl.LoadRules();
			}
		}
		/// <summary>
		/// Stops at the first child that fails, so later children are not validated. With no
		/// children it returns true.
		/// </summary>
		public bool ValidateEntry() {
			foreach (IMappingRuleControl ruleControl in this.ruleControls) {
				if (!ruleControl.ValidateEntry()) {
					return false;
				}
			}
			return true;
		}
		public void SaveRules() {
			foreach (IMappingRuleControl ruleControl in this.ruleControls) {
				ruleControl.SaveRules();
			}
		}
	}

}
