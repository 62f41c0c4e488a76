using System;
using System.Collections.Generic;

namespace mibeDex.Licensing.SqlServer
{
    /// <summary>
    /// The store of a SQL Server product. Its platforms are SQL Server major versions, as
    /// TargetPlatform takes them (8 = SQL Server 2000, 9 = 2005, ...).
    /// </summary>
    public class SqlLicenseStore : LicenseStore
    {
        /// <summary>
        /// The names of the major versions from 8 on.
        /// </summary>
        private static readonly string[] PlatformNames = new string[] {
            "2000", "2005", "2008", "2012", "2014", "2016", "2017", "2019", "2022" };

        private static SqlLicenseStore instance;

        private SqlLicenseStore(ProductBase product, string subFolder)
            : base(product, subFolder)
        {
        }

        /// <summary>
        /// Null when the store could not be created or read.
        /// </summary>
        public static SqlLicenseStore Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Opens the product's store; a store that cannot be created or read leaves Instance null,
        /// which the programs read as expired.
        /// </summary>
        public static void CreateInstance(ProductBase product, string subFolder)
        {
            try
            {
                instance = new SqlLicenseStore(product, subFolder);
            }
            catch (Exception)
            {
                instance = null;
            }
        }

        /// <summary>
        /// The platforms the valid licences cover, in order: format 1 gives the versions alone
        /// ("2005, 2008"), any other the full names ("SQL Server 2005, SQL Server 2008").
        /// </summary>
        public string GetLicensedPlatforms(uint format)
        {
            uint mask = 0;
            foreach (LicenseBase license in this.GetValidLicenses())
            {
                mask |= license.Platforms;
            }
            List<string> names = new List<string>();
            for (int i = 0; i < 16; i++)
            {
                if ((mask & (1u << i)) == 0)
                {
                    continue;
                }
                string name = i < PlatformNames.Length ? PlatformNames[i] : "version " + (i + 8);
                names.Add(format == 1u ? name : "SQL Server " + name);
            }
            return string.Join(", ", names.ToArray());
        }

        /// <summary>
        /// True when a valid licence is a subscription.
        /// </summary>
        public bool ContainsSqlSubscriptionLicense()
        {
            foreach (LicenseBase license in this.GetValidLicenses())
            {
                if (license.IsSubscription)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The latest expiration of the valid subscriptions; DateTime.MinValue when there is none.
        /// </summary>
        public DateTime GetSqlSubscriptionExpiration()
        {
            DateTime result = DateTime.MinValue;
            foreach (LicenseBase license in this.GetValidLicenses())
            {
                DateTime expiration = LicenseHelper.GetSubscriptionExpiration(license.LicenseNumber);
                if (license.IsSubscription && expiration > result)
                {
                    result = expiration;
                }
            }
            return result;
        }
    }
}
