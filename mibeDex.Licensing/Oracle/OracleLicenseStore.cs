using System;

namespace mibeDex.Licensing.Oracle
{
    /// <summary>
    /// The store of an Oracle product, in the product's own sub-folder.
    /// </summary>
    public class OracleLicenseStore : LicenseStore
    {
        private static OracleLicenseStore instance;

        private OracleLicenseStore(ProductBase product)
            : base(product, product.DefaultSubFolder)
        {
        }

        /// <summary>
        /// Null when the store could not be created or read.
        /// </summary>
        public static OracleLicenseStore Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Opens the product's store; a store that cannot be created or read leaves Instance null.
        /// </summary>
        public static void CreateInstance(ProductBase product)
        {
            try
            {
                instance = new OracleLicenseStore(product);
            }
            catch (Exception)
            {
                instance = null;
            }
        }
    }
}
