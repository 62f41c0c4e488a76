using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using mibeDex.Licensing;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Runs on a background worker and sends an encrypted record of product code, machine
    /// signature, licence indicators and versions to the update service. Each program derives from
    /// it with its product code, licence store, versions and update service client.
    /// </summary>
    public abstract class UpdaterBase
    {
        /// <summary>
        /// This build's own vector and key: the update service's are not part of the source.
        /// </summary>
        private const String VECTOR = "VJtq22b9AOnz/FRw9MyDVw==";
        private const String KEY = "+HqynGCqp2Vyjl8/rFpdtFuDogeyU6i6cYBWIMUzlWI=";

        private BackgroundWorker bgWorker;

        protected UpdaterBase()
        {
        }

        #region Product

        /// <summary>
        /// The first field of the record.
        /// </summary>
        protected abstract String ProductCode { get; }

        /// <summary>
        /// The program's licence store; null when none could be opened.
        /// </summary>
        protected abstract LicenseStore LicenseStore { get; }

        /// <summary>
        /// The engine's and the program's versions, in that order.
        /// </summary>
        protected abstract String CoreVersion { get; }

        protected abstract String UIVersion { get; }

        /// <summary>
        /// Sends the record with the program's update service client.
        /// </summary>
        protected abstract void Register(String signature);

        #endregion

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
            LicenseStore store = this.LicenseStore;
            if (store == null)
            {
                return String.Empty;
            }

            LicenseBase lic = store.GetHighestRankedLicense();

            // Produces three pipe-separated fields: trial flag, licensed flag and licence number.
            // With no license store it returns an empty string, so the signature then has fewer
            // fields.
            return String.Format("{0}|{1}|{2}",
                store.InTrial() ? "1" : "0",
                store.IsProductLicensed(false) ? "1" : "0",
                lic == null ? String.Empty : lic.LicenseNumber);
        }

        private String GetVersions()
        {
            try
            {
                String s = this.CoreVersion;
                s += "|" + this.UIVersion;

                return s;
            }
            catch (Exception)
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
                String unenc = String.Format("{0}|{1}|{2}|{3}", this.ProductCode,
                    LicenseHelper.GetSignature(),
                    this.GetLicIndicators(),
                    this.GetVersions());
                Byte[] enc = this.Encrypt(unenc);
                // If Encrypt returned null, this throws and the catch below turns it into an empty
                // signature.
                return Convert.ToBase64String(enc);
            }
            catch (Exception)
            {
            }

            return String.Empty;
        }

        private void Validate()
        {
            try
            {
                String signature = this.GetSignature();

                // An empty signature means building or encrypting the record failed, so nothing is
                // sent.
                if (signature == String.Empty)
                {
                    return;
                }

                // Any failure creating the client or calling Register is swallowed, so
                // registration problems never reach the user.
                this.Register(signature);
            }
            catch (Exception)
            {
            }
        }

        private void Threading_DoWork(Object sender, DoWorkEventArgs e)
        {
            this.Validate();
        }

        /// <summary>
        /// Returns at once; registration finishes later on a thread-pool thread.
        /// </summary>
        public void Run()
        {
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.DoWork += new DoWorkEventHandler(this.Threading_DoWork);
            this.bgWorker.RunWorkerAsync();
        }
    }
}
