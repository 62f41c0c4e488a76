-- The RSS Reporter's database: users, their profiles and sign-in tokens, the servers and databases they
-- monitor, and their feeds. Run it once in an empty database (CREATE DATABASE RssReporter), then point the
-- sites' appSetting RssDatabase at that database.

CREATE TABLE dbo.Users (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Username nvarchar(50) NOT NULL UNIQUE,
    Password nvarchar(50) NOT NULL,
    FirstName nvarchar(50) NOT NULL DEFAULT '',
    LastName nvarchar(50) NOT NULL DEFAULT '',
    Notes nvarchar(1000) NOT NULL DEFAULT '',
    IsAdmin bit NOT NULL DEFAULT 0,
    IsDisabled bit NOT NULL DEFAULT 0);

CREATE TABLE dbo.UserProfiles (
    UserId int NOT NULL PRIMARY KEY,
    IsAtomFeed bit NOT NULL,
    IsFriendlyUrl bit NOT NULL,
    IncludeStepCommand bit NOT NULL,
    IncludeJobWithoutHistory bit NOT NULL,
    GenerateSortingFields bit NOT NULL,
    GenerateFilteringFields bit NOT NULL,
    LinkSummaryItemsToFeeds bit NOT NULL,
    FeedCopyright nvarchar(200) NOT NULL,
    FeedImage nvarchar(400) NOT NULL,
    FeedImageUrl nvarchar(400) NOT NULL,
    FeedGenerator nvarchar(200) NOT NULL,
    FeedGeneratorUrl nvarchar(400) NOT NULL,
    MaxJobs int NOT NULL,
    MaxHistoryRecords int NOT NULL);

CREATE TABLE dbo.UserTokens (
    UserId int NOT NULL PRIMARY KEY,
    Token nvarchar(64) NOT NULL);

CREATE TABLE dbo.Servers (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserId int NOT NULL,
    Guid nvarchar(36) NOT NULL,
    ServerName nvarchar(128) NOT NULL,
    FriendlyName nvarchar(128) NOT NULL,
    IsTrusted bit NOT NULL,
    Username nvarchar(128) NOT NULL,
    Password nvarchar(128) NOT NULL,
    AdvancedSettings nvarchar(1000) NOT NULL,
    ConnectionTimeout int NOT NULL,
    CommandTimeout int NOT NULL,
    PacketSize int NOT NULL,
    Protocol tinyint NOT NULL);

CREATE TABLE dbo.Databases (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ServerId int NOT NULL,
    Name nvarchar(128) NOT NULL);

CREATE TABLE dbo.Feeds (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ServerId int NOT NULL,
    DatabaseId int NULL,
    Category int NOT NULL,
    Guid nvarchar(36) NOT NULL,
    Name nvarchar(200) NOT NULL,
    Description nvarchar(1000) NOT NULL,
    AlternateUrl nvarchar(400) NOT NULL,
    IsDisabled bit NOT NULL,
    TitleFields nvarchar(400) NOT NULL DEFAULT '',
    TitleTemplate nvarchar(400) NOT NULL DEFAULT '',
    FieldLabels nvarchar(1000) NOT NULL DEFAULT '',
    Query nvarchar(max) NOT NULL DEFAULT '',
    ItemUrlField nvarchar(128) NOT NULL DEFAULT '',
    MaxRecords int NOT NULL DEFAULT -1,
    IncludeFieldName bit NOT NULL DEFAULT 0,
    ShowUnsupportedFields bit NOT NULL DEFAULT 0,
    GenerateSorting bit NOT NULL DEFAULT 0,
    GenerateFiltering bit NOT NULL DEFAULT 0);

-- The first administrator; sign in to the admin site with it and change its password there.
INSERT INTO dbo.Users (Username, Password, IsAdmin) VALUES ('admin', 'admin', 1);
