/*
 * Holds the feed parameter enums used by the feed page and the route manager. It also reads named
 * appSettings entries for the database, feed templates, licence data, error logging and the auth
 * cookie name. Each getter reads the configuration on every call and returns the raw string, which
 * is null when the key is absent, unless a default is coded.
 */
using System.Configuration;

using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.UI.Common
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    /// <summary>
    /// Unknown is 0, the enum's default value, so the parsers start from it and keep it when a word
    /// is not recognized.
    /// </summary>
    public enum FeedCategoryParamEnum
    {
        Unknown = 0,
        Database = 1,
        Job = 2
    }

    public enum FeedSubCategoryParamEnum
    {
        Unknown = 0,
        Size = 1,
        Query = 2,
        History = 3,
        Definition = 4
    }
        

    /// <summary>
    /// Stored as a byte; InTrial and Expired follow Licensed as 2 and 3.
    /// </summary>
    public enum LicenseIndicatorEnum : byte
    {
        Licensed = 1,
        InTrial,
        Expired
    }


    public static class ConfigHelper
    {
        #region Getter Methods


        /// <summary>
        /// There is no default here; an unset RssDatabase gives null to the caller.
        /// </summary>
        public static string GetDatabase()
        {
            return (ConfigurationManager.AppSettings["RssDatabase"]);
        }

        
        /// <summary>
        /// Error logging is on when the setting is missing or empty. Otherwise only "1", or a value
        /// that StringEquals matches with "true", turns it on, so "0" or "yes" turns it off.
        /// </summary>
        public static bool LogErrors()
        {
            string value = ConfigurationManager.AppSettings["LogError"];

            if (string.IsNullOrEmpty(value))
                return (true);

            return (value == "1" || Utils.StringEquals(value, "true"));
        }


        public static string GetDatabaseSizeDatabaseItem()
        {
            return (ConfigurationManager.AppSettings["DatabaseSizeFeedDatabaseItem"]);
        }


        public static string GetDatabaseSizeFileGroupItem()
        {
            return (ConfigurationManager.AppSettings["DatabaseSizeFeedFileGroupItem"]);
        }


        public static string GetDatabaseSizeDataFileItem()
        {
            return (ConfigurationManager.AppSettings["DatabaseSizeFeedDataFileItem"]);
        }


        public static string GetDatabaseSizeLogFileItem()
        {
            return (ConfigurationManager.AppSettings["DatabaseSizeFeedLogFileItem"]);
        }


        public static string GetDatabaseSizeSummaryFeed()
        {
            return (ConfigurationManager.AppSettings["DatabaseSizeSummaryFeed"]);
        }


        public static string GetJobLastExecutionSummaryFeed()
        {
            return (ConfigurationManager.AppSettings["JobLastExecutionSummaryFeed"]);
        }


        public static string GetJobHistorySummaryFeed()
        {
            return (ConfigurationManager.AppSettings["JobHistorySummaryFeed"]);
        }

        public static string GetJobHistoryFeed()
        {
            return (ConfigurationManager.AppSettings["JobHistoryFeed"]);
        }


        public static string GetJobDefinitionSummaryFeed()
        {
            // The key read here is spelled JobDefinitionSummeryFeed, so the configuration entry
            // must use that spelling.
            return (ConfigurationManager.AppSettings["JobDefinitionSummeryFeed"]);
        }


        public static string GetJobDefinitionFeed()
        {
            return (ConfigurationManager.AppSettings["JobDefinitionFeed"]);
        }


        /// <summary>
        /// The licence number and hash are returned as stored; nothing here checks them.
        /// </summary>
        public static string GetLicenseNumber()
        {
            return (ConfigurationManager.AppSettings["LicenseNumber"]);
        }
        
        
        public static string GetLicenseHash()
        {
            return (ConfigurationManager.AppSettings["LicenseHash"]);
        }


        /// <summary>
        /// Falls back to "mibedex.rss.token" when the setting is missing or empty.
        /// </summary>
        public static string GetAuthCookieName()
        {
            string value = ConfigurationManager.AppSettings["AuthCookie"];

            if (string.IsNullOrEmpty(value))
                return ("mibedex.rss.token");
            else
                return (value);
        }       

        #endregion
    }
}
