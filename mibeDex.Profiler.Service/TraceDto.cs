/*
 * Serializable transport objects for a profiler trace definition, its template parameters and a
 * trace status value. TraceDto keeps trace settings in fields and auto-properties, creates each
 * child list on first read, and derives display text from its state. StatusName and
 * ActiveStatusName map numeric and boolean state to labels, ServersList joins server names, and
 * Notes relies on GetServersWithoutPermissions to report servers whose status equals
 * FilesNotDeleted. TemplateParametersDto is a plain holder, and EnumerationsDto exposes one
 * read-only status that its constructor sets to Stopped.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace mibeDex.Profiler.Service
{
	#region Transport Object

	[Serializable]
	public class TraceDto : mibeDex.Profiler.Interfaces.ITraceDto, mibeDex.Profiler.Interfaces.ITracing
	{
		/// <summary>
		/// The key from PrimaryKey.NewKey is unboxed to Guid, so this throws InvalidCastException
		/// if that call returns anything other than a boxed Guid.
		/// </summary>
		public TraceDto()
		{
			Ixrovia.Common.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type TraceDto...");
			// Initialize IDs for new records.
			this.id = (Guid)Ixrovia.Business.PrimaryKey.NewKey();
		}

		#region Fields

		/// <summary>
		/// The constructor does not set this flag, so IsNew reads false until a caller assigns it.
		/// </summary>
		private bool isNew;
		private Guid id;
		private string name = null;
		private DateTime dateCreated;
		private bool active = false;
		private bool startedFromSchedule = false;
		private int status = 0;
		private int maxFileSize = 0;
		private int maxFileCount = 0;
		private int loadInterval = 0;
		private bool includeNullDatabaseName = false;
		/// <summary>
		/// Nullable, so a trace that has never run can be told apart, while lastLoadedData defaults
		/// to DateTime.MinValue.
		/// </summary>
		private DateTime? lastRun = null;
		private DateTime lastLoadedData;
		private int totalRows = 0;
		private bool automaticallyDeleteTraceFiles = false;

		/// <summary>
		/// These collections start null and are created on first read by their properties.
		/// </summary>
		private List<mibeDex.Profiler.Interfaces.ITraceEventDto> traceEventDtos = null;
		private List<mibeDex.Profiler.Interfaces.ITraceSqlServerDto> traceSqlServerDtos = null;
		private List<mibeDex.Profiler.Interfaces.IDatabaseDto> databaseDtos = null;
		private List<mibeDex.Profiler.Interfaces.ITraceScheduleDto> traceScheduleDtos = null;
		private List<mibeDex.Profiler.Interfaces.ITraceFilterDto> traceFilterDtos = null;
		private List<string> traceErrors = null;
		private List<string> traceWarnings = null;

		#endregion

		#region Properties

		#region General

		public bool IsNew
		{
			get { return isNew ; }
			set { isNew = value ; }
		}

		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			set { name = value; }
			get { return name; }
		}

		public DateTime DateCreated
		{
			set { dateCreated = value; }
			get { return dateCreated; }
		}

		public bool Active
		{
			set { active = value; }
			get { return active; }
		}

		public bool StartedFromSchedule
		{
			set { startedFromSchedule = value; }
			get { return startedFromSchedule; }
		}

		public string ActiveStatusName
		{
			get
			{
				if (Active)
					return "Enabled";

				return "Disabled";
			}
		}

		public int Status
		{
			get { return status; }
			set { status = value; }
		}

		/// <summary>
		/// Only 0, 1 and 3 have their own labels; 2, negatives and any other value fall to
		/// "Closed", so a status of 2 reads "Closed".
		/// </summary>
		public string StatusName
		{
			get
			{
				switch (status)
				{
					case 0:
						return "Stopped";
					case 1:
						return "Started";
					case 3:
						return "Intermediate";
					default:
						return "Closed";
				}
			}
		}

		public int MaxFileSize
		{
			get { return maxFileSize; }
			set	{ maxFileSize = value; }
		}

		public int MaxFileCount
		{
			get { return maxFileCount; }
			set	{ maxFileCount = value; }
		}

		public int LoadInterval
		{
			get { return loadInterval; }
			set	{ loadInterval = value; }
		}

		/// <summary>
		/// The getter never returns null: assigning null through the setter only makes the next
		/// read create a new empty list, and the same holds for the four lists below.
		/// </summary>
		public List<mibeDex.Profiler.Interfaces.ITraceEventDto> TraceEventDtos
		{
			get
			{
				if (traceEventDtos == null)
					traceEventDtos = new List<mibeDex.Profiler.Interfaces.ITraceEventDto>();

				return traceEventDtos;
			}
			set	{ traceEventDtos = value; }
		}

		public List<mibeDex.Profiler.Interfaces.ITraceSqlServerDto> TraceSqlServerDtos
		{
			get
			{
				if (traceSqlServerDtos == null)
					traceSqlServerDtos = new List<mibeDex.Profiler.Interfaces.ITraceSqlServerDto>();

				return traceSqlServerDtos;
			}
			set	{ traceSqlServerDtos = value; }
		}

		public List<mibeDex.Profiler.Interfaces.IDatabaseDto> DatabaseDtos
		{
			get
			{
				if (databaseDtos == null)
					databaseDtos = new List<mibeDex.Profiler.Interfaces.IDatabaseDto>();

				return databaseDtos;
			}
			set	{ databaseDtos = value; }
		}

		public List<mibeDex.Profiler.Interfaces.ITraceScheduleDto> TraceSchedulesDtos
		{
			get
			{
				if (traceScheduleDtos == null)
					traceScheduleDtos = new List<mibeDex.Profiler.Interfaces.ITraceScheduleDto>();

				return traceScheduleDtos;
			}
			set	{ traceScheduleDtos = value; }
		}

		public List<mibeDex.Profiler.Interfaces.ITraceFilterDto> TraceFilterDtos
		{
			get
			{
				if (traceFilterDtos == null)
					traceFilterDtos = new List<mibeDex.Profiler.Interfaces.ITraceFilterDto>();

				return traceFilterDtos;
			}
			set	{ traceFilterDtos = value; }
		}

		/// <summary>
		/// Each ServerName is followed by a comma and two spaces, and the last three characters are
		/// cut; servers "A" and "B" give "A,  B,  ", trimmed to "A,  B". No servers gives "".
		/// </summary>
		public string ServersList
		{
			get
			{
				StringBuilder servers = new StringBuilder();

				foreach(mibeDex.Profiler.Interfaces.ITraceSqlServerDto traceSqlServerDto in TraceSqlServerDtos)
				{
					servers.Append(traceSqlServerDto.SqlServerDto.ServerName);
					servers.Append(",  ");
				}

				// One server with an empty name leaves length 3, which is trimmed to "".
				if (servers.Length > 2)
					servers.Length -= 3;

				return servers.ToString();
			}
		}

		public DateTime? LastRun
		{
			get	{ return lastRun; }
			set	{ lastRun = value; }
		}

		public DateTime LastLoadedData
		{
			get	{ return lastLoadedData; }
			set	{ lastLoadedData = value; }
		}

		public bool IncludeNullDatabaseName
		{
			get	{ return includeNullDatabaseName; }
			set	{ includeNullDatabaseName = value; }
		}

		public int TotalRows
		{
			get	{ return totalRows; }
			set	{ totalRows = value; }
		}

		/// <summary>
		/// Lists the servers at which trace files could not be automatically deleted.
		/// </summary>
		public string Notes
		{
			get
			{
				// An empty result means no server reported undeleted files, so Notes returns ""
				// rather than the message.
				string serversWithoutPermissions = GetServersWithoutPermissions();

				if (serversWithoutPermissions.Length > 0)
					return "Trace files could not be automatically deleted at the following servers: " + serversWithoutPermissions;

				return "";
			}
		}
		
		public bool AutomaticallyDeleteTraceFiles
		{
			get	{ return automaticallyDeleteTraceFiles; }
			set	{ automaticallyDeleteTraceFiles = value; }
		}

		public bool IsServerLevelTrace
		{
			get; set;
		}

		public bool LoadTraceFilesDirectlyToProfilerDb
		{
			get; set;
		}
		#endregion

		#region Errors & Warnings

		/// <summary>
		/// Unlike the lists above, this list is not created on read and stays null until a caller
		/// assigns it; TraceWarnings behaves the same.
		/// </summary>
		public List<string> TraceErrors
		{
			set { traceErrors = value; }
			get { return traceErrors; }
		}

		public List<string> TraceWarnings
		{
			set { traceWarnings = value; }
			get { return traceWarnings; }
		}
		#endregion

		#endregion

		/// <summary>
		/// Returns a list of servers without permissions to delete profiler trace files.
		/// </summary>
		private string GetServersWithoutPermissions()
		{
			// Reading this.TraceSqlServerDtos below creates the list if it was null, so the loop
			// never sees null.
			StringBuilder servers = new StringBuilder();

			foreach (mibeDex.Profiler.Interfaces.ITraceSqlServerDto dto in this.TraceSqlServerDtos)
			{
				// Only servers whose integer status equals FilesNotDeleted are listed; this reads
				// SqlServerDto.Name, whereas ServersList reads ServerName.
				if (dto.Status == (int)mibeDex.Profiler.SDK.TraceSqlServerStatus.FilesNotDeleted)
				{
					servers.Append(dto.SqlServerDto.Name);
					servers.Append(", ");
				}
			}

			// The separator is two characters here, so the last two are removed; X and Y give "X,
			// Y, ", trimmed to "X, Y".
			if (servers.Length > 0)
				servers.Remove(servers.Length - 2, 2);

			return servers.ToString();
		}
	}

	#endregion

	#region Parameters

	/// <summary>
	/// No access modifier, so this class is internal and visible only inside its assembly.
	/// </summary>
	[Serializable]
	class TemplateParametersDto : mibeDex.Profiler.Interfaces.ITemplateParameterDto
	{
		#region Fields

		private Guid id;
		private string name;
		private string description;
		private string value;
		private string dataType;

		#endregion

		public Guid Id
		{
			get	{ return id; }
			set	{ id = value; }
		}

		public string Name
		{
			get	{ return name; }
			set	{ name = value; }
		}

		public string Description
		{
			get	{ return description; }
			set	{ description = value; }
		}

		public string Value
		{
			// The field shares the name of the setter's implicit parameter, so this.value is
			// needed to reach the field.
			get	{ return this.value; }
			set	{ this.value = value; }
		}

		public string DataType
		{
			get	{ return dataType; }
			set	{ dataType = value; }
		}
	}

	#endregion

	#region Custom Dtos

	[Serializable]
	public class EnumerationsDto
	{
		/// <summary>
		/// Despite the plural name this holds a single TraceStatus, and it has no setter, so it
		/// keeps the value set in the constructor.
		/// </summary>
		private mibeDex.Profiler.SDK.TraceStatus traceStatuses;

		public EnumerationsDto()
		{
			this.traceStatuses = mibeDex.Profiler.SDK.TraceStatus.Stopped;
		}

		public mibeDex.Profiler.SDK.TraceStatus TraceStatuses
		{
			get { return this.traceStatuses; }
		}
	}
	#endregion
}
