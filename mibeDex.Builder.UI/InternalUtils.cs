/*
 * Wraps Windows Forms message boxes and file and folder dialogs in static helpers, and expands
 * folder tokens in path strings. Every ShowMessageBox overload funnels into the four-argument one,
 * filling in OK and Warning as defaults and always using InternalSettings.Caption as the title.
 * Each dialog helper returns the chosen path only when the user confirms with OK and returns an
 * empty string otherwise, so callers detect a cancel by testing for empty.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

namespace mibeDex.Builder.UI
{
	internal sealed class Utils
	{
		internal static void ShowMessageBox(string text)
		{
			Utils.ShowMessageBox( text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


		internal static void ShowMessageBox(string text,MessageBoxButtons button)
		{
			Utils.ShowMessageBox( text, button, MessageBoxIcon.Warning);
		}

		internal static void ShowMessageBox(string text,MessageBoxIcon icon)
		{
			Utils.ShowMessageBox( text, MessageBoxButtons.OK, icon);
		}

		internal static void ShowMessageBox(string text,MessageBoxButtons button, MessageBoxIcon icon)
		{
			MessageBox.Show( text, InternalSettings.Caption, button, icon);
		}

		internal static string OpenFileDialog( string title ,string extensions )
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = title;
			// Restores the process's current directory after the dialog closes, so browsing
			// elsewhere does not change how relative paths resolve.
			dlg.RestoreDirectory = true;
			dlg.Filter = extensions;
			// FilterIndex is 1-based, so the first description and pattern pair in the extensions
			// filter is preselected.
			dlg.FilterIndex = 1;

			DialogResult result = dlg.ShowDialog();
			if( result == DialogResult.OK )
				return dlg.FileName;

			return string.Empty;
		}


		internal static string SaveFileDialog( string title, string extensions )
		{
			// An empty name fails the IsNullOrEmpty check in the other overload, so the dialog
			// opens without a preset file name.
			return SaveFileDialog(title,extensions,"");
		}

		internal static string SaveFileDialog( string title, string extensions, string preferredFileName)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = title;
			dlg.RestoreDirectory = true;
			dlg.Filter = extensions;
			dlg.FilterIndex = 1;
			if ( ! string.IsNullOrEmpty( preferredFileName ))
			    dlg.FileName = preferredFileName;

			DialogResult result = dlg.ShowDialog();
			if( result == DialogResult.OK )
				return dlg.FileName;

			return string.Empty;
		}

		internal static string BrowseFolderDialog( string description )
		{
			FolderBrowserDialog dlg  = new FolderBrowserDialog();
			dlg.Description = description;
			dlg.ShowNewFolderButton = true;
			DialogResult result = dlg.ShowDialog();
			if( result == DialogResult.OK )
				return dlg.SelectedPath;

			return string.Empty;

		}


        /// <summary>
        /// Replaces case-sensitive literal tokens; text without tokens comes back unchanged, and a
        /// null value throws on the first Replace.
        /// </summary>
        internal static string ParseFileName( string value )
        {
            string res = value;
            res = res.Replace("$ApplicationData$", Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData)  );
            res = res.Replace("$PersonalData$", Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData)  );
            // GetTempPath ends with a directory separator, so "$TempFolder$log.txt" becomes a full
            // path without adding one.
            res = res.Replace("$TempFolder$", Path.GetTempPath()  );
            return res;
        }

	 
	}
}
