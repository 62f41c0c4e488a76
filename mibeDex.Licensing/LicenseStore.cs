using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace mibeDex.Licensing
{
    /// <summary>
    /// One product's licences and trial on this machine, kept in a file under the user's
    /// application data folder (the sub-folder the caller names, else the product's; a rooted
    /// sub-folder is used as it is). The trial starts when the store is first created and ends TrialDays later.
    /// </summary>
    public abstract class LicenseStore
    {
        private const string STORE_FILE = "licenses.{0}.xml";

        private static LicenseStore current;

        private ProductBase product;
        private string fileName;
        private DateTime trialStart;
        private List<LicenseBase> licenses = new List<LicenseBase>();
        private uint targetPlatform;
        private Exception exception;

        /// <summary>
        /// Raised when a licence was registered.
        /// </summary>
        public event EventHandler<LicenseEventArgs> LicenseAdded;

        /// <summary>
        /// Opens the product's store, or creates it (and so starts the trial) on first use.
        /// </summary>
        protected LicenseStore(ProductBase product, string subFolder)
        {
            this.product = product;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                (string.IsNullOrEmpty(subFolder) ? product.DefaultSubFolder : subFolder).Replace('\\', Path.DirectorySeparatorChar));
            this.fileName = Path.Combine(folder, string.Format(STORE_FILE, product.Code));

            if (File.Exists(this.fileName))
            {
                this.Load();
            }
            else
            {
                // First use on this machine: the trial starts now.
                Directory.CreateDirectory(folder);
                this.trialStart = DateTime.UtcNow;
                this.Save();
            }
            current = this;
        }

        /// <summary>
        /// The store opened last in this process; the older licence calls work on it.
        /// </summary>
        internal static LicenseStore Current
        {
            get { return current; }
        }

        /// <summary>
        /// The open store when it is the product's, else the product's own store in its default
        /// sub-folder; null when that cannot be opened.
        /// </summary>
        internal static LicenseStore Open(ProductBase product)
        {
            if (current != null && current.product.Code == product.Code)
            {
                return current;
            }
            try
            {
                return new GenericLicenseStore(product);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The platform (major version) IsProductLicensed(true) checks the licences against.
        /// </summary>
        public uint TargetPlatform
        {
            get { return this.targetPlatform; }
            set { this.targetPlatform = value; }
        }

        /// <summary>
        /// Why the last RegisterLicensesFromFile could not read its file; null otherwise.
        /// </summary>
        public Exception Exception
        {
            get { return this.exception; }
        }

        internal List<LicenseBase> Licenses
        {
            get { return this.licenses; }
        }

        #region Trial

        /// <summary>
        /// Whole days left, counting a started day; 0 once the trial has ended, or when the clock
        /// reads before the trial's start.
        /// </summary>
        public int GetTrialRemainingDays()
        {
            DateTime now = DateTime.UtcNow;
            if (now < this.trialStart)
            {
                return 0;
            }
            double left = (this.trialStart.AddDays(this.product.TrialDays) - now).TotalDays;
            return left <= 0 ? 0 : (int)Math.Ceiling(left);
        }

        /// <summary>
        /// True while trial days remain.
        /// </summary>
        public bool InTrial()
        {
            return this.GetTrialRemainingDays() > 0;
        }

        #endregion

        #region Licences

        /// <summary>
        /// True when a licence for this product validates (and, with checkPlatform, covers
        /// TargetPlatform). With checkPlatform, a running trial covers every platform.
        /// </summary>
        public bool IsProductLicensed(bool checkPlatform)
        {
            foreach (LicenseBase license in this.GetValidLicenses())
            {
                if (!checkPlatform || CoversPlatform(license.Platforms, this.targetPlatform))
                {
                    return true;
                }
            }
            return checkPlatform && this.InTrial();
        }

        /// <summary>
        /// Valid licences for this product rank first, then those covering more platforms, then the newest; null
        /// when the store holds none.
        /// </summary>
        public LicenseBase GetHighestRankedLicense()
        {
            LicenseBase best = null;
            int bestRank = -1;
            foreach (LicenseBase license in this.licenses)
            {
                int rank = (this.IsProductCovered(license.LicenseNumber) && license.Validate() == LicenseValidationStatus.Valid ? 1000 : 0) + CountPlatforms(license.Platforms);
                if (rank > bestRank || (rank == bestRank && license.DateIssued > best.DateIssued))
                {
                    best = license;
                    bestRank = rank;
                }
            }
            return best;
        }

        /// <summary>
        /// True when the store holds the number.
        /// </summary>
        public bool ContainsLicense(string licenseNumber)
        {
            return this.Find(licenseNumber) != null;
        }

        /// <summary>
        /// True when the number is for this store's product.
        /// </summary>
        public bool IsProductCovered(string licenseNumber)
        {
            return LicenseHelper.GetProductCode(licenseNumber) == this.product.Code;
        }

        /// <summary>
        /// True for a subscription number.
        /// </summary>
        public bool IsSubscriptionLicense(string licenseNumber)
        {
            return LicenseHelper.IsSubscriptionLicense(licenseNumber);
        }

        /// <summary>
        /// True for a well-formed subscription number.
        /// </summary>
        public bool IsSubscriptionLicenseFormatValid(string licenseNumber)
        {
            return LicenseHelper.IsSubscriptionLicenseFormatValid(licenseNumber);
        }

        /// <summary>
        /// True for a perpetual upgrade number.
        /// </summary>
        public bool IsUpgradeLicense(string licenseNumber)
        {
            return LicenseHelper.IsUpgradeLicense(licenseNumber);
        }

        /// <summary>
        /// True for a subscription upgrade number.
        /// </summary>
        public bool IsUpgradeSubscriptionLicense(string licenseNumber)
        {
            return LicenseHelper.IsUpgradeSubscriptionLicense(licenseNumber);
        }

        /// <summary>
        /// Adds a licence that validates on this machine (replacing one with the same number) and
        /// raises LicenseAdded; anything else is refused. Save writes the store.
        /// </summary>
        public bool RegisterLicense(string licenseNumber, DateTime dateIssued, byte[] hash, bool teaser)
        {
            LicenseBase license = new LicenseBase(licenseNumber, dateIssued, hash, teaser);
            if (license.Validate() != LicenseValidationStatus.Valid)
            {
                return false;
            }

            LicenseBase old = this.Find(licenseNumber);
            if (old != null)
            {
                this.licenses.Remove(old);
            }
            this.licenses.Add(license);
            if (this.LicenseAdded != null)
            {
                this.LicenseAdded(this, new LicenseEventArgs(license.LicenseNumber));
            }
            return true;
        }

        /// <summary>
        /// The form kept in configuration: the thumbprint in Base64.
        /// </summary>
        public bool RegisterLicense(string licenseNumber, string hash)
        {
            byte[] thumbprint;
            try
            {
                thumbprint = Convert.FromBase64String(hash);
            }
            catch (FormatException)
            {
                return false;
            }
            return this.RegisterLicense(licenseNumber, DateTime.Now, thumbprint, false);
        }

        /// <summary>
        /// Registers the licences of a licence file; true when at least one was added. A file that
        /// cannot be read leaves its error in Exception.
        /// </summary>
        public bool RegisterLicensesFromFile(string fileName, bool save)
        {
            this.exception = null;
            bool added = false;
            try
            {
                foreach (LicenseBase license in LicenseHelper.ReadLicenseFile(fileName))
                {
                    if (this.RegisterLicense(license.LicenseNumber, license.DateIssued, license.Thumbprint, license.Teaser))
                    {
                        added = true;
                    }
                }
                if (added && save)
                {
                    this.Save();
                }
            }
            catch (Exception ex)
            {
                this.exception = ex;
                return false;
            }
            return added;
        }

        /// <summary>
        /// Writes the trial start and the licences to the store's file.
        /// </summary>
        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("LicenseStore");
            root.SetAttribute("product", this.product.Code);
            doc.AppendChild(root);
            XmlElement trial = doc.CreateElement("Trial");
            trial.SetAttribute("start", XmlConvert.ToString(this.trialStart, XmlDateTimeSerializationMode.Utc));
            root.AppendChild(trial);
            foreach (LicenseBase license in this.licenses)
            {
                LicenseHelper.WriteLicenseElement(root, license);
            }
            doc.Save(this.fileName);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The licences for this product that validate.
        /// </summary>
        protected List<LicenseBase> GetValidLicenses()
        {
            List<LicenseBase> result = new List<LicenseBase>();
            foreach (LicenseBase license in this.licenses)
            {
                if (this.IsProductCovered(license.LicenseNumber) && license.Validate() == LicenseValidationStatus.Valid)
                {
                    result.Add(license);
                }
            }
            return result;
        }

        private static bool CoversPlatform(uint mask, uint platform)
        {
            return platform >= 8 && platform < 24 && (mask & (1u << (int)(platform - 8))) != 0;
        }

        private static int CountPlatforms(uint mask)
        {
            int count = 0;
            for (; mask != 0; mask >>= 1)
            {
                count += (int)(mask & 1);
            }
            return count;
        }

        private LicenseBase Find(string licenseNumber)
        {
            if (licenseNumber == null)
            {
                return null;
            }
            foreach (LicenseBase license in this.licenses)
            {
                if (string.Equals(license.LicenseNumber, licenseNumber.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return license;
                }
            }
            return null;
        }

        private void Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(this.fileName);
            XmlElement trial = (XmlElement)doc.DocumentElement.SelectSingleNode("Trial");
            this.trialStart = XmlConvert.ToDateTime(trial.GetAttribute("start"), XmlDateTimeSerializationMode.Utc);
            this.licenses = LicenseHelper.ReadLicenseElements(doc.DocumentElement);
        }

        #endregion

        /// <summary>
        /// The store mibeDexLicenseProvider opens for a product no program opened.
        /// </summary>
        private sealed class GenericLicenseStore : LicenseStore
        {
            public GenericLicenseStore(ProductBase product)
                : base(product, product.DefaultSubFolder)
            {
            }
        }
    }
}
