using System;

namespace mibeDex.Licensing
{
    /// <summary>
    /// The licence handed out by mibeDexLicenseProvider and read from licence files by the older
    /// activation dialog. LicKey is null for a trial or expired product that holds no licence.
    /// </summary>
    public class mibeDexLicense : System.ComponentModel.License
    {
        private LicenseBase licKey;
        private LicenseValidationStatus licenseStatus;

        /// <summary>
        /// A licence read from a licence file, not yet validated.
        /// </summary>
        public mibeDexLicense(DateTime dateIssued, string licenseNumber, byte[] thumbprint)
            : this(new LicenseBase(licenseNumber, dateIssued, thumbprint, false), LicenseValidationStatus.Failed)
        {
        }

        internal mibeDexLicense(LicenseBase licKey, LicenseValidationStatus licenseStatus)
        {
            this.licKey = licKey;
            this.licenseStatus = licenseStatus;
        }

        /// <summary>
        /// The licence, or null for a trial or expired product.
        /// </summary>
        public LicenseBase LicKey
        {
            get { return this.licKey; }
        }

        /// <summary>
        /// The state of the check.
        /// </summary>
        public LicenseValidationStatus LicenseStatus
        {
            get { return this.licenseStatus; }
        }

        /// <summary>
        /// The licence number; empty without a licence.
        /// </summary>
        public override string LicenseKey
        {
            get { return this.licKey == null ? string.Empty : this.licKey.LicenseNumber; }
        }

        /// <summary>
        /// Sets LicenseStatus from the key's own check.
        /// </summary>
        public void Validate()
        {
            this.licenseStatus = this.licKey == null ? LicenseValidationStatus.Failed : this.licKey.Validate();
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
