/*
 * A single error log instance is created when the class is first used, so its file path is fixed
 * once.
 */
using System;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	sealed class OracleErrorLog : ErrorLog
	{
		#region Constructor

		private OracleErrorLog()
		{
			string logFolder = FileHelper.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				UIInternalSettings.LOG_FOLDER);
			// The date stamp is taken only at construction, so a long-running process keeps the
			// first day's file name.
			string logName = String.Format(UIInternalSettings.ERROR_LOG_FILE, DateTime.Now.ToString("yyyyMMdd"));

			this.logFile = FileHelper.Combine(logFolder, logName);
		}

		#endregion

		#region Singleton

		public static OracleErrorLog Instance;

		static OracleErrorLog()
		{
			Instance = new OracleErrorLog();
		}

		#endregion

	}

}
