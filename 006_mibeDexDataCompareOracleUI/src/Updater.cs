using System;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;
using mibeDex.DataCompare.Core;
using mibeDex.Licensing;
using mibeDex.Licensing.Oracle;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Runs on a background worker and sends an encrypted record of product code, machine
    /// signature, licence indicators and versions to the update service.
    /// </summary>
    internal sealed class Updater
    {
        // This build's own vector and key (Base64).
        private const String VECTOR = "iV3DYWRViaGlw9lm8aBpTA==";
        private const String KEY = "mMmt6f1At5Mk4QYGTjkSPuBuzhdHbkJQsrkRKdxL3tE=";
        private const String PRODUCT_CODE = "700";

        private BackgroundWorker bgWorker;

        public Updater()
        {
        }

        /// <summary>
        /// Returns null rather than throwing when any step fails, including a key or IV that is not
        /// valid Base64 or has the wrong length for the algorithm.
        /// </summary>
        private Byte[] Encrypt(String data)
        {
            try
            {
                RijndaelManaged alg = new RijndaelManaged();
                alg.KeySize = 256;
                alg.Padding = PaddingMode.ISO10126;

                alg.IV = Convert.FromBase64String(VECTOR);
                alg.Key = Convert.FromBase64String(KEY);

                byte[] buffer = Encoding.UTF8.GetBytes(data);

                ICryptoTransform encryptor = alg.CreateEncryptor();
                byte[] encrypted = encryptor.TransformFinalBlock(buffer, 0, buffer.Length);

                return encrypted;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private String GetLicIndicators()
        {
            if(OracleLicenseStore.Instance == null)
            {
                return String.Empty;
            }

            LicenseBase lic = OracleLicenseStore.Instance.GetHighestRankedLicense();

            // Produces three pipe-separated fields: trial flag, licensed flag and licence number.
            // With no license store it returns an empty string, so the signature then has fewer
            // fields.
            return String.Format("{0}|{1}|{2}",
                OracleLicenseStore.Instance.InTrial() ? "1" : "0",
                OracleLicenseStore.Instance.IsProductLicensed(false) ? "1" : "0",
                lic == null ? String.Empty : lic.LicenseNumber);
        }

        private String GetVersions()
        {
            try
            {
                String s = Core.AssemblyInfo.Instance.Version;
                s += "|" + AssemblyInfo.Instance.Version;

                return s;
            }
            catch (Exception ex)
            {
                // Keeps the field count stable when version lookup fails: "|" still yields two
                // empty fields.
                return "|";
            }
        }

        private String GetSignature()
        {
            try
            {
                // Field order here is the record layout the service receives; changing it changes
                // what each position means.
                String unenc = String.Format("{0}|{1}|{2}|{3}", PRODUCT_CODE,
                    LicenseHelper.GetSignature(),
                    GetLicIndicators(),
                    GetVersions());
                Byte[] enc = Encrypt(unenc);
                // If Encrypt returned null, this throws and the catch below turns it into an empty
                // signature.
                return Convert.ToBase64String(enc);
            }
            catch (Exception ex)
            {

            }

            return String.Empty;
        }

        private void Validate()
        {
            try
            {
                String signature = GetSignature();

                // An empty signature means building or encrypting the record failed, so nothing is
                // sent.
                if (signature == String.Empty)
                {
                    return;
                }

                // Any failure creating the client or calling Register is swallowed, so
                // registration problems never reach the user.
                ProductUpdateService.UpdaterWebServiceSoapClient client = new ProductUpdateService.UpdaterWebServiceSoapClient();
                client.Register(signature);
            }
            catch (Exception ex)
            {

            }
        }

        private void StartThreading()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(Threading_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Threading_RunWorkerCompleted);
            bgWorker.RunWorkerAsync();
        }

        private void Threading_DoWork(Object sender, DoWorkEventArgs e)
        {
            Validate();
        }

        private void Threading_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Returns at once; registration finishes later on a thread-pool thread.
        /// </summary>
        public void Run()
        {
            StartThreading();
        }
    }
}
