/*
 * A single shared object exposes the application's keyboard shortcuts as read-only Keys values.
 * Each getter ORs modifier flags such as Control and Shift into a key code and returns the result
 * without storing it, so every read yields the same combination. The private constructor stops
 * code outside the class from creating instances, so the object the static constructor creates and
 * stores in Instance is the only one.
 */
using System.Windows.Forms;

namespace mibeDex.DataCompare.Oracle.UI
{
    internal sealed class ShortcutKeys
    {
        /// <summary>
        /// Filled by the static constructor before any member of the class is first used; code
        /// elsewhere reads the shortcuts through this field.
        /// </summary>
        public static ShortcutKeys Instance;
        static ShortcutKeys()
        {
            Instance = new ShortcutKeys();
        }
        private ShortcutKeys() { }

        public Keys Copy
        {
            // Keys.Control is a modifier flag above the low 16 key-code bits, so OR-ing it with C
            // keeps both parts recoverable through the KeyCode and Modifiers masks.
            get { return Keys.Control | Keys.C; }
        }

        public Keys Save
        {
            get { return Keys.Control | Keys.S; }
        }

        public Keys LanuchSsms
        {
            get { return Keys.Control | Keys.L; }
        }

        public Keys ScriptGotoLine
        {
            get { return Keys.Control | Keys.G; }
        }

        public Keys Print
        {
            get { return Keys.Control | Keys.P; }
        }

        public Keys Preview
        {
            get { return Keys.Control | Keys.Shift | Keys.P; }
        }

        public Keys ScriptLineNumbers
        {
            get { return Keys.Control | Keys.Shift | Keys.L; }
        }

        public Keys ScriptWhitespaces
        {
            get { return Keys.Control | Keys.Shift | Keys.W; }
        }

        public Keys ScriptWrapText
        {
            get { return Keys.Control | Keys.Shift | Keys.T; }
        }

        public Keys FontIncrease
        {
            // Space (0x20), Back (0x08), MButton (0x04) and LButton (0x01) OR into the single key
            // code 0x2D, which Keys names Insert, so the result is Control+Shift+Insert rather
            // than a chord of several keys.
            get { return Keys.Control | Keys.Shift | Keys.Space | Keys.Back | Keys.MButton | Keys.LButton; }
        }

        public Keys FontDecrease
        {
            // Same scheme with RButton (0x02) in place of LButton: 0x20|0x08|0x04|0x02 is 0x2E,
            // the Delete key code, giving Control+Shift+Delete.
            get { return Keys.Control | Keys.Shift | Keys.Space | Keys.Back | Keys.MButton | Keys.RButton; }
        }

        public Keys FontDefault
        {
            // 0x20|0x04 is 0x24, the Home key code, so this returns Control+Shift+Home.
            get { return Keys.Control | Keys.Shift | Keys.Space | Keys.MButton; }
        }

        public Keys CustomizeMapping
        {
            // Function-key shortcuts such as F2, F9 and F5 carry no modifier flags, so the value
            // is the bare key code.
            get { return Keys.F2; }
        }

        public Keys Options
        {
            get { return Keys.Control | Keys.O; }
        }

        public Keys Compare
        {
            get { return Keys.F9; }
        }

        public Keys GridGenerateReport
        {
            get { return Keys.Control | Keys.Shift | Keys.R; }
        }

        public Keys GridExport
        {
            get { return Keys.Control | Keys.Shift | Keys.E; }
        }

        public Keys SelectAll
        {
            get { return Keys.Control | Keys.A; }
        }

        public Keys ClearAll
        {
            get { return Keys.Control | Keys.Shift | Keys.C; }
        }

        public Keys MappingRules
        {
            get { return Keys.Control | Keys.M; }
        }

        public Keys SyncRightTarget
        {
            get { return Keys.Control | Keys.R; }
        }

        public Keys SyncLeftTarget
        {
            get { return Keys.Control | Keys.L; }
        }

        public Keys GoToNextDifference
        {
            get { return Keys.Control | Keys.N; }
        }

        public Keys GoToPreviousDifference
        {
            get { return Keys.Control | Keys.P; }
        }

        public Keys ShowHideTables
        {
            get { return Keys.Control | Keys.T; }
        }

        public Keys ShowHideViews
        {
            get { return Keys.Control | Keys.V; }
        }

        public Keys ShowHideEqualObjects
        {
            get { return Keys.Control | Keys.E; }
        }

        public Keys ShowHideInvalidObjects
        {
            get { return Keys.Control | Keys.I; }
        }

        public Keys Refresh
        {
            get { return Keys.F5; }
        }
    }
}
