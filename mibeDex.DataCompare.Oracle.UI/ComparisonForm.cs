using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.DataOptions;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
	public class ComparisonForm : FormBase
	{
		/*------------------------------------------- constants -------------------------------------------*/
		private const int MIN_PAGE_WIDTH = 200;
		private const int MAX_PAGE_WIDTH = 400;

		/*------------------------------------------- members -------------------------------------------*/

        private System.ComponentModel.IContainer components;

		private Panel topPanel;
		private Panel bottomPanel;

		private ComparisonPageUserControl pageUserControl;

		// behavior
		private Guid sessionId;
		private int index;

		// forms
		private WaitForm waitForm;
		private WaitWithProgressForm waitProgressForm;

		// user controls
		private ComparisonHeaderUserControl headerControl;
		private PairedObjectUserControl pairingControl;
		private CompareResultUserControl compareControl;
		private ScriptUserControl leftTargetScriptControl;
		private ScriptUserControl rightTargetScriptControl;

		// ribbon
		private MainRibbon ribbon;

		// data members
		private OracleDataCompare comparer;
		private OracleMappingManager mappingManager;

		// session storage
		private string sessionName;
		private string sessionDescr;
		private SessionStorage session;
		private ServerStorage xServer;
		private ServerStorage yServer;
		private string xSchema;
		private string ySchema;

		/*------------------------------------------- methods -------------------------------------------*/

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.topPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.pageUserControl = new mibeDex.DataCompare.UI.Common.ComparisonPageUserControl();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.Color.Transparent;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(789, 35);
            this.topPanel.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.White;
            this.bottomPanel.Controls.Add(this.pageUserControl);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 35);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(3);
            this.bottomPanel.Size = new System.Drawing.Size(789, 579);
            this.bottomPanel.TabIndex = 1;
            // 
            // pageUserControl
            // 
            this.pageUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageUserControl.Location = new System.Drawing.Point(3, 3);
            this.pageUserControl.Name = "pageUserControl";
            this.pageUserControl.Size = new System.Drawing.Size(783, 573);
            this.pageUserControl.TabIndex = 0;
            // 
            // DatabaseComparisonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(789, 614);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "DatabaseComparisonForm";
            this.Text = "DataCompareForm";
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        } // InitializeComponent

		#endregion

		/// <summary>
		/// The designer uses this constructor. It passes no servers, no ribbon and no session; the
		/// ribbon calls below are skipped because ribbon is null.
		/// </summary>
		public ComparisonForm() : this(null, string.Empty, null, string.Empty, null, null)
		{
		} // ComparisonForm

		/*------------------------- constructor ------------------------*/

		public ComparisonForm(ServerStorage xServer, string xSchema, ServerStorage yServer, string ySchema, MainRibbon ribbon, SessionStorage session)
		{
			// The order matters: InitMembers creates headerControl and pairingControl, which
			// AttachEventHandlers and headerControl.Init use. InitMembers also resets ribbon and
			// session to null, so the arguments must be assigned after it.
			this.InitializeComponent();
			this.InitMembers();

			this.AttachEventHandlers();

			this.xServer = xServer;
			this.yServer = yServer;
			this.xSchema = xSchema;
			this.ySchema = ySchema;

			this.ribbon = ribbon;
			if (this.ribbon != null)
			{
				this.ribbon.SetLeftServerLabel(xServer, xSchema);
				this.ribbon.SetRightServerLabel(yServer, ySchema);
			}
			this.headerControl.Init(xServer, xSchema, yServer, ySchema);

			this.session = session;
		} // ComparisonForm

		/*------------------------- init/release methods ------------------------*/

		private void AttachEventHandlers()
		{
			// The manager is a process-wide singleton, so these subscriptions keep this form alive
			// until DetachEventHandlers runs on closing.
			OracleDataCompareManager compareManager = OracleDataCompareManager.Instance;
			compareManager.CreateComparerStarting += this.compareManager_CreateCompareInstanceStarting;
			compareManager.ComparerInitFinished += this.compareManager_ComparerInitFinished;
			compareManager.CreateComparerSucceeded += this.compareManager_CreateCompareInstanceSucceeded;
			compareManager.CreateComparerFailed += this.compareManager_CreateCompareInstanceFailed;
			compareManager.PairEntitiesStarting += this.compareManager_PairingEntitiesStarting;
			compareManager.PairEntitiesSucceeded += this.compareManager_PairingEntitiesSucceeded;
			compareManager.PairEntitiesFailed += this.compareManager_PairEntitiesFailed;
			compareManager.CompareStarting += this.compareManager_CompareStarting;
			compareManager.CompareSucceeded += this.compareManager_CompareSucceeded;
			compareManager.CompareInterrupted += this.compareManager_CompareInterrupted;
			compareManager.CompareFailed += this.compareManager_CompareFailed;
			compareManager.ScriptStarting += this.compareManager_ScriptStarting;
			compareManager.LeftDatabaseScriptSucceeded += this.compareManager_LeftDatabaseScriptSucceeded;
			compareManager.LeftDatabaseScriptFailed += this.compareManager_LeftDatabaseScriptFailed;
			compareManager.RightDatabaseScriptSucceeded += this.compareManager_RightDatabaseScriptSucceeded;
			compareManager.RightDatabaseScriptFailed += this.compareManager_RightDatabaseScriptFailed;
			compareManager.LeftSynchronizationStarting += this.compareManager_LeftSynchronizationStarting;
			compareManager.RightSynchronizationStarting += this.compareManager_RightSynchronizationStarting;
			compareManager.SynchronizationInterrupted += this.compareManager_SynchronizationInterrupted;
			compareManager.SynchronizationSucceeded += this.compareManager_SynchronizationSucceeded;
			compareManager.SynchronizationFailed += this.compareManager_SynchronizationFailed;

			this.headerControl.NameSessionRequested += this.headerControl_NameSessionRequested;
			this.headerControl.SearchRequested += this.headerControl_SearchRequested;

			this.pairingControl.CompareRequested += this.pairingControl_CompareRequested;
			this.pairingControl.CompareOptionsRequested += this.pairingControl_CompareOptionsRequested;
			this.pairingControl.MappingRuleRequested += this.pairingControl_MappingRulesRequested;
			this.pairingControl.RefreshRequested += this.pairingControl_RefreshRequested;

			this.pageUserControl.MappingPageSelected += this.pageUserControl_MappingPageSelected;
			this.pageUserControl.ComparisonResultsPageSelected += this.pageUserControl_ComparisonResultsPageSelected;
			this.pageUserControl.LeftTargetScriptPageSelected += this.pageUserControl_LeftTargetScriptPageSelected;
			this.pageUserControl.RightTargetScriptPageSelected += this.pageUserControl_RightTargetScriptPageSelected;
		} // AttachEventHandlers

		/// <summary>
		/// Called once the manager hands over the comparer in ComparerInitFinished. It does nothing
		/// while no comparer exists.
		/// </summary>
		private void AttachComparerEventHandlers()
		{
			if (this.comparer != null)
			{
				this.comparer.DataOperationReported += this.comparer_DataOperationReported;
				this.comparer.TableNotSupported += this.comparer_TableNotSupported;
				this.comparer.ViewNotSupported += this.comparer_ViewNotSupported;
				this.comparer.ColumnNotSupported += this.comparer_ColumnNotSupported;
				this.comparer.DataProgressChanged += this.comparer_DataProgressChanged;
			}
		} // AttachComparerEventHandlers

		private void DetachEventHandlers()
		{
			OracleDataCompareManager compareManager = OracleDataCompareManager.Instance;
			compareManager.CreateComparerStarting -= this.compareManager_CreateCompareInstanceStarting;
			compareManager.CreateComparerFailed -= this.compareManager_CreateCompareInstanceFailed;
			compareManager.CreateComparerSucceeded -= this.compareManager_CreateCompareInstanceSucceeded;
			compareManager.ComparerInitFinished -= this.compareManager_ComparerInitFinished;
			compareManager.PairEntitiesStarting -= this.compareManager_PairingEntitiesStarting;
			compareManager.PairEntitiesSucceeded -= this.compareManager_PairingEntitiesSucceeded;
			compareManager.PairEntitiesFailed -= this.compareManager_PairEntitiesFailed;
			compareManager.CompareStarting -= this.compareManager_CompareStarting;
			compareManager.CompareSucceeded -= this.compareManager_CompareSucceeded;
			compareManager.CompareInterrupted -= this.compareManager_CompareInterrupted;
			compareManager.CompareFailed -= this.compareManager_CompareFailed;
			compareManager.ScriptStarting -= this.compareManager_ScriptStarting;
			compareManager.LeftDatabaseScriptSucceeded -= this.compareManager_LeftDatabaseScriptSucceeded;
			compareManager.LeftDatabaseScriptFailed -= this.compareManager_LeftDatabaseScriptFailed;
			compareManager.RightDatabaseScriptSucceeded -= this.compareManager_RightDatabaseScriptSucceeded;
			compareManager.RightDatabaseScriptFailed -= this.compareManager_RightDatabaseScriptFailed;
			compareManager.LeftSynchronizationStarting -= this.compareManager_LeftSynchronizationStarting;
			compareManager.RightSynchronizationStarting -= this.compareManager_RightSynchronizationStarting;
			compareManager.SynchronizationInterrupted -= this.compareManager_SynchronizationInterrupted;
			compareManager.SynchronizationSucceeded -= this.compareManager_SynchronizationSucceeded;
			compareManager.SynchronizationFailed -= this.compareManager_SynchronizationFailed;
		} // DetachEventHandlers

		/*------------------------- other methods ------------------------*/

		private string GetSessionName()
		{
			// Falls back to the window caption when the user has not named the session.
			if (this.sessionName != string.Empty)
			{
				return this.sessionName;
			}
			else
			{
				return this.Text;
			}
		} // GetSessionName

		/// <summary>
		/// Builds the results page on first use only. Later runs reuse the existing control and
		/// just bring its page forward.
		/// </summary>
		private void StartDataCompare()
		{
			// make sure that the compare tab exists, if not create it
			if (this.pageUserControl.ContainsComparisonPage() == false)
			{
				this.compareControl = new CompareResultUserControl(this.comparer);
				this.compareControl.ComparisonOptionsRequested += this.compareControl_ComparisonOptionsRequested;
				this.compareControl.LeftDatabaseScriptRequested += this.compareControl_LeftDatabaseScriptRequested;
				this.compareControl.RightDatabaseScriptRequested += this.compareControl_RightDatabaseScriptRequested;
				this.compareControl.RefreshRequested += this.compareControl_RefreshRequested;

				this.pageUserControl.AddComparisonPage(UILabelResource.COMPARE_FORM_TAB_COMPARE, this.compareControl);
				// The page starts empty; results are loaded only when CompareSucceeded or
				// CompareInterrupted arrives.
				this.compareControl.InitEmpty();
			}
			else
			{
				this.pageUserControl.SelectComparisonPage();
			}

			// clear error repository to hide the error tab, then start compare in a background thread
			ErrorRepository.Instance.Clear();
			// The error repository is cleared before starting, so errors checked after completion
			// belong to this run only.
			OracleDataCompareManager.Instance.StartCompare(this.comparer, this.sessionId);
		} // StartDataCompare

		private void StartLeftDatabaseScript()
		{
			// make sure that the script tab exists, if not create it
			if (this.pageUserControl.ContainsLeftTargetPage() == false)
			{
				// The left-target page is created once and keeps its subscription for the life of
				// the form.
				this.leftTargetScriptControl = new ScriptUserControl(this.comparer, this.comparer.LeftDatabase);
				this.leftTargetScriptControl.ExecuteRequested += this.leftTargetScriptControl_ExecuteRequested;

				this.pageUserControl.AddLeftTargetPage(string.Format("{0}, {1}", this.comparer.LeftDatabase.Name, this.comparer.LeftDatabase.SchemaFilter), this.leftTargetScriptControl);
			}
			else
			{
				this.pageUserControl.SelectLeftTargetPage();
			}

			// first we need to update checkboxes on comparison page
			this.compareControl.UpdatePairIncludedFlag();

			// clear error repository to hide the error tab, then start script generation in a background thread
			ErrorRepository.Instance.Clear();
			OracleDataCompareManager.Instance.GenerateLeftDatabaseScript(this.comparer, this.sessionId);
		} // StartLeftDatabaseScript

		private void StartRightDatabaseScript()
		{
			// make sure that the script tab exists, if not create it
			if (this.pageUserControl.ContainsRightTargetPage() == false)
			{
				this.rightTargetScriptControl = new ScriptUserControl(this.comparer, this.comparer.RightDatabase);
				this.rightTargetScriptControl.ExecuteRequested += this.rightTargetScriptControl_ExecuteRequested;

				this.pageUserControl.AddRightTargetPage(string.Format("{0}, {1}", this.comparer.RightDatabase.Name, this.comparer.RightDatabase.SchemaFilter), this.rightTargetScriptControl);
			}
			else
			{
				this.pageUserControl.SelectRightTargetPage();
			}

			// first we need to update checkboxes on comparison page
			this.compareControl.UpdatePairIncludedFlag();

			// clear error repository to hide the error tab, then start script generation in a background thread
			ErrorRepository.Instance.Clear();
			OracleDataCompareManager.Instance.GenerateRightDatabaseScript(this.comparer, this.sessionId);
		} // StartRightDatabaseScript

		private void StartLeftDatabaseSync()
		{
			// Nothing is executed against the database unless the user confirms.
			if (DialogHelper.ShowYesNoDialog(string.Format(TextResource.SCRIPT_EXECUTION_CONFIRMATION, Environment.NewLine)) == DialogResult.No)
			{
				return;
			}

			OracleDataCompareManager.Instance.ExecuteLeftDatabaseScript(this.comparer, this.sessionId);
		} // StartLeftDatabaseSync

		private void StartRightDatabaseSync()
		{
			if (DialogHelper.ShowYesNoDialog(string.Format(TextResource.SCRIPT_EXECUTION_CONFIRMATION, Environment.NewLine)) == DialogResult.No)
			{
				return;
			} 

			OracleDataCompareManager.Instance.ExecuteRightDatabaseScript(this.comparer, this.sessionId);
		} // StartRightDatabaseSync

		private void DispatchErrorMessage(string fallbackMessage, Exception ex, bool dispatchToUIOutput)
		{
			string messageText;
			if (ex != null)
			{
				// Exceptions of the application's own base type log their full text including the
				// stack; other exceptions show only their message.
				if (ex is ExceptionBase)
				{
					messageText = ex.ToString();
				}
				else
				{
					messageText = ex.Message;
				}
			}
			else
			{
				messageText = fallbackMessage;
			}

			// always log exceptions
			OracleErrorLog.Instance.Write(messageText);

			// write onto ui
			if (dispatchToUIOutput == true)
			{
				UIMessageDispatcher.Instance.WriteLine(messageText);
			}

			// always visualize with a dialog box
			DialogHelper.ShowWarningDialog(messageText);
		} // DispatchErrorMessage

		/// <summary>
		/// Used for script execution. When an exception is present, the dialog shows only its
		/// message plus the log file path, while the full exception text goes to the log.
		/// </summary>
		private void DispatchExecutionErrorMessage(Exception ex)
		{
			string messageText;
			if (ex != null)
			{
				messageText = string.Format(TextResource.SCRIPT_EXECUTION_FAILED_DETAILED, ex.Message, OracleErrorLog.Instance.LogFile);
				OracleErrorLog.Instance.Write(ex.ToString());
			}
			else
			{
				messageText = TextResource.SCRIPT_EXECUTION_FAILED_GENERIC;
				OracleErrorLog.Instance.Write(messageText);
			}

			// always write onto ui
			UIMessageDispatcher.Instance.WriteLine(messageText);

			// always visualize with a dialog box
			DialogHelper.ShowWarningDialog(messageText);
		} // DispatchExecutionErrorMessage

		/// <summary>
		/// Returns true when the repository holds errors. The errors are always logged and echoed
		/// to the output, and the dialog is optional. Callers use the result to mark or reset the
		/// error state of a page.
		/// </summary>
		private bool CheckErrorRepository(bool showDialogBox)
		{
			if (ErrorRepository.Instance.HasErrors() == true)
			{
				// prepare message
				string messageText = string.Format(TextResource.ERROR_REPOSITORY_GENERIC_MESSAGE, OracleErrorLog.Instance.LogFile);
				
				// always log errors
				OracleErrorLog.Instance.Write(ErrorRepository.Instance.GetErrors());

				// write onto ui
				UIMessageDispatcher.Instance.WriteLine(messageText);

				// optionally visualize with a dialog box
				if (showDialogBox == true)
				{
					DialogHelper.ShowWarningDialog(messageText);
				}

				return true;
			}
			return false;
		} // CheckErrorRepository

		private void DisableCompareMethodsAfterPairing()
		{
			// disable right-click compare and compare options available after pairing, enable when pairing was refreshed
			this.pairingControl.DisableComparison(this.comparer == null);

			// disable ribbon options
			if (this.ribbon != null)
			{
				this.ribbon.DisableMappingOptions();
			}
		} // DisableCompareMethodsAfterPairing

		private void EnableCompareMethodsAfterPairing()
		{
			// enable right-click compare and compare options
			this.pairingControl.EnableComparison();

			if (this.ribbon != null)
			{
				this.ribbon.EnableMappingOptions();
			}
		} // EnableCompareMethodsAfterPairing

		private void DisableScriptingMethodsAfterCompare()
		{
			// disable right-click scripting options available after compare (sorry for the fuzzy name)
			this.compareControl.DisableComparison();

			// disable ribbon options
			if (ribbon != null)
			{
				this.ribbon.DisableCompareOptions();
			}
		} // DisableScriptingMethodsAfterCompare

		private void DisableLeftExecuteMethodsAfterScripting()
		{
			// disable right-click script execute options available after script generation
			this.leftTargetScriptControl.DisableExecution();

			// disable ribbon options
			if (ribbon != null)
			{
				this.ribbon.DisableExecutionOptions();
			}
		} // DisableLeftExecuteMethodsAfterScripting

		private void DisableRightExecuteMethodsAfterScripting()
		{
			// disable right-click script execute options available after script generation
			this.rightTargetScriptControl.DisableExecution();

			// disable ribbon options
			if (ribbon != null)
			{
				this.ribbon.DisableExecutionOptions();
			}
		} // DisableRightExecuteMethodsAfterScripting

		/// <summary>
		/// Works on a clone, so cancelling the dialog leaves the live options untouched. Pairing is
		/// redone only when something actually changed.
		/// </summary>
		private void SetOptionsForPairing()
		{
			// sanity check
			if (this.comparer == null)
			{
				return;
			}

			// check settings; reload pairings, deserialize after that
			OracleDataCompareOptions oldOptions = this.comparer.Options as OracleDataCompareOptions;
			ComparisonOptionsForm form = new ComparisonOptionsForm(oldOptions.Clone());
			if (form.ShowDialog() == DialogResult.OK)
			{
				OracleDataCompareOptions newOptions = form.Options;
				if (oldOptions.Equals(newOptions) == false)
				{
					// check whether table and/or view additions are refresh triggers
					bool isRefreshNeeded = oldOptions.CompareTables != newOptions.CompareTables || oldOptions.CompareViews != newOptions.CompareViews;

					// update comparer
					this.comparer.Options = newOptions;
					OracleDataCompareManager.Instance.PairEntities(this.comparer, this.sessionId, isRefreshNeeded);
				}
			}
		} // SetOptionsForPairing

		/// <summary>
		/// The table and view switches are hidden here because changing them would require
		/// re-pairing, not just re-comparing.
		/// </summary>
		private void SetOptionsForComparison()
		{
			// clone current options, do not change anything, yet
			OracleDataCompareOptions options = (this.comparer.Options as OracleDataCompareOptions).Clone();
			ComparisonOptionsForm form = new ComparisonOptionsForm(options, new string[] { "CompareTables", "CompareViews" });
			if (form.ShowDialog() == DialogResult.OK)
			{
				// set options, re-compare
				this.comparer.Options = form.Options;
				this.StartDataCompare();
			}
		} // SetOptionsForComparison

		/// <summary>
		/// Example: 3 paired tables and 2 paired views give the caption suffix "(5 Mappings)". With
		/// no pairs, the caption is left as it is.
		/// </summary>
		private void UpdateMappingPageCaption()
		{
			// mark pairing tab with mapping numbers
			if ((this.comparer.PairedTables.Count + this.comparer.PairedViews.Count) > 0)
			{
				this.pageUserControl.SetMappingPageCaption(string.Format("{0} ({1} Mappings)", UILabelResource.COMPARE_FORM_TAB_PAIRS, this.comparer.PairedTables.Count + this.comparer.PairedViews.Count));
			}
		} // UpdateMappingPageCaption

		private void ResetMappingPageCaption()
		{
			// reset caption
			this.pageUserControl.SetMappingPageCaption(UILabelResource.COMPARE_FORM_TAB_PAIRS);
		} // ResetMappingPageCaption

		/// <summary>
		/// The whole session is first registered from the current servers, schemas and options,
		/// then filled with rules and pairs, and finally written. Any failure is reported only to
		/// the output pane, and closing the form continues.
		/// </summary>
		private void SaveSession()
		{
			try
			{
				// save session summary
				SessionStorage session = OracleWorkspace.Instance.RegisterSession(this.sessionName, this.sessionDescr, this.xServer, this.xSchema, this.yServer, this.ySchema, OracleDataOptionManager.ConvertToString((OracleDataCompareOptions)this.comparer.Options));

				// save customized pairs
				if (this.mappingManager != null)
				{
					this.SaveMappingRules(session);
				}
				this.SavePairs(session);
				this.SaveManualPairs(session);

				// write to disk
				OracleWorkspace.Instance.SaveSession(session);
			}
			catch (WorkspaceException wex)
			{
				// write onto ui
				UIMessageDispatcher.Instance.WriteLine(wex.ToString());
			}
			catch (Exception ex)
			{
				// write onto ui
				UIMessageDispatcher.Instance.WriteLine(ex.Message);
			}
		} // SaveSession

		private void SaveMappingRules(SessionStorage session)
		{
			OracleMappingRule tableMappingRule = null;
			OracleMappingRule viewMappingRule = null;

			if (this.mappingManager.TableMappingRule != null)
			{
				tableMappingRule = this.mappingManager.TableMappingRule as OracleMappingRule;
			}
			if (this.mappingManager.ViewMappingRule != null)
			{
				viewMappingRule = this.mappingManager.ViewMappingRule as OracleMappingRule;
			}

			if (tableMappingRule != null)
			{
				this.SaveMappingRule(session, tableMappingRule, true);
			}
			if (viewMappingRule != null)
			{
				this.SaveMappingRule(session, viewMappingRule, false);
			}
		} // SaveMappingRules

		private void SaveMappingRule(SessionStorage session, OracleMappingRule mappingRule, bool tableMapping)
		{
			MappingRuleStorage mr = new MappingRuleStorage();

			// The mapping kinds are stored as byte, so their enum values must stay within 0 to
			// 255.
			mr.SchemaMappingType = (byte)mappingRule.SchemaMapping.MappingRule;
			mr.NameMappingType = (byte)mappingRule.NameMapping.MappingRule;
			mr.TableMapping = tableMapping;
			mr.NameMapping = new MappingItemStorage(mappingRule.NameMapping.LeftPart, mappingRule.NameMapping.RightPart, mr);

			session.MappingRules.Add(mr);
		} // SaveMappingRule

		/// <summary>
		/// A pair is persisted only if the user customised it: a chosen key, a where clause on
		/// either side, an excluded column, or an excluded pair that is not data-equal. Invalid
		/// pairs are never saved.
		/// </summary>
		private bool IsSerializationNeeded<T>(PairedTableViewBase<T> pair) where T : TableViewBase
		{
			// skip pairs not serializable anyhow (models differ, etc)
			if (pair.Valid == false)
			{
				return false;
			}

			// you have changed index for the pair
			T leftEntity = pair.LeftEntity;
			if (leftEntity.SelectedIndex != null)
			{
				return true;
			}

			T rightEntity = pair.RightEntity;
			if (rightEntity.SelectedIndex != null)
			{
				return true;
			}

			// you have applied a filter
			if ((string.IsNullOrEmpty(pair.LeftEntity.WhereClause) == false) || (string.IsNullOrEmpty(pair.RightEntity.WhereClause) == false))
			{
				return true;
			}

			// you have manually excluded some columns
			foreach (PairedColumn pc in pair.PairedColumns)
			{
				if (pc.Included == false)
				{
					return true;
				}
			}

			// you have manually excluded the pair (this should only apply to ext pair tab though)
			if ((pair.Included == false) && (pair.IsDataEqual == false))
			{
				return true;
			}

			return false;
		} // IsSerializationNeeded

		/// <summary>
		/// The where clause and custom key are written only when present, so absent values stay
		/// unset in storage.
		/// </summary>
		private EntityStorage GetEntityStorage(TableViewBase entity, DataIndex index, PairedEntityStorage pairStorage)
		{
			EntityStorage storage = new EntityStorage(entity.Schema, entity.Name, pairStorage);

			//// get whereclause for selected entity, if there is one
			if (string.IsNullOrEmpty(entity.WhereClause) == false)
			{
				storage.WhereClause = entity.WhereClause;
			}

			//// get custom key for selected entity, if there is one
			if (index != null)
			{
				OracleWorkspace.Instance.CreateKeyStorage(storage, index);
			}
			return storage;
		} // GetEntityStorage

		private void SaveExcludedColumns(PairedColumnCollection pairedColumns, PairedEntityStorage pairStorage)
		{
			PairedColumnStorage storage;
			foreach (PairedColumn pc in pairedColumns)
			{
				// if a column in a pair was excluded, serialize it
				if (pc.Included == false)
				{
					storage = new PairedColumnStorage(pc.LeftEntity.Name, pc.RightEntity.Name, false, pairStorage);
					pairStorage.ExcludedPairedColumns.Add(storage);
				}
			}
		} // SaveExcludedColumns

		/// <summary>
		/// Only excluded columns are stored. On load, columns missing from storage keep their
		/// current inclusion.
		/// </summary>
		private void SavePairEntity<T>(SessionStorage session, PairedTableViewBase<T> pair, bool isTablePair) where T : TableViewBase
		{
			PairedEntityStorage pairStorage = new PairedEntityStorage();

			EntityStorage leftEntityStorage = this.GetEntityStorage(pair.LeftEntity, pair.LeftEntity.SelectedIndex, pairStorage);
			EntityStorage rightEntityStorage = this.GetEntityStorage(pair.RightEntity, pair.RightEntity.SelectedIndex, pairStorage);

			// store both entities
			pairStorage.LeftEntity = leftEntityStorage;
			pairStorage.RightEntity = rightEntityStorage;
			pairStorage.IsTable = isTablePair;

			//// store if the whole pair is excluded
			pairStorage.Included = pair.Included;

			//// store excluded columns
			this.SaveExcludedColumns(pair.PairedColumns, pairStorage);

			session.CustomizedPairs.Add(pairStorage);
		} // SavePairEntity

		private void SavePairs(SessionStorage session)
		{
			// loop through all tables, check if it has to be serialized
			foreach (PairedTable pair in this.comparer.PairedTables)
			{
				// do we really have anything design modified?
				if (this.IsSerializationNeeded(pair) == false)
				{
					continue;
				}

				// save to disk
				this.SavePairEntity(session, pair, true);
			}

			// loop through all views, check if it has to be serialized
			foreach (PairedView pair in this.comparer.PairedViews)
			{
				// do we really have anything design modified?
				if (this.IsSerializationNeeded(pair) == false)
				{
					continue;
				}

				// save to disk
				this.SavePairEntity(session, pair, false);
			}
		} // SavePairs

		private void SaveManualPairs(SessionStorage session)
		{
			// go through manual pairs and save them all
			ManualPairStorage storage;
			// Manual pairs are saved unconditionally, with no customisation check.
			foreach (PairedObject pairedObject in this.comparer.ManuallyPairedObjects)
			{
				storage = new ManualPairStorage(pairedObject.LeftSchema, pairedObject.LeftName, pairedObject.RightSchema, pairedObject.RightName, pairedObject.TableObjects);
				session.ManualPairs.Add(storage);
			}
		} // SaveManualPairs

		/*------------------------- loading methods ------------------------*/

		private void ApplySessionSettings()
		{
			// did we load settings on server startup?
			if (this.session == null)
			{
				return;
			}

			this.LoadMappingRules();
			this.ApplySessionSettingsToPairs();
		} // ApplySessionSettings

		private void LoadMappingRules()
		{
			// If the stored rules cannot be rebuilt, they are dropped with a warning, and the
			// session continues without a mapping manager.
			if (this.session.MappingRules.Count > 0)
			{
				try
				{
					this.mappingManager = OracleWorkspace.Instance.CreateMappingManager(this.session.MappingRules, this.comparer);
				}
				catch (Exception ex)
				{
					// show warning dialog and remove mappings
					UIMessageDispatcher.Instance.Write(string.Format(TextResource.SESSION_MAPPINGS_LOAD_FAILED, Environment.NewLine, ex.Message));
					DialogHelper.ShowWarningDialog(string.Format(TextResource.SESSION_MAPPINGS_LOAD_FAILED, Environment.NewLine, ex.Message));
					this.mappingManager = null;
				}
			}
		} // LoadMappingRules

		private void ApplySessionSettingsToPairs()
		{
			PairedTable pairTable;
			PairedView pairView;

			foreach (PairedEntityStorage pairStorage in this.session.CustomizedPairs)
			{
				if (pairStorage.IsTable == true)
				{
					// Pairs are matched by both schemas and names. Stored pairs that no longer
					// exist are skipped silently.
					pairTable = this.comparer.PairedTables[pairStorage.LeftEntity.Schema, pairStorage.LeftEntity.Name, pairStorage.RightEntity.Schema, pairStorage.RightEntity.Name];
					if (pairTable != null)
					{
						this.ApplySessionSettingsToPairTable(pairTable, pairStorage);
					}
				}
				else
				{
					pairView = this.comparer.PairedViews[pairStorage.LeftEntity.Schema, pairStorage.LeftEntity.Name, pairStorage.RightEntity.Schema, pairStorage.RightEntity.Name];
					if (pairView != null)
					{
						this.ApplySessionSettingsToPairView(pairView, pairStorage);
					}
				}
			}
		} // ApplySessionSettingsToPairs

		private void ApplySessionSettingsToPairTable(PairedTable pairTable, PairedEntityStorage pairStorage)
		{
			//// apply inclusion flag for pair
			pairTable.Included = pairStorage.Included;

			//// apply whereclause on selected server, if there is one
			if (string.IsNullOrEmpty(pairStorage.LeftEntity.WhereClause) == false)
			{
				pairTable.LeftEntity.WhereClause = pairStorage.LeftEntity.WhereClause;
			}
			if (string.IsNullOrEmpty(pairStorage.RightEntity.WhereClause) == false)
			{
				pairTable.RightEntity.WhereClause = pairStorage.RightEntity.WhereClause;
			}

			//// apply custom key on selected server, if there is one
			if (pairStorage.LeftEntity.Key != null)
			{
				pairTable.LeftEntity.SelectedIndex = OracleWorkspace.Instance.CreateCustomIndex(pairTable.LeftEntity, pairStorage.LeftEntity.Key);
			}
			if (pairStorage.RightEntity.Key != null)
			{
				pairTable.RightEntity.SelectedIndex = OracleWorkspace.Instance.CreateCustomIndex(pairTable.RightEntity, pairStorage.RightEntity.Key);
			}

			//// apply excluded pairs
			PairedColumn pc;
			foreach (PairedColumnStorage pcs in pairStorage.ExcludedPairedColumns)
			{
				// Stored columns that have since disappeared are ignored.
				pc = pairTable.PairedColumns[pcs.LeftColumn, pcs.RightColumn];
				if (pc != null)
				{
					pc.Included = pcs.Included; // just a sanity check, should be false all the time
				}
			}
		} // ApplySessionSettingsToPairTable

		private void ApplySessionSettingsToPairView(PairedView pairView, PairedEntityStorage pairStorage)
		{
			//// apply inclusion flag for pair
			pairView.Included = pairStorage.Included;

			//// apply whereclause on selected server, if there is one
			if (string.IsNullOrEmpty(pairStorage.LeftEntity.WhereClause) == false)
			{
				pairView.LeftEntity.WhereClause = pairStorage.LeftEntity.WhereClause;
			}
			if (string.IsNullOrEmpty(pairStorage.RightEntity.WhereClause) == false)
			{
				pairView.RightEntity.WhereClause = pairStorage.RightEntity.WhereClause;
			}

			//// apply custom key
			if (pairStorage.LeftEntity.Key != null)
			{
				pairView.LeftEntity.SelectedIndex = OracleWorkspace.Instance.CreateCustomIndex(pairView.LeftEntity, pairStorage.LeftEntity.Key);
			}
			if (pairStorage.RightEntity.Key != null)
			{
				pairView.RightEntity.SelectedIndex = OracleWorkspace.Instance.CreateCustomIndex(pairView.RightEntity, pairStorage.RightEntity.Key);
			}

			//// apply excluded pairs
			PairedColumn pc;
			foreach (PairedColumnStorage pcs in pairStorage.ExcludedPairedColumns)
			{
				pc = pairView.PairedColumns[pcs.LeftColumn, pcs.RightColumn];
				if (pc != null)
				{
					pc.Included = pcs.Included; // just a sanity check, should be false all the time
				}
			}
		} // ApplySessionSettingsToPairView

		/*------------------------- methods handling events ------------------------*/

		private void compareManager_CreateCompareInstanceStarting(object sender, SessionProgressEventArgs e)
		{
			// Every open comparison form subscribes to the one shared manager, so each handler
			// first drops events that belong to another form's session.
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// block session run within the application
			this.waitForm = new WaitForm();
			this.waitForm.Text = UILabelResource.DIALOG_PAIRING_OBJECTS;
			this.waitForm.RefreshMessage(TextResource.COMPARISON_PAIRING_STARTING);

			// show wait form and block when its closed on UI thread
			this.waitForm.ShowDialog();
		} // compareManager_CreateCompareInstanceStarting

		/// <summary>
		/// Fires before CreateComparerSucceeded, so comparer events such as unsupported objects are
		/// already wired while loading continues.
		/// </summary>
		private void compareManager_ComparerInitFinished(object sender, SessionComparerEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			//  update datacompare, subscribe events
			this.comparer = e.Comparer;
			this.AttachComparerEventHandlers();
		} // compareManager_ComparerInitFinished

		private void compareManager_CreateCompareInstanceSucceeded(object sender, SessionComparerEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// update datacompare, subscribe events
			this.comparer = e.Comparer;
			// The header and ribbon are relabelled with the comparer's schema filters, which may
			// differ from the schemas passed in.
			this.headerControl.Init(this.xServer, this.comparer.LeftDatabase.SchemaFilter, this.yServer, this.comparer.RightDatabase.SchemaFilter);
			if (this.ribbon != null)
			{
				this.ribbon.SetLeftServerLabel(this.xServer, this.comparer.LeftDatabase.SchemaFilter);
				this.ribbon.SetRightServerLabel(this.yServer, this.comparer.RightDatabase.SchemaFilter);
			}

			// router to pairing page after comparer is ready
			this.pairingControl.LoadPairs(e.Comparer);

			// apply settings from session
			this.ApplySessionSettings();

			// update mapping page caption
			this.UpdateMappingPageCaption();

			// select options tab in ribbon
			if (this.ribbon != null)
			{
				this.ribbon.SelectOptionsTab();
			}

			// read errors from errorrepository
			if (this.CheckErrorRepository(true) == true)
			{
				this.pageUserControl.MarkMappingPageErrors();
			}
			else
			{
				this.pageUserControl.ResetMappingPageErrors();
			}

			// disable compare methods, if no pairs exist
			if ((this.comparer == null) || (this.comparer.PairedTables.Count + this.comparer.PairedViews.Count == 0))
			{
				this.DisableCompareMethodsAfterPairing();
			}
		} // compareManager_CreateCompareInstanceSucceeded

		private void compareManager_CreateCompareInstanceFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// we cannot use the datacompare to load the pairing tab with pairs
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// reset caption
			this.ResetMappingPageCaption();

			// visualize message
			this.DispatchErrorMessage(TextResource.COMPARISON_PAIRING_FAILED, e.Exception, false);

			// disable compare options
			this.DisableCompareMethodsAfterPairing();
		} // compareManager_CreateCompareInstanceFailed

		private void compareManager_PairingEntitiesStarting(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// block session run within the application
			this.waitForm = new WaitForm();
			this.waitForm.Text = UILabelResource.DIALOG_PAIRING_OBJECTS;
			this.waitForm.RefreshMessage(TextResource.COMPARISON_PAIRING_STARTING);

			// show wait form and block when its closed on UI thread
			this.waitForm.ShowDialog();
		} // compareManager_PairingEntitiesStarting

		private void compareManager_PairingEntitiesSucceeded(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// pairing has been refreshed (SHIFT+F5), read new values from compare so that all upper/lower-case items are correct
			this.pairingControl.RefreshData();

			// read errors from errorrepository, refill user controls if we have errors
			if (this.CheckErrorRepository(true) == true)
			{
				this.pageUserControl.MarkMappingPageErrors();
			}
			else
			{
				this.pageUserControl.ResetMappingPageErrors();
			}

			// enable compare methods, if there are pairs after pair refresh
			if ((this.comparer == null) || (this.comparer.PairedTables.Count + this.comparer.PairedViews.Count == 0))
			{
				this.DisableCompareMethodsAfterPairing();
			}
			else
			{
				this.EnableCompareMethodsAfterPairing();
			}
		} // compareManager_PairingEntitiesSucceeded

		private void compareManager_PairEntitiesFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// visualize message
			this.DispatchErrorMessage(TextResource.COMPARISON_PAIRING_FAILED, e.Exception, true);

			// disable compare options
			this.DisableCompareMethodsAfterPairing();
		} // compareManager_PairEntitiesFailed

		private void comparer_DataOperationReported(object sender, DataOperationEventArgs e)
		{
            // Messages of type Other are neither echoed nor shown in the progress dialog.
            if (e.Message.MessageType != OperationMessageTypeEnum.Other)
            {
                UIMessageDispatcher.Instance.WriteLine(string.Format("Session [{0}]: {1}", this.GetSessionName(), e.Message.Text));

                if (this.waitProgressForm != null)
                {
                    this.waitProgressForm.UpdateMessage(e.Message.Text);
                }
            }
		} // comparer_DataOperationReported

		private void comparer_TableNotSupported(object sender, UnsupportedTableEventArgs e)
		{
			UIMessageDispatcher.Instance.WriteLine(string.Format("Session [{0}]: {1}", this.GetSessionName(), string.Format(TextResource.UNSUPPORTED_OBJECT, "table", e.Table.FullNameDelimited, e.Reason)));
		} // comparer_TableNotSupported

		private void comparer_ViewNotSupported(object sender, UnsupportedViewEventArgs e)
		{
			UIMessageDispatcher.Instance.WriteLine(string.Format("Session [{0}]: {1}", this.GetSessionName(), string.Format(TextResource.UNSUPPORTED_OBJECT, "view", e.View.FullNameDelimited, e.Reason)));		
		} // comparer_ViewNotSupported

		private void comparer_ColumnNotSupported(object sender, UnsupportedColumnEventArgs e)
		{
			UIMessageDispatcher.Instance.WriteLine(string.Format("Session [{0}]: {1}", this.GetSessionName(), string.Format(TextResource.UNSUPPORTED_OBJECT, "column", ((EntityBase)e.Column.Parent).FullNameDelimited + "." + e.Column.FullNameDelimited, e.Reason)));				
		} // comparer_ColumnNotSupported

		private void comparer_DataProgressChanged(object sender, DataProgressChangedEventArgs e)
		{
			// Cancellation is passed to the comparer through e.Cancel on the next progress report.
			// Progress is not updated after that.
			if (this.waitProgressForm != null)
			{
				// after cancel set canceloperation flag in args to true
				if (this.waitProgressForm.Cancelled == true)
				{
					e.Cancel = true;
					return;
				}

				// update percentage
				this.waitProgressForm.UpdateProgress(e.ProgressPercentage);
			}
		} // comparer_DataProgressChanged

		private void compareManager_CompareStarting(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// reset status
			this.headerControl.ResetStatus();

			/// show process/status information and block when its closed on UI thread
			this.waitProgressForm = new WaitWithProgressForm(this.xServer.NativeName, this.xSchema, this.yServer.NativeName, this.ySchema);
			this.waitProgressForm.UpdateStartingTime(this.comparer.Session.ComparisonStartTimeFormatted);
			this.waitProgressForm.UpdateMessage(TextResource.COMPARISON_STARTING);
			// Blocks until a compare result handler closes this dialog.
			this.waitProgressForm.ShowDialog();

		} // compareManager_CompareStarting

		private void compareManager_CompareInterrupted(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Hide();
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// show messagepop up to inform user about results
			DialogHelper.ShowWarningDialog(TextResource.COMPARISON_INTERRUPTED);

			// just reload results even after cancellation
			this.compareControl.LoadResults();

			// set status
			this.headerControl.ResetStatus();
		} // compareManager_CompareInterrupted

		private void compareManager_CompareSucceeded(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// show results
			this.compareControl.LoadResults();
			if (this.ribbon != null)
			{
				this.ribbon.SelectOptionsTab();
			}

			// read errors from errorrepository
			if (this.CheckErrorRepository(true) == true)
			{
				this.pageUserControl.MarkComparisonPageErrors();
			}
			else
			{
				this.pageUserControl.ResetComparisonPageErrors();
			}

			// set status
			this.headerControl.SetStatus(this.comparer.IsDataEqual());
		} // compareManager_CompareSucceeded

		private void compareManager_CompareFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// visualize message
			this.DispatchErrorMessage(TextResource.COMPARISON_FAILED, e.Exception, true);

			// disable these methods that are not available in case data compare succeeds (except the read only objects, hence we need to call the method directly)
			this.DisableScriptingMethodsAfterCompare();
		} // compareManager_CompareFailed

		private void compareManager_ScriptStarting(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// block session run within the application
			this.waitForm = new WaitForm();
			this.waitForm.Text = UILabelResource.DIALOG_SCRIPT;
			this.waitForm.RefreshMessage(TextResource.SCRIPT_GENERATION_STARTING);

			// show wait form and block when its closed on UI thread
			this.waitForm.ShowDialog();
		} // compareManager_ScriptStarting

		private void compareManager_LeftDatabaseScriptSucceeded(object sender, SessionScriptContainerEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// show results
			this.leftTargetScriptControl.LoadScript(e.Script);
			if (this.ribbon != null)
			{
				this.ribbon.SelectScriptTab();
			}

			// read errors from errorrepository
			if (this.CheckErrorRepository(true) == true)
			{
				this.pageUserControl.MarkLeftTargetPageErrors();
			}
			else
			{
				this.pageUserControl.ResetLeftTargetPageErrors();
			}
		} // compareManager_LeftDatabaseScriptSucceeded

		private void compareManager_LeftDatabaseScriptFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// visualize message
			this.DispatchErrorMessage(TextResource.SCRIPT_GENERATION_FAILED, e.Exception, true);

			// disable these methods that are not available in case script generation succeeds
			this.DisableLeftExecuteMethodsAfterScripting();
		} // compareManager_LeftDatabaseScriptFailed

		private void compareManager_RightDatabaseScriptSucceeded(object sender, SessionScriptContainerEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// show results
			this.rightTargetScriptControl.LoadScript(e.Script);
			if (this.ribbon != null)
			{
				this.ribbon.SelectScriptTab();
			}

			// read errors from errorrepository
			if (this.CheckErrorRepository(true) == true)
			{
				this.pageUserControl.MarkRightTargetPageErrors();
			}
			else
			{
				this.pageUserControl.ResetRightTargetPageErrors();
			}
		} // compareManager_RightDatabaseScriptSucceeded

		private void compareManager_RightDatabaseScriptFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitForm != null)
			{
				this.waitForm.Close();
				this.waitForm = null;
			}

			// visualize message
			this.DispatchErrorMessage(TextResource.SCRIPT_GENERATION_FAILED, e.Exception, true);

			// disable these methods that are not available in case script generation succeeds
			this.DisableRightExecuteMethodsAfterScripting();
		} // compareManager_RightDatabaseScriptFailed

		private void compareManager_LeftSynchronizationStarting(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}
			
			// block session run within the application
			this.waitProgressForm = new WaitWithProgressForm(this.xServer.NativeName, this.xSchema, this.yServer.NativeName, this.ySchema);
			this.waitProgressForm.UpdateStartingTime(this.comparer.Session.SynchronizationStartTimeFormatted);
			this.waitProgressForm.UpdateMessage(string.Format(TextResource.SCRIPT_EXECUTION_RUNNING, this.comparer.LeftDatabase.Name));
			this.waitProgressForm.ShowTargetPanel(this.comparer.LeftDatabase.Name, this.comparer.LeftDatabase.SchemaFilter);

			/// show process/status information and block when its closed on UI thread
			this.waitProgressForm.ShowDialog();
		} // compareManager_LeftSynchronizationStarting

		private void compareManager_RightSynchronizationStarting(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// block session run within the application
			this.waitProgressForm = new WaitWithProgressForm(this.xServer.NativeName, this.xSchema, this.yServer.NativeName, this.ySchema);
			this.waitProgressForm.UpdateStartingTime(this.comparer.Session.SynchronizationStartTimeFormatted);
			this.waitProgressForm.UpdateMessage(string.Format(TextResource.SCRIPT_EXECUTION_RUNNING, this.comparer.RightDatabase.Name));
			this.waitProgressForm.ShowTargetPanel(this.comparer.RightDatabase.Name, this.comparer.RightDatabase.SchemaFilter);

			/// show process/status information and block when its closed on UI thread
			this.waitProgressForm.ShowDialog();
		} // compareManager_RightSynchronizationStarting

		private void compareManager_SynchronizationInterrupted(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Hide();
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// show messagepop up to inform user about results
			DialogHelper.ShowWarningDialog(TextResource.SCRIPT_EXECUTION_INTERRUPTED);
		} // compareManager_SynchronizationInterrupted

		private void compareManager_SynchronizationSucceeded(object sender, SessionProgressEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close wait dialog
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Hide();
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// read errors from errorrepository; show dialog only in cases that there are no errors
			if (this.CheckErrorRepository(true) == false)
			{
				// show messagepop up to inform user about results
				DialogHelper.ShowInfoDialog(string.Format(TextResource.SCRIPT_EXECUTION_SUCCEEDED, Environment.NewLine, this.comparer.Session.SynchronizationStartTimeFormatted, this.comparer.Session.SynchronizationEndTimeFormatted));
			}
		} // compareManager_SynchronizationSucceeded

		private void compareManager_SynchronizationFailed(object sender, SessionExceptionEventArgs e)
		{
			if (e.SessionId != this.sessionId)
			{
				return;
			}

			// close progress form
			if (this.waitProgressForm != null)
			{
				this.waitProgressForm.Hide();
				this.waitProgressForm.Close();
				this.waitProgressForm = null;
			}

			// visualize message
			this.DispatchExecutionErrorMessage(e.Exception);

			// read errors from errorrepository
			this.CheckErrorRepository(false);
		} // compareManager_SynchronizationFailed

		private void headerControl_NameSessionRequested(object sender, EventArgs e)
		{
			SessionNameForm form = new SessionNameForm();
			form.SessionName = this.sessionName;
			form.SessionDescription = this.sessionDescr;

			// check if user allows to continue
			if (form.ShowDialog() == DialogResult.OK)
			{
				this.sessionName = form.SessionName;
				this.sessionDescr = form.SessionDescription;

				// name session tab, if anything was entered
				if (this.sessionName != string.Empty)
				{
					this.Text = this.sessionName;
				}
				else
				{
					this.Text = UILabelResource.COMPARE_FORM_CAPTION;
				}
			}
		} // headerControl_NameSessionRequested

		private void headerControl_SearchRequested(object sender, SearchTextEventArgs e)
		{
			if (this.pageUserControl.IsMappingPageSelected == true)
			{
				if (this.pairingControl != null)
				{
					this.pairingControl.Search(e.Text);
				}
			}
			else if (this.pageUserControl.IsComparisonPageSelected == true)
			{
				if (this.compareControl != null)
				{
					this.compareControl.Search(e.Text);
				}
			}
			else if (this.pageUserControl.IsRightTargetPageSelected == true)
			{
				if (this.rightTargetScriptControl != null)
				{
					this.rightTargetScriptControl.Search(e.Text);
				}
			}
			else if (this.pageUserControl.IsLeftTargetPageSelected == true)
			{
				if (this.leftTargetScriptControl != null)
				{
					this.leftTargetScriptControl.Search(e.Text);
				}
			}
		} // headerControl_SearchRequested

		private void pairingControl_CompareRequested(object sender, EventArgs e)
		{
			this.StartDataCompare();
		} // pairingControl_CompareRequested

		private void pairingControl_CompareOptionsRequested(object sender, EventArgs e)
		{
			this.SetOptionsForPairing();
		} // pairingControl_CompareOptionsRequested

		private void pairingControl_MappingRulesRequested(object sender, EventArgs e)
		{
			if (this.mappingManager == null)
			{
				this.mappingManager = new OracleMappingManager(this.comparer);
			}
			// The dialog edits a clone, so cancelling or making no changes leaves the active rules
			// and pairing alone.
			OracleMappingManager clonedManager = this.mappingManager.Clone();

			MappingRulesForm form = new MappingRulesForm(this.comparer, clonedManager);
			if (form.ShowDialog() == DialogResult.OK)
			{
				// if nothing has been changed, stop here
				if (clonedManager.Equals(this.mappingManager) == true)
				{
					return;
				}

				// update manager to pass to session states
				this.mappingManager = clonedManager;
				// The new rules are pushed into the comparer before re-pairing, so the pairing
				// uses them.
				this.mappingManager.UpdateComparer();

				// reinit pairing
				OracleDataCompareManager.Instance.PairEntities(this.comparer, this.sessionId, false);
			}
		} // pairingControl_MappingRulesRequested

		private void pairingControl_RefreshRequested(object sender, EventArgs e)
		{
			// requery server and reload datacompare objects
			OracleDataCompareManager.Instance.PairEntities(this.comparer, this.sessionId, true);
		} // pairingControl_RefreshRequested

		private void compareControl_ComparisonOptionsRequested(object sender, EventArgs e)
		{
			SetOptionsForComparison();
		} // compareControl_ComparisonOptionsRequested

		private void compareControl_RefreshRequested(object sender, EventArgs e)
		{
			this.StartDataCompare();
		} // compareControl_RefreshRequested

		private void compareControl_LeftDatabaseScriptRequested(object sender, EventArgs e)
		{
			this.StartLeftDatabaseScript();
		} // compareControl_LeftDatabaseScriptRequested

		private void compareControl_RightDatabaseScriptRequested(object sender, EventArgs e)
		{
			this.StartRightDatabaseScript();
		} // compareControl_RightDatabaseScriptRequested

		private void leftTargetScriptControl_ExecuteRequested(object sender, EventArgs e)
		{
			this.StartLeftDatabaseSync();
		} // leftTargetScriptControl_ExecuteRequested

		private void rightTargetScriptControl_ExecuteRequested(object sender, EventArgs e)
		{
			this.StartRightDatabaseSync();
		} // rightTargetScriptControl_ExecuteRequested

		private void pageUserControl_MappingPageSelected(object sender, EventArgs e)
		{
			if (this.ribbon != null)
			{
				this.ribbon.PairingControl = this.pairingControl;
			}
		} // pageUserControl_MappingPageSelected

		private void pageUserControl_ComparisonResultsPageSelected(object sender, EventArgs e)
		{
			if (this.ribbon != null)
			{
				this.ribbon.ComparisonControl = this.compareControl;
			}
		} // pageUserControl_ComparisonResultsPageSelected

		private void pageUserControl_LeftTargetScriptPageSelected(object sender, EventArgs e)
		{
			if (this.ribbon != null)
			{
				this.ribbon.ScriptControl = this.leftTargetScriptControl;
			}
		} // pageUserControl_LeftTargetScriptPageSelected

		private void pageUserControl_RightTargetScriptPageSelected(object sender, EventArgs e)
		{
			if (this.ribbon != null)
			{
				this.ribbon.ScriptControl = this.rightTargetScriptControl;
			}
		} // pageUserControl_RightTargetScriptPageSelected

		protected override void InitMembers()
		{
			base.InitMembers();

			// behavior
			this.index = 1;
			// Each form gets a new identifier, which is how the shared manager's events are routed
			// back to it.
			this.sessionId = Guid.NewGuid();

			// forms
			this.comparer = null;
			this.waitForm = null;
			this.waitProgressForm = null;

			// session storage
			this.sessionName = string.Empty;
			this.sessionDescr = string.Empty;

			// user controls
			this.headerControl = new ComparisonHeaderUserControl();
			this.pairingControl = new PairedObjectUserControl();
			this.compareControl = null;
			this.mappingManager = null;
			this.leftTargetScriptControl = null;
			this.rightTargetScriptControl = null;

			// ribbon
			this.ribbon = null;

			// data members
			this.session = null;
		} // InitMembers

		protected override void LoadLayout()
		{
			// set default settings for the form
			base.LoadLayout();

			// set form caption
			this.Text = UILabelResource.COMPARE_FORM_CAPTION + " (" + this.index.ToString() + ")";

			// set min/max width
			this.pageUserControl.MinPageWidth = MIN_PAGE_WIDTH;
			this.pageUserControl.MaxPageWidth = MAX_PAGE_WIDTH;

			// add pages to control: pairs page before comparison
			this.pageUserControl.AddMappingPage(UILabelResource.COMPARE_FORM_TAB_PAIRS, this.pairingControl);

			// embed user controls
			this.topPanel.Controls.Add(this.headerControl);
			this.headerControl.Dock = DockStyle.Fill;

			// load settings from workspace if they exist
			if (this.session != null)
			{
				this.sessionName = this.session.Name;
				this.sessionDescr = this.session.Description;

				// name session tab, if name exists
				if (string.IsNullOrEmpty(this.sessionName) == false)
				{
					this.Text = this.sessionName;
				}
			}
		} // LoadLayout

		/*------------------------- overrides ------------------------*/

		protected override void OnActivated(EventArgs e)
		{
			// always base call first
			base.OnActivated(e);

			// refresh ribbon server link labels with actual values
			if (this.ribbon != null)
			{
				if (this.pageUserControl.IsMappingPageSelected == true)
				{
					this.ribbon.PairingControl = this.pairingControl;
				}
				else if (this.pageUserControl.IsComparisonPageSelected == true)
				{
					this.ribbon.ComparisonControl = this.compareControl;
				}
				else if (this.pageUserControl.IsLeftTargetPageSelected == true)
				{
					this.ribbon.ScriptControl = this.leftTargetScriptControl;
				}
				else   // this.pageUserControl.IsRightTargetPageSelected
				{
					this.ribbon.ScriptControl = this.rightTargetScriptControl;
				}

				// update server links
				if (this.comparer != null)
				{
					this.ribbon.SetLeftServerLabel(this.xServer, this.comparer.LeftDatabase.SchemaFilter);
					this.ribbon.SetRightServerLabel(this.yServer, this.comparer.RightDatabase.SchemaFilter);
				}
				else
				{
					this.ribbon.SetLeftServerLabel(this.xServer, this.xSchema);
					this.ribbon.SetRightServerLabel(this.yServer, this.ySchema);
				}
			}
		} // OnActivated

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// always base call first
			base.OnFormClosing(e);

			// unsubscribe events
			this.DetachEventHandlers();

			// release comparer and scripts if tab is closed
			if (this.comparer != null)
			{
			    this.comparer.Dispose();
			}
			if (this.leftTargetScriptControl != null)
			{
				this.leftTargetScriptControl.DisposeScript();
			}
			if (this.rightTargetScriptControl != null)
			{
				this.rightTargetScriptControl.DisposeScript();
			}

			// release ribbon actions
			if (this.ribbon != null)
			{
				// Passing true is given to the ribbon when this document closes.
				this.ribbon.DisableAllTabs(true);
			}

			// save session if requested
			if (UISettings.Instance.SaveSession == true)
			{
				this.SaveSession();
			}
		} // OnFormClosing

		public Guid SessionId
		{
			get
			{
				return this.sessionId;
			}
		} // SessionId

		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		} // Index

		public MainRibbon Ribbon
		{
			get
			{
				return this.ribbon;
			}
			set
			{
				this.ribbon = value;
			}
		} // Ribbon

		public SessionStorage Session
		{
			get  
			{
				return this.session;
			}
			set
			{
				this.session = value;
			}
		} // Session
    }
} // mibeDex.DataCompare.Oracle.UI
