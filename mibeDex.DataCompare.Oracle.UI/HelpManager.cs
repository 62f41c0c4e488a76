using System;
using System.IO;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Opens the program's help file, which lies beside the program.
    /// </summary>
    internal sealed class HelpManager
    {
        #region Singleton

        public static readonly HelpManager Instance = new HelpManager();

        private HelpManager()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the help over the given control; a help file that is missing or cannot be opened is
        /// reported, not thrown.
        /// </summary>
        public void ShowHelp(Control parent)
        {
            string helpFile = Path.Combine(Application.StartupPath, UIInternalSettings.HELP_FILE);
            try
            {
                if (!File.Exists(helpFile))
                {
                    throw new FileNotFoundException(string.Format("The help file {0} was not found.", helpFile), helpFile);
                }
                Help.ShowHelp(parent, helpFile);
            }
            catch (Exception ex)
            {
                UIMessageDispatcher.Instance.WriteLine(ex.Message);
                DialogHelper.ShowWarningDialog(Resources.Text.TextResource.GENERIC_ERROR + Environment.NewLine + ex.Message);
            }
        }

        #endregion
    }
}
