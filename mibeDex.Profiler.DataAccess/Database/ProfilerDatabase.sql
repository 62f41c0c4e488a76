-- The profiler database: its tables, the trace data view and the CLEAN_UP procedure.
-- Batches are separated by GO lines; run ProfilerCatalogue.sql after it for the SQL Trace catalogue.

CREATE TABLE APPLICATION_SETTINGS (
    Id uniqueidentifier NOT NULL,
    MaximumFileSize int NOT NULL,
    MaximumFileCount int NOT NULL,
    LoadInterval int NOT NULL,
    AutomaticallyDeleteTraceFiles bit NOT NULL,
    CONSTRAINT PK_APPLICATION_SETTINGS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER (
    Id uniqueidentifier NOT NULL,
    Version nvarchar(256) NOT NULL,
    Name nvarchar(256) NOT NULL,
    CONSTRAINT PK_PROFILER PRIMARY KEY (Id)
)
GO

CREATE TABLE USERS (
    Id uniqueidentifier NOT NULL,
    Username nvarchar(256) NOT NULL,
    Password nvarchar(256) NOT NULL,
    FullName nvarchar(256) NOT NULL,
    GroupId uniqueidentifier NOT NULL,
    ProfilerId uniqueidentifier NOT NULL,
    CONSTRAINT PK_USERS PRIMARY KEY (Id)
)
GO

CREATE TABLE GROUPS (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    CONSTRAINT PK_GROUPS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVERS (
    Id uniqueidentifier NOT NULL,
    SqlVersionId uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    ServerName nvarchar(256) NOT NULL,
    UseWindowsAuthentication bit NOT NULL,
    Username nvarchar(256) NULL,
    Password nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL,
    TracePath nvarchar(1000) NOT NULL,
    LoadDataTracePath nvarchar(1000) NULL,
    DefaultLoadIntervalInSeconds int NULL,
    CONSTRAINT PK_SQL_SERVERS PRIMARY KEY (Id)
)
GO

CREATE TABLE DATABASES (
    Id uniqueidentifier NOT NULL,
    SqlServerId uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    CONSTRAINT PK_DATABASES PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVER_VERSIONS (
    Id uniqueidentifier NOT NULL,
    ProfilerId uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Version nvarchar(256) NOT NULL,
    CONSTRAINT PK_SQL_SERVER_VERSIONS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_CATEGORIES (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    ProfilerId uniqueidentifier NOT NULL,
    Description nvarchar(1000) NULL,
    CONSTRAINT PK_PROFILER_EVENT_CATEGORIES PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVER_VERSION_COLUMNS (
    Id uniqueidentifier NOT NULL,
    SqlServerVersionId uniqueidentifier NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_SERVER_VERSION_COLUMNS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVER_VERSION_EVENT_CATEGORIES (
    Id uniqueidentifier NOT NULL,
    SqlServerVersionId uniqueidentifier NOT NULL,
    SqlEventCategoryId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_SERVER_VERSION_EVENT_CATEGORIES PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVER_VERSION_EVENTS (
    Id uniqueidentifier NOT NULL,
    SqlServerVersionId uniqueidentifier NOT NULL,
    SqlEventId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_SERVER_VERSION_EVENTS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_SERVER_VERSION_OBJECT_TYPES (
    Id uniqueidentifier NOT NULL,
    SqlServerVersionId uniqueidentifier NOT NULL,
    ObjectTypeId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_SERVER_VERSION_OBJECT_TYPES PRIMARY KEY (Id)
)
GO

CREATE TABLE EVENT_COLUMNS (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Value int NOT NULL,
    Description nvarchar(1000) NULL,
    DataTypeName nvarchar(256) NULL,
    Common bit NOT NULL,
    Priority int NOT NULL,
    CONSTRAINT PK_EVENT_COLUMNS PRIMARY KEY (Id)
)
GO

CREATE TABLE EVENT_COLUMN_SUPPORTED_OPERATORS (
    Id uniqueidentifier NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    SqlServerVersionId uniqueidentifier NOT NULL,
    SqlComparisonOperator int NOT NULL,
    CONSTRAINT PK_EVENT_COLUMN_SUPPORTED_OPERATORS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_EVENT_COLUMNS (
    Id uniqueidentifier NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    SqlEventId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_EVENT_COLUMNS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_EVENTS (
    Id uniqueidentifier NOT NULL,
    SqlEventCategoryId uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Value int NOT NULL,
    Description nvarchar(1000) NULL,
    CONSTRAINT PK_SQL_EVENTS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_EVENT_CATEGORIES (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(1000) NULL,
    Value int NULL,
    CONSTRAINT PK_SQL_EVENT_CATEGORIES PRIMARY KEY (Id)
)
GO

CREATE TABLE OBJECT_TYPES (
    Id uniqueidentifier NOT NULL,
    Value int NOT NULL,
    Name nvarchar(256) NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_OBJECT_TYPES PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITIONS (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(1000) NULL,
    ProfilerEventCategoryId uniqueidentifier NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITIONS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITION_COLUMNS (
    Id uniqueidentifier NOT NULL,
    ProfilerEventDefinitionId uniqueidentifier NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITION_COLUMNS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITION_SQL_EVENTS (
    Id uniqueidentifier NOT NULL,
    ProfilerEventDefinitionId uniqueidentifier NOT NULL,
    SqlEventId uniqueidentifier NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITION_SQL_EVENTS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES (
    Id uniqueidentifier NOT NULL,
    ProfilerEventDefinitionId uniqueidentifier NOT NULL,
    ObjectTypeId uniqueidentifier NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITION_FILTERS (
    Id uniqueidentifier NOT NULL,
    ProfilerEventDefinitionId uniqueidentifier NOT NULL,
    LogicalOperator int NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITION_FILTERS PRIMARY KEY (Id)
)
GO

CREATE TABLE PROFILER_EVENT_DEFINITION_FILTER_ITEMS (
    Id uniqueidentifier NOT NULL,
    ProfilerEventDefinitionFilterId uniqueidentifier NOT NULL,
    Value nvarchar(1000) NOT NULL,
    ComparisonOperator int NOT NULL,
    CONSTRAINT PK_PROFILER_EVENT_DEFINITION_FILTER_ITEMS PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACES (
    Id uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL,
    DateCreated datetime NOT NULL,
    Active bit NOT NULL,
    Status int NOT NULL,
    MaxFileSize int NOT NULL,
    MaxFileCount int NOT NULL,
    LoadInterval int NOT NULL,
    LastRun datetime NULL,
    LastLoadedData datetime NULL,
    StartedFromSchedule bit NOT NULL,
    IncludeNullDatabaseName bit NOT NULL,
    AutomaticallyDeleteTraceFiles bit NOT NULL,
    TotalRowsFromDb int NOT NULL,
    IsServerLevelTrace bit NOT NULL,
    LoadTraceFilesDirectlyToProfilerDb bit NOT NULL,
    CONSTRAINT PK_TRACES PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_DATABASES (
    Id uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    DatabaseId uniqueidentifier NOT NULL,
    CONSTRAINT PK_TRACE_DATABASES PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_FILTERS (
    Id uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    LogicalOperator int NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_TRACE_FILTERS PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_PROFILER_EVENTS (
    Id uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    ProfilerEventDefinitionId uniqueidentifier NOT NULL,
    CONSTRAINT PK_TRACE_PROFILER_EVENTS PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_SCHEDULES (
    Id uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    Active bit NOT NULL,
    FromTime datetime NOT NULL,
    ToTime datetime NOT NULL,
    StartDate datetime NOT NULL,
    EndDate datetime NULL,
    RepeatPeriod int NOT NULL,
    RepeatMask int NOT NULL,
    ScheduleInterval int NOT NULL,
    CONSTRAINT PK_TRACE_SCHEDULES PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_SQL_SERVERS (
    ID uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    SqlServerId uniqueidentifier NOT NULL,
    Status int NOT NULL,
    LastRun datetime NULL,
    LoadIntervalInSeconds int NULL,
    LastLoadDataTime datetime NULL,
    CONSTRAINT PK_TRACE_SQL_SERVERS PRIMARY KEY (ID)
)
GO

CREATE TABLE TRACE_FILTER_ITEMS (
    Id uniqueidentifier NOT NULL,
    TraceFilterId uniqueidentifier NOT NULL,
    Value nvarchar(1000) NOT NULL,
    ComparisonOperator int NOT NULL,
    CONSTRAINT PK_TRACE_FILTER_ITEMS PRIMARY KEY (Id)
)
GO

CREATE TABLE TRACE_PROFILER_EVENT_COLUMNS (
    Id uniqueidentifier NOT NULL,
    TraceProfilerEventId uniqueidentifier NOT NULL,
    EventColumnId uniqueidentifier NOT NULL,
    CONSTRAINT PK_TRACE_PROFILER_EVENT_COLUMNS PRIMARY KEY (Id)
)
GO

CREATE TABLE SQL_TRACES (
    Id uniqueidentifier NOT NULL,
    TraceSqlServerId uniqueidentifier NOT NULL,
    SqlTraceId int NULL,
    TraceDataPath nvarchar(1000) NULL,
    StartScript ntext NULL,
    StopScript ntext NULL,
    ProfilerEventId uniqueidentifier NOT NULL,
    CONSTRAINT PK_SQL_TRACES PRIMARY KEY (Id)
)
GO

CREATE TABLE RAW_TRACE_DATA (
    Id uniqueidentifier NOT NULL,
    TraceId uniqueidentifier NOT NULL,
    SqlServerId uniqueidentifier NOT NULL,
    TextData ntext NULL,
    BinaryData image NULL,
    DatabaseID int NULL,
    TransactionID bigint NULL,
    LineNumber int NULL,
    NTUserName nvarchar(256) NULL,
    NTDomainName nvarchar(256) NULL,
    HostName nvarchar(256) NULL,
    ClientProcessID int NULL,
    ApplicationName nvarchar(256) NULL,
    LoginName nvarchar(256) NULL,
    SPID int NULL,
    Duration bigint NULL,
    StartTime datetime NULL,
    EndTime datetime NULL,
    Reads bigint NULL,
    Writes bigint NULL,
    CPU int NULL,
    Permissions bigint NULL,
    Severity int NULL,
    EventSubClass int NULL,
    ObjectID int NULL,
    Success int NULL,
    IndexID int NULL,
    IntegerData int NULL,
    ServerName nvarchar(256) NULL,
    EventClass int NULL,
    ObjectType int NULL,
    NestLevel int NULL,
    State int NULL,
    Error int NULL,
    Mode int NULL,
    Handle int NULL,
    ObjectName nvarchar(256) NULL,
    DatabaseName nvarchar(256) NULL,
    FileName nvarchar(256) NULL,
    OwnerName nvarchar(256) NULL,
    RoleName nvarchar(256) NULL,
    TargetUserName nvarchar(256) NULL,
    DBUserName nvarchar(256) NULL,
    LoginSid image NULL,
    TargetLoginName nvarchar(256) NULL,
    TargetLoginSid image NULL,
    ColumnPermissions int NULL,
    LinkedServerName nvarchar(256) NULL,
    ProviderName nvarchar(256) NULL,
    MethodName nvarchar(256) NULL,
    RowCounts bigint NULL,
    RequestID int NULL,
    XactSequence bigint NULL,
    EventSequence int NULL,
    BigintData1 bigint NULL,
    BigintData2 bigint NULL,
    GUID uniqueidentifier NULL,
    IntegerData2 int NULL,
    ObjectID2 bigint NULL,
    Type int NULL,
    OwnerID int NULL,
    ParentName nvarchar(256) NULL,
    IsSystem int NULL,
    Offset int NULL,
    SourceDatabaseID int NULL,
    SqlHandle image NULL,
    SessionLoginName nvarchar(256) NULL,
    PlanHandle image NULL,
    EventName nvarchar(256) NULL,
    ProfilerEventId uniqueidentifier NOT NULL,
    CONSTRAINT PK_RAW_TRACE_DATA PRIMARY KEY (Id)
)
GO

CREATE TABLE QUERY_TEMPLATES (
    Id uniqueidentifier NOT NULL,
    Description nvarchar(1000) NOT NULL,
    SqlStatementCLR ntext NOT NULL,
    SqlStatementTSQL ntext NOT NULL,
    CONSTRAINT PK_QUERY_TEMPLATES PRIMARY KEY (Id)
)
GO

CREATE TABLE TEMPLATE_PARAMETERS (
    Id uniqueidentifier NOT NULL,
    QueryTemplateId uniqueidentifier NOT NULL,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(1000) NOT NULL,
    DataType nvarchar(256) NOT NULL,
    Value nvarchar(1000) NULL,
    CONSTRAINT PK_TEMPLATE_PARAMETERS PRIMARY KEY (Id)
)
GO

CREATE INDEX IX_RAW_TRACE_DATA_TraceId ON RAW_TRACE_DATA (TraceId)
GO

-- One row per stored trace event, with the names of its trace, event and event category.
CREATE VIEW TRACE_RAW_DATA AS
SELECT r.Id AS ID, r.TraceId AS TRACEID, r.SqlServerId AS SQLSERVERID,
    r.TextData, r.BinaryData, r.DatabaseID, r.TransactionID, r.LineNumber, r.NTUserName, r.NTDomainName, r.HostName,
    r.ClientProcessID, r.ApplicationName, r.LoginName, r.SPID, r.Duration, r.StartTime, r.EndTime, r.Reads,
    r.Writes, r.CPU, r.Permissions, r.Severity, r.EventSubClass, r.ObjectID, r.Success, r.IndexID,
    r.IntegerData, r.ServerName, r.EventClass, r.ObjectType, r.NestLevel, r.State, r.Error, r.Mode,
    r.Handle, r.ObjectName, r.DatabaseName, r.FileName, r.OwnerName, r.RoleName, r.TargetUserName, r.DBUserName,
    r.LoginSid, r.TargetLoginName, r.TargetLoginSid, r.ColumnPermissions, r.LinkedServerName, r.ProviderName, r.MethodName, r.RowCounts,
    r.RequestID, r.XactSequence, r.EventSequence, r.BigintData1, r.BigintData2, r.GUID, r.IntegerData2, r.ObjectID2,
    r.Type, r.OwnerID, r.ParentName, r.IsSystem, r.Offset, r.SourceDatabaseID, r.SqlHandle, r.SessionLoginName,
    r.PlanHandle,
    e.Name AS SqlEventName, t.Name AS TraceName, c.Name AS SqlCategoryName, r.ProfilerEventId AS PROFILER_EVENT_ID
FROM RAW_TRACE_DATA r
    INNER JOIN TRACES t ON t.Id = r.TraceId
    LEFT OUTER JOIN SQL_EVENTS e ON e.Value = r.EventClass
    LEFT OUTER JOIN SQL_EVENT_CATEGORIES c ON c.Id = e.SqlEventCategoryId
GO

-- Removes what no trace owns any more: the data, servers, databases, events, filters and
-- schedules of deleted traces.
CREATE PROCEDURE CLEAN_UP AS
BEGIN
    DELETE FROM RAW_TRACE_DATA WHERE TraceId NOT IN (SELECT Id FROM TRACES);
    DELETE FROM SQL_TRACES WHERE TraceSqlServerId NOT IN (SELECT ID FROM TRACE_SQL_SERVERS);
    DELETE FROM TRACE_SQL_SERVERS WHERE TraceId NOT IN (SELECT Id FROM TRACES);
    DELETE FROM TRACE_DATABASES WHERE TraceId NOT IN (SELECT Id FROM TRACES);
    DELETE FROM TRACE_PROFILER_EVENT_COLUMNS WHERE TraceProfilerEventId NOT IN (SELECT Id FROM TRACE_PROFILER_EVENTS);
    DELETE FROM TRACE_PROFILER_EVENTS WHERE TraceId NOT IN (SELECT Id FROM TRACES);
    DELETE FROM TRACE_FILTER_ITEMS WHERE TraceFilterId NOT IN (SELECT Id FROM TRACE_FILTERS);
    DELETE FROM TRACE_FILTERS WHERE TraceId NOT IN (SELECT Id FROM TRACES);
    DELETE FROM TRACE_SCHEDULES WHERE TraceId NOT IN (SELECT Id FROM TRACES);
END
GO
