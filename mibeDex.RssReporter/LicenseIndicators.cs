/*
 * Holds one license's number, state, description, expiry text and covered SQL Server list as plain
 * public fields.
 */
using System.Web.UI;

namespace mibeDex.RssReporter
{
    public class LicenseIndicators
    {
        public string LicenseNumber;
        public UI.Common.LicenseIndicatorEnum LicenseIndicator;
        public string LicenseDescription;
        public string Expiration;
        public string CoveredSqlServers;
        public LicenseIndicators()
        {
            LicenseNumber = string.Empty;
            // A new instance starts as Expired with empty strings, so an instance that is never
            // filled in never reports Licensed.
            LicenseIndicator = UI.Common.LicenseIndicatorEnum.Expired;
            LicenseDescription = string.Empty;
            Expiration = string.Empty;
            CoveredSqlServers = string.Empty;
        }
    }
}
