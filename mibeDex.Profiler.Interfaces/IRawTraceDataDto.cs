using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// One row of trace data loaded from a traced server.
    /// </summary>
    public interface IRawTraceDataDto
    {
        Guid Id { get; set; }
        ITraceDto TraceDto { get; set; }
        ISqlServerDto SqlServerDto { get; set; }
        string TextData { get; set; }
        int? DatabaseID { get; set; }
        long? TransactionID { get; set; }
        int? LineNumber { get; set; }
        string NTUserName { get; set; }
        string NTDomainName { get; set; }
        string HostName { get; set; }
        int? ClientProcessID { get; set; }
        string ApplicationName { get; set; }
        string LoginName { get; set; }
        int? SPID { get; set; }
        long? Duration { get; set; }
        DateTime? StartTime { get; set; }
        DateTime? EndTime { get; set; }
        long? Reads { get; set; }
        long? Writes { get; set; }
        int? CPU { get; set; }
        long? Permissions { get; set; }
        int? Severity { get; set; }
        int? EventSubClass { get; set; }
        int? ObjectID { get; set; }
        int? Success { get; set; }
        int? IndexID { get; set; }
        int? IntegerData { get; set; }
        string ServerName { get; set; }
        int? EventClass { get; set; }
        int? ObjectType { get; set; }
        int? NestLevel { get; set; }
        int? State { get; set; }
        int? Error { get; set; }
        int? Mode { get; set; }
        int? Handle { get; set; }
        string ObjectName { get; set; }
        string DatabaseName { get; set; }
        string FileName { get; set; }
        string OwnerName { get; set; }
        string RoleName { get; set; }
        string TargetUserName { get; set; }
        string DBUserName { get; set; }
        string TargetLoginName { get; set; }
        int? ColumnPermissions { get; set; }
        string LinkedServerName { get; set; }
        string ProviderName { get; set; }
        string MethodName { get; set; }
        long? RowCounts { get; set; }
        int? RequestID { get; set; }
        long? XactSequence { get; set; }
        int? EventSequence { get; set; }
        long? BigintData1 { get; set; }
        long? BigintData2 { get; set; }
        int? IntegerData2 { get; set; }
        long? ObjectID2 { get; set; }
        int? Type { get; set; }
        int? OwnerID { get; set; }
        string ParentName { get; set; }
        int? IsSystem { get; set; }
        int? Offset { get; set; }
        int? SourceDatabaseID { get; set; }
        string SessionLoginName { get; set; }
        string EventName { get; set; }
        IEventDefinitionDto DataEvent { get; set; }
        string CategoryName { get; set; }
        string TraceName { get; set; }
    }
}
