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

    /// <summary>
    /// Names the licence an event is about.
    /// </summary>
    public class LicenseEventArgs : EventArgs
    {
        private string licenseNumber;

        /// <summary>
        /// Arguments of the licence number.
        /// </summary>
        public LicenseEventArgs(string licenseNumber)
        {
            this.licenseNumber = licenseNumber;
        }

        /// <summary>
        /// The licence number.
        /// </summary>
        public string LicenseNumber
        {
            get { return this.licenseNumber; }
        }
    }
}
