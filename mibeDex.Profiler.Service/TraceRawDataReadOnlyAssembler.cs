/*
 * Maps a read-only raw trace row from the SDK to a RawTraceDataDto by copying each column one to
 * one, together with the key and the category, event and trace names. It also exposes the list of
 * data column names the SDK reports for that row type.
 */
using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Service
{
	internal class TraceRawDataReadOnlyAssembler 
	{
		#region CreateNewDto
		//Create Dto
		public mibeDex.Profiler.Interfaces.IRawTraceDataDto CreateNewDto(mibeDex.Profiler.SDK.TraceRawDataReadOnly entity)
		{
			RawTraceDataDto dto = new RawTraceDataDto();
			// The key is unboxed to Guid. RawTraceDataDto assigns no key of its own, so without
			// this line Id would stay Guid.Empty.
			dto.Id = (System.Guid)entity.Key;
			dto.Handle = entity.Handle;
			dto.ApplicationName = entity.ApplicationName;
			dto.BigintData1 = entity.BigintData1;
			dto.BigintData2 = entity.BigintData2;
			dto.ClientProcessID = entity.ClientProcessID;
			dto.ColumnPermissions = entity.ColumnPermissions;
			dto.CPU = entity.CPU;
			dto.DatabaseID = entity.DatabaseID;
			dto.DatabaseName = entity.DatabaseName;
			dto.DBUserName = entity.DBUserName;
			dto.Duration = entity.Duration;
			dto.EndTime = entity.EndTime;
			dto.Error = entity.Error;
			dto.EventClass = entity.EventClass;
			dto.EventSequence = entity.EventSequence;
			dto.EventSubClass = entity.EventSubClass;
			dto.FileName = entity.FileName;
			dto.HostName = entity.HostName;
			dto.IndexID = entity.IndexID;
			dto.IntegerData = entity.IntegerData;
			dto.IntegerData2 = entity.IntegerData2;
			dto.IsSystem = entity.IsSystem;
			dto.LineNumber = entity.LineNumber;
			dto.LinkedServerName = entity.LinkedServerName;
			dto.LoginName = entity.LoginName;
			dto.MethodName = entity.MethodName;
			dto.Mode = entity.Mode;
			dto.NestLevel = entity.NestLevel;
			dto.NTDomainName = entity.NTDomainName;
			dto.NTUserName = entity.NTUserName;
			dto.ObjectID = entity.ObjectID;
			dto.ObjectID2 = entity.ObjectID2;
			dto.ObjectName = entity.ObjectName;
			dto.ObjectType = entity.ObjectType;
			dto.Offset = entity.Offset;
			dto.OwnerID = entity.OwnerID;
			dto.OwnerName = entity.OwnerName;
			dto.ParentName = entity.ParentName;
			dto.Permissions = entity.Permissions;
			dto.ProviderName = entity.ProviderName;
			dto.Reads = entity.Reads;
			dto.RequestID = entity.RequestID;
			dto.RoleName = entity.RoleName;
			dto.RowCounts = entity.RowCounts;
			dto.ServerName = entity.ServerName;
			dto.SessionLoginName = entity.SessionLoginName;
			dto.Severity = entity.Severity;
			dto.SourceDatabaseID = entity.SourceDatabaseID;
			dto.SPID = entity.SPID;
			dto.StartTime = entity.StartTime;
			dto.State = entity.State;
			dto.State = entity.State;
			dto.Success = entity.Success;
			dto.TargetLoginName = entity.TargetLoginName;
			dto.TargetUserName = entity.TargetUserName;
			dto.TextData = entity.TextData;
			dto.TransactionID = entity.TransactionID;
			dto.Type = entity.Type;
			dto.Writes = entity.Writes;
			dto.XactSequence = entity.XactSequence;

			// The SDK's Sql-prefixed names feed CategoryName and EventName. TraceName is set as a
			// string and TraceDto stays null, so the DTO's TraceName getter returns this copied
			// value.
			dto.CategoryName = entity.SqlCategoryName;
			dto.TraceName = entity.TraceName;
			dto.EventName = entity.SqlEventName;
			
			return dto;
		}
		#endregion //CreateNewDto

		public List<string> ListAllDataColumns() 
		{
			// Delegates to the static TraceRawDataReadOnly.GetTraceRawDataColumns. The assembler
			// keeps no state, so any instance gives the same result.
			return mibeDex.Profiler.SDK.TraceRawDataReadOnly.GetTraceRawDataColumns();
		}
	}
}
