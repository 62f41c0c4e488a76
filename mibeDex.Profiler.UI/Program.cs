/*
 * Starts the profiler client. It sets up Windows Forms and remoting, sends a status token to a
 * tracker web service when a setting allows it, makes sure the profiler service is running and
 * answering, checks the evaluation period and the license, and then runs MainForm. The service
 * step starts or resumes the local Windows service only when the remoting client url names
 * localhost, and then calls the factory until it answers or the user cancels. Expiry comes from an
 * install date in the registry. The license is a CMS signed file whose embedded content holds a
 * serial number and a server limit, verified against a certificate file. The class also holds the
 * program-wide error handler and a priority comparer for event columns.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using System.ServiceProcess;
using System.Data.SqlClient;
using mibeDex.Profiler.UI.Properties;
using System.ComponentModel;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.GridEX;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using Ixrovia.Common;
using Microsoft.Win32;
using mibeDex.Profiler.Interfaces;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Net;
using System.Reflection;

namespace mibeDex.Profiler.UI
{
    static class Program
    {
        /// <summary>
        /// Set just before Application.Run and exposed as MainWindow. It is null until then, so
        /// code that runs earlier can't use MainWindow.
        /// </summary>
        private static MainForm mainForm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both calls come before any form is created, as Windows Forms requires for
            // SetCompatibleTextRenderingDefault.
            Application.SetCompatibleTextRenderingDefault(false);

            //Configure remoting
            System.Runtime.Remoting.RemotingConfiguration.Configure(Path.Combine(Application.StartupPath, "mibeDex.Profiler.UI.exe.config"), false);

            // Tracker failures are swallowed so they never stop startup.
            try
            {
                UpdateTracker();
            }
            catch { }

            // If the service can't be started or reached, Main simply returns and nothing else
            // runs.
            if (ServiceStartedSuccessfully())
            {
                int daysRemaining;
                // An expired evaluation needs a license that covers the current number of servers.
                // The license form is offered once, and the check repeats after the form closes,
                // so a license installed there lets the program go on.
                if (IsExpired(out daysRemaining))
                {
                    if (!IsLicensed())
                    {
                        LicenseForm licenseForm = new LicenseForm(true);
                        licenseForm.ShowDialog();
                    }

                    if (!IsLicensed())
                    {
                        //Application exit
                        return;
                    }
                }

                mainForm = new MainForm();
                // The handlers are attached only after mainForm exists, because
                // HandleUnhandledExceptions writes to MainWindow.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                Application.Run(mainForm);
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleUnhandledExceptions(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            Program.HandleUnhandledExceptions(ex);
        }

        /// <summary>
        /// Chooses the message by exception type: a WebException means the client couldn't reach
        /// the service, and a SqlException means the service couldn't reach its database. Anything
        /// else, including null, gets the generic error, with details printed to the main window
        /// when there is an exception. Every case is logged.
        /// </summary>
        internal static void HandleUnhandledExceptions(Exception ex)
        {
            if (ex != null && ex is WebException)
                MessageBox.Show(Properties.Resources.CannotConnectToService, "mibeDex Profiler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (ex != null && ex is SqlException)
                MessageBox.Show(Properties.Resources.ServiceCannotConnectWithDatabase, "mibeDex Profiler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                MessageBox.Show(Properties.Resources.UnexpectedError, "mibeDex Profiler", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (ex != null)
                    MainWindow.OutputMessage(ex);
            }

            LogUtils.Write(Properties.Resources.UnexpectedError, ex);
        }

        public static MainForm MainWindow
        {
            get { return mainForm; }
        }

        /// <summary>
        /// This method returns a bool if the service is started
        /// </summary>
        /// <returns>return a bool</returns>
        static bool ServiceStartedSuccessfully()
        {
            // A remote service is only checked. A local one must first be started, and
            // CheckService is skipped when starting it fails.
            bool res = true;

            if (IsLocalHost())
                res = StartService();

            if (res)
                res = CheckService();

            return res;
        }

        /// <summary>
        /// This method returns if the client app is connecting to a local host or to a machine
        /// </summary>
        /// <returns>return a bool if the host is on a local machine</returns>
        static bool IsLocalHost()
        {
            // Only the first client element decides. A url containing localhost gives true; no
            // client element, or any other url, gives false.
            bool res;

            //Gets the config file that opens the uri for the service
            string exePath = Application.ExecutablePath;
            Configuration config = ConfigurationManager.OpenExeConfiguration(exePath);

            //Gets the client section that will contain the url (read from the file: Mono keeps no raw
            //text of the remoting section, which the configuration system ignores)
            XmlDocument doc = new XmlDocument();
            doc.Load(config.FilePath);
            XmlNodeList nodes = doc.SelectNodes("configuration/system.runtime.remoting/application/client");

            //Checks if the service is configured and returns a boolean
            if (nodes.Count == 0)
                res = false;
            else if (nodes[0].Attributes["url"].Value.Contains("localhost"))
                res = true;
            else
                res = false;

            return res;
        }

        /// <summary>
        /// This method is starting an MIBEDEX Profiler service, if it's in a pause then this method starts it after the pause
        /// </summary>
        static bool StartService()
        {
            // A Stopped service is started and a Paused one resumed, each time waiting with no
            // timeout until it is Running. A service that is already Running counts as success,
            // and any other state, such as a pending start or stop, returns false.
            bool res = false;

            //Starts the service
            ServiceController service = new ServiceController("mibeDex Profiler Service");
            // A NotImplementedException here ends the method with false before Start or Continue
            // is tried.
            try
            {
                // Reading the status asks the service control manager, which Mono does not have.
                ServiceControllerStatus status = service.Status;
            }
            catch (NotImplementedException ex)
            {
                MessageBox.Show(Properties.Resources.ServiceCannotStart + " \n" + GetExceptionMessage(ex), Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LogUtils.Write(Properties.Resources.ServiceCannotStart, ex);
                return false;
            }

            if (service.Status == ServiceControllerStatus.Stopped)
            {
                try
                {
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running);
                    res = true;
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show(Properties.Resources.ServiceCannotStart + " \n" + GetExceptionMessage(ex), Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    res = false;
                    LogUtils.Write(Properties.Resources.ServiceCannotStart, ex);
                }
            }
            else if (service.Status == ServiceControllerStatus.Paused)
            {
                try
                {
                    service.Continue();
                    service.WaitForStatus(ServiceControllerStatus.Running);
                    res = true;
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show(Properties.Resources.ServiceCannotStart + " \n" + GetExceptionMessage(ex), Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    res = false;
                    LogUtils.Write(Properties.Resources.ServiceCannotStart, ex);
                }
            }
            else if (service.Status == ServiceControllerStatus.Running)
                res = true;

            return res;
        }

        /// <summary>
        /// Determines if the service can be used
        /// </summary>
        /// <returns>return a bool</returns>
        static bool CheckService()
        {
            // Calls GetAllTraces until it succeeds or the user picks Cancel, so the loop repeats
            // for as long as the user keeps choosing Retry. A SqlException is reported as a
            // repository problem and any other exception as a service connection problem; both are
            // logged.
            bool serviceChecked = false;

            bool retry = true;
            List<ITraceDto> traces = new List<ITraceDto>();

            while (!serviceChecked && retry != false)
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                try
                {
                    traces = profilerFactory.GetAllTraces();
                    serviceChecked = true;
                }
                catch (SqlException ex)
                {
                    LogUtils.Write(Properties.Resources.CannotConnectToRepository, ex);
                    DialogResult r = MessageBox.Show(Properties.Resources.CannotConnectToRepository, Properties.Resources.MessageBoxTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                    if (r == DialogResult.Retry)
                        retry = true;
                    else
                        retry = false;

                    serviceChecked = false;
                }
                catch (Exception ex)
                {
                    LogUtils.Write(Properties.Resources.CannotConnectToServiceRetryCancel, ex);
                    DialogResult r = MessageBox.Show(Properties.Resources.CannotConnectToServiceRetryCancel, Properties.Resources.MessageBoxTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                    if (r == DialogResult.Retry)
                        retry = true;
                    else
                        retry = false;

                    serviceChecked = false;
                }
            }
            return serviceChecked;
        }

        /// <summary>
        /// Joins the messages of the inner-exception chain with newlines, outermost first; an error
        /// A wrapping B wrapping C gives A, newline, B, newline, C.
        /// </summary>
        static string GetExceptionMessage(Exception ex)
        {
            if (ex.InnerException != null)
            {
                return ex.Message + "\n" + GetExceptionMessage(ex.InnerException);
            }

            return ex.Message;
        }
        
        /// <summary>
        /// Fits Comparison&lt;IEventColumnDto&gt; for List.Sort and orders by ascending Priority.
        /// Equal priorities compare as 0, so their relative order after an unstable sort isn't
        /// fixed.
        /// </summary>
        public static int CompareIEventColumns(IEventColumnDto first, IEventColumnDto second)
        {
            if (first.Priority < second.Priority)
                return -1;
            else if (first.Priority > second.Priority)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Methos to determine the architecture of the machine where the installer is executing
        /// </summary>
        static bool Is64Architecture()
        {            
            //Identifies operatins system architecture
            RegistryKey lm = Registry.LocalMachine.OpenSubKey("software");
            // A Wow6432Node subkey under HKLM\Software, matched without regard to case, is taken
            // as a sign of a 64-bit system.
            string[] items = lm.GetSubKeyNames();

            bool is64 = false;

            for (int indx = 0; indx < items.Length && !is64; indx++)
            {
                if (items[indx].ToUpper() == "WOW6432NODE")
                    is64 = true;
            }

            return is64;
        }

        /// <summary>
        /// Uses the same 14-day rule as IsExpired32, but reads the Wow6432Node copy of the key and
        /// parses the date with the current culture. Any failure, such as a missing key or value,
        /// counts as expired.
        /// </summary>
        static bool IsExpired64()
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\mibeDex Software\mibeDex Profiler\");

                string installDate = rk.GetValue("InstallDate").ToString();
                DateTime installDateVal = DateTime.Parse(installDate);

                if (DateTime.Now.Subtract(installDateVal).Days > 14) //Evaluation period is of 14 days
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Expired means more than 14 whole days since InstallDate. daysRemaining is 14 minus the
        /// elapsed days: 10 days gives 4 and not expired, 14 gives 0 and still not expired, and 15
        /// gives -1 and expired. A missing key or value or an unparsable date lands in the catch
        /// and counts as expired, with daysRemaining left at -1.
        /// </summary>
        static bool IsExpired32(out int daysRemaining)
        {
            daysRemaining = -1;

            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\mibeDex Software\mibeDex Profiler\");

                string installDate = rk.GetValue("InstallDate").ToString();
                // The invariant culture makes the same stored text parse the same way on any
                // locale.
                DateTime installDateVal = DateTime.Parse(installDate, CultureInfo.InvariantCulture);

                DateTime dt = DateTime.Now;
                TimeSpan ts = dt.Subtract(installDateVal);

                daysRemaining = 14 - ts.Days;

                if (ts.Days > 14) //Evaluation period is of 14 days
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Only the 32-bit registry path is consulted here.
        /// </summary>
        public static bool IsExpired(out int daysRemaining)
        {
            return IsExpired32(out daysRemaining);
        }

        /// <summary>
        /// Fails when the registered servers outnumber the license limit. Without a valid license,
        /// GetNumberOfAllowedServers gives -1, which any server count, even zero, exceeds.
        /// </summary>
        static bool IsLicensed()
        {
            //Checks if the license is installed...
            string strSN;
            int allowedServers = GetNumberOfAllowedServers(out strSN);

            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            List<ISqlServerDto> servers = profilerFactory.GetServers();

            if (servers.Count > allowedServers)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts a license as installed only when License.enc beside the executable exists, is not
        /// empty, the certificate file loads, and the whole file verifies against that certificate
        /// as a signed CMS message. Any exception also gives false.
        /// </summary>
        public static bool HasLicenseInstalled()
        {
            try
            {
                string licenseFileName = Path.Combine(Application.StartupPath, "License.enc");

                bool exists = File.Exists(licenseFileName);
                if (!exists)
                {
                    return false;
                }

                byte[] signature = null;

                using (BinaryReader br = new BinaryReader(new FileStream(licenseFileName, FileMode.Open, FileAccess.Read)))
                {
                    signature = br.ReadBytes((int)br.BaseStream.Length);
                }

                if (signature == null || signature.Length == 0)
                {
                    return false;
                }

                // GetCertificateFromFile uses a relative file name, so the certificate is looked
                // up in the current working directory, not in the startup folder that holds
                // License.enc.
                X509Certificate2 certificate = GetCertificateFromFile();
                if (certificate == null)
                {
                    return false;
                }

                if (!Verify(signature, certificate))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same file, certificate and signature checks as HasLicenseInstalled, then reads
        /// the signed content as ASCII text of the form serial|count. An early failure returns -1
        /// with an empty serial.
        /// </summary>
        public static int GetNumberOfAllowedServers(out string serialNumber)
        {
            int res = -1;
            serialNumber = string.Empty;

            try
            {
                string licenseFileName = Path.Combine(Application.StartupPath, "License.enc");

                bool exists = File.Exists(licenseFileName);
                if (!exists)
                {
                    return res;
                }

                byte[] signature = null;

                using (BinaryReader br = new BinaryReader(new FileStream(licenseFileName, FileMode.Open, FileAccess.Read)))
                {
                    signature = br.ReadBytes((int)br.BaseStream.Length);
                }

                if (signature == null || signature.Length == 0)
                {
                    return res;
                }

                X509Certificate2 certificate = GetCertificateFromFile();
                if (certificate == null)
                {
                    return res;
                }

                if (!Verify(signature, certificate))
                {
                    return res;
                }

                byte[] encrypytedData = ExtractEnvelopedData(signature);

                // Convert the array of ASCII decimal encoding values to a Unicode string.
                string strSNNumServer = System.Text.Encoding.ASCII.GetString(encrypytedData);
                // Splits at the first bar. Content ABC|5 gives separator 3, serial ABC, and the
                // substring from index 4 of length 5-3-1=1, which is 5. Content with no bar makes
                // Substring throw, and the catch returns -1. If the text after the bar isn't a
                // number, the serial is already set when -1 comes back.
                int separator = strSNNumServer.IndexOf("|");

                serialNumber = strSNNumServer.Substring(0, separator);
                
                string strNumberOfServers = strSNNumServer.Substring(separator + 1, strSNNumServer.Length - separator - 1);

                return Convert.ToInt32(strNumberOfServers);
            }
            catch
            {
                return res;
            }
        }

        private static X509Certificate2 GetCertificateFromFile()
        {
            string fileName = "mibeDexServer.cer";            
            if (File.Exists(fileName))
            {
                return new X509Certificate2(fileName);
            }
            else
            {
                return null;
            }                        
        }

        /// <summary>
        /// This method verifies the signature of the license
        /// </summary>
        private static bool Verify(byte[] signature, X509Certificate2 certificate)
        {
            // Returns false only when CheckSignature rejects the signature; the true argument
            // checks the signature alone, without building or validating the certificate chain.
            // Decode sits outside the try, so malformed data throws, and both callers catch that.
            if (signature == null) throw new ArgumentNullException("signature");
            if (certificate == null) throw new ArgumentNullException("certificate");

            // Create a SignedCms object and decode the byte array into it.
            SignedCms signedCms = new SignedCms();
            signedCms.Decode(signature);

            try
            {
                // Check the signature.
                signedCms.CheckSignature(new X509Certificate2Collection(certificate), true);
                return true;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>
        /// This method extract the data if inside the signature
        /// </summary>
        private static byte[] ExtractEnvelopedData(byte[] signature)
        {
            // Returns the content embedded in the signed message, which the license caller parses
            // as serial and server count. A detached message carries no content and is rejected.
            if (signature == null) throw new ArgumentNullException("signature");

            // Create a SignedCms object and decode the byte array into it.
            SignedCms signedCms = new SignedCms();
            signedCms.Decode(signature);

            // Do not allow detached signatures.
            if (signedCms.Detached)
                throw new InvalidOperationException("Cannot extract enveloped content from a detached signature.");

            // Return the array of encapsulated encrypted data (in this case the number of servers).
            return (signedCms.ContentInfo.Content);
        }

        /// <summary>
        /// Runs only when the CallTrackerService setting is on. Builds a pipe-separated token of
        /// eight fields, encrypts it, and starts sending it with RegisterAsync.
        /// </summary>
        private static void UpdateTracker()
        {
            if (!Settings.Default.CallTrackerService)
                return;

            TrackerService.UpdaterWebService trackerService = new mibeDex.Profiler.UI.TrackerService.UpdaterWebService();
            
            string sn;
            GetNumberOfAllowedServers(out sn);
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            List<ISqlServerDto> servers = profilerFactory.GetServers();

                        
            string dataTokenFormat = @"{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}";

            int daysRemaining;
            // The fields, in order, are the fixed 800, an empty field, 0 when the evaluation has
            // expired and 1 otherwise, 1 when a license is installed and 0 otherwise, the license
            // serial (empty without a license), another empty field, the entry assembly's
            // four-part version, and the server count. For example, an unexpired copy with no
            // license and 3 servers gives 800||1|0||| followed by the version, then |3.
            string dataToken = string.Format(dataTokenFormat, "800", string.Empty, IsExpired(out daysRemaining) ? "0" : "1",
                                                                                 HasLicenseInstalled() ? "1" : "0",
                                                                                 sn, string.Empty,
                                                                                 Assembly.GetEntryAssembly().GetName().Version.ToString(4),
                                                                                 servers.Count);


            trackerService.RegisterAsync(EncryptTrackerHash(dataToken));            
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of the token with AES, using a 256-bit key and the key and IV
        /// decoded from the Base64 strings, and returns the cipher text as Base64. ISO10126 padding
        /// puts random bytes in the padding, so the final block differs between calls with the same
        /// token. Any exception returns null, which UpdateTracker passes on to RegisterAsync.
        /// </summary>
        private static string EncryptTrackerHash(string data)
        {            
            string initVecBase64 = @"TRACKER_IV_BASE64_PLACEHOLDER";
            string keyBase64 = @"TRACKER_KEY_BASE64_PLACEHOLDER";

            try
            {
                RijndaelManaged aes = new RijndaelManaged();
                aes.KeySize = 256;
                aes.Padding = PaddingMode.ISO10126;                               
                aes.IV = Convert.FromBase64String(initVecBase64);
                aes.Key = Convert.FromBase64String(keyBase64);

                ICryptoTransform encryptor;
                byte[] encryptedData;

                // Encrypt the data packet
                byte[] unencryptedData = Encoding.UTF8.GetBytes(data);
                encryptor = aes.CreateEncryptor();
                encryptedData = encryptor.TransformFinalBlock(unencryptedData, 0, unencryptedData.Length);

                return Convert.ToBase64String(encryptedData);
            }
            catch
            {
                return null;
            }            
        }
    }
}
