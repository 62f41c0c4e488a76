/*
 * Starts the Windows Forms application. It sets up the license store, points logging at a shared
 * application-data folder when that folder already exists, and reports unhandled UI-thread
 * exceptions in a message box. It then runs the Wizard form until that form closes.
 */
namespace mibeDex.Builder.UI
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using mibeDex.Licensing.SqlServer;
    using mibeDex.Builder.Core;

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // some license stuff...
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), @"mibeDex Software\mibeDex Builder\License\");

            // check for a log folder first.
            SetLogFolder();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is subscribed before Application.Run, so exceptions on the UI thread
            // while the wizard runs reach it instead of the default error dialog.
            Application.ThreadException += OnApplicationThreadException;
            Application.Run(new Wizard());
        }

        private static void SetLogFolder()
        {
            string tempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"mibeDex Software\mibeDex Builder\Logs\");
            // The folder is never created here; if it is missing, the log folder setting is left
            // unchanged.
            if (Directory.Exists(tempPath))
            {
                SqlPublicSettings.Instance.UserLogFolder = tempPath;
            }
        }

        private static void OnApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Only the exception message is shown, and the application keeps running after the box
            // is dismissed.
            if (e.Exception != null)
            {
                Utils.ShowMessageBox("An unexpected error occurred in the application." + Environment.NewLine + Environment.NewLine + e.Exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
