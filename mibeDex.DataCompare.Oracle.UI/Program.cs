using System;
using System.Threading;
using System.Windows.Forms;
using mibeDex.Licensing.Oracle;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
	/// <summary>
	/// Application entry point.
	/// </summary>
	internal static class Program
	{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Subscribed before any form is created so that exceptions on the UI thread during
            // start-up also reach the handler.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Shown before the licence check so it covers the time that check takes.
            SplashScreenForm.CreateInstance();

            // create the license

            OracleLicenseStore.CreateInstance(new OracleDataUIProduct());

            // Both expiry paths have already shown the trial dialog modally, so the only steps
            // left are to close the splash and return without starting the message loop.
            if (ShouldExitOnLicenseExpiration())
            {
                // shut off the splash form if present
                SplashScreenForm.CloseInstance();

                return;
            }
            // create the main form
            MainForm mf = new MainForm();

            // set the main form as the splash screen's owner
            SplashScreenForm.SetOwner(mf);

            // remove the splashscreen
            SplashScreenForm.CloseInstance();

            // run the form
            Application.Run(mf);
        }

        /// <summary>
        /// Handles unhandled exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // ExceptionBase errors are logged and shown in full via ToString. Any other exception
            // logs and shows only its message through the UNHANDLED_EXCEPTION format, which takes
            // a newline as {0} and the message as {1}.
            if (e.Exception != null)
            {
                if (e.Exception is ExceptionBase)
                {
                    OracleErrorLog.Instance.Write(e.Exception);
                    MessageBox.Show(e.Exception.ToString(), TextResource.APPLICATION_NAME);
                }
                else
                {
                    OracleErrorLog.Instance.Write(string.Format(TextResource.UNHANDLED_EXCEPTION, Environment.NewLine, e.Exception.Message));
                    MessageBox.Show(string.Format(TextResource.UNHANDLED_EXCEPTION, Environment.NewLine, e.Exception.Message), TextResource.APPLICATION_NAME);
                }
            }
        }

        /// <summary>
        /// Checks to see if the app should exit on license expiration
        /// </summary>
        /// <returns></returns>
        private static bool ShouldExitOnLicenseExpiration()
        {
            // Returns true only after showing the modal expired dialog. A missing licence store
            // and an ended trial both count as expired, with 0 as the second argument.
            TrialForm tf = null;

            if (OracleLicenseStore.Instance == null)
            {
                // Hidden rather than closed so the modal trial form is not covered. Main closes it
                // afterwards.
                SplashScreenForm.HideInstance();

                tf = new TrialForm(TrialUserControl.TrialStatusEnum.Expired, 
                    0);
                tf.ShowInTaskbar = true;
                tf.ShowDialog();
                return true;
            }

            // A licensed product never reaches the trial check.
            if (OracleLicenseStore.Instance.IsProductLicensed(false))
                return false;

            // Reached only when the product is unlicensed. The app may run only while the trial is
            // active.
            if (!OracleLicenseStore.Instance.InTrial())
            {
                SplashScreenForm.HideInstance();

                tf = new TrialForm(TrialUserControl.TrialStatusEnum.Expired,
                    0);
                tf.ShowInTaskbar = true;
                tf.ShowDialog();
                return true;
            }

            return false;
        }
	}
}
