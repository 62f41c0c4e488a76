using System;
using System.Reflection;
using System.Windows.Forms;

namespace mibeDex.LicenseActivator
{
    /// <summary>
    /// Starts the activator for the builder: fills LicenseSettings, then shows LicenseActivatorForm.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            LicenseSettings.Instance.AppName = "mibeDex Builder - License Activation";
            LicenseSettings.Instance.UITitleName = "License Activation";
            LicenseSettings.Instance.UITitleDescr = "Activate a mibeDex Builder License";
            LicenseSettings.Instance.RequestFilename = "Builder.LicenseRequest.request";
            LicenseSettings.Instance.GuidelinesResourceName = "Guidelines.rtf";
            LicenseSettings.Instance.UITitleImageResourceName = "License.png";
            LicenseSettings.Instance.CoreVersion = new mibeDex.Builder.Core.AssemblyInfo().Version;
            LicenseSettings.Instance.UIVersion = version;
            // The wizard and the command line keep their licences in this sub-folder.
            LicenseSettings.Instance.LicenseSubFolder = @"mibeDex Software\mibeDex Builder\License\";
            LicenseSettings.Instance.ValidationSchema = "707";
            DialogBox.DLG_TITLE = LicenseSettings.Instance.AppName;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LicenseActivatorForm());
        }
    }
}
