using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mibeDex.Builder.License.UI;
using mibeDex.LicenseActivator;
using mibeDex.Licensing.SqlServer;
using mibeDex.Tests.Builder;
using VendorServices;
using Xunit;
using static mibeDex.Tests.BuilderUI.UiDriver;

namespace mibeDex.Tests.BuilderUI
{
    /// <summary>
    /// The licence activator run from its own Main, with its own app.config, in an application
    /// domain of its own, against the vendor services stand-in on 8733 (a stand-in already serving the
    /// port is used as it is). A script, started when the program's message loop first idles, works
    /// the dialogs as a user would; what the message boxes said comes back to the test.
    /// </summary>
    [Collection("WinForms")]
    public class ActivatorTests : IDisposable
    {
        private const string MADE_UP = "300-P0FF0-12345-67890";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "activator-" + Guid.NewGuid().ToString("N"));
        private readonly VendorServiceStandIn vendor;
        private readonly string home = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ActivatorTests()
        {
            Directory.CreateDirectory(folder);
            vendor = new VendorServiceStandIn(8733, Path.Combine(folder, "vendor"));
            try
            {
                vendor.Start();
            }
            catch (Exception)
            {
                vendor = null;
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            if (vendor != null) vendor.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Runs mibeDex.LicenseActivator.exe with the script; the texts the script collected.</summary>
        private string[] Run(string script)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
            string exe = Path.Combine(BuilderCmdTests.Bin, "mibeDex.LicenseActivator.exe");
            AppDomain domain = AppDomain.CreateDomain("activator", null,
                new AppDomainSetup { ApplicationBase = BuilderCmdTests.Bin, ConfigurationFile = exe + ".config" });
            try
            {
                domain.SetData("script", script);
                domain.SetData("folder", folder);
                domain.DoCallBack(Script.Install);
                domain.ExecuteAssembly(exe);
                return (string[])domain.GetData("seen");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void MadeUpNumberIsRefusedOnline()
        {
            Assert.Equal(new[] { "The license number was not found. Check the number and try again.", "licensed: False" }, Run("online"));
        }

        [Fact]
        public void MadeUpLicenceFileIsRefused()
        {
            File.WriteAllText(Path.Combine(folder, "made-up.dat"),
                "<Licenses><License number=\"" + MADE_UP + "\" issued=\"2024-01-01T00:00:00Z\" thumbprint=\"AAECAwQF\" /></Licenses>");
            Assert.Equal(new[] { "Enter the license file.", "The license could not be activated from the file.", "licensed: False" }, Run("file"));
        }

        [Fact]
        public void RequestFileIsWrittenAndCollectedInformationShown()
        {
            string[] seen = Run("request");
            Assert.Equal("The license number not a number is not valid.", seen[0]);
            Assert.Equal("The request file was generated.", seen[2]);
            Assert.StartsWith("Machine name: " + Environment.MachineName, seen[3]);
            string xml = File.ReadAllText(Path.Combine(folder, "Builder.LicenseRequest.request"));
            Assert.Contains("<NewLicense>" + MADE_UP + "</NewLicense>", xml);
            Assert.Contains("<Signature>", xml);
        }

        [Fact]
        public void OlderDialogRefusesAMadeUpNumberOnlineAndWritesItsRequest()
        {
            string[] seen = Run("older");
            Assert.Equal("The license could not be activated online.", seen[0]);
            Assert.Equal("The license request was saved to " + Path.Combine(folder, "Builder.LicenseRequest.dat") + ".", seen[2]);
            Assert.Contains(MADE_UP, File.ReadAllText(Path.Combine(folder, "Builder.LicenseRequest.dat")));
        }

        /// <summary>Runs inside the activator's domain, on its UI thread.</summary>
        private static class Script
        {
            private static UiDriver driver;

            public static void Install()
            {
                Application.Idle += Start;
            }

            private static void Start(object sender, EventArgs e)
            {
                Application.Idle -= Start;
                driver = new UiDriver();
                List<string> seen = driver.Seen;
                string folder = (string)AppDomain.CurrentDomain.GetData("folder");
                LicenseActivatorForm activator = Application.OpenForms.OfType<LicenseActivatorForm>().Single();
                try
                {
                    switch ((string)AppDomain.CurrentDomain.GetData("script"))
                    {
                        case "online":
                            Field<TextBox>(activator, "newLicenseTextBox").Text = MADE_UP;
                            Click(activator, "activateButton");
                            WaitFor(() => seen.Count > 0);
                            seen.Add("licensed: " + SqlLicenseStore.Instance.IsProductLicensed(false));
                            break;
                        case "file":
                            Field<RadioButton>(activator, "fileRadioButton").Checked = true;
                            Click(activator, "activateButton");
                            Field<TextBox>(activator, "filenameTextBox").Text = Path.Combine(folder, "made-up.dat");
                            Click(activator, "activateButton");
                            seen.Add("licensed: " + SqlLicenseStore.Instance.IsProductLicensed(false));
                            break;
                        case "request":
                            Field<TextBox>(activator, "newLicenseTextBox").Text = "not a number";
                            Click(activator, "requestButton");
                            Field<TextBox>(activator, "newLicenseTextBox").Text = MADE_UP;
                            driver.Files.Enqueue(Path.Combine(folder, "Builder.LicenseRequest.request"));
                            Click(activator, "requestButton");
                            LinkLabel info = Field<LinkLabel>(activator, "infoLinkLabel");
                            info.GetType().GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Invoke(info, new object[] { new LinkLabelLinkClickedEventArgs(info.Links[0]) });
                            break;
                        case "older":
                            LicenseActivation older = new LicenseActivation();
                            older.Show();
                            Application.DoEvents();
                            Field<TextBox>(older, "txtNewLicense").Text = MADE_UP;
                            Click(older, "btnOK");
                            driver.Files.Enqueue(Path.Combine(folder, "Builder.LicenseRequest.dat"));
                            Click(older, "btnSave");
                            older.Close();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    seen.Add("error: " + ex);
                }
                AppDomain.CurrentDomain.SetData("seen", seen.ToArray());
                driver.Dispose();
                activator.Close();
            }
        }
    }
}
