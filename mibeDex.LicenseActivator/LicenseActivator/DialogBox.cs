/*
 * Wraps MessageBox.Show in three static helpers that share one caption, DLG_TITLE, so every dialog
 * shows the same title once it is assigned. Until it is assigned, the caption is empty.
 */
using System.Windows.Forms;

namespace mibeDex.LicenseActivator
{
    static class DialogBox
    {
        internal static string DLG_TITLE = "";

        public static DialogResult ShowInfo(string message)
        {
            return MessageBox.Show(message, DialogBox.DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarning(string message)
        {
            return MessageBox.Show(message, DialogBox.DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// defaultYes picks the button that Enter triggers: true selects Yes (Button1), false
        /// selects No (Button2).
        /// </summary>
        public static DialogResult ShowYesNo(string message, bool defaultYes = true)
        {
            return MessageBox.Show(message, DialogBox.DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                (defaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2));
        }

    }

}
