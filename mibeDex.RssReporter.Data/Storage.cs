using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// The RSS Reporter's storage: users, profiles, sign-in tokens, monitored servers, their databases and the
    /// feeds, in the RSS database on SQL Server (schema in Database/RssDatabase.sql). The sites create the
    /// instance on every page and share it through Instance.
    /// </summary>
    public sealed class Storage
    {
        #region Constants

        /// <summary>
        /// The database used when the sites name none (appSetting RssDatabase).
        /// </summary>
        private const string DEFAULT_CONNECTION = "Data Source=(local);Initial Catalog=RssReporter;Integrated Security=True";

        private const string USER_SELECT = "SELECT Id, Username, Password, FirstName, LastName, Notes, IsAdmin, IsDisabled FROM dbo.Users";

        private const string PROFILE_SELECT = "SELECT UserId, IsAtomFeed, IsFriendlyUrl, IncludeStepCommand, IncludeJobWithoutHistory, GenerateSortingFields, " +
            "GenerateFilteringFields, LinkSummaryItemsToFeeds, FeedCopyright, FeedImage, FeedImageUrl, FeedGenerator, FeedGeneratorUrl, MaxJobs, " +
            "MaxHistoryRecords FROM dbo.UserProfiles WHERE UserId = @UserId";

        private const string SERVER_SELECT = "SELECT Id, UserId, Guid, ServerName, FriendlyName, IsTrusted, Username, Password, AdvancedSettings, " +
            "ConnectionTimeout, CommandTimeout, PacketSize, Protocol FROM dbo.Servers";

        private const string FEED_SELECT = "SELECT Id, ServerId, DatabaseId, Category, Guid, Name, Description, AlternateUrl, IsDisabled, TitleFields, " +
            "TitleTemplate, FieldLabels, Query, ItemUrlField, MaxRecords, IncludeFieldName, ShowUnsupportedFields, GenerateSorting, GenerateFiltering " +
            "FROM dbo.Feeds";

        /// <summary>
        /// Server feeds: the summaries (DatabaseSizeSummary 2, JobDefinitionSummary 16, JobLastExecutionSummary 128)
        /// first, in that order, then the feeds of each job together.
        /// </summary>
        private const string SERVER_FEEDS_ORDER = " ORDER BY CASE WHEN Category IN (2, 16, 128) THEN Category ELSE 1024 END, Guid, Category";

        private const string FEED_DELETE_BY_SERVER = "DELETE FROM dbo.Feeds WHERE ServerId = @ServerId; DELETE FROM dbo.Databases WHERE ServerId = @ServerId; ";

        #endregion

        #region Fields

        private static Storage instance;

        private string connectionString;
        private UserStorageCollection users;

        #endregion

        #region Constructors

        private Storage(string connectionString)
        {
            this.connectionString = connectionString;
            this.users = new UserStorageCollection();
        }

        /// <summary>
        /// Makes the storage on the default database the shared instance.
        /// </summary>
        public static void CreateInstance()
        {
            CreateInstance(DEFAULT_CONNECTION);
        }

        /// <summary>
        /// Makes the storage on the given database the shared instance.
        /// </summary>
        public static void CreateInstance(string connectionString)
        {
            instance = new Storage(connectionString);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The shared instance; null until CreateInstance.
        /// </summary>
        public static Storage Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The users read by ReadUsers.
        /// </summary>
        public UserStorageCollection Users
        {
            get { return this.users; }
        }

        #endregion

        #region Users

        /// <summary>
        /// Checks a user's name and password (the password case-sensitively). The user comes back when the
        /// credentials are right, also when the user is disabled or, on the admin site, no administrator.
        /// </summary>
        public UserValidationStatus ValidateCredentials(string username, string password, bool adminSite, out UserStorage user)
        {
            user = null;
            UserStorageCollection found = this.ReadUsers(USER_SELECT + " WHERE Username = @Username", "@Username", username);
            if (found.Count == 0 || !string.Equals(found[0].Password, password, StringComparison.Ordinal))
            {
                return UserValidationStatus.IsInvalid;
            }

            user = found[0];
            if (user.IsDisabled)
            {
                return UserValidationStatus.IsDisabled;
            }

            if (adminSite && !user.IsAdmin)
            {
                return UserValidationStatus.IsNonAdmin;
            }

            return UserValidationStatus.IsValid;
        }

        /// <summary>
        /// The user with the given id, or null.
        /// </summary>
        public UserStorage GetUser(int id)
        {
            UserStorageCollection found = this.ReadUsers(USER_SELECT + " WHERE Id = @Id", "@Id", id);
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>
        /// Reads all the users, in name order, into Users.
        /// </summary>
        public void ReadUsers()
        {
            this.users = this.ReadUsers(USER_SELECT + " ORDER BY Username");
        }

        /// <summary>
        /// Stores a new user and sets its id.
        /// </summary>
        public void InsertUser(UserStorage user)
        {
            user.Id = Convert.ToInt32(this.ExecuteScalar("INSERT INTO dbo.Users (Username, Password, FirstName, LastName, Notes, IsAdmin, IsDisabled) " +
                "VALUES (@Username, @Password, @FirstName, @LastName, @Notes, @IsAdmin, @IsDisabled); SELECT CAST(SCOPE_IDENTITY() AS int)",
                "@Username", user.Username, "@Password", user.Password, "@FirstName", user.FirstName, "@LastName", user.LastName,
                "@Notes", user.Notes, "@IsAdmin", user.IsAdmin, "@IsDisabled", user.IsDisabled));
        }

        /// <summary>
        /// Stores all the fields of a user.
        /// </summary>
        public void UpdateUser(UserStorage user)
        {
            this.Execute("UPDATE dbo.Users SET Username = @Username, Password = @Password, FirstName = @FirstName, LastName = @LastName, " +
                "Notes = @Notes, IsAdmin = @IsAdmin, IsDisabled = @IsDisabled WHERE Id = @Id",
                "@Username", user.Username, "@Password", user.Password, "@FirstName", user.FirstName, "@LastName", user.LastName,
                "@Notes", user.Notes, "@IsAdmin", user.IsAdmin, "@IsDisabled", user.IsDisabled, "@Id", user.Id);
        }

        /// <summary>
        /// Deletes a user with the servers, databases and feeds, profile and token.
        /// </summary>
        public void DeleteUser(int id)
        {
            this.Execute("DELETE FROM dbo.Feeds WHERE ServerId IN (SELECT Id FROM dbo.Servers WHERE UserId = @Id); " +
                "DELETE FROM dbo.Databases WHERE ServerId IN (SELECT Id FROM dbo.Servers WHERE UserId = @Id); " +
                "DELETE FROM dbo.Servers WHERE UserId = @Id; DELETE FROM dbo.UserProfiles WHERE UserId = @Id; " +
                "DELETE FROM dbo.UserTokens WHERE UserId = @Id; DELETE FROM dbo.Users WHERE Id = @Id", "@Id", id);
        }

        /// <summary>
        /// Sets a user's password.
        /// </summary>
        public void SetPassword(int id, string password)
        {
            this.Execute("UPDATE dbo.Users SET Password = @Password WHERE Id = @Id", "@Password", password, "@Id", id);
        }

        #endregion

        #region Profiles

        /// <summary>
        /// The user's profile; the defaults while the user has stored none.
        /// </summary>
        public UserProfileStorage GetUserProfile(int userId)
        {
            UserProfileStorage profile = new UserProfileStorage(userId);

            using (SqlConnection connection = this.OpenConnection())
            using (SqlDataReader reader = CreateCommand(connection, PROFILE_SELECT, new object[] { "@UserId", userId }).ExecuteReader())
            {
                if (reader.Read())
                {
                    profile.IsAtomFeed = GetBoolean(reader, "IsAtomFeed");
                    profile.IsFriendlyUrl = GetBoolean(reader, "IsFriendlyUrl");
                    profile.IncludeStepCommand = GetBoolean(reader, "IncludeStepCommand");
                    profile.IncludeJobWithoutHistory = GetBoolean(reader, "IncludeJobWithoutHistory");
                    profile.GenerateSortingFields = GetBoolean(reader, "GenerateSortingFields");
                    profile.GenerateFilteringFields = GetBoolean(reader, "GenerateFilteringFields");
                    profile.LinkSummaryItemsToFeeds = GetBoolean(reader, "LinkSummaryItemsToFeeds");
                    profile.FeedCopyright = GetString(reader, "FeedCopyright");
                    profile.FeedImage = GetString(reader, "FeedImage");
                    profile.FeedImageUrl = GetString(reader, "FeedImageUrl");
                    profile.FeedGenerator = GetString(reader, "FeedGenerator");
                    profile.FeedGeneratorUrl = GetString(reader, "FeedGeneratorUrl");
                    profile.MaxJobs = GetInt32(reader, "MaxJobs");
                    profile.MaxHistoryRecords = GetInt32(reader, "MaxHistoryRecords");
                }
            }

            return profile;
        }

        /// <summary>
        /// The profile of the user who monitors the server, or null when there is no such server.
        /// </summary>
        public UserProfileStorage GetUserProfileByServerId(int serverId)
        {
            object userId = this.ExecuteScalar("SELECT UserId FROM dbo.Servers WHERE Id = @Id", "@Id", serverId);
            return userId == null ? null : this.GetUserProfile(Convert.ToInt32(userId));
        }

        /// <summary>
        /// Stores a user's profile.
        /// </summary>
        public void InsertOrUpdateUserProfile(UserProfileStorage profile)
        {
            object[] values = new object[] { "@UserId", profile.UserId, "@IsAtomFeed", profile.IsAtomFeed, "@IsFriendlyUrl", profile.IsFriendlyUrl,
                "@IncludeStepCommand", profile.IncludeStepCommand, "@IncludeJobWithoutHistory", profile.IncludeJobWithoutHistory,
                "@GenerateSortingFields", profile.GenerateSortingFields, "@GenerateFilteringFields", profile.GenerateFilteringFields,
                "@LinkSummaryItemsToFeeds", profile.LinkSummaryItemsToFeeds, "@FeedCopyright", profile.FeedCopyright, "@FeedImage", profile.FeedImage,
                "@FeedImageUrl", profile.FeedImageUrl, "@FeedGenerator", profile.FeedGenerator, "@FeedGeneratorUrl", profile.FeedGeneratorUrl,
                "@MaxJobs", profile.MaxJobs, "@MaxHistoryRecords", profile.MaxHistoryRecords };

            int updated = this.Execute("UPDATE dbo.UserProfiles SET IsAtomFeed = @IsAtomFeed, IsFriendlyUrl = @IsFriendlyUrl, " +
                "IncludeStepCommand = @IncludeStepCommand, IncludeJobWithoutHistory = @IncludeJobWithoutHistory, " +
                "GenerateSortingFields = @GenerateSortingFields, GenerateFilteringFields = @GenerateFilteringFields, " +
                "LinkSummaryItemsToFeeds = @LinkSummaryItemsToFeeds, FeedCopyright = @FeedCopyright, FeedImage = @FeedImage, " +
                "FeedImageUrl = @FeedImageUrl, FeedGenerator = @FeedGenerator, FeedGeneratorUrl = @FeedGeneratorUrl, MaxJobs = @MaxJobs, " +
                "MaxHistoryRecords = @MaxHistoryRecords WHERE UserId = @UserId", values);
            if (updated == 0)
            {
                this.Execute("INSERT INTO dbo.UserProfiles (UserId, IsAtomFeed, IsFriendlyUrl, IncludeStepCommand, IncludeJobWithoutHistory, " +
                    "GenerateSortingFields, GenerateFilteringFields, LinkSummaryItemsToFeeds, FeedCopyright, FeedImage, FeedImageUrl, FeedGenerator, " +
                    "FeedGeneratorUrl, MaxJobs, MaxHistoryRecords) VALUES (@UserId, @IsAtomFeed, @IsFriendlyUrl, @IncludeStepCommand, " +
                    "@IncludeJobWithoutHistory, @GenerateSortingFields, @GenerateFilteringFields, @LinkSummaryItemsToFeeds, @FeedCopyright, " +
                    "@FeedImage, @FeedImageUrl, @FeedGenerator, @FeedGeneratorUrl, @MaxJobs, @MaxHistoryRecords)", values);
            }
        }

        #endregion

        #region Tokens

        /// <summary>
        /// Gives the user a new sign-in token, in place of the one before.
        /// </summary>
        public UserTokenStorage CreateUserToken(int userId)
        {
            UserTokenStorage token = new UserTokenStorage(userId, Guid.NewGuid().ToString("N"));
            this.Execute("DELETE FROM dbo.UserTokens WHERE UserId = @UserId; INSERT INTO dbo.UserTokens (UserId, Token) VALUES (@UserId, @Token)",
                "@UserId", userId, "@Token", token.Token);
            return token;
        }

        /// <summary>
        /// Deletes the user's sign-in token.
        /// </summary>
        public void DeleteUserToken(int userId)
        {
            this.Execute("DELETE FROM dbo.UserTokens WHERE UserId = @UserId", "@UserId", userId);
        }

        /// <summary>
        /// The user's token when it is the given one (case-sensitively), else null.
        /// </summary>
        public UserTokenStorage GetUserToken(int id, string token)
        {
            object stored = this.ExecuteScalar("SELECT Token FROM dbo.UserTokens WHERE UserId = @UserId", "@UserId", id);
            if (stored == null || !string.Equals((string)stored, token, StringComparison.Ordinal))
            {
                return null;
            }

            return new UserTokenStorage(id, token);
        }

        #endregion

        #region Servers and databases

        /// <summary>
        /// The user's servers with their databases, in name order.
        /// </summary>
        public ServerStorageCollection GetServersByUserId(int userId)
        {
            return this.ReadServers(SERVER_SELECT + " WHERE UserId = @UserId ORDER BY ServerName", true, "@UserId", userId);
        }

        /// <summary>
        /// The server with the given id, with or without its databases; null when there is none.
        /// </summary>
        public ServerStorage GetServer(int id, bool includeDatabases)
        {
            ServerStorageCollection found = this.ReadServers(SERVER_SELECT + " WHERE Id = @Id", includeDatabases, "@Id", id);
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>
        /// The server with the given public key, with its databases; null when there is none.
        /// </summary>
        public ServerStorage GetServerByGuid(string guid)
        {
            ServerStorageCollection found = this.ReadServers(SERVER_SELECT + " WHERE Guid = @Guid", true, "@Guid", guid);
            return found.Count == 0 ? null : found[0];
        }

        /// <summary>
        /// Stores a new server with its databases and sets their ids.
        /// </summary>
        public void InsertServer(ServerStorage server)
        {
            ConnectionStorage c = server.Connection;
            server.Id = Convert.ToInt32(this.ExecuteScalar("INSERT INTO dbo.Servers (UserId, Guid, ServerName, FriendlyName, IsTrusted, Username, " +
                "Password, AdvancedSettings, ConnectionTimeout, CommandTimeout, PacketSize, Protocol) VALUES (@UserId, @Guid, @ServerName, " +
                "@FriendlyName, @IsTrusted, @Username, @Password, @AdvancedSettings, @ConnectionTimeout, @CommandTimeout, @PacketSize, @Protocol); " +
                "SELECT CAST(SCOPE_IDENTITY() AS int)",
                "@UserId", server.UserId, "@Guid", server.Guid, "@ServerName", server.ServerName, "@FriendlyName", server.FriendlyName,
                "@IsTrusted", c.IsTrusted, "@Username", c.Username, "@Password", c.Password, "@AdvancedSettings", c.AdvancedSettings,
                "@ConnectionTimeout", c.ConnectionTimeout, "@CommandTimeout", c.CommandTimeout, "@PacketSize", c.PacketSize, "@Protocol", (byte)c.Protocol));

            foreach (DatabaseStorage database in server.Databases)
            {
                this.InsertDatabase(database, server.Id);
            }
        }

        /// <summary>
        /// Stores a server's name and connection (its key and user stay) and its databases: the ones no longer
        /// chosen are deleted with their feeds, the new ones added.
        /// </summary>
        public void UpdateServer(ServerStorage server)
        {
            ConnectionStorage c = server.Connection;
            this.Execute("UPDATE dbo.Servers SET ServerName = @ServerName, FriendlyName = @FriendlyName, IsTrusted = @IsTrusted, " +
                "Username = @Username, Password = @Password, AdvancedSettings = @AdvancedSettings, ConnectionTimeout = @ConnectionTimeout, " +
                "CommandTimeout = @CommandTimeout, PacketSize = @PacketSize, Protocol = @Protocol WHERE Id = @Id",
                "@ServerName", server.ServerName, "@FriendlyName", server.FriendlyName, "@IsTrusted", c.IsTrusted, "@Username", c.Username,
                "@Password", c.Password, "@AdvancedSettings", c.AdvancedSettings, "@ConnectionTimeout", c.ConnectionTimeout,
                "@CommandTimeout", c.CommandTimeout, "@PacketSize", c.PacketSize, "@Protocol", (byte)c.Protocol, "@Id", server.Id);

            ServerStorage stored = new ServerStorage(server.UserId);
            this.ReadDatabases(stored, server.Id);
            foreach (DatabaseStorage database in stored.Databases)
            {
                if (server.Databases[database.Name] == null)
                {
                    this.DeleteDatabase(database.Id);
                }
            }

            foreach (DatabaseStorage database in server.Databases)
            {
                DatabaseStorage existing = stored.Databases[database.Name];
                if (existing == null)
                {
                    this.InsertDatabase(database, server.Id);
                }
                else
                {
                    database.Id = existing.Id;
                }
            }
        }

        /// <summary>
        /// Deletes a server with its databases and feeds.
        /// </summary>
        public void DeleteServer(int id)
        {
            this.Execute(FEED_DELETE_BY_SERVER + "DELETE FROM dbo.Servers WHERE Id = @ServerId", "@ServerId", id);
        }

        /// <summary>
        /// The database of that name on the server, or null when it is not chosen.
        /// </summary>
        public DatabaseStorage GetDatabaseByName(string name, ServerStorage server)
        {
            object id = this.ExecuteScalar("SELECT Id FROM dbo.Databases WHERE ServerId = @ServerId AND Name = @Name",
                "@ServerId", server.Id, "@Name", name);
            if (id == null)
            {
                return null;
            }

            DatabaseStorage database = new DatabaseStorage(name, server);
            database.Id = Convert.ToInt32(id);
            return database;
        }

        /// <summary>
        /// Deletes a database with its feeds.
        /// </summary>
        public void DeleteDatabase(int id)
        {
            this.Execute("DELETE FROM dbo.Feeds WHERE DatabaseId = @Id; DELETE FROM dbo.Databases WHERE Id = @Id", "@Id", id);
        }

        private void InsertDatabase(DatabaseStorage database, int serverId)
        {
            database.Id = Convert.ToInt32(this.ExecuteScalar("INSERT INTO dbo.Databases (ServerId, Name) VALUES (@ServerId, @Name); " +
                "SELECT CAST(SCOPE_IDENTITY() AS int)", "@ServerId", serverId, "@Name", database.Name));
        }

        private ServerStorageCollection ReadServers(string sql, bool includeDatabases, params object[] parameters)
        {
            ServerStorageCollection servers = new ServerStorageCollection();

            using (SqlConnection connection = this.OpenConnection())
            using (SqlDataReader reader = CreateCommand(connection, sql, parameters).ExecuteReader())
            {
                while (reader.Read())
                {
                    ServerStorage server = new ServerStorage(GetInt32(reader, "UserId"));
                    server.Id = GetInt32(reader, "Id");
                    server.Guid = GetString(reader, "Guid");
                    server.ServerName = GetString(reader, "ServerName");
                    server.FriendlyName = GetString(reader, "FriendlyName");
                    server.Connection.IsTrusted = GetBoolean(reader, "IsTrusted");
                    server.Connection.Username = GetString(reader, "Username");
                    server.Connection.Password = GetString(reader, "Password");
                    server.Connection.AdvancedSettings = GetString(reader, "AdvancedSettings");
                    server.Connection.ConnectionTimeout = GetInt32(reader, "ConnectionTimeout");
                    server.Connection.CommandTimeout = GetInt32(reader, "CommandTimeout");
                    server.Connection.PacketSize = GetInt32(reader, "PacketSize");
                    server.Connection.Protocol = (SqlConnectionProtocolEnum)GetInt32(reader, "Protocol");
                    servers.Add(server);
                }
            }

            if (includeDatabases)
            {
                foreach (ServerStorage server in servers)
                {
                    this.ReadDatabases(server, server.Id);
                }
            }

            return servers;
        }

        private void ReadDatabases(ServerStorage server, int serverId)
        {
            using (SqlConnection connection = this.OpenConnection())
            using (SqlDataReader reader = CreateCommand(connection, "SELECT Id, Name FROM dbo.Databases WHERE ServerId = @ServerId ORDER BY Name",
                new object[] { "@ServerId", serverId }).ExecuteReader())
            {
                while (reader.Read())
                {
                    DatabaseStorage database = new DatabaseStorage(GetString(reader, "Name"), server);
                    database.Id = GetInt32(reader, "Id");
                    server.Databases.Add(database);
                }
            }
        }

        #endregion

        #region Feeds

        /// <summary>
        /// The feed with the given id, or null.
        /// </summary>
        public FeedStorage GetFeed(int id)
        {
            return First(this.ReadFeeds(FEED_SELECT + " WHERE Id = @Id", "@Id", id));
        }

        /// <summary>
        /// The feed of that kind with the given key (its own, or its job's id), or null.
        /// </summary>
        public FeedStorage GetFeedByGuidAndCategory(string guid, FeedCategoryEnum category)
        {
            return First(this.ReadFeeds(FEED_SELECT + " WHERE Guid = @Guid AND Category = @Category", "@Guid", guid, "@Category", (int)category));
        }

        /// <summary>
        /// The server feeds of a server (summaries and job feeds; not its databases' feeds).
        /// </summary>
        public FeedStorageCollection GetFeedsByServerId(int serverId)
        {
            return this.ReadFeeds(FEED_SELECT + " WHERE ServerId = @ServerId AND DatabaseId IS NULL" + SERVER_FEEDS_ORDER, "@ServerId", serverId);
        }

        /// <summary>
        /// All the feeds of a user's servers and databases.
        /// </summary>
        public FeedStorageCollection GetFeedsByUser(int userId)
        {
            return this.ReadFeeds(FEED_SELECT + " WHERE ServerId IN (SELECT Id FROM dbo.Servers WHERE UserId = @UserId) " +
                "ORDER BY ServerId, DatabaseId, Category, Name", "@UserId", userId);
        }

        /// <summary>
        /// The feeds with a custom URL, of the given user or, for -1, of all users.
        /// </summary>
        public FeedStorageCollection GetFeedsWithCustomRoutes(int userId)
        {
            return this.ReadFeeds(FEED_SELECT + " WHERE AlternateUrl <> '' AND (@UserId = -1 OR ServerId IN " +
                "(SELECT Id FROM dbo.Servers WHERE UserId = @UserId)) ORDER BY Id", "@UserId", userId);
        }

        /// <summary>
        /// The query feeds of a database, in name order.
        /// </summary>
        public FeedStorageCollection GetQueryFeeds(int databaseId)
        {
            return this.ReadFeeds(FEED_SELECT + " WHERE DatabaseId = @DatabaseId AND Category = @Category ORDER BY Name",
                "@DatabaseId", databaseId, "@Category", (int)FeedCategoryEnum.DatabaseQuery);
        }

        /// <summary>
        /// The size feed of a database, or null.
        /// </summary>
        public FeedStorage GetDatabaseSizeFeed(int databaseId)
        {
            return First(this.ReadFeeds(FEED_SELECT + " WHERE DatabaseId = @DatabaseId AND Category = @Category",
                "@DatabaseId", databaseId, "@Category", (int)FeedCategoryEnum.DatabaseSize));
        }

        /// <summary>
        /// The size feed of a database, stored first when it has none.
        /// </summary>
        public FeedStorage CreateDatabaseSizeFeed(int serverId, int databaseId)
        {
            FeedStorage feed = this.GetDatabaseSizeFeed(databaseId);
            if (feed != null)
            {
                return feed;
            }

            object name = this.ExecuteScalar("SELECT Name FROM dbo.Databases WHERE Id = @Id AND ServerId = @ServerId",
                "@Id", databaseId, "@ServerId", serverId);
            if (name == null)
            {
                throw new ArgumentException(string.Format("The server {0} has no database {1}.", serverId, databaseId));
            }

            feed = new FeedStorage();
            feed.ServerId = serverId;
            feed.DatabaseId = databaseId;
            feed.Category = FeedCategoryEnum.DatabaseSize;
            feed.Name = string.Format("{0}: size", name);
            this.InsertFeed(feed);
            return this.GetFeed(feed.Id);
        }

        /// <summary>
        /// Stores the server feeds of the given kinds that the server lacks: one summary feed a kind, and for the
        /// kinds of one job, a feed for each job read from the server's msdb. Gives all the server feeds.
        /// </summary>
        public FeedStorageCollection CreateFeedsByServerAndCategories(int serverId, FeedCategoryEnum categories)
        {
            FeedStorageCollection existing = this.GetFeedsByServerId(serverId);
            FeedCategoryEnum[] summaries = new FeedCategoryEnum[] { FeedCategoryEnum.DatabaseSizeSummary, FeedCategoryEnum.JobDefinitionSummary,
                FeedCategoryEnum.JobLastExecutionSummary };
            FeedCategoryEnum[] jobFeeds = new FeedCategoryEnum[] { FeedCategoryEnum.JobDefinition, FeedCategoryEnum.JobHistory,
                FeedCategoryEnum.JobHistorySummary };

            foreach (FeedCategoryEnum category in summaries)
            {
                if ((categories & category) != 0 && !Contains(existing, category, null))
                {
                    this.InsertServerFeed(serverId, category, Guid.NewGuid().ToString(), GetFeedName(category));
                }
            }

            if ((categories & (FeedCategoryEnum.JobDefinition | FeedCategoryEnum.JobHistory | FeedCategoryEnum.JobHistorySummary)) != 0)
            {
                SqlServer sqlServer = this.GetServer(serverId, false).CreateSqlServer();
                sqlServer.CollectJobs(JobInquiryLevelEnum.Jobs);

                foreach (SqlJob job in sqlServer.SqlJobs)
                {
                    foreach (FeedCategoryEnum category in jobFeeds)
                    {
                        if ((categories & category) != 0 && !Contains(existing, category, job.Id))
                        {
                            this.InsertServerFeed(serverId, category, job.Id, job.Name + ": " + GetFeedName(category));
                        }
                    }
                }
            }

            return this.GetFeedsByServerId(serverId);
        }

        /// <summary>
        /// Stores a new feed and sets its id; a feed without a key gets a new one.
        /// </summary>
        public void InsertFeed(FeedStorage feed)
        {
            if (feed.Guid == string.Empty)
            {
                feed.Guid = Guid.NewGuid().ToString();
            }

            feed.Id = Convert.ToInt32(this.ExecuteScalar("INSERT INTO dbo.Feeds (ServerId, DatabaseId, Category, Guid, Name, Description, " +
                "AlternateUrl, IsDisabled, TitleFields, TitleTemplate, FieldLabels, Query, ItemUrlField, MaxRecords, IncludeFieldName, " +
                "ShowUnsupportedFields, GenerateSorting, GenerateFiltering) VALUES (@ServerId, @DatabaseId, @Category, @Guid, @Name, " +
                "@Description, @AlternateUrl, @IsDisabled, @TitleFields, @TitleTemplate, @FieldLabels, @Query, @ItemUrlField, @MaxRecords, " +
                "@IncludeFieldName, @ShowUnsupportedFields, @GenerateSorting, @GenerateFiltering); SELECT CAST(SCOPE_IDENTITY() AS int)",
                "@ServerId", feed.ServerId, "@DatabaseId", feed.DatabaseId == 0 ? null : (object)feed.DatabaseId, "@Category", (int)feed.Category,
                "@Guid", feed.Guid, "@Name", feed.Name, "@Description", feed.Description, "@AlternateUrl", feed.AlternateUrl,
                "@IsDisabled", feed.IsDisabled, "@TitleFields", feed.TitleFields, "@TitleTemplate", feed.TitleTemplate,
                "@FieldLabels", feed.FieldLabels, "@Query", feed.Query, "@ItemUrlField", feed.ItemUrlField, "@MaxRecords", feed.MaxRecords,
                "@IncludeFieldName", feed.IncludeFieldName, "@ShowUnsupportedFields", feed.ShowUnsupportedFields,
                "@GenerateSorting", feed.GenerateSorting, "@GenerateFiltering", feed.GenerateFiltering));
        }

        /// <summary>
        /// Stores a feed's name, description, custom URL and state; a feed that carries a query (a query feed's
        /// edit) also has its query settings stored.
        /// </summary>
        public void SaveFeed(FeedStorage feed)
        {
            string sql = "UPDATE dbo.Feeds SET Name = @Name, Description = @Description, AlternateUrl = @AlternateUrl, IsDisabled = @IsDisabled";
            if (feed.Query != string.Empty)
            {
                sql = sql + ", TitleFields = @TitleFields, TitleTemplate = @TitleTemplate, FieldLabels = @FieldLabels, Query = @Query, " +
                    "ItemUrlField = @ItemUrlField, MaxRecords = @MaxRecords, IncludeFieldName = @IncludeFieldName, " +
                    "ShowUnsupportedFields = @ShowUnsupportedFields, GenerateSorting = @GenerateSorting, GenerateFiltering = @GenerateFiltering";
            }

            this.Execute(sql + " WHERE Id = @Id", "@Name", feed.Name, "@Description", feed.Description, "@AlternateUrl", feed.AlternateUrl,
                "@IsDisabled", feed.IsDisabled, "@TitleFields", feed.TitleFields, "@TitleTemplate", feed.TitleTemplate,
                "@FieldLabels", feed.FieldLabels, "@Query", feed.Query, "@ItemUrlField", feed.ItemUrlField, "@MaxRecords", feed.MaxRecords,
                "@IncludeFieldName", feed.IncludeFieldName, "@ShowUnsupportedFields", feed.ShowUnsupportedFields,
                "@GenerateSorting", feed.GenerateSorting, "@GenerateFiltering", feed.GenerateFiltering, "@Id", feed.Id);
        }

        /// <summary>
        /// Deletes a feed.
        /// </summary>
        public void DeleteFeed(int id)
        {
            this.Execute("DELETE FROM dbo.Feeds WHERE Id = @Id", "@Id", id);
        }

        /// <summary>
        /// Deletes the server feeds of a server (not its databases' feeds).
        /// </summary>
        public void DeleteServerFeeds(int serverId)
        {
            this.Execute("DELETE FROM dbo.Feeds WHERE ServerId = @ServerId AND DatabaseId IS NULL", "@ServerId", serverId);
        }

        /// <summary>
        /// Drops a feed's custom URL.
        /// </summary>
        public void ClearCustomUrl(int feedId)
        {
            this.Execute("UPDATE dbo.Feeds SET AlternateUrl = '' WHERE Id = @Id", "@Id", feedId);
        }

        /// <summary>
        /// Whether a feed other than the given one has that custom URL.
        /// </summary>
        public bool CustomUrlExists(string url, int feedId)
        {
            return Convert.ToInt32(this.ExecuteScalar("SELECT COUNT(*) FROM dbo.Feeds WHERE AlternateUrl = @Url AND Id <> @Id",
                "@Url", url, "@Id", feedId)) > 0;
        }

        /// <summary>
        /// Whether the feed of that kind on the server (database id 0) or database is suspended; false when
        /// there is no such feed.
        /// </summary>
        public bool GetFeedStatus(int serverId, int databaseId, FeedCategoryEnum category)
        {
            object disabled = this.ExecuteScalar("SELECT IsDisabled FROM dbo.Feeds WHERE ServerId = @ServerId AND Category = @Category AND " + (databaseId == 0 ? "DatabaseId IS NULL" : "DatabaseId = @DatabaseId"),
                "@ServerId", serverId, "@Category", (int)category, "@DatabaseId", databaseId);
            return disabled != null && Convert.ToBoolean(disabled);
        }

        private void InsertServerFeed(int serverId, FeedCategoryEnum category, string guid, string name)
        {
            FeedStorage feed = new FeedStorage();
            feed.ServerId = serverId;
            feed.Category = category;
            feed.Guid = guid;
            feed.Name = name;
            this.InsertFeed(feed);
        }

        private static string GetFeedName(FeedCategoryEnum category)
        {
            switch (category)
            {
                case FeedCategoryEnum.DatabaseSizeSummary:
                    return "Database sizes";
                case FeedCategoryEnum.JobDefinitionSummary:
                    return "Job definitions";
                case FeedCategoryEnum.JobLastExecutionSummary:
                    return "Last job executions";
                case FeedCategoryEnum.JobDefinition:
                    return "definition";
                case FeedCategoryEnum.JobHistory:
                    return "last execution";
                default:
                    return "history";
            }
        }

        private static bool Contains(FeedStorageCollection feeds, FeedCategoryEnum category, string guid)
        {
            foreach (FeedStorage feed in feeds)
            {
                if (feed.Category == category && (guid == null || string.Equals(feed.Guid, guid, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }
            }

            return false;
        }

        private static FeedStorage First(FeedStorageCollection feeds)
        {
            return feeds.Count == 0 ? null : feeds[0];
        }

        /// <summary>
        /// Reads feeds with their servers and databases.
        /// </summary>
        private FeedStorageCollection ReadFeeds(string sql, params object[] parameters)
        {
            FeedStorageCollection feeds = new FeedStorageCollection();

            using (SqlConnection connection = this.OpenConnection())
            using (SqlDataReader reader = CreateCommand(connection, sql, parameters).ExecuteReader())
            {
                while (reader.Read())
                {
                    FeedStorage feed = new FeedStorage(GetInt32(reader, "Id"));
                    feed.ServerId = GetInt32(reader, "ServerId");
                    feed.DatabaseId = GetInt32(reader, "DatabaseId");
                    feed.Category = (FeedCategoryEnum)GetInt32(reader, "Category");
                    feed.Guid = GetString(reader, "Guid");
                    feed.Name = GetString(reader, "Name");
                    feed.Description = GetString(reader, "Description");
                    feed.AlternateUrl = GetString(reader, "AlternateUrl");
                    feed.IsDisabled = GetBoolean(reader, "IsDisabled");
                    feed.TitleFields = GetString(reader, "TitleFields");
                    feed.TitleTemplate = GetString(reader, "TitleTemplate");
                    feed.FieldLabels = GetString(reader, "FieldLabels");
                    feed.Query = GetString(reader, "Query");
                    feed.ItemUrlField = GetString(reader, "ItemUrlField");
                    feed.MaxRecords = GetInt32(reader, "MaxRecords");
                    feed.IncludeFieldName = GetBoolean(reader, "IncludeFieldName");
                    feed.ShowUnsupportedFields = GetBoolean(reader, "ShowUnsupportedFields");
                    feed.GenerateSorting = GetBoolean(reader, "GenerateSorting");
                    feed.GenerateFiltering = GetBoolean(reader, "GenerateFiltering");
                    feeds.Add(feed);
                }
            }

            Dictionary<int, ServerStorage> servers = new Dictionary<int, ServerStorage>();
            foreach (FeedStorage feed in feeds)
            {
                ServerStorage server;
                if (!servers.TryGetValue(feed.ServerId, out server))
                {
                    server = this.GetServer(feed.ServerId, true);
                    servers.Add(feed.ServerId, server);
                }

                feed.Server = server;
                if (server != null)
                {
                    foreach (DatabaseStorage database in server.Databases)
                    {
                        if (database.Id == feed.DatabaseId)
                        {
                            feed.Database = database;
                        }
                    }
                }
            }

            return feeds;
        }

        #endregion

        #region Data access

        private UserStorageCollection ReadUsers(string sql, params object[] parameters)
        {
            UserStorageCollection found = new UserStorageCollection();

            using (SqlConnection connection = this.OpenConnection())
            using (SqlDataReader reader = CreateCommand(connection, sql, parameters).ExecuteReader())
            {
                while (reader.Read())
                {
                    UserStorage user = new UserStorage(GetInt32(reader, "Id"));
                    user.Username = GetString(reader, "Username");
                    user.Password = GetString(reader, "Password");
                    user.FirstName = GetString(reader, "FirstName");
                    user.LastName = GetString(reader, "LastName");
                    user.Notes = GetString(reader, "Notes");
                    user.IsAdmin = GetBoolean(reader, "IsAdmin");
                    user.IsDisabled = GetBoolean(reader, "IsDisabled");
                    found.Add(user);
                }
            }

            return found;
        }

        private SqlConnection OpenConnection()
        {
            SqlConnection connection = new SqlConnection(this.connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command with its parameters given as name, value, name, value ... (null for NULL).
        /// </summary>
        private static SqlCommand CreateCommand(SqlConnection connection, string sql, object[] parameters)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] == null ? DBNull.Value : parameters[i + 1]);
            }

            return command;
        }

        private int Execute(string sql, params object[] parameters)
        {
            using (SqlConnection connection = this.OpenConnection())
            {
                return CreateCommand(connection, sql, parameters).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row or it is NULL.
        /// </summary>
        private object ExecuteScalar(string sql, params object[] parameters)
        {
            using (SqlConnection connection = this.OpenConnection())
            {
                object value = CreateCommand(connection, sql, parameters).ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        private static string GetString(SqlDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        private static int GetInt32(SqlDataReader reader, string column)
        {
            object value = reader[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private static bool GetBoolean(SqlDataReader reader, string column)
        {
            object value = reader[column];
            return value != DBNull.Value && Convert.ToBoolean(value);
        }

        #endregion
    }
}
