/*
 * Wizard page that collects at most one pre-synchronization and one post-synchronization script
 * source, each either a single file or a folder of scripts, with a transaction flag per phase and
 * one embed flag shared by both. The radio handlers keep only the text box of the selected mode
 * editable, and the browse buttons fill those boxes from file or folder dialogs. WriteToContext
 * turns the controls into a fresh CustomScriptSettings, and ReadFromContext pushes stored items
 * back into the controls.
 */
using System;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;

namespace mibeDex.Builder.UI.WizardPages
{
	public partial class ucCustomScripts : UserControl, IWizardPage
	{
		#region Properties and Events

		public event PageNextEventHandler PageNext;
		public event PageBackEventHandler PageBack;
		
		#endregion

		#region Private Methods

		/// <summary>
		/// Drops every PageNext and PageBack subscriber, then restores the control defaults through
		/// Reset.
		/// </summary>
		private void InitMembers()
		{
			PageNext = null;
			PageBack = null;

			// Set control defaults
			Reset();
		}

		#endregion
		
		#region ucCustomScripts Members

		public ucCustomScripts()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The two radio buttons share a group box, so this event fires both when the single-file
		/// option is checked and when it is unchecked. That lets one handler decide which path box
		/// accepts input, while the browse buttons stay enabled either way.
		/// </summary>
		private void optPreOneScript_CheckedChanged(object sender, EventArgs e)
		{
			// Update controls
			txtPreOneScript.Enabled = optPreOneScript.Checked;
			txtPreMultipleScripts.Enabled = !optPreOneScript.Checked;
		}

		private void optPostOneScript_CheckedChanged(object sender, EventArgs e)
		{
			// Update controls
			txtPostOneScript.Enabled = optPostOneScript.Checked;
			txtPostMultipleScripts.Enabled = !optPostOneScript.Checked;
		}

		private void btnBrowsePreOne_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.OpenFileDialog(MessageResource.WZScriptFileDlgCaption, "sql files (*.sql)|*.sql|All files (*.*)|*.*");
			// An empty string from the dialog is treated as a cancel, so the current path stays in
			// place.
			if (selectedPath != String.Empty)
			{
				txtPreOneScript.Text = selectedPath;
			}
		}

