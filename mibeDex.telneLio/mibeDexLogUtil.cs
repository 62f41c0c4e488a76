/*
 * Writes UTF-8 text lines to a log file: Open creates the file, WriteLine adds lines and Close
 * releases it; with no file name or a failed open, every write is silently skipped.
 */
using System;
using System.Text;
using System.IO;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for mibeDexLogUtil.
	/// </summary>
	/// 
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public sealed class mibeDexLogUtil
	{
		private FileStream fs;
		private StreamWriter sw;
		private string sFileName;

		public mibeDexLogUtil()
		{
			fs = null;
			sw = null;
			sFileName = String.Empty;
		}
		public mibeDexLogUtil(string fileName):this()
		{
			sFileName = fileName;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void Open()
		{
			if(sFileName == String.Empty)
				return;
			
			try
			{
				// FileMode.Create replaces any existing file of that name, so each Open starts an
				// empty log.
				fs = new FileStream(sFileName,FileMode.Create,FileAccess.Write);
				sw = new StreamWriter(fs,Encoding.UTF8);
			}
			catch(Exception)
			{
				fs = null;
				sw = null;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void WriteLine(String log,bool appendDateTime)
		{
			if(sw == null)
				return;

			if(appendDateTime)
				sw.WriteLine(DateTime.Now.ToString("hh:mm:ss.fff") + ": " + log);
			else
				sw.WriteLine(log);		
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void WriteLine(String log)
		{
			WriteLine(log,true);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void Close()
		{
			if(sw != null)
				sw.Close();
			if(fs != null)
				fs.Close();
			// Clearing the fields lets Close run again harmlessly and turns later writes into
			// no-ops until Open is called.
			sw = null;
			fs = null;
		}
	}
}
