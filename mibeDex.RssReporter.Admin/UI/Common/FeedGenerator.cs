/*
 * Builds the feed objects for a monitored SQL Server: database size, a stored per-database query,
 * and several job feeds. Each public Create method takes the same path: find the stored feed
 * record or server by guid, load the owner's profile (or a default one), copy its options into the
 * shared PublicSettings through SetApiGlobalSettings, open a SqlServer from the stored record,
 * then build, configure and return the feed. The database size summary, job last-execution summary
 * and job definition summary feeds collect their data only when the stored feed is not disabled;
 * the single-job feeds need exactly one matching job. Missing records and exceptions return null,
 * logged when ConfigHelper.LogErrors() is on, and the out flag suspended reports whether the
 * stored feed is disabled.
 */
using System;
using System.Collections.Generic;

using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.UI.Common
{
    /// <summary>
    /// Feed Generator
    /// </summary>
    public sealed class FeedGenerator
    {
        /// <summary>
        /// Singleton, thread-safe
        /// </summary>
        public static FeedGenerator Instance = new FeedGenerator();       

        /// <summary>
        /// Sets the global settings for the custom objects.
        /// </summary>
        private void SetApiGlobalSettings(UserProfileStorage profile)
        {
            // PublicSettings is one shared instance, so each call overwrites the values left by
            // the previous request with this owner's generator, image and history options. That is
            // why every Create method calls this before it builds its feed. The feed reads them
            // when it is written, so the feed page holds a lock on PublicSettings.Instance from the
            // Create call until the feed is written.
            PublicSettings.Instance.FeedGenerator = profile.FeedGenerator;
            // The generator name and URL are copied as they are, so an empty value in the profile
            // also replaces the previous owner's value.
            PublicSettings.Instance.FeedGeneratorUrl = profile.FeedGeneratorUrl;

            // A profile without an image clears the image, so no image of an earlier call's owner
            // stays behind.
            if (profile.FeedImage != string.Empty)
            {
                // The image object pairs the image with the generator name and the image link from
                // the same profile.
                PublicSettings.Instance.FeedImage = new FeedImage(profile.FeedImage, profile.FeedGenerator, profile.FeedImageUrl);
            }
            else
            {
                PublicSettings.Instance.FeedImage = null;
            }

            // These flags are global as well, so they stay in effect for every feed built after
            // this call until the next Create method sets them again.
            PublicSettings.Instance.IncludeJobsWithoutHistory = profile.IncludeJobWithoutHistory;
            PublicSettings.Instance.IncludeStepsWithoutHistory = profile.IncludeJobWithoutHistory;
        }

        /// <summary>
        /// Parses the given fieldLabel string technically suitable for insert into database 
        /// and creates dictionary object for easier runtime processing.
        /// </summary>
        /// <param name="fieldLabels">Field's label string suitable for insert into the database feed's field</param>
        /// <returns>The dictionary with the labels keyed by field name</returns>
        private Dictionary<string, string> GetFieldLabels(string fieldLabels) 
        {
            // Turns a stored "name=label,name=label" string into a lookup. A malformed pair is
            // skipped, so one bad entry doesn't cost the other labels.
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Splitting on ',' means no label can contain a comma; "Id=Key, Name" gives the two
            // definitions "Id=Key" and " Name".
            string[] labelDefinitions = fieldLabels.Split(',');
            foreach (string labelDefinition in labelDefinitions)
            {
                // Splitting on '=' means a label can't contain '=' either.
                string[] labelExpression = labelDefinition.Split('=');
                // Only a definition with exactly one '=' is kept: "a=b=c" splits into three parts
                // and " Name" into one, so both are dropped.
                if (labelExpression.Length == 2) 
                {
                    // Only the name is trimmed. " Id = Key " gives the key "Id" and the label "
                    // Key " with its spaces kept.
                    string fieldName = labelExpression[0].Trim();
                    // A definition like "=Label" has an empty name after trimming and is skipped.
                    if (fieldName != string.Empty) 
                    {
                        string fieldLabel = labelExpression[1];

                        // When a name repeats, the first label wins: "Name=A,Name=B" keeps "A".
                        // Calling Add without this check would throw on the second entry.
                        if (!dict.ContainsKey(fieldName)) 
                        {
                            dict.Add(fieldName, fieldLabel);
                        }
                    }
                }
            }

            // An empty input splits into one empty definition, which fails the length check, so
            // the result is an empty dictionary. A null input would throw at the first Split,
            // which is why the caller checks for null and empty first.
            return dict;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedGenerator"/> class.
        /// </summary>
        private FeedGenerator()
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the database size feed.
        /// </summary>
        /// <param name="serverGuid">The server id.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="suspended">If false then its regenerated</param>
        /// <returns></returns>
        public DatabaseSizeFeed CreateDatabaseSizeFeed(string serverGuid, string databaseName, string feedDomain, string feedUrl, out bool suspended)
        {
            // Set before the try so the out parameter has a value on every early return and in
            // both catch blocks.
            suspended = false;
            try
            {
                // Unlike most of the other Create methods, this one starts from the server record
                // and not from a stored feed record, so serverGuid must name a known server.
                ServerStorage server = Storage.Instance.GetServerByGuid(serverGuid);
                if (server == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the server {0}", serverGuid));
                    }
                    return null;
                }

                // The profile comes from the server's owner. When the owner has none, a default
                // profile is made for that same owner id. The other methods use id 0 here.
                UserProfileStorage profile = Storage.Instance.GetUserProfile(server.UserId);
                if (profile == null) 
                {
                    profile = new UserProfileStorage(server.UserId);  
                }

                SetApiGlobalSettings(profile);

                DatabaseStorage database = Storage.Instance.GetDatabaseByName(databaseName, server);
                // When the database isn't stored, 0 is passed as its id. The status is only handed
                // back to the caller and doesn't stop the feed from being built here.
                suspended = Storage.Instance.GetFeedStatus(server.Id, (database == null ? 0 : database.Id), FeedCategoryEnum.DatabaseSize);

                SqlServer sqlServer;
                // A stored database supplies its own connection. Otherwise the server's connection
                // is used, and the database is picked by name from it either way.
                if (database != null)
                {
                    sqlServer = database.CreateSqlServer();
                }
                else
                {
                    sqlServer = server.CreateSqlServer();
                }

                SqlDatabase sqlDatabase = sqlServer.GetDatabase(databaseName);

                // The four item definitions for database, file group, data file and log file all
                // come from configuration, not from the profile.
                DatabaseSizeFeed feed = new DatabaseSizeFeed(sqlDatabase, ConfigHelper.GetDatabaseSizeDatabaseItem(), ConfigHelper.GetDatabaseSizeFileGroupItem(), ConfigHelper.GetDatabaseSizeDataFileItem(), ConfigHelper.GetDatabaseSizeLogFileItem());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                // Sorting and filter fields are switched off for this feed whatever the profile
                // holds, unlike the summary feeds below.
                feed.GenerateSortingFields = false;
                feed.GenerateFilterFields = false;
                // The same request URL serves as both the header link and the self reference.
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;

                return feed;
            } 
            catch (RssException rssEx) 
            {
                // RssException carries its own full message, so it is logged without the fixed
                // text used for other exceptions.
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            } 
            catch (Exception ex) 
            {
                // Any other exception is logged together with a fixed description. The caller gets
                // null in every failure case and can't tell a failure from a missing server.
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the database size and allocated space feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Creates the database size summary feed.
        /// </summary>
        /// <param name="guid">The feed guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public DatabaseSizeSummaryFeed CreateDatabaseSizeSummeryFeed(string guid, string feedDomain, string feedUrl, out bool suspended)
        {
            // Set before the try so the out parameter has a value even when the lookup below
            // throws.
            suspended = false;
            try 
            {                
                // The guid must match a stored feed of exactly this category; a guid that belongs
                // to a feed of another category returns null here.
                FeedStorage feedStorage = Storage.Instance.GetFeedByGuidAndCategory(guid, FeedCategoryEnum.DatabaseSizeSummary);
                if (feedStorage == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the feed {0}", guid));
                    }
                    return null;
                }

                // Read straight from the stored record. Because it is set this early, a caller
                // that gets null after a later exception still sees the stored disabled flag.
                suspended = feedStorage.IsDisabled;

                // The profile is found through the feed's server. The default profile that
                // replaces a missing one is created with owner id 0.
                UserProfileStorage profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                // The connection comes from the server the feed record points to.
                SqlServer sqlServer = feedStorage.Server.CreateSqlServer();

                DatabaseSizeSummaryFeed feed = new DatabaseSizeSummaryFeed(sqlServer, ConfigHelper.GetDatabaseSizeSummaryFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                feed.GenerateFilterFields = profile.GenerateFilteringFields;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;
                // Items link to their own feeds only when the profile asks. The template is built
                // from the server guid, this category, the request's domain and the profile's
                // choice of friendly URLs.
                if (profile.LinkSummaryItemsToFeeds)
                {
                    feed.ItemUrlTemplate = RouteManager.Instance.GetSummaryFeedItemUrl(feedStorage.Server.Guid, FeedCategoryEnum.DatabaseSizeSummary, feedDomain, profile.IsFriendlyUrl);
                }

                // A disabled feed is still returned to the caller, but no database data is
                // collected for it, so no call to the server is made for it here.
                if (!suspended)
                {
                    sqlServer.CollectDatabases(true);
                }
                return feed;
            }
            catch (RssException rssEx) 
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            } 
            catch (Exception ex) 
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the database size summary feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Gets the query feed
        /// </summary>
        /// <param name="guid">The feed guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public QueryFeed CreateQueryFeed(string guid, string feedDomain, string feedUrl, out bool suspended)
        {
            suspended = false;
            try 
            {
                // Only stored feeds of the query category match; a query feed has no fallback to a
                // server guid.
                FeedStorage feedStorage = Storage.Instance.GetFeedByGuidAndCategory(guid, FeedCategoryEnum.DatabaseQuery);
                if (feedStorage == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the feed {0}", guid));
                    }
                    return null;
                }

                // Set here so the caller sees the stored disabled flag even if a later step throws
                // and null is returned.
                suspended = feedStorage.IsDisabled;

                UserProfileStorage profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                // The connection comes from the feed's database record, and the SqlDatabase is
                // fetched by that record's name.
                SqlServer sqlServer = feedStorage.Database.CreateSqlServer();

                SqlDatabase sqlDatabase = sqlServer.GetDatabase(feedStorage.Database.Name);

                // The stored feed name is passed to the constructor and set again as the title
                // below.
                QueryFeed feed = new QueryFeed(feedStorage.Name, sqlDatabase);
               
                feed.Title = feedStorage.Name;
                feed.Description = feedStorage.Description;
                feed.Query = feedStorage.Query;
                feed.TitleFields = feedStorage.TitleFields;
                feed.TitleTemplate = feedStorage.TitleTemplate;
                // Any value of -1 or less becomes -1, and other values pass through unchanged: -5
                // gives -1, while 0 stays 0 and 10 stays 10.
                feed.MaxRecords = (feedStorage.MaxRecords <= -1 ? -1 : feedStorage.MaxRecords);
                feed.ShowFieldName = feedStorage.IncludeFieldName;
                feed.ShowUnsupportedFields = feedStorage.ShowUnsupportedFields;
                feed.GenerateSortingFields = feedStorage.GenerateSorting;
                feed.GenerateFilterFields = feedStorage.GenerateFiltering;

                // Deferred loading is used because feed.ParseDefinition requires SqlDatabase to check data types
                feed.ReadDefinition();

                // Labels are applied only after ReadDefinition, because they are matched against
                // the feed's Fields list.
                if (!string.IsNullOrEmpty(feedStorage.FieldLabels))
                {
                    Dictionary<string, string> fieldLabels = GetFieldLabels(feedStorage.FieldLabels);

                    foreach (Field field in feed.Fields)
                    {
                        string label;
                        // Matching uses the dictionary's default comparison, so it is
                        // case-sensitive. A field with no entry keeps its label, and an entry that
                        // names no field is ignored.
                        if (fieldLabels.TryGetValue(field.FieldName, out label))
                        {
                            field.Label = label;
                        }
                    }
                }

                // The output format comes from the owner's profile, while the sorting and
                // filtering choices above come from the stored feed.
                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;

                feed.ItemUrlField = feedStorage.ItemUrlField;

                return feed;
            } 
            catch (RssException rssEx) 
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the query feed.", ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Creates the job last-exec summary feed.
        /// </summary>
        /// <param name="guid">The feed guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public JobLastExecutionSummaryFeed CreateJobLastExecutionSummaryFeed(string guid, string feedDomain, string feedUrl, out bool suspended)
        {
            suspended = false;
            try
            {
                // Only a stored feed of the job last-execution summary category matches this guid.
                FeedStorage feedStorage = Storage.Instance.GetFeedByGuidAndCategory(guid, FeedCategoryEnum.JobLastExecutionSummary);
                if (feedStorage == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the feed {0}", guid));
                    }
                    return null;
                }

                // Read before any work against the server, so it is set even if a later step
                // throws.
                suspended = feedStorage.IsDisabled;

                UserProfileStorage profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                SqlServer sqlServer = feedStorage.Server.CreateSqlServer();

                JobLastExecutionSummaryFeed feed = new JobLastExecutionSummaryFeed(sqlServer, ConfigHelper.GetJobLastExecutionSummaryFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                feed.GenerateFilterFields = profile.GenerateFilteringFields;
                // The number of jobs comes from the owner's profile, so each owner can set its own
                // limit.
                feed.MaxJobs = profile.MaxJobs;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;
                if (profile.LinkSummaryItemsToFeeds)
                {
                    // The link template uses this feed's own category, so items point to feeds for
                    // the same kind of job data.
                    feed.ItemUrlTemplate = RouteManager.Instance.GetSummaryFeedItemUrl(feedStorage.Server.Guid, FeedCategoryEnum.JobLastExecutionSummary, feedDomain, profile.IsFriendlyUrl);
                }                

                if (!suspended)
                {
                    // As with the database summary, a disabled feed is returned without its jobs
                    // collected.
                    sqlServer.CollectJobs(JobInquiryLevelEnum.LastExecution);
                }
                return feed;
            }
            catch (RssException rssEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the job last-execution summary feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Gets the job history summary feed.
        /// </summary>
        /// <param name="guid">The feed guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public JobHistorySummaryFeed CreateJobHistorySummaryFeed(string guid, string feedDomain, string feedUrl, out bool suspended)
        {
            suspended = false;
            try
            {
                // Only a stored feed of the job history summary category matches this guid.
                FeedStorage feedStorage = Storage.Instance.GetFeedByGuidAndCategory(guid, FeedCategoryEnum.JobHistorySummary);
                if (feedStorage == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the feed {0}", guid));
                    }
                    return null;
                }

                // Read before anything against the server runs, so it is set even if a later step
                // throws.
                suspended = feedStorage.IsDisabled;

                UserProfileStorage profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                SqlServer sqlServer = feedStorage.Server.CreateSqlServer();

                // The jobs are collected with the stored feed's guid. The collection happens
                // whether or not the feed is disabled, because the feed below is built from the
                // single job it finds.
                sqlServer.CollectJobs(feedStorage.Guid, JobInquiryLevelEnum.Summary);

                // Zero or several matching jobs return null without any log entry, so the caller
                // sees the same null as for a missing feed.
                if (sqlServer.SqlJobs.Count != 1)
                {
                    return null;
                }

                JobHistorySummaryFeed feed = new JobHistorySummaryFeed(sqlServer.SqlJobs[0], ConfigHelper.GetJobHistorySummaryFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                feed.GenerateFilterFields = profile.GenerateFilteringFields;
                // The history limit comes from the profile and not from the stored feed.
                feed.MaxHistoryRecords = profile.MaxHistoryRecords;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;
                if (profile.LinkSummaryItemsToFeeds)
                {
                    feed.ItemUrlTemplate = RouteManager.Instance.GetSummaryFeedItemUrl(feedStorage.Server.Guid, FeedCategoryEnum.JobHistorySummary, feedDomain, profile.IsFriendlyUrl);
                }                

                return feed;
            }
            catch (RssException rssEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the job history summary feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Creates the job history feed.
        /// </summary>
        public JobHistoryFeed CreateJobHistoryFeed(string serverGuid, string jobGuid, string sessionId, string feedDomain, string feedUrl, out bool suspended)
        {
            // It is left unassigned here because each branch below assigns it before it is used.
            UserProfileStorage profile;
            FeedStorage feedStorage = null;
            ServerStorage serverStorage = null;
            suspended = false;

            try
            {
                int isessionId;
                // The session id must parse as an int: "12" gives 12, while "", "abc" or a number
                // too large for an int is logged and returns null before any storage lookup.
                if (string.IsNullOrEmpty(sessionId) || !int.TryParse(sessionId, out isessionId))
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Incorrect session id {0}; a number is expected.", sessionId));
                    }
                    return null;
                }

                // jobGuid is tried as a stored feed first. If no such feed exists, the job is
                // served through the server named by serverGuid, and suspended stays false.
                feedStorage = Storage.Instance.GetFeedByGuidAndCategory(jobGuid, FeedCategoryEnum.JobHistory);
                if (feedStorage == null)
                {
                    serverStorage = Storage.Instance.GetServerByGuid(serverGuid);
                    if (serverStorage == null)
                    {
                        if (ConfigHelper.LogErrors())
                        {
                            ErrorRepository.Instance.Write(string.Format("Couldn't find the server {0}", serverGuid));
                        }
                        return null;
                    }

                    // With no stored feed, the profile comes from the server's owner.
                    profile = Storage.Instance.GetUserProfile(serverStorage.UserId);
                }
                else 
                {
                    // Only a stored feed can be disabled.
                    suspended = feedStorage.IsDisabled;

                    profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                }
                // Both branches can yield no profile, so one default covers them.
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                SqlServer sqlServer;
                // Exactly one of feedStorage and serverStorage is non-null at this point, matching
                // the branch taken above.
                if (feedStorage != null)
                {
                    sqlServer = feedStorage.Server.CreateSqlServer();
                }
                else
                {
                    sqlServer = serverStorage.CreateSqlServer();
                }

                // Jobs are collected with jobGuid at the last-execution level, whichever branch
                // supplied the server.
                sqlServer.CollectJobs(jobGuid, JobInquiryLevelEnum.LastExecution);

                // Zero or several jobs return null without a log entry.
                if (sqlServer.SqlJobs.Count != 1)
                {
                    return null;
                }

                // The parsed session id is passed with the job, so the feed covers that one
                // session of the job's history.
                JobHistoryFeed feed = new JobHistoryFeed(sqlServer.SqlJobs[0], isessionId, ConfigHelper.GetJobHistoryFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                feed.GenerateFilterFields = profile.GenerateFilteringFields;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;

                return feed;
            }
            catch (RssException rssEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the job history feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Creates the job definition feed.
        /// </summary>
        /// <param name="jobGuid">The job guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public JobDefinitionFeed CreateJobDefinitionFeed(string serverGuid, string jobGuid, string feedDomain, string feedUrl, out bool suspended)
        {
            // It starts as null so the check below also catches a branch that found no profile.
            UserProfileStorage profile = null;
            FeedStorage feedStorage = null;
            ServerStorage serverStorage = null;
            suspended = false;

            try
            {                
                // As with the history feed, a stored feed for jobGuid takes precedence, and the
                // server guid is only used when no feed record exists.
                feedStorage = Storage.Instance.GetFeedByGuidAndCategory(jobGuid, FeedCategoryEnum.JobDefinition);
                if (feedStorage == null)
                {
                    serverStorage = Storage.Instance.GetServerByGuid(serverGuid);
                    if (serverStorage == null)
                    {
                        if (ConfigHelper.LogErrors())
                        {
                            ErrorRepository.Instance.Write(string.Format("Couldn't find the server {0}", serverGuid));
                        }
                        return null;
                    }

                    profile = Storage.Instance.GetUserProfile(serverStorage.UserId);
                }
                else
                {
                    // Only a stored feed can be disabled; the server fallback leaves suspended
                    // false.
                    suspended = feedStorage.IsDisabled;

                    profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                }

                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                SqlServer sqlServer;
                // Exactly one of feedStorage and serverStorage is set here, matching the lookup
                // branch taken above.
                if (feedStorage != null)
                {
                    sqlServer = feedStorage.Server.CreateSqlServer();
                }
                else
                {
                    sqlServer = serverStorage.CreateSqlServer();
                }

                // Jobs are collected at the definition level, which is the job data this feed is
                // built from.
                sqlServer.CollectJobs(jobGuid, JobInquiryLevelEnum.Definition );

                // Anything other than exactly one job returns null without a log entry.
                if (sqlServer.SqlJobs.Count != 1)
                {
                    return null;
                }

                JobDefinitionFeed feed = new JobDefinitionFeed(sqlServer.SqlJobs[0], ConfigHelper.GetJobDefinitionFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                // Filter fields stay off here, while sorting follows the profile.
                feed.GenerateFilterFields = false;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;

                return feed;
            }
            catch (RssException rssEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the job definition feed.", ex);
                }                
                return null;
            }
        }

        /// <summary>
        /// Gets the job definition summary feed.
        /// </summary>
        /// <param name="guid">The feed guid.</param>
        /// <param name="suspended">If false then it's regenerated</param>
        public JobDefinitionSummaryFeed CreateJobDefinitionSummaryFeed(string guid, string feedDomain, string feedUrl, out bool suspended)
        {
            suspended = false;
            try
            {
                // Only a stored feed of the job definition summary category matches this guid.
                FeedStorage feedStorage = Storage.Instance.GetFeedByGuidAndCategory(guid, FeedCategoryEnum.JobDefinitionSummary);
                if (feedStorage == null)
                {
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format("Couldn't find the feed {0}", guid));
                    }
                    return null;
                }

                // Read early, so the caller still sees the disabled flag if a later step throws.
                suspended = feedStorage.IsDisabled;

                UserProfileStorage profile = Storage.Instance.GetUserProfileByServerId(feedStorage.ServerId);
                if (profile == null)
                {
                    profile = new UserProfileStorage(0);
                }

                SetApiGlobalSettings(profile);

                SqlServer sqlServer = feedStorage.Server.CreateSqlServer();

                JobDefinitionSummaryFeed feed = new JobDefinitionSummaryFeed(sqlServer, ConfigHelper.GetJobDefinitionSummaryFeed());

                feed.GenerateAtomFeed = profile.IsAtomFeed;
                feed.GenerateSortingFields = profile.GenerateSortingFields;
                feed.GenerateFilterFields = profile.GenerateFilteringFields;
                // The job limit comes from the owner's profile, as in the last-execution summary.
                feed.MaxJobs = profile.MaxJobs;
                feed.HeaderLink = feedUrl;
                feed.SelfReferenceUrl = feedUrl;
                if (profile.LinkSummaryItemsToFeeds)
                {
                    feed.ItemUrlTemplate = RouteManager.Instance.GetSummaryFeedItemUrl(feedStorage.Server.Guid, FeedCategoryEnum.JobDefinitionSummary, feedDomain, profile.IsFriendlyUrl);
                }

                // A disabled feed is returned without its job definitions collected.
                if (!suspended)
                {
                    sqlServer.CollectJobs(JobInquiryLevelEnum.Definition);
                }
                return feed;
            }
            catch (RssException rssEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rssEx.FullMessage);
                }                
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write("Failed to generate the job definition summary feed.", ex);
                }                
                return null;
            }
        } 

        #endregion
    } 
}
