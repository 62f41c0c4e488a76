/*
 * Holds fixed values the UI shares: product and website text, the names of its settings,
 * workspace, session, help and log files, numeric limits for timeouts, session history and trial
 * days, and one date.
 */
using System;

namespace mibeDex.DataCompare.Oracle.UI
{
    class UIInternalSettings
    {
        internal const string PRODUCT_URL = "http://www.mibedex.example/products/oracle_data_compare/";
        internal const string PRODUCT_PURCHASE_URL = "http://www.mibedex.example/order/product_licensing.aspx?productid=OracleData";
        internal const string WEBSITE_URL = "http://www.mibedex.example/";
        internal const string WEBSITE_NAME = "mibeDex Software";
        internal const string SALE_EMAIL = "sales@mibedex.example";
        internal const string LICENSE_ACTIVATION_PATH = "Start/All Programs/mibeDex Software/Oracle Data Compare/License Activation";
        internal const string UI_SETTINGS_FILE = "OracleUISettings.xml";
        internal const string WORKSPACE_FILE = "OracleDataCompare.Workspace.xml";
        /// <summary>
        /// A composite format string with one placeholder; formatting it with 12, for example,
        /// gives s_12.xml.
        /// </summary>
        internal const string SESSION_FILE = "s_{0}.xml";
        /// <summary>
        /// Upper limits of the connection and command timeouts, in seconds as the settings dialogs offer them.
        /// </summary>
        internal const int MAX_CONNECTION_TIMEOUT = 30000;
        internal const int MAX_COMMAND_TIMEOUT = 32000;
        internal const int MAX_SESSION_HISTORY = 25;
        internal const int REMAINING_TRIAL_DAYS_THRESHOLD = 7;
        internal const string HELP_FILE = "Oracle Data Compare help.chm";
        /// <summary>
        /// Verbatim string, so the backslashes are literal path separators; the path is relative,
        /// and being static rather than const it can be reassigned at run time.
        /// </summary>
        public static string LOG_FOLDER = @"mibeDex Software\Oracle Data Compare\Logs";
        /// <summary>
        /// Also carries one placeholder, filled the same way as SESSION_FILE to produce the log
        /// file name.
        /// </summary>
        public static string ERROR_LOG_FILE = @"mibeDex.OracleDataCompare.UIErrorLog_{0}.txt";
        internal static DateTime RC_EXPIRATION_DATE = new DateTime(2011, 10, 31);
    }
}
