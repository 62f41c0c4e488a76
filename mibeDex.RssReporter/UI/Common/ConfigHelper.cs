/*
 * Reads application settings from the appSettings section by fixed key names. These cover the
 * database, the error-logging flag, the feed item and summary feed names, the license number and
 * hash, and the auth cookie name. Most getters return the raw value, which is null when the key is
 * absent. Only LogErrors and GetAuthCookieName apply defaults.
 */
using System;
using System.Configuration;

namespace mibeDex.RssReporter.UI.Common
{
    public static class ConfigHelper
    {
        public static String GetDatabase()
        {
            return ConfigurationManager.AppSettings["RssDatabase"];
        }

        public static Boolean LogErrors()
        {
            String flag = ConfigurationManager.AppSettings["LogError"];

            // A missing or empty LogError setting turns logging on.
            if (String.IsNullOrEmpty(flag))
            {
                return true;
            }
            else
            {
                // "1" turns logging on. Any other value counts as on only if
                // Core.Utils.StringEquals matches it to "true".
                return flag == "1" || Core.Utils.StringEquals(flag, "true");
            }
        }

        public static String GetDatabaseSizeDatabaseItem()
        {
            return ConfigurationManager.AppSettings["DatabaseSizeFeedDatabaseItem"];
        }
        public static String GetDatabaseSizeFileGroupItem()
        {
            return ConfigurationManager.AppSettings["DatabaseSizeFeedFileGroupItem"];
        }
        public static String GetDatabaseSizeDataFileItem()
        {
            return ConfigurationManager.AppSettings["DatabaseSizeFeedDataFileItem"];
        }
        public static String GetDatabaseSizeLogFileItem()
        {
            return ConfigurationManager.AppSettings["DatabaseSizeFeedLogFileItem"];
        }

        public static String GetDatabaseSizeSummaryFeed()
        {
            return ConfigurationManager.AppSettings["DatabaseSizeSummaryFeed"];
        }
        public static String GetJobLastExecutionSummaryFeed()
        {
            return ConfigurationManager.AppSettings["JobLastExecutionSummaryFeed"];
        }
        public static String GetJobHistorySummaryFeed()
        {
            return ConfigurationManager.AppSettings["JobHistorySummaryFeed"];
        }
        public static String GetJobHistoryFeed()
        {
            return ConfigurationManager.AppSettings["JobHistoryFeed"];
        }
        public static String GetJobDefinitionSummaryFeed()
        {
            return ConfigurationManager.AppSettings["JobDefinitionSummeryFeed"];
        }
        public static String GetJobDefinitionFeed()
        {
            return ConfigurationManager.AppSettings["JobDefinitionFeed"];
        }

        public static String GetLicenseNumber()
        {
            return ConfigurationManager.AppSettings["LicenseNumber"];
        }
        public static String GetLicenseHash()
        {
            return ConfigurationManager.AppSettings["LicenseHash"];
        }

        public static String GetAuthCookieName()
        {
            String name = ConfigurationManager.AppSettings["AuthCookie"];
            // An unset or empty AuthCookie key falls back to a built-in name, so the cookie name
            // returned here is never null or empty.
            if (String.IsNullOrEmpty(name))
            {
                return "mibedex.rss.token";
            }
            return name;
        }
    }
}
