using System;
using System.ComponentModel;

namespace mibeDex.Licensing
{
    /// <summary>
    /// The LicenseManager path of the older callers: the instance passed to LicenseManager.Validate
    /// is the product, and the licence comes back with its state (Valid, Trial or Expired) from the
    /// product's store.
    /// </summary>
    public class mibeDexLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The product's licence with its state: Valid, else Trial, else Expired.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            ProductBase product = instance as ProductBase;
            if (product == null)
            {
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance, "No product was given to validate the license of " + type.Name + ".");
                }
                return null;
            }

            LicenseStore store = LicenseStore.Open(product);
            if (store == null)
            {
                return new mibeDexLicense(null, LicenseValidationStatus.Expired);
            }
            if (store.IsProductLicensed(false))
            {
                return new mibeDexLicense(store.GetHighestRankedLicense(), LicenseValidationStatus.Valid);
            }
            if (store.InTrial())
            {
                return new mibeDexLicense(null, LicenseValidationStatus.Trial);
            }
            return new mibeDexLicense(null, LicenseValidationStatus.Expired);
        }
    }
}