		private void btnBrowsePosOne_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.OpenFileDialog(MessageResource.WZScriptFileDlgCaption, "sql files (*.sql)|*.sql|All files (*.*)|*.*");
			if (selectedPath != String.Empty)
			{
				txtPostOneScript.Text = selectedPath;
			}
		}

		private void btnBrowsePreMultiple_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.BrowseFolderDialog(MessageResource.WZScriptFolderDlgCaption);
			if (selectedPath != String.Empty)
			{
				txtPreMultipleScripts.Text = selectedPath;
			}
		}

		private void btnBrowsePostMultiple_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.BrowseFolderDialog(MessageResource.WZScriptFolderDlgCaption);
			if (selectedPath != String.Empty)
			{
				txtPostMultipleScripts.Text = selectedPath;
			}
		}
	
		#endregion

		#region IWizardPage Members

		public void WriteToContext(BuilderContext context)
		{
			// A new settings object replaces context.CustomScripts entirely. Each phase adds at
			// most one item, and a blank or whitespace-only path adds none. The embed flag is
			// shared by both items, while each phase keeps its own transaction flag.
			CustomScriptSettings customScripts = new CustomScriptSettings();
			if (optPreOneScript.Checked)
			{
				if (txtPreOneScript.Text.Trim() != String.Empty)
				{
					CustomScriptItem script = new CustomScriptItem(ScriptExecutionType.PreSync, ScriptSourceType.File, 
						txtPreOneScript.Text.Trim(), chkEmdeddedScripts.Checked, transPreScriptsCheckBox.Checked);
					customScripts.Scripts.Add(script);
				}
			}
			else
			{
				// Reached whenever the single-file option is not checked, including when neither
				// radio is checked.
				if (txtPreMultipleScripts.Text.Trim() != String.Empty)
				{
					CustomScriptItem script = new CustomScriptItem(ScriptExecutionType.PreSync, ScriptSourceType.Folder,
						txtPreMultipleScripts.Text.Trim(), chkEmdeddedScripts.Checked, transPreScriptsCheckBox.Checked);
					customScripts.Scripts.Add(script);
				}
			}
			if (optPostOneScript.Checked)
			{
				if (txtPostOneScript.Text.Trim() != String.Empty)
				{
					CustomScriptItem script = new CustomScriptItem(ScriptExecutionType.PostSync, ScriptSourceType.File,
						txtPostOneScript.Text.Trim(), chkEmdeddedScripts.Checked, transPostScriptsCheckBox.Checked);
					customScripts.Scripts.Add(script);
				}
			}
			else
			{
				if (txtPostMultipleScripts.Text.Trim() != String.Empty)
				{
					CustomScriptItem script = new CustomScriptItem(ScriptExecutionType.PostSync, ScriptSourceType.Folder,
						txtPostMultipleScripts.Text.Trim(), chkEmdeddedScripts.Checked, transPostScriptsCheckBox.Checked);
					customScripts.Scripts.Add(script);
				}
			}
			context.CustomScripts = customScripts;
		}

		public void ReadFromContext(BuilderContext context)
		{
			// Items are applied in list order, so with two items of the same phase the later one
			// wins, and the embed box ends up with the last item's Embedded value. With no items
			// the controls keep what they already show.
			foreach (CustomScriptItem item in context.CustomScripts.Scripts)
			{
				chkEmdeddedScripts.Checked = item.Embedded;
				if (item.ExecutionOrder == ScriptExecutionType.PreSync)
				{
					if (item.SourceType == ScriptSourceType.File)
					{
						// Checking this radio fires optPreOneScript_CheckedChanged, which enables
						// the file box and disables the folder box.
						optPreOneScript.Checked = true;
						txtPreOneScript.Text = item.Name;
						txtPreMultipleScripts.Text = String.Empty;
					}
					else
					{
						optPreMultipleScript.Checked = true;
						txtPreOneScript.Text = String.Empty;
						txtPreMultipleScripts.Text = item.Name;
					}
					transPreScriptsCheckBox.Checked = item.Transactional;
				}
				else
				{
					// Post
					if (item.SourceType == ScriptSourceType.File)
					{
						optPostOneScript.Checked = true;
						txtPostOneScript.Text = item.Name;
						txtPostMultipleScripts.Text = String.Empty;
					}
					else
					{
						optPostMultipleScripts.Checked = true;
						txtPostOneScript.Text = String.Empty;
						txtPostMultipleScripts.Text = item.Name;
					}
					transPostScriptsCheckBox.Checked = item.Transactional;
				}
			}
		}

		public bool ValidateEntry(bool quiet)
		{
			return true;
		}
		
		public void Reset()
		{
			chkEmdeddedScripts.Checked = false;
			// Unchecking the single-file option does not check the folder option. WriteToContext
			// still treats such a phase as folder mode.
			optPreOneScript.Checked = false;
			txtPreOneScript.Text = "";
			txtPreMultipleScripts.Text = "";
			transPreScriptsCheckBox.Checked = true;
			optPostOneScript.Checked = false;
			txtPostOneScript.Text = "";
			txtPostMultipleScripts.Text = "";
			transPostScriptsCheckBox.Checked = true;
		}


		public void MoveNext()
		{
			if (PageNext != null)
			{
				PageNext(this, new PageNextEventArgs());
			}
		}

		public void MoveBack()
		{
			if (PageBack != null)
			{
				PageBack(this, new PageBackEventArgs());
			}
		}

		public void PrepareToShow(WizardPageCollection pages)
		{

		}

		public PageHelper GetNextPage(WizardPageCollection pages)
		{
			// Pages are looked up by the name each page returns from PageName, so this string must
			// match ucLoggingOptions.PageName.
			return pages["LoggingOptions"];
		}

		public string PageName
		{
			get { return "CustomScripts"; }
		}


		#endregion
	}
}
