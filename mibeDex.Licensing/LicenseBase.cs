using System;

namespace mibeDex.Licensing
{
    /// <summary>
    /// A licence as it is stored: its number, the day it was issued and the thumbprint the vendor
    /// signed it with for this machine.
    /// </summary>
    public class LicenseBase
    {
        private string licenseNumber;
        private DateTime dateIssued;
        private byte[] thumbprint;
        private bool teaser;

        /// <summary>
        /// A licence of the number (trimmed), issue date and thumbprint.
        /// </summary>
        public LicenseBase(string licenseNumber, DateTime dateIssued, byte[] thumbprint, bool teaser)
        {
            this.licenseNumber = licenseNumber == null ? string.Empty : licenseNumber.Trim();
            this.dateIssued = dateIssued;
            this.thumbprint = thumbprint;
            this.teaser = teaser;
        }

        /// <summary>
        /// The licence number.
        /// </summary>
        public string LicenseNumber
        {
            get { return this.licenseNumber; }
        }

        /// <summary>
        /// The day the licence was issued.
        /// </summary>
        public DateTime DateIssued
        {
            get { return this.dateIssued; }
        }

        /// <summary>
        /// The vendor's signature of the number for this machine.
        /// </summary>
        public byte[] Thumbprint
        {
            get { return this.thumbprint; }
        }

        /// <summary>
        /// True for a teaser licence.
        /// </summary>
        public bool Teaser
        {
            get { return this.teaser; }
        }

        /// <summary>
        /// True for a subscription number.
        /// </summary>
        public bool IsSubscription
        {
            get { return LicenseHelper.IsSubscriptionLicense(this.licenseNumber); }
        }

        /// <summary>
        /// The platforms (bit i = major version 8 + i) the number names; 0 for a malformed number.
        /// </summary>
        public uint Platforms
        {
            get { return LicenseHelper.GetPlatformMask(this.licenseNumber); }
        }

        /// <summary>
        /// Valid only for a well-formed number whose thumbprint the vendor's key verifies for this
        /// machine; a subscription past its expiration is Expired.
        /// </summary>
        public LicenseValidationStatus Validate()
        {
            if (!LicenseHelper.ValidateLicenseFormat(this.licenseNumber))
            {
                return LicenseValidationStatus.Failed;
            }
            if (!LicenseHelper.VerifyThumbprint(this.licenseNumber, this.thumbprint))
            {
                return LicenseValidationStatus.Failed;
            }
            if (this.IsSubscription && LicenseHelper.GetSubscriptionExpiration(this.licenseNumber) < DateTime.Today)
            {
                return LicenseValidationStatus.Expired;
            }
            return LicenseValidationStatus.Valid;
        }
    }
}
