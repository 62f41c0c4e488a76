/*
 * Shows a save dialog filtered to one file type plus all files. The chosen path comes back through
 * the out parameter, and is empty unless the user pressed OK.
 */
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
	public static class FileDialogHelper
	{
		public static DialogResult SaveFileDialog(string title, string fileDescription, string fileExtension,
			out string fileName)
		{
			SaveFileDialog saveDialog = new SaveFileDialog();
			if (title != string.Empty)
			{
				saveDialog.Title = title;
			}

			// For example, description "Script" and extension ".sql" give "Script
			// (*.sql)|*.sql|All Files (*.*)|*.*", so the extension must include its dot.
			saveDialog.Filter = string.Format("{0} (*{1})|*{1}|All Files (*.*)|*.*", fileDescription, fileExtension);
			saveDialog.FilterIndex = 1;
			saveDialog.RestoreDirectory = true;

			DialogResult dlgResult = saveDialog.ShowDialog();
			if (dlgResult == DialogResult.OK)
			{
				fileName = saveDialog.FileName;
			}
			else
			{
				fileName = string.Empty;
			}

			return dlgResult;
		}

	}
}
