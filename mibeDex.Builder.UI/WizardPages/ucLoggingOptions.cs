/*
 * Wizard page that collects the paths of three log files (operation, synchronization and error),
 * plus an overwrite flag and an encoding shared by all of them. Choosing any one log file through
 * a save dialog also suggests the other two for boxes that are still empty, placing them in the
 * same folder with the same extension. WriteToContext stores non-blank paths as LogItem entries in
 * a fresh LogSettings, and ReadFromContext copies them back by log type. The page follows
 * CustomScripts and leads to EmailOptions.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;

namespace mibeDex.Builder.UI.WizardPages
{
	public partial class ucLoggingOptions : UserControl, IWizardPage
	{
		/// <summary>
		/// Base names for suggested log files; PopulateDefaultLogs appends the extension of the
		/// file the user picked.
		/// </summary>
		private const string DEFAULT_OP_LOG_NAME = "Operation";
		private const string DEFAULT_SYNC_LOG_NAME = "Sync";
		private const string DEFAULT_ERROR_LOG_NAME = "Error";

		#region Properties and Events

		public event PageNextEventHandler PageNext;
		public event PageBackEventHandler PageBack;

		#endregion

		#region ucLoggingOptions Members

		public ucLoggingOptions()
		{
			InitializeComponent();

			InitMembers();
		}

		#endregion

		#region Private Members

		private void InitMembers()
		{
			// The item order has to line up with the EncodingType values, because WriteToContext
			// maps SelectedIndex to the enum by position and ReadFromContext casts the enum back
			// to an index. Index 2 selects UTF-8 as the default.
			cmbEncodings.BeginUpdate();
			cmbEncodings.Items.Clear();
			cmbEncodings.Items.Add("ANSI");
			cmbEncodings.Items.Add("ASCII");
			cmbEncodings.Items.Add("UTF-8");
			cmbEncodings.Items.Add("UTF-32");
			cmbEncodings.Items.Add("Unicode");
			cmbEncodings.EndUpdate();
			cmbEncodings.SelectedIndex = 2;
			PageNext = null;
			PageBack = null;

			// Set control defaults
			Reset();
		}

		/// <summary>
		/// logsToUpdate is a bit mask: 0x01 operation, 0x02 sync, 0x04 error. Only boxes that are
		/// blank after trimming are filled, so paths the user typed are kept. The directory and
		/// extension come from FileHelper. For example, picking run.log in folder D for the
		/// operation log passes 0x06 and fills empty Sync and Error boxes with D\Sync.log and
		/// D\Error.log.
		/// </summary>
		private void PopulateDefaultLogs(string oneLogFile, byte logsToUpdate)
		{
			string opPath = FileHelper.GetDirectoryName(oneLogFile);
			string logExt = FileHelper.GetExtension(oneLogFile);
			if ((logsToUpdate & 0x01) != 0)
			{
				// Operation Log
				if (txtOpLog.Text.Trim() == String.Empty)
				{
					txtOpLog.Text = Path.Combine(opPath, DEFAULT_OP_LOG_NAME + logExt);
				}
			}
			if ((logsToUpdate & 0x02) != 0)
			{
				// Sync Log
				if (txtSyncLog.Text.Trim() == String.Empty)
				{
					txtSyncLog.Text = Path.Combine(opPath, DEFAULT_SYNC_LOG_NAME + logExt);
				}
			}
			if ((logsToUpdate & 0x04) != 0)
			{
				// Error Log
				if (txtErrorLog.Text.Trim() == String.Empty)
				{
					txtErrorLog.Text = Path.Combine(opPath, DEFAULT_ERROR_LOG_NAME + logExt);
				}
			}
		}

		#endregion

		private void btnOpLogBrowse_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.SaveFileDialog(MessageResource.WZLogFileDlgCaption, "log files (*.log)|*.log|All files (*.*)|*.*");
			if (selectedPath != String.Empty)
			{
				txtOpLog.Text = selectedPath;
				// 0x06 is 0x02 | 0x04, the two logs other than the one just chosen.
				PopulateDefaultLogs(selectedPath, 0x06); // Sync and Error
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.SaveFileDialog(MessageResource.WZLogFileDlgCaption, "log files (*.log)|*.log|All files (*.*)|*.*");
			if (selectedPath != String.Empty)
			{
				txtSyncLog.Text = selectedPath;
				PopulateDefaultLogs(selectedPath, 0x05); // Operation and Error
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			string selectedPath = Utils.SaveFileDialog(MessageResource.WZLogFileDlgCaption, "log files (*.log)|*.log|All files (*.*)|*.*");
			if (selectedPath != String.Empty)
			{
				txtErrorLog.Text = selectedPath;
				PopulateDefaultLogs(selectedPath, 0x03); // Operation and Sync
			}
		}

		#region IWizardPage Members

		public void WriteToContext(BuilderContext context)
		{
			LogItem log;
			// Overwrite and encoding apply to every log, and blank path boxes produce no LogItem.
			LogSettings logSettings = new LogSettings(chkLogOverwrite.Checked, (EncodingType)Enum.GetValues(typeof(EncodingType)).GetValue(cmbEncodings.SelectedIndex));
			if (txtOpLog.Text.Trim() != String.Empty)
			{
				log = new LogItem(txtOpLog.Text.Trim(), LogType.Operation);
				logSettings.Logs.Add(log);
			}
			if (txtSyncLog.Text.Trim() != String.Empty)
			{
				log = new LogItem(txtSyncLog.Text.Trim(), LogType.Sync);
				logSettings.Logs.Add(log);
			}
			if (txtErrorLog.Text.Trim() != String.Empty)
			{
				log = new LogItem(txtErrorLog.Text.Trim(), LogType.Error);
				logSettings.Logs.Add(log);
			}
			context.LogSettings = logSettings;
		}

		public void ReadFromContext(BuilderContext context)
		{
			// The logoverwite flag is for all logs
			chkLogOverwrite.Checked = context.LogSettings.OverwriteLogs;
			// Boxes for log types missing from context.LogSettings.Logs keep their current text.
			// If a type appears twice, the later item wins.
			cmbEncodings.SelectedIndex = (int)context.LogSettings.LogEncoding;
			foreach (LogItem item in context.LogSettings.Logs)
			{
				if (item.LogType == LogType.Operation)
				{
					// Operation log
					txtOpLog.Text = item.LogName;
				}
				else if (item.LogType == LogType.Sync)
				{
					// Sync log
					txtSyncLog.Text = item.LogName;
				}
				else if (item.LogType == LogType.Error)
				{
					// Error log
					txtErrorLog.Text = item.LogName;
				}
			}
		}

		public bool ValidateEntry(bool quiet)
		{
			return true;
		}

		public void Reset()
		{
			chkLogOverwrite.Checked = true;
			// Index 2 is UTF-8, the same default that InitMembers selects.
			cmbEncodings.SelectedIndex = 2;
			txtOpLog.Text = String.Empty;
			txtSyncLog.Text = String.Empty;
			txtErrorLog.Text = String.Empty;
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
			return pages["EmailOptions"];
		}

		public string PageName
		{
			get { return "LoggingOptions"; }
		}


		#endregion
	}
}
