/*
 * Wraps MessageBox.Show so that each dialog uses one owner form and one caption, both held in
 * static fields any caller can reassign. The info, warning and error helpers show a single OK
 * button and differ only in icon, while the two question helpers return the DialogResult the user
 * picked.
 */
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    public static class DialogHelper
    {
        /// <summary>
        /// Read once when the class is initialized; assigning a new value changes the caption of
        /// all later dialogs.
        /// </summary>
        public static string DIALOG_CAPTION = Application.ProductName;
        /// <summary>
        /// Stays null until some caller assigns a form, and each helper passes whatever is here as
        /// the owner.
        /// </summary>
        public static Form DIALOG_OWNER = null;

        public static void ShowInfoDialog(string message)
        {
            MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarningDialog(string message)
        {
            MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowNormalErrorDialog(string message)
        {
            MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowSevereErrorDialog(string message)
        {
            MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowYesNoDialog(string message)
        {
            return MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowYesNoCancelDialog(string message)
        {
            return MessageBox.Show(DIALOG_OWNER, message, DIALOG_CAPTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
