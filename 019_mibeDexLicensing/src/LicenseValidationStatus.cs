using System;

namespace mibeDex.Licensing
{
    /// <summary>
    /// The state a licence check ends in. ValidLicense is the older name of Valid.
    /// </summary>
    public enum LicenseValidationStatus
    {
        Failed = 0,
        Valid = 1,
        ValidLicense = Valid,
        Trial = 2,
        Expired = 3
    }

    public class LicenseEventArgs : EventArgs
    {
        private string licenseNumber;

        public LicenseEventArgs(string licenseNumber)
        {
            this.licenseNumber = licenseNumber;
        }

        public string LicenseNumber
        {
            get { return this.licenseNumber; }
        }
    }
}
