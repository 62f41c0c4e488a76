using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace mibeDex.Licensing
{
    /// <summary>
    /// Licence numbers, the machine signature, licence files and request files.
    /// A licence number reads PPP-TMMMM-NNNNN-NNNNN: PPP the product code, T the kind (P perpetual,
    /// U perpetual upgrade, S subscription, R subscription upgrade), MMMM the hexadecimal mask of the
    /// platforms it covers (bit i = major version 8 + i), then the serial. A subscription number ends
    /// with its expiration date, yyyyMMdd, instead of the second serial group.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// The vendor's public key (RSA, XML form) that verifies the thumbprints issued with each
        /// licence. It is not part of this source: until it is supplied, no licence verifies.
        /// </summary>
        private const string VENDOR_PUBLIC_KEY = "<VENDOR_PUBLIC_KEY>";

        private static readonly Regex PerpetualFormat = new Regex(@"^(\d{3})-([PU])([0-9A-F]{4})-(\d{5})-(\d{5})$", RegexOptions.IgnoreCase);
        private static readonly Regex SubscriptionFormat = new Regex(@"^(\d{3})-([SR])([0-9A-F]{4})-(\d{5})-(\d{8})$", RegexOptions.IgnoreCase);
        private static readonly Regex SubscriptionKind = new Regex(@"^\s*\d{3}-[SR]", RegexOptions.IgnoreCase);

        #region Licence numbers

        /// <summary>
        /// True for a well-formed perpetual number.
        /// </summary>
        public static bool IsLicenseFormatValid(string licenseNumber)
        {
            return licenseNumber != null && PerpetualFormat.IsMatch(licenseNumber.Trim());
        }

        /// <summary>
        /// True for a number of either kind, perpetual or subscription.
        /// </summary>
        public static bool ValidateLicenseFormat(string licenseNumber)
        {
            return IsLicenseFormatValid(licenseNumber) || IsSubscriptionLicenseFormatValid(licenseNumber);
        }

        /// <summary>
        /// Only the kind is read, so a subscription number with a bad date is still a subscription
        /// number, and its format check fails.
        /// </summary>
        public static bool IsSubscriptionLicense(string licenseNumber)
        {
            return licenseNumber != null && SubscriptionKind.IsMatch(licenseNumber);
        }

        /// <summary>
        /// True for a well-formed subscription number with a real expiration date.
        /// </summary>
        public static bool IsSubscriptionLicenseFormatValid(string licenseNumber)
        {
            if (licenseNumber == null)
            {
                return false;
            }
            Match m = SubscriptionFormat.Match(licenseNumber.Trim());
            DateTime expiration;
            return m.Success && DateTime.TryParseExact(m.Groups[5].Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiration);
        }

        /// <summary>
        /// True for a perpetual upgrade number.
        /// </summary>
        public static bool IsUpgradeLicense(string licenseNumber)
        {
            return GetKind(licenseNumber) == 'U';
        }

        /// <summary>
        /// True for a subscription upgrade number.
        /// </summary>
        public static bool IsUpgradeSubscriptionLicense(string licenseNumber)
        {
            return GetKind(licenseNumber) == 'R';
        }

        /// <summary>
        /// Two numbers are of one class when they are for the same product and of the same kind
        /// (perpetual or subscription), so the newer replaces the older.
        /// </summary>
        public static bool IsLicenseClassEqual(string licenseNumber1, string licenseNumber2)
        {
            if (!ValidateLicenseFormat(licenseNumber1) || !ValidateLicenseFormat(licenseNumber2))
            {
                return false;
            }
            return GetProductCode(licenseNumber1) == GetProductCode(licenseNumber2)
                && IsSubscriptionLicense(licenseNumber1) == IsSubscriptionLicense(licenseNumber2);
        }

        internal static string GetProductCode(string licenseNumber)
        {
            return ValidateLicenseFormat(licenseNumber) ? licenseNumber.Trim().Substring(0, 3) : null;
        }

        internal static uint GetPlatformMask(string licenseNumber)
        {
            if (!ValidateLicenseFormat(licenseNumber))
            {
                return 0;
            }
            return uint.Parse(licenseNumber.Trim().Substring(5, 4), NumberStyles.HexNumber);
        }

        internal static DateTime GetSubscriptionExpiration(string licenseNumber)
        {
            if (!IsSubscriptionLicenseFormatValid(licenseNumber))
            {
                return DateTime.MinValue;
            }
            return DateTime.ParseExact(SubscriptionFormat.Match(licenseNumber.Trim()).Groups[5].Value, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        private static char GetKind(string licenseNumber)
        {
            return ValidateLicenseFormat(licenseNumber) ? char.ToUpperInvariant(licenseNumber.Trim()[4]) : '\0';
        }

        /// <summary>
        /// The vendor signs "number|machine signature" with its private key; the signature is the
        /// thumbprint. Anything that does not verify with the vendor's public key is refused.
        /// </summary>
        internal static bool VerifyThumbprint(string licenseNumber, byte[] thumbprint)
        {
            if (thumbprint == null || thumbprint.Length == 0)
            {
                return false;
            }
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(VENDOR_PUBLIC_KEY);
                    byte[] data = Encoding.UTF8.GetBytes(licenseNumber.Trim().ToUpperInvariant() + "|" + GetSignature());
                    return rsa.VerifyData(data, new SHA256CryptoServiceProvider(), thumbprint);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Machine signature

        /// <summary>
        /// What identifies this machine, as "name: value" lines.
        /// </summary>
        public static string GetCollectedKeys()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> key in CollectKeys())
            {
                sb.AppendFormat("{0}: {1}{2}", key.Key, key.Value, Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The SHA-256 of the collected keys, in hexadecimal.
        /// </summary>
        public static string GetSignature()
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(GetCollectedKeys()));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        private static List<KeyValuePair<string, string>> CollectKeys()
        {
            List<KeyValuePair<string, string>> keys = new List<KeyValuePair<string, string>>();
            keys.Add(new KeyValuePair<string, string>("Machine name", Environment.MachineName));
            keys.Add(new KeyValuePair<string, string>("Operating system", Environment.OSVersion.Platform.ToString()));
            keys.Add(new KeyValuePair<string, string>("Processors", Environment.ProcessorCount.ToString(CultureInfo.InvariantCulture)));
            List<string> addresses = new List<string>();
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    string address = adapter.GetPhysicalAddress().ToString();
                    if (address.Length > 0 && !addresses.Contains(address))
                    {
                        addresses.Add(address);
                    }
                }
            }
            catch (Exception)
            {
                // No adapter list on this system: the other keys still identify it.
            }
            addresses.Sort(StringComparer.Ordinal);
            keys.Add(new KeyValuePair<string, string>("Network adapters", string.Join(", ", addresses.ToArray())));
            return keys;
        }

        #endregion

        #region Licence files

        /// <summary>
        /// The licences held by the open store, or null when none is open.
        /// </summary>
        public static mibeDexLicense[] ReadLicenses(bool validate)
        {
            LicenseStore store = LicenseStore.Current;
            if (store == null)
            {
                return null;
            }
            return ToLicenses(store.Licenses, validate);
        }

        /// <summary>
        /// The licences in a licence file, or null when it cannot be read.
        /// </summary>
        public static mibeDexLicense[] ReadLicenses(string fileName, bool validate)
        {
            try
            {
                return ToLicenses(ReadLicenseFile(fileName), validate);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a licence to the open store and saves it; the store refuses one that does not
        /// validate.
        /// </summary>
        public static void SaveLicense(mibeDexLicense license)
        {
            LicenseStore store = LicenseStore.Current;
            if (store == null)
            {
                throw new InvalidOperationException("No license store is open.");
            }
            LicenseBase key = license.LicKey;
            if (!store.RegisterLicense(key.LicenseNumber, key.DateIssued, key.Thumbprint, key.Teaser))
            {
                throw new InvalidOperationException(string.Format("The license {0} is not valid on this machine.", key.LicenseNumber));
            }
            store.Save();
        }

        /// <summary>
        /// A licence file: &lt;Licenses&gt; holding &lt;License number="" issued="" thumbprint=""/&gt;
        /// elements, the thumbprint in Base64. The store keeps its licences in the same form.
        /// </summary>
        internal static List<LicenseBase> ReadLicenseFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            return ReadLicenseElements(doc.DocumentElement);
        }

        internal static List<LicenseBase> ReadLicenseElements(XmlElement parent)
        {
            List<LicenseBase> result = new List<LicenseBase>();
            foreach (XmlElement e in parent.SelectNodes("License"))
            {
                result.Add(new LicenseBase(e.GetAttribute("number"),
                    XmlConvert.ToDateTime(e.GetAttribute("issued"), XmlDateTimeSerializationMode.RoundtripKind),
                    Convert.FromBase64String(e.GetAttribute("thumbprint")),
                    e.GetAttribute("teaser") == "true"));
            }
            return result;
        }

        internal static void WriteLicenseElement(XmlElement parent, LicenseBase license)
        {
            XmlElement e = parent.OwnerDocument.CreateElement("License");
            e.SetAttribute("number", license.LicenseNumber);
            e.SetAttribute("issued", XmlConvert.ToString(license.DateIssued, XmlDateTimeSerializationMode.RoundtripKind));
            e.SetAttribute("thumbprint", Convert.ToBase64String(license.Thumbprint ?? new byte[0]));
            if (license.Teaser)
            {
                e.SetAttribute("teaser", "true");
            }
            parent.AppendChild(e);
        }

        private static mibeDexLicense[] ToLicenses(List<LicenseBase> keys, bool validate)
        {
            mibeDexLicense[] result = new mibeDexLicense[keys.Count];
            for (int i = 0; i < keys.Count; i++)
            {
                result[i] = new mibeDexLicense(keys[i], LicenseValidationStatus.Failed);
                if (validate)
                {
                    result[i].Validate();
                }
            }
            return result;
        }

        #endregion

        #region Request files

        /// <summary>
        /// The request a user sends the vendor to activate offline: the numbers, this machine's
        /// signature and collected keys. Null for a malformed new licence number.
        /// </summary>
        public static byte[] PrepareLicenseData(string newLicense, string previousLicense)
        {
            return PrepareLicenseData(newLicense, previousLicense, null, null);
        }

        /// <summary>
        /// Writes the data to the file; false when it cannot be written.
        /// </summary>
        public static bool SaveLicenseData(byte[] licenseData, string fileName)
        {
            try
            {
                File.WriteAllBytes(fileName, licenseData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the licence request of the numbers and versions to the file; false when the new number is malformed or the file cannot be written.
        /// </summary>
        public static bool GenerateRequestFile(string newLicense, string previousLicense, string fileName, string coreVersion, string uiVersion)
        {
            byte[] data = PrepareLicenseData(newLicense, previousLicense, coreVersion, uiVersion);
            return data != null && SaveLicenseData(data, fileName);
        }

        private static byte[] PrepareLicenseData(string newLicense, string previousLicense, string coreVersion, string uiVersion)
        {
            if (!ValidateLicenseFormat(newLicense))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("LicenseRequest");
            doc.AppendChild(root);
            AddElement(root, "NewLicense", newLicense.Trim());
            AddElement(root, "PreviousLicense", previousLicense == null ? string.Empty : previousLicense.Trim());
            AddElement(root, "Signature", GetSignature());
            if (coreVersion != null)
            {
                AddElement(root, "CoreVersion", coreVersion);
            }
            if (uiVersion != null)
            {
                AddElement(root, "UIVersion", uiVersion);
            }
            XmlElement keys = AddElement(root, "Keys", null);
            foreach (KeyValuePair<string, string> key in CollectKeys())
            {
                AddElement(keys, "Key", key.Value).SetAttribute("name", key.Key);
            }
            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }

        private static XmlElement AddElement(XmlElement parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            if (text != null)
            {
                e.InnerText = text;
            }
            parent.AppendChild(e);
            return e;
        }

        #endregion
    }
}
