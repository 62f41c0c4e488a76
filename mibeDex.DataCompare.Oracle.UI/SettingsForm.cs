/*
 * Edits the application-wide settings held in the UISettings singleton. LoadLayout sets localized
 * texts and numeric ranges, and LoadData copies the stored settings into the controls. Accept
 * writes the controls back into UISettings. It then pushes the session sorting and history limit
 * into the OracleWorkspace singleton and the line-break flag into OracleInternalSettings.
 * WorkspaceNeedsRefresh reports whether the history limit or sort order differed from the stored
 * values when they were saved.
 */
using System;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
	public partial class SettingsForm : DialogBaseForm
	{	
		/// <summary>
		/// Starts false and is only ever set to true, by SaveUISettings; nothing here resets it.
		/// </summary>
		private bool workspaceNeedsRefresh;
		public SettingsForm()
		{
			/// Required designer support
			InitializeComponent();
			
			this.workspaceNeedsRefresh = false;
		}
		
		private void SaveUISettings()
		{
			UISettings uiSettings = UISettings.Instance;
			int maxSessions = (int)this.maxSessionNumericUpDown.Value;
			// Assumes the selected item is an EnumDescriptor whose Id matches a
			// SessionHistorySortOrderEnum value.
			SessionHistorySortOrderEnum sessionSort = (SessionHistorySortOrderEnum)((EnumDescriptor)this.sessionSortingComboBox.SelectedItem).Id;
			
			// Compares against the stored values before they are overwritten. The flag is set even
			// when Save sessions is unchecked and the new values are not stored.
			if (uiSettings.MaxSessionHistory != maxSessions ||
			    uiSettings.SessionSorting != sessionSort)
				this.workspaceNeedsRefresh = true;
			
			uiSettings.SaveSession = this.saveSessionsCheckBox.Checked;
			
			// When unchecked, the previous limit and sort order stay in UISettings, so
			// UpdateWorkspace applies those old values.
			if (this.saveSessionsCheckBox.Checked)
			{
				uiSettings.MaxSessionHistory = maxSessions;
				uiSettings.SessionSorting = sessionSort;
			}
			
			uiSettings.ConnectionTimeout = (int)this.connTimeoutNumericUpDown.Value;
			uiSettings.CommandTimeout = (int)this.queryTimeoutNumericUpDown.Value;
			uiSettings.ConnectionPooled = this.pooledCheckBox.Checked;
			uiSettings.CheckCustomIndexUniqueness = this.checkUniquenessCheckBox.Checked;
			uiSettings.ParseLineBreaks = this.parselineBreaksCheckBox.Checked;
		}
		
		private void UpdateWorkspace()
		{
			// Reads from UISettings, so it must run after SaveUISettings has stored the new
			// values.
			OracleWorkspace.Instance.SetSessionSorting(UISettings.Instance.SessionSorting);
			OracleWorkspace.Instance.MaxSessionHistory = UISettings.Instance.MaxSessionHistory;
		}
		
		private void UpdateStaticSettings()
		{
			OracleInternalSettings.PARSE_LINE_BREAKS = UISettings.Instance.ParseLineBreaks;
		}
		
		protected override void LoadLayout()
		{
			base.LoadLayout();
			this.Caption = UILabelResource.APP_SETTINGS_CAPTION;
			this.Title = UILabelResource.APP_SETTING_TITLE;
			this.sessionGroupBox.Text = UILabelResource.APP_SETTING_SESSION_GROUP_BOX;
			this.saveSessionsCheckBox.Text = UILabelResource.APP_SETTINGS_SAVE_SESSION_CHECKBOX;
			this.maxSessionLabel.Text = UILabelResource.APP_SETTINGS_MAX_SESSIONS_LABEL;
			this.sortSessionLabel.Text = UILabelResource.APP_SETTINGS_SESSION_SORTING_LABEL;
			
			this.connTimeoutLabel.Text = UILabelResource.CONNECTION_TIMEOUT;
			this.queryTimeoutLabel.Text = UILabelResource.QUERY_TIMEOUT;
			this.pooledCheckBox.Text = UILabelResource.CONNECTION_POOLED;
            this.connTimeoutSecondLabel.Text = UILabelResource.SECONDS;
            this.queryTimeoutSecondLabel.Text = UILabelResource.SECONDS;
            this.maxSessionNumericUpDown.Minimum = 1;
            this.maxSessionNumericUpDown.Maximum = UIInternalSettings.MAX_SESSION_HISTORY;
            this.connTimeoutNumericUpDown.Minimum = 0;
            this.connTimeoutNumericUpDown.Maximum = UIInternalSettings.MAX_CONNECTION_TIMEOUT;
            this.queryTimeoutNumericUpDown.Minimum = 0;
            this.queryTimeoutNumericUpDown.Maximum = UIInternalSettings.MAX_COMMAND_TIMEOUT;
            
            this.miscGroupBox.Text = UILabelResource.APP_SETTINGS_MISC_GROUP_BOX;
			this.checkUniquenessCheckBox.Text = UILabelResource.APP_SETTINGS_CHECK_KEY_UNIQUENESS;
            
			// Gives the base form's buttons tab indices 9 and 10, after the settings controls.
			this.SetButtonsTabIndex(9, 10);
		}
		
		protected override void LoadData()
		{
			UISettings settings = UISettings.Instance;
			
			// Binding the list before setting SelectedIndex makes the index refer to loaded items.
			this.sessionSortingComboBox.DataSource = OracleEnumHelper.Instance.SessionSortTypes;
			this.saveSessionsCheckBox.Checked = settings.SaveSession;
			// Relies on the Minimum and Maximum set in LoadLayout; a value outside them makes
			// NumericUpDown throw ArgumentOutOfRangeException.
			this.maxSessionNumericUpDown.Value = settings.MaxSessionHistory;
			// Maps enum values to list positions by subtracting one, so value 1 selects index 0.
			this.sessionSortingComboBox.SelectedIndex = (int)settings.SessionSorting-1;
			
			this.connTimeoutNumericUpDown.Value = settings.ConnectionTimeout;
			this.queryTimeoutNumericUpDown.Value = settings.CommandTimeout;
			this.pooledCheckBox.Checked = settings.ConnectionPooled;
            this.checkUniquenessCheckBox.Checked = settings.CheckCustomIndexUniqueness;
            this.parselineBreaksCheckBox.Checked = settings.ParseLineBreaks;
		}
	
		/// <summary>
		/// Every entry is accepted, since the numeric controls already clamp their ranges.
		/// </summary>
		protected override bool ValidateEntry()
		{
			/// Perform all custom validations here:
			/// return false to indicate invalid entries
			/// return true otherwise.
			return true;
		}
	
		/// <summary>
		/// Saving comes first because the two update steps read the freshly stored UISettings
		/// values.
		/// </summary>
		protected override void Accept()
		{
			this.SaveUISettings();
			this.UpdateWorkspace();
            this.UpdateStaticSettings();
		}
		
		
		#region Event Handlers
		/// <summary>
		/// Also fires when LoadData sets the stored value, so the controls match the saved setting
		/// on open.
		/// </summary>
		private void saveSessionsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.maxSessionNumericUpDown.Enabled = this.saveSessionsCheckBox.Checked;
			this.sessionSortingComboBox.Enabled = this.saveSessionsCheckBox.Checked;
		}
		#endregion
		
		#region Properties
		public bool WorkspaceNeedsRefresh
		{
			get { return this.workspaceNeedsRefresh; }
		}
		#endregion
	}
}
