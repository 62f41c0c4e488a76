/*
 * Reads SQL Server metadata into the report's object model: the server version, the database list,
 * per-database file groups, files and space figures, and SQL Agent jobs with their steps,
 * schedules and history. Each internal entry point opens its own connection to master, msdb or the
 * target database. It runs text queries through CreateReader, maps each row with the null-tolerant
 * Get* helpers, and closes the connection in a finally block that swallows close errors. The
 * private readers fill shared collections in a fixed order, because later rows look up objects
 * created by earlier ones: jobs before their steps, schedules and history, and file groups before
 * their data files. Failures surface as RssException wrapping the original error, and page counts
 * become kilobytes by multiplying by 8.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;

namespace mibeDex.RssReporter.Core
{
  /// <summary>
  /// helper class to execute all the queries used by other collector classes.
  /// </summary>
  internal static class SqlQueryHelper
  {
    #region versions
    //version queries
    private const string VERSION =  @"SELECT " +
                                      @"CAST(SERVERPROPERTY('ProductVersion') as varchar(30)) as [Version], " +
                                      @"SERVERPROPERTY('Edition') as [Edition]";
    //version fields
    private const string VERSION_VERSION = @"Version";
    /// <summary>
    /// The version query casts ProductVersion to varchar(30), so both columns come back as strings.
    /// ReadSqlVersion reads them with GetString and then splits the version text on dots.
    /// </summary>
    private const string VERSION_EDITION = @"Edition";
    #endregion
    
    #region databases
    //databases queries
    private const string DATABASES_QRY = @"select 
    database_id,
    name
from sys.databases WITH (NOLOCK) 
{0}
order by [name]
";
    //databases fields
    private const string DB_ID = @"database_id";
    private const string DB_NAME = @"name";

    /// <summary>
    /// generates the query to get the database list
    /// </summary>
    /// <returns></returns>
    private static string GetDatabasesQuery()
    {
      // DATABASES_QRY has a single {0} slot placed before its order by clause. Each variant
      // therefore fills it with either nothing or a complete where clause, and the rows stay
      // sorted by name either way.
      if (PublicSettings.Instance.IncludeSysDatabases)
      {
        // When system databases are included, the slot is left empty and every row of
        // sys.databases is returned.
        return string.Format(DATABASES_QRY, string.Empty);
      }
      else
      {
        // Otherwise master, model, msdb and tempdb are dropped by name, and so is any database
        // whose is_distributor flag is set.
        return string.Format(DATABASES_QRY, @"where [name] not in ('master','model','msdb','tempdb') and is_distributor = 0");
      }
    }

    /// <summary>
    /// generates the query to get a given database information
    /// </summary>
    /// <returns></returns>
    private static string GetDatabaseQuery(string name)
    {
      // Builds an exact-name filter for one database. The name is spliced into the SQL text inside
      // single quotes rather than sent as a parameter, so it passes through
      // Utils.SanitizeForSqQuery first. An unknown name yields an empty result set, not an error.
      return string.Format(DATABASES_QRY, string.Format("where [name] = '{0}'", Utils.SanitizeForSqQuery(name)));
    }
    #endregion

    #region user defined types
    /// <summary>
    /// Lists types that are user-defined or assembly (CLR) types, leaving out table types. The self
    /// left join on system_type_id supplies the name of the underlying system type. It is null when
    /// there is no match, and GetString would then return its default.
    /// </summary>
    private const string USER_DEFINED_TYPES = @"select
	t.user_type_id as t_id,
	t.name as t_name,
	base_t.name as base_t_name,
	t.is_assembly_type,
	t.is_user_defined
from sys.types t with(NOLOCK)
	left join sys.types base_t with(NOLOCK) on t.system_type_id = base_t.user_type_id
where (t.is_user_defined = 1 or t.is_assembly_type = 1) and  t.is_table_type = 0
order by t.name
";
    //fields
    private const string TYPE_ID_FLD = @"t_id";
    /// <summary>
    /// Column aliases the type query produces. A reader must use these exact names, because
    /// GetOrdinal throws IndexOutOfRangeException for an unknown column.
    /// </summary>
    private const string TYPE_NAME_FLD = @"t_name";
    private const string TYPE_BASE_TYPE_NAME_FLD = @"base_t_name";
    private const string TYPE_ASSEMBLY_TYPE_FLD = @"is_assembly_type";
    private const string TYPE_USER_DEFINED_TYPE_FLD = @"is_user_defined";
    #endregion
    
    #region jobs
    //jobs queries
    private const string JOBS = @"select
	j.job_id,
	j.name as job_name,
	j.description as job_description,
	case when j.owner_sid = 0xFFFFFFFF then N'$(SQLAgentAccount)' else SUSER_SNAME (j.owner_sid) end as job_owner,
	j.enabled as is_enabled,
	srv.server_name as originating_server,
	j.start_step_id,
	cat.name as category_name,
	j.notify_level_eventlog,
	j.notify_level_email,
	j.notify_level_netsend,
	j.notify_level_page,
	email_op.name as email_op,
	netsend_op.name as netsend_op,
	page_op.name as page_op,
	j.delete_level,
	j.date_created,
	j.date_modified,
	h.min_run_duration,
	h.max_run_duration,
	h.avg_run_duration,
	h.total_run_count
from dbo.sysjobs j with(NOLOCK)
	left join dbo.systargetservers srv with(NOLOCK) on j.originating_server_id = srv.server_id
	left join dbo.syscategories cat with(NOLOCK) on j.category_id = cat.category_id
	left join dbo.sysoperators email_op with(NOLOCK) on j.notify_email_operator_id = email_op.id
	left join dbo.sysoperators netsend_op with(NOLOCK) on j.notify_netsend_operator_id = netsend_op.id
	left join dbo.sysoperators page_op with(NOLOCK) on j.notify_page_operator_id = page_op.id
	left join 
	(
		select 
			job_id, 
			min(run_duration) as min_run_duration, 
			max(run_duration) as max_run_duration, 
			avg(cast(run_duration as real)) as avg_run_duration,
			count(1) as total_run_count
		from (
				select 
					job_id, 
					cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 1, 2) as int) * 3600 + 
						cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 3, 2) as int) * 60 + 
							cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 5, 2) as int) as run_duration 
				from dbo.sysjobhistory with(NOLOCK) where step_id = 0
			 ) as a
		group by job_id
	) as h on j.job_id = h.job_id    
{0}
";

    //job fields
    private const string JOBS_ID = "job_id";
    /// <summary>
    /// The job field names match the aliases in JOBS. One row per job is mapped by ReadJobInfo, and
    /// JOBS_ID is also read by ReadJobSteps for the step rows.
    /// </summary>
    private const string JOBS_NAME = "job_name";
    private const string JOBS_DESCRIPTION = "job_description";
    private const string JOBS_OWNER = "job_owner";
    private const string JOBS_IS_ENABLED = "is_enabled";
    private const string JOBS_SERVER = "originating_server";
    private const string JOBS_START_STEP = "start_step_id";
    private const string JOBS_CATEGORY = "category_name";
    private const string JOBS_NOTIFY_LEVEL_EVENT_LOG = "notify_level_eventlog";
    private const string JOBS_NOTIFY_LEVEL_EMAIL = "notify_level_email";
    private const string JOBS_NOTIFY_LEVEL_NETSEND = "notify_level_netsend";
    private const string JOBS_NOTIFY_LEVEL_PAGE = "notify_level_page";
    private const string JOBS_EMAIL_OP = "email_op";
    private const string JOBS_NETSEND_OP = "netsend_op";
    private const string JOBS_PAGE_OP = "page_op";
    private const string JOBS_DELETE_LEVEL = "delete_level";
    private const string JOBS_DATE_CREATED = "date_created";
    private const string JOBS_DATE_MODIFIED = "date_modified";
    /// <summary>
    /// The four aggregate columns come from job-level history rows (step_id = 0). run_duration is
    /// stored as an HHMMSS integer and is converted to seconds in SQL before aggregating. For
    /// example, 13502 is padded to '013502' and gives 01*3600 + 35*60 + 02 = 5702 seconds. Jobs
    /// that have never run get nulls from the left join.
    /// </summary>
    private const string JOBS_MIN_DURATION = "min_run_duration";
    private const string JOBS_MAX_DURATION = "max_run_duration";
    private const string JOBS_AVG_DURATION = "avg_run_duration";
    private const string JOBS_RUN_COUNT = "total_run_count";

    //job step queries
    private const string JOB_STEPS = @"select
	s.job_id,
	s.step_id,
    s.step_uid,
	s.step_name,
	s.subsystem,
	s.command,
	s.cmdexec_success_code,
	s.on_success_action,
	s.on_success_step_id,
	s.on_fail_action,
	s.on_fail_step_id,
	s.database_name,
	s.database_user_name,
	s.retry_attempts,
	s.retry_interval,
	s.output_file_name,
	s.last_run_outcome,	
	s.last_run_retries,
	s.last_run_date,
	s.last_run_time,
    s.last_run_duration,
	h.min_run_duration,
	h.max_run_duration,
	h.avg_run_duration,
    h.total_run_count
from dbo.sysjobsteps s with(NOLOCK) 
	left join 
	(
		select 
			job_id, 
			step_id, 
			min(run_duration) as min_run_duration, 
			max(run_duration) as max_run_duration, 
			avg(cast(run_duration as real)) as avg_run_duration,
            count(1) as total_run_count
		from (
				select 
					job_id, 
					step_id,
					cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 1, 2) as int) * 3600 + 
						cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 3, 2) as int) * 60 + 
							cast(substring(right('000000' + cast(run_duration as varchar(6)), 6), 5, 2) as int) as run_duration 
				from dbo.sysjobhistory with(NOLOCK) where step_id != 0
			 ) as a
		group by job_id, step_id
	) as h on s.job_id = h.job_id and s.step_id = h.step_id
{0}
order by s.job_id, s.step_id
";

    //job step fields
    private const string JOB_STEPS_ID = @"step_id";
    /// <summary>
    /// Step history rows are aggregated per job and step, excluding step 0, which the jobs query
    /// uses for job-level figures. The same HHMMSS-to-seconds conversion applies, so each step gets
    /// its own min, max, average and count. Rows are ordered by job then step, so each job's steps
    /// are added in step order.
    /// </summary>
    private const string JOB_STEPS_UID = @"step_uid";
    private const string JOB_STEPS_NAME = @"step_name";
    private const string JOB_STEPS_JOB_ID = @"job_id";
    private const string JOB_STEPS_SUBSYSTEM = @"subsystem";
    private const string JOB_STEPS_COMMAND = @"command";
    private const string JOB_STEPS_CMD_EXEC_SUCCESS_CODE = @"cmdexec_success_code";
    private const string JOB_STEPS_ON_SUCCESS_ACTION = @"on_success_action";
    private const string JOB_STEPS_ON_SUCCESS_STEP_ID = @"on_success_step_id";
    private const string JOB_STEPS_ON_FAIL_ACTION = @"on_fail_action";
    private const string JOB_STEPS_ON_FAIL_STEP_ID = @"on_fail_step_id";
    private const string JOB_STEPS_DB_NAME = @"database_name";
    private const string JOB_STEPS_DB_USER_NAME = @"database_user_name";
    private const string JOB_STEPS_RETRY_ATTEMPTS = @"retry_attempts";
    private const string JOB_STEPS_RETRY_INTERVAL = @"retry_interval";
    private const string JOB_STEPS_OUTPUT_FILE_NAME = @"output_file_name";
    private const string JOB_STEPS_LAST_RUN_OUTCOME = @"last_run_outcome";
    private const string JOB_STEPS_LAST_RUN_RETRIES = @"last_run_retries";
    private const string JOB_STEPS_LAST_RUN_DATE = @"last_run_date";
    private const string JOB_STEPS_LAST_RUN_TIME = @"last_run_time";
    private const string JOB_STEPS_LAST_RUN_DURATION = @"last_run_duration";
    /// <summary>
    /// These aggregate columns are null for steps with no history. GetTimeSpanFromInt and
    /// GetTimeSpanFromReal then fall back to TimeSpan.MinValue, and GetInt32 falls back to 0 for
    /// the count.
    /// </summary>
    private const string JOB_STEPS_MIN_RUN_DURATION = @"min_run_duration";
    private const string JOB_STEPS_MAX_RUN_DURATION = @"max_run_duration";
    private const string JOB_STEPS_AVG_RUN_DURATION = @"avg_run_duration";
    private const string JOB_STEPS_TOTAL_RUN_COUNT = @"total_run_count";

    //job history queries
    private const string JOB_HISTORY = @"select
	h.instance_id,
	h.job_id,
	h.step_id,
	h.step_name,
	h.message,
	h.sql_severity,
	h.run_status,
	h.run_date,
	h.run_time,
	h.run_duration,
	email_op.name as email_op,
	netsend_op.name as netsend_op,
	page_op.name as page_op,
	h.retries_attempted,
	h.server
from dbo.sysjobhistory h with(NOLOCK)
	left join dbo.sysoperators email_op with(NOLOCK) on h.operator_id_emailed = email_op.id
	left join dbo.sysoperators netsend_op with(NOLOCK) on h.operator_id_netsent = netsend_op.id
	left join dbo.sysoperators page_op with(NOLOCK) on h.operator_id_paged = page_op.id
{0}
order by h.job_id, h.instance_id desc
";

    //job history fields
    private const string JOB_HISTORY_INSTANCE_ID = @"instance_id";
    /// <summary>
    /// The history query orders rows by job_id and then by instance_id descending, so each job's
    /// newest rows arrive first. ReadJobHistory depends on both the grouping by job and this
    /// descending order to build sessions and pick the latest history.
    /// </summary>
    private const string JOB_HISTORY_JOB_ID = @"job_id";
    private const string JOB_HISTORY_STEP_ID = @"step_id";
    private const string JOB_HISTORY_STEP_NAME = @"step_name";
    private const string JOB_HISTORY_MESSAGE = @"message";
    private const string JOB_HISTORY_SEVERITY = @"sql_severity";
    private const string JOB_HISTORY_RUN_STATUS = @"run_status";
    private const string JOB_HISTORY_RUN_DATE = @"run_date";
    private const string JOB_HISTORY_RUN_TIME = @"run_time";
    private const string JOB_HISTORY_RUN_DURATION = @"run_duration";
    private const string JOB_HISTORY_EMAIL_OP = @"email_op";
    private const string JOB_HISTORY_NETSEND_OP = @"netsend_op";
    private const string JOB_HISTORY_PAGE_OP = @"page_op";
    private const string JOB_HISTORY_RETRIES_ATTEMPTED = @"retries_attempted";
    private const string JOB_HISTORY_SERVER = @"server";

    //job schedule queries
    private const string JOB_SCHEDULES = @"select
	js.job_id,
	js.schedule_id,
	js.next_run_date,
	js.next_run_time,
	s.name,
	s.enabled,
	s.freq_type,
	s.freq_interval,
	s.freq_subday_type,
	s.freq_subday_interval,
	s.freq_relative_interval,
	s.freq_recurrence_factor,
	s.active_start_date,
	s.active_end_date,
	s.active_start_time,
	s.active_end_time
from dbo.sysschedules s with(NOLOCK)
	inner join dbo.sysjobschedules js with(NOLOCK) on s.schedule_id = js.schedule_id
{0}
";

    //job schedule fields
    private const string JOB_SCHEDULES_JOB_ID = @"job_id";
    /// <summary>
    /// The schedule query inner-joins sysjobschedules, so only schedules attached to a job are
    /// returned. A schedule shared by several jobs appears once per job, and each copy is attached
    /// to its own parent job.
    /// </summary>
    private const string JOB_SCHEDULES_SCHEDULE_ID = @"schedule_id";
    private const string JOB_SCHEDULES_NEXT_RUN_DATE = @"next_run_date";
    private const string JOB_SCHEDULES_NEXT_RUN_TIME = @"next_run_time";
    private const string JOB_SCHEDULES_NAME = @"name";
    private const string JOB_SCHEDULES_ENABLED = @"enabled";
    private const string JOB_SCHEDULES_FREQ_TYPE = @"freq_type";
    private const string JOB_SCHEDULES_FREQ_INTERVAL = @"freq_interval";
    private const string JOB_SCHEDULES_FREQ_SUBDAY_TYPE = @"freq_subday_type";
    private const string JOB_SCHEDULES_FREQ_SUBDAY_INTERVAL = @"freq_subday_interval";
    private const string JOB_SCHEDULES_FREQ_RELATIVE_INTERVAL = @"freq_relative_interval";
    private const string JOB_SCHEDULES_FREQ_RECURRENCE_FACTOR = @"freq_recurrence_factor";
    private const string JOB_SCHEDULES_ACTIVE_START_DATE = @"active_start_date";
    private const string JOB_SCHEDULES_ACTIVE_END_DATE = @"active_end_date";
    private const string JOB_SCHEDULES_ACTIVE_START_TIME = @"active_start_time";
    private const string JOB_SCHEDULES_ACTIVE_END_TIME = @"active_end_time";

    /// <summary>
    /// generates the query to get the job information
    /// </summary>
    /// <param name="jobId">optional job id</param>
    /// <returns></returns>
    private static string GetJobsQuery(string jobId)
    {
      // A null or empty jobId leaves the slot empty and returns every job. Otherwise the sanitized
      // id is quoted and compared with the uniqueidentifier job_id column.
      if (!string.IsNullOrEmpty(jobId))
      {
        return string.Format(JOBS, string.Format("where j.job_id = '{0}'", Utils.SanitizeForSqQuery(jobId)));
      }
      else
      {
        return string.Format(JOBS, string.Empty);
      }
    }

    /// <summary>
    /// generates the query to get the job steps
    /// </summary>
    /// <param name="jobId">optional job id</param>
    /// <returns></returns>
    private static string GetJobStepsQuery(string jobId)
    {
      // Same pattern as GetJobsQuery, but the filter uses the s alias because the step query names
      // sysjobsteps that way. The filter must sit before the query's order by clause, which is
      // where {0} is placed.
      if (!string.IsNullOrEmpty(jobId))
      {
        return string.Format(JOB_STEPS, string.Format("where s.job_id = '{0}'", Utils.SanitizeForSqQuery(jobId)));
      }
      else
      {
        return string.Format(JOB_STEPS, string.Empty);
      }
    }

    /// <summary>
    /// generates the query to get the job schedules
    /// </summary>
    /// <param name="jobId">optional job id</param>
    /// <returns></returns>
    private static string GetJobSchedulesQuery(string jobId)
    {
      // Filters on js.job_id, the job side of the schedule link table. The schedule table itself
      // carries no job id.
      if (!string.IsNullOrEmpty(jobId))
      {
        return string.Format(JOB_SCHEDULES, string.Format("where js.job_id = '{0}'", Utils.SanitizeForSqQuery(jobId)));
      }
      else
      {
        return string.Format(JOB_SCHEDULES, string.Empty);
      }
    }

    /// <summary>
    /// generates the query to get the job history
    /// </summary>
    /// <param name="jobId">optional job id</param>
    /// <returns></returns>
    private static string GetJobHistory(string jobId)
    {
      // Filters history on h.job_id. Without an id, the history of every job on the server is read
      // and grouped by the caller.
      if (!string.IsNullOrEmpty(jobId))
      {
        return string.Format(JOB_HISTORY, string.Format("where h.job_id = '{0}'", Utils.SanitizeForSqQuery(jobId)));
      }
      else
      {
        return string.Format(JOB_HISTORY, string.Empty);
      }
    }

    /// <summary>
    /// get the jobs that are defined in the server.
    /// </summary>
    /// <returns></returns>
    private static SqlJobCollection ReadJobInfo(SqlServer server, SqlConnection connection, string jobId)
    {
      // Creates a fresh collection on each call. The step, schedule and history readers then look
      // up parents in this collection by id string, so it must be filled before any of them run.
      SqlJobCollection jobs = new SqlJobCollection();      

      using (SqlDataReader reader = CreateReader(connection, GetJobsQuery(jobId)))
      {
        while (reader.Read())
        {
          // The job GUID is formatted with "d" (hyphenated, no braces). The step, schedule and
          // history readers build their lookup keys the same way, so GetElementById finds matches
          // only if every reader keeps this format.
          SqlJob job = new SqlJob(SqlQueryHelper.GetGuid(reader, JOBS_ID).ToString("d"), SqlQueryHelper.GetString(reader, JOBS_NAME), server);
          job.Description = SqlQueryHelper.GetString(reader, JOBS_DESCRIPTION);
          job.Owner = SqlQueryHelper.GetString(reader, JOBS_OWNER);
          // sysjobs.enabled is unboxed as a byte, so it must come back as tinyint. Only the value
          // 1 counts as enabled.
          job.IsEnabled = SqlQueryHelper.GetByte(reader, JOBS_IS_ENABLED) == 1;
          job.OriginatingServer = SqlQueryHelper.GetString(reader, JOBS_SERVER);
          job.Category = SqlQueryHelper.GetString(reader, JOBS_CATEGORY);
          // The notification and delete levels are read as int and cast straight to JobActionEnum.
          // The C# cast accepts any integer, even one with no named member.
          job.EventLogNotificationLevel = (JobActionEnum)SqlQueryHelper.GetInt32(reader, JOBS_NOTIFY_LEVEL_EVENT_LOG);
          job.EmailNotificationLevel = (JobActionEnum)SqlQueryHelper.GetInt32(reader, JOBS_NOTIFY_LEVEL_EMAIL);
          job.NetSendNotificationLevel = (JobActionEnum)SqlQueryHelper.GetInt32(reader, JOBS_NOTIFY_LEVEL_NETSEND);
          job.PageNotificationLevel = (JobActionEnum)SqlQueryHelper.GetInt32(reader, JOBS_NOTIFY_LEVEL_PAGE);
          job.DeleteLevel = (JobActionEnum)SqlQueryHelper.GetInt32(reader, JOBS_DELETE_LEVEL);
          job.EmailOperator = SqlQueryHelper.GetString(reader, JOBS_EMAIL_OP);
          job.NetSendOperator = SqlQueryHelper.GetString(reader, JOBS_NETSEND_OP);
          job.PageOperator = SqlQueryHelper.GetString(reader, JOBS_PAGE_OP);
          // A null date column would become DateTime.Now, the default of the two-argument
          // GetDateTime.
          job.DateCreated = SqlQueryHelper.GetDateTime(reader, JOBS_DATE_CREATED);
          job.DateModified = SqlQueryHelper.GetDateTime(reader, JOBS_DATE_MODIFIED);
          job.StartingStepId = SqlQueryHelper.GetInt32(reader, JOBS_START_STEP);
          // TotalRunCount is 0 for jobs without history, because GetInt32 defaults nulls to zero.
          // The duration fields below become TimeSpan.MinValue in the same case.
          job.TotalRunCount = SqlQueryHelper.GetInt32(reader, JOBS_RUN_COUNT);
          job.MinRunDuration = SqlQueryHelper.GetTimeSpanFromInt(reader, JOBS_MIN_DURATION);
          job.MaxRunDuration = SqlQueryHelper.GetTimeSpanFromInt(reader, JOBS_MAX_DURATION);
          job.AvgRunDuration = SqlQueryHelper.GetTimeSpanFromReal(reader, JOBS_AVG_DURATION);          
          jobs.Add(job);
        }
      }

      return jobs;
    }

    /// <summary>
    /// get the job steps that are defined in the server.
    /// </summary>
    /// <returns></returns>
    private static void ReadJobSteps(SqlServer server, SqlConnection connection, SqlJobCollection jobs, string jobId)
    {
      using (SqlDataReader reader = CreateReader(connection, GetJobStepsQuery(jobId)))
      {
        while (reader.Read())
        {
          // Each step row finds its parent job through the same "d"-formatted GUID key used in
          // ReadJobInfo. The column name is "job_id" in both queries, so the jobs constant
          // resolves here too.
          SqlJob parent = jobs.GetElementById(SqlQueryHelper.GetGuid(reader, JOBS_ID).ToString("d"));
          if (parent == null)
          {
            // An orphan row is logged and skipped rather than failing the whole read. The message
            // is formatted with the jobId argument, which is empty when no filter was given.
            ErrorRepository.Instance.Write(string.Format(TextResources.JOB_NOT_FOUND, jobId));
            continue;
          }

          // The step id and name form the step's identity. ReadJobs later resolves start, success
          // and failure links by looking up step ids as strings in the job's Steps collection.
          SqlJobStep step = new SqlJobStep(SqlQueryHelper.GetInt32(reader, JOB_STEPS_ID), SqlQueryHelper.GetString(reader, JOB_STEPS_NAME), parent);
          step.StepUid = SqlQueryHelper.GetGuid(reader, JOB_STEPS_UID).ToString("D");
          step.SubSystem = SqlQueryHelper.GetString(reader, JOB_STEPS_SUBSYSTEM);
          step.Command = SqlQueryHelper.GetString(reader, JOB_STEPS_COMMAND);
          step.CmdExecutionSuccessCode = SqlQueryHelper.GetInt32(reader, JOB_STEPS_CMD_EXEC_SUCCESS_CODE);
          // on_success_action and on_fail_action are read as byte and cast to
          // JobStepCompletionActionEnum. The step ids that go with these actions are read
          // separately as int.
          step.OnSuccessAction = (JobStepCompletionActionEnum)SqlQueryHelper.GetByte(reader, JOB_STEPS_ON_SUCCESS_ACTION);
          step.OnSuccessStepId = SqlQueryHelper.GetInt32(reader, JOB_STEPS_ON_SUCCESS_STEP_ID);
          step.OnFailureAction = (JobStepCompletionActionEnum)SqlQueryHelper.GetByte(reader, JOB_STEPS_ON_FAIL_ACTION);
          step.OnFailureStepId = SqlQueryHelper.GetInt32(reader, JOB_STEPS_ON_FAIL_STEP_ID);
          step.Database = SqlQueryHelper.GetString(reader, JOB_STEPS_DB_NAME);
          step.DatabaseUser = SqlQueryHelper.GetString(reader, JOB_STEPS_DB_USER_NAME);
          step.RetryAttempts = SqlQueryHelper.GetInt32(reader, JOB_STEPS_RETRY_ATTEMPTS);
          // retry_interval is copied as-is into RetryMinutes, with no unit conversion.
          step.RetryMinutes = SqlQueryHelper.GetInt32(reader, JOB_STEPS_RETRY_INTERVAL);
          step.OutputFilename = SqlQueryHelper.GetString(reader, JOB_STEPS_OUTPUT_FILE_NAME);
          step.LastRunStatus = (JobStatusEnum)SqlQueryHelper.GetInt32(reader, JOB_STEPS_LAST_RUN_OUTCOME);
          step.LastRunRetries = SqlQueryHelper.GetInt32(reader, JOB_STEPS_LAST_RUN_RETRIES);
          
          //hanlde the last run date/time
          step.LastRunDate = Utils.ConvertToDateTime(SqlQueryHelper.GetInt32(reader, JOB_STEPS_LAST_RUN_DATE).ToString(), SqlQueryHelper.GetInt32(reader, JOB_STEPS_LAST_RUN_TIME).ToString());

          //the duration
          if (step.LastRunDate == DateTime.MinValue)
          {
            // When ConvertToDateTime yields DateTime.MinValue, the duration is also marked with
            // its MinValue sentinel instead of converting last_run_duration.
            step.LastRunDuration = TimeSpan.MinValue;
          }
          else
          {
            // A null last_run_duration is passed to ConvertToTimeSpan as -1 rather than 0.
            step.LastRunDuration = Utils.ConvertToTimeSpan(SqlQueryHelper.GetInt32(reader, JOB_STEPS_LAST_RUN_DURATION, -1));
          }

          //history
          step.TotalRunCount = SqlQueryHelper.GetInt32(reader, JOB_STEPS_TOTAL_RUN_COUNT);
          // Step aggregates from the history subquery use the same null fallbacks as the job-level
          // ones in ReadJobInfo.
          step.MinRunDuration = SqlQueryHelper.GetTimeSpanFromInt(reader, JOB_STEPS_MIN_RUN_DURATION);
          step.MaxRunDuration = SqlQueryHelper.GetTimeSpanFromInt(reader, JOB_STEPS_MAX_RUN_DURATION);
          step.AvgRunDuration = SqlQueryHelper.GetTimeSpanFromReal(reader, JOB_STEPS_AVG_RUN_DURATION);

          // Steps are attached in the query's job-then-step order, so each job's Steps collection
          // ends up sorted by step id.
          parent.Steps.Add(step);
        }
      }
    }

    /// <summary>
    /// get the job schedules that are defined in the server.
    /// </summary>
    /// <returns></returns>
    private static void ReadJobSchedules(SqlServer server, SqlConnection connection, SqlJobCollection jobs, string jobId)
    {      
      using (SqlDataReader reader = CreateReader(connection, GetJobSchedulesQuery(jobId)))
      {
        while (reader.Read())
        {
          // Schedules use the same orphan handling as steps: a row whose job is not in the
          // collection is logged and skipped.
          SqlJob parent = jobs.GetElementById(SqlQueryHelper.GetGuid(reader, JOB_SCHEDULES_JOB_ID).ToString("d"));
          if (parent == null)
          {
            // The message is formatted with the jobId argument, not the orphan row's own job id.
            ErrorRepository.Instance.Write(string.Format(TextResources.JOB_NOT_FOUND, jobId));
            continue;
          }

          //the schedule
          SqlJobSchedule schedule = new SqlJobSchedule(SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_SCHEDULE_ID), SqlQueryHelper.GetString(reader, JOB_SCHEDULES_NAME), parent);
          // Next run date and time are separate int columns. Both are turned into strings and
          // combined by Utils.ConvertToDateTime, and nulls arrive as "0".
          schedule.NextRunDate = Utils.ConvertToDateTime(SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_NEXT_RUN_DATE).ToString(), 
                                   SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_NEXT_RUN_TIME).ToString());
          // Only the value 1 counts as enabled; any other value, or a null read as 0, gives false.
          schedule.IsEnabled = SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_ENABLED) == 1 ? true : false;
          // The frequency codes are cast directly to their enums, so the enum member values must
          // match the integers stored in sysschedules.
          schedule.FrequencyType = (JobScheduleFrequencyEnum)SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_TYPE);
          schedule.FrequencyInterval = SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_INTERVAL);
          schedule.FrequencySubDayType = (JobScheduleSubDayFrequencyEnum)SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_SUBDAY_TYPE);
          schedule.FrequencySubDayInterval = SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_SUBDAY_INTERVAL);
          schedule.FrequencyRelativeInterval = (JobScheduleFrequencyRelativeIntervalEnum)SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_RELATIVE_INTERVAL);
          schedule.FrequencyRecurrenceFactor = SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_FREQ_RECURRENCE_FACTOR);
          // The active window start and end are assembled the same way as the next run, from
          // separate date and time ints.
          schedule.ActiveStartDate = Utils.ConvertToDateTime(
                                        SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_ACTIVE_START_DATE).ToString(),
                                        SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_ACTIVE_START_TIME).ToString());
          schedule.ActiveEndDate = Utils.ConvertToDateTime(
                                      SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_ACTIVE_END_DATE).ToString(),
                                      SqlQueryHelper.GetInt32(reader, JOB_SCHEDULES_ACTIVE_END_TIME).ToString());

          //add the schedule to the job
          parent.Schedules.Add(schedule);
        }
      }
    }

    /// <summary>
    /// get the job history that are defined in the server.
    /// </summary>
    /// <returns></returns>
    private static void ReadJobHistory(SqlServer server, SqlConnection connection, SqlJobCollection jobs, string jobId)
    {
      // History rows are grouped into sessions while they stream in ordered by job and then newest
      // instance first. The session and job variables carry state from one row to the next, so
      // this method relies on that order.
      using (SqlDataReader reader = CreateReader(connection, GetJobHistory(jobId)))
      {
        //run through the history records
        SqlHistorySession session = new SqlHistorySession(0);          
        // job stays null until the first row is read. After that it holds the job matched for the
        // current run of rows that share a job id.
        SqlJob job = null;

        string currentParentJob;
        // Starting from an empty string ensures the first row always differs from it and triggers
        // a job lookup.
        string previousParentJob = string.Empty;

        while (reader.Read())
        {
          //get the job            
          currentParentJob = SqlQueryHelper.GetGuid(reader, JOB_HISTORY_JOB_ID).ToString("d");
          // The lookup runs only when the job id changes, not once per row. The session is reset
          // at the same point, so history never carries over from one job to the next.
          if (previousParentJob != currentParentJob)
          {
            previousParentJob = currentParentJob;
            job = jobs.GetElementById(currentParentJob);
            // This placeholder session, with id 0, is not added to the job. Rows that come before
            // the job's first step-0 row go into it and are not attached to the job.
            session = new SqlHistorySession(0);
          }
          // Rows of a job missing from the collection are skipped one by one, with an error logged
          // for each row.
          if (job == null)
          {
            ErrorRepository.Instance.Write(string.Format(TextResources.JOB_NOT_FOUND, jobId));
            continue;
          }

          //new session to create when the step is 0
          if (SqlQueryHelper.GetInt32(reader, JOB_HISTORY_STEP_ID) == 0)
          {
            // A step-0 row opens a new session keyed by its instance id, and the step rows that
            // follow attach to it. Because of the descending order, with instance ids 50 (step 0),
            // 49 (step 2) and 48 (step 1), session 50 receives all three rows.
            session = new SqlHistorySession(SqlQueryHelper.GetInt32(reader, JOB_HISTORY_INSTANCE_ID));
            job.HistorySessions.Add(session);
          }

          //create the history
          SqlHistory history = new SqlHistory(SqlQueryHelper.GetInt32(reader, JOB_HISTORY_INSTANCE_ID),
                                              SqlQueryHelper.GetInt32(reader, JOB_HISTORY_STEP_ID), job);
          history.Message = SqlQueryHelper.GetString(reader, JOB_HISTORY_MESSAGE);
          history.Severity = SqlQueryHelper.GetInt32(reader, JOB_HISTORY_SEVERITY);
          history.RunStatus = (JobStatusEnum)SqlQueryHelper.GetInt32(reader, JOB_HISTORY_RUN_STATUS);
          
          //handle run and time columns
          history.RunDate = Utils.ConvertToDateTime(SqlQueryHelper.GetInt32(reader, JOB_HISTORY_RUN_DATE).ToString(), SqlQueryHelper.GetInt32(reader, JOB_HISTORY_RUN_TIME).ToString());

          //handle run duration
          if (history.RunDate == DateTime.MinValue)
          {
            history.RunDuration = TimeSpan.MinValue;
          }
          else
          {
            // As with steps, a run date of DateTime.MinValue marks the duration with the MinValue
            // sentinel. A null run_duration is passed to ConvertToTimeSpan as -1.
            history.RunDuration = Utils.ConvertToTimeSpan(SqlQueryHelper.GetInt32(reader, JOB_HISTORY_RUN_DURATION, -1));
          }
          history.EmailOperator = SqlQueryHelper.GetString(reader, JOB_HISTORY_EMAIL_OP);
          history.NetSendOperator = SqlQueryHelper.GetString(reader, JOB_HISTORY_NETSEND_OP);
          history.PageOperator = SqlQueryHelper.GetString(reader, JOB_HISTORY_PAGE_OP);
          history.RetriesAttempted = SqlQueryHelper.GetInt32(reader, JOB_HISTORY_RETRIES_ATTEMPTED);
          history.Server = SqlQueryHelper.GetString(reader, JOB_HISTORY_SERVER);
          
          //resolve the related step
          if (history.StepId != 0)
          {
            // Links the row to its step by looking up the step id as a string. The link is null
            // when steps were not read, or when the step no longer exists in the job.
            history.Step = job.Steps.GetElementById(history.StepId.ToString());
          }
          
          //add the history to the session
          session.History.Add(history);

          //set the last history
          if (history.StepId == 0 && job.HistorySessions.Count == 1)
          {
            // HistorySessions.Count == 1 holds only while the job's first session, the newest one,
            // is being filled. That session's step-0 row therefore becomes the job's LastHistory,
            // and older sessions never overwrite it.
            job.LastHistory = history;
          }
          // While the newest session is open, each step row sets that step's LastHistory. If one
          // step has several rows in the session, the last one read, which has the lowest instance
          // id, is the one kept.
          if (history.StepId != 0 && job.HistorySessions.Count == 1 && history.Step != null)
          {
            history.Step.LastHistory = history;
          }
        }
      }
    }
    #endregion

    #region files
    //file group queries
    private static string DB_FILEGROUPS = @"select
	fg.data_space_id as fg_id,
	fg.name as fg_name,
	fg.type as fg_type,
	fg.is_default,
	fg.is_read_only
from sys.filegroups fg with(NOLOCK) 
order by fg.data_space_id
";
    //file group fields
    private const string DB_FG_ID = @"fg_id";
    /// <summary>
    /// The file group query returns one row per group in sys.filegroups of the connection's current
    /// database, ordered by data_space_id. The data file reader later matches files to groups by
    /// that id.
    /// </summary>
    private const string DB_FG_NAME = @"fg_name";
    private const string DB_FG_TYPE = @"fg_type";
    private const string DB_FG_DEFAULT = @"is_default";
    private const string DB_FG_READONLY = @"is_read_only";

    //log files queries
    private static string DB_LOG_FILES = @"select
	f.file_id as [file_id],
	f.name as file_logical_name,
	f.physical_name as file_physical_name,
	f.is_percent_growth,
	case 
		when f.growth = 0 then 0
		else case when f.is_percent_growth = 0 then 1 else 2 end		
	end as growth_type,
	case when f.is_percent_growth = 1 then f.growth else f.growth * cast(8 as float) end as growth,
	f.size * cast(8 as float) as size,
	case when f.max_size = -1 then -1 else f.max_size * cast(8 as float) end as max_size,
	FILEPROPERTY(f.name, 'SpaceUsed') * cast(8 as float) as space_used
from sys.database_files f with(NOLOCK) 
where 
	f.type  = 1
	and f.drop_lsn is null
order by f.file_id
";
    //log file fields
    private const string DB_LOG_FILE_ID = @"file_id";
    /// <summary>
    /// The log file query keeps files of type 1 that have no drop_lsn. Sizes are pages multiplied
    /// by 8 (8 KB pages), so 1024 pages give 8192 KB.
    /// </summary>
    private const string DB_LOG_LOGICAL_NAME = @"file_logical_name";
    private const string DB_LOG_PHYSICAL_NAME = @"file_physical_name";
    private const string DB_LOG_PERC_GROWTH = @"is_percent_growth";
    /// <summary>
    /// growth_type is 0 when growth is 0, 1 for fixed growth and 2 for percentage growth, and it is
    /// cast to FileGrowthEnum. For percentage growth, growth holds the raw percent; otherwise it
    /// holds KB.
    /// </summary>
    private const string DB_LOG_GROWTH_TYPE = @"growth_type";
    private const string DB_LOG_GROWTH = @"growth";
    private const string DB_LOG_SIZE = @"size";
    /// <summary>
    /// A max_size of -1 is passed through unscaled. Any other value is scaled to KB like size.
    /// </summary>
    private const string DB_LOG_MAX_SIZE = @"max_size";
    private const string DB_LOG_SPACE_USED = @"space_used";

    //data file queries
    private static string DB_DATA_FILES = @"select
	fg.data_space_id as fg_id,
	f.file_id as [file_id],
	f.name as file_logical_name,
	f.physical_name as file_physical_name,
	cast(case when f.file_id = 1 then 1 else 0 end as bit) as is_primary_file,
	case 
		when f.growth = 0 then 0
		else case when f.is_percent_growth = 0 then 1 else 2 end
	end as growth_type,
	case when f.is_percent_growth = 1 then f.growth else f.growth * cast(8 as float) end as growth,
	f.size * cast(8 as float) as size,
	case when f.max_size = -1 then -1 else f.max_size * cast(8 as float) end as max_size,
	FILEPROPERTY(f.name, 'SpaceUsed') * cast(8 as float) as space_used,
	f.is_read_only,
	f.is_sparse,
	f.is_media_read_only
from sys.filegroups fg with(NOLOCK), sys.database_files f with(NOLOCK) 
where 
	fg.data_space_id = f.data_space_id
	and (f.type = 0 or f.type = 2)
	and f.drop_lsn is null
order by fg.data_space_id, f.file_id
";
    //data file fields
    private const string DB_DATA_FILEGROUP_ID = @"fg_id";
    /// <summary>
    /// The data file query joins file groups to files of type 0 or 2 that have no drop_lsn. It is
    /// ordered by group and then file, so each group's files are added in file id order.
    /// </summary>
    private const string DB_DATA_FILE_ID = @"file_id";
    private const string DB_DATA_LOGICAL_NAME = @"file_logical_name";
    private const string DB_DATA_PHYSICAL_NAME = @"file_physical_name";
    /// <summary>
    /// is_primary_file is computed in SQL as file_id = 1 and cast to bit, so GetBool can unbox it
    /// as a bool.
    /// </summary>
    private const string DB_DATA_PRIMARY_FILE = @"is_primary_file";
    private const string DB_DATA_GROWTH_TYPE = @"growth_type";
    private const string DB_DATA_GROWTH = @"growth";
    private const string DB_DATA_SIZE = @"size";
    private const string DB_DATA_MAX_SIZE = @"max_size";
    private const string DB_DATA_SPACE_USED = @"space_used";
    private const string DB_DATA_READ_ONLY = @"is_read_only";
    private const string DB_DATA_SPARSE = @"is_sparse";
    private const string DB_DATA_MEDIA_READ_ONLY = @"is_media_read_only";

    /// <summary>
    /// Sums pages over all partitions and allocation units of the current database into a single
    /// row. Rows whose internal table type is in the listed set add nothing to data pages. Other
    /// non-in-row units (type != 1) count all their used pages as data, and in-row units count data
    /// pages only for heaps and clustered indexes (index_id &lt; 2).
    /// </summary>
    private static string DB_SPACE_USED = @"select 
	sum(au.total_pages) as reserved_pages,
	sum(au.used_pages) as total_used_pages,
	sum(
		case
			when it.internal_type in (202, 204, 207, 211, 212, 213, 214, 215, 216) then 0
			when au.type != 1 then au.used_pages
			when part.index_id < 2 then au.data_pages
			else 0
		end 
	) as data_used_pages
from sys.partitions part with(NOLOCK)
	inner join sys.allocation_units au with(NOLOCK) on part.partition_id = au.container_id
	left join sys.internal_tables it with(NOLOCK) on part.object_id = it.object_id
";
    /// <summary>
    /// These aliases hold page counts as bigint, which GetInt64 unboxes as Int64.
    /// </summary>
    private const string DB_SPACE_RESERVED_PAGES = @"reserved_pages";
    private const string DB_SPACE_TOTAL_USED_PAGES = @"total_used_pages";
    private const string DB_SPACE_DATA_USED_PAGES = @"data_used_pages";




    /// <summary>
    /// number of kilobytes that make up the database files (data files + log)
    /// </summary>
    /// <param name="database"></param>
    /// <param name="connection"></param>
    private static void ReadSizeAndSpaceUsage(SqlDatabase database, SqlConnection connection)
    {
      // Disk sizes are summed from file objects already loaded on the database. ReadFileGroups,
      // ReadDataFiles and ReadLogFiles must therefore run first, or DataFilesSize and LogFilesSize
      // stay 0.
      double dataFileSize = 0D;
      double logFileSize = 0D;

      long reservedPages = 0;
      long totalUsedPages = 0;
      long dataUsedPages = 0;

      using (SqlDataReader reader = CreateReader(connection, DB_SPACE_USED))
      {
        // The aggregate query yields one row. The loop simply keeps the last values it reads, and
        // the zeros set above remain when no row arrives.
        while (reader.Read())
        {
          reservedPages = SqlQueryHelper.GetInt64(reader, DB_SPACE_RESERVED_PAGES);
          totalUsedPages = SqlQueryHelper.GetInt64(reader, DB_SPACE_TOTAL_USED_PAGES);
          dataUsedPages = SqlQueryHelper.GetInt64(reader, DB_SPACE_DATA_USED_PAGES);
        }
      }

      //get files size
      foreach (SqlFileGroup fg in database.SqlFileGroups)
      {
        // Data file sizes are already in KB from the query, so they are added without scaling.
        foreach (SqlDataFile df in fg.SqlDataFiles)
        {
          dataFileSize += df.Size;
        }
      }
      foreach (SqlLogFile lf in database.SqlLogFiles)
      {
        logFileSize += lf.Size;
      }

      database.DataFilesSize = dataFileSize;
      database.LogFilesSize = logFileSize;
      database.DatabaseSize = dataFileSize + logFileSize;
      // Page counts are turned into KB by multiplying by 8. For example, 1280 reserved pages give
      // 10240 KB.
      database.Reserved = reservedPages * 8L;
      // Unallocated is assigned only when the data files are larger than the reserved space. With
      // 20480 KB of files and 10240 KB reserved, it becomes 10240; otherwise its previous value is
      // kept.
      if (database.DataFilesSize > database.Reserved)
      {
        database.Unallocated = database.DataFilesSize - database.Reserved;
      }
      database.TotalUsed = totalUsedPages * 8L;
      database.DataUsed = dataUsedPages * 8L;
      // Index space is taken as the used pages that are not counted as data. For example, 900
      // total used and 600 data used give 300 pages, or 2400 KB.
      database.IndexesUsed = (totalUsedPages - dataUsedPages) * 8L;
      // Unused is the reserved space not yet used, so reserved 10240 KB with 7200 KB used gives
      // 2880 KB.
      database.Unused = database.Reserved - database.TotalUsed;
    }

    /// <summary>
    /// reads the file group information from the DB
    /// </summary>
    /// <param name="database"></param>
    /// <param name="connection"></param>
    private static void ReadFileGroups(SqlDatabase database, SqlConnection connection)
    {
      // Creates one file group per row of the current database. ReadDataFiles looks up these
      // groups by id, so this method must run first.
      using (SqlDataReader reader = CreateReader(connection, DB_FILEGROUPS))
      {
        while (reader.Read())
        {
          SqlFileGroup fg = new SqlFileGroup(
            SqlQueryHelper.GetInt32(reader, DB_FG_ID),
            SqlQueryHelper.GetString(reader, DB_FG_NAME),
            database);

          // The code maps type code "FD" to IsFileStream and "FX" to IsMemoryOptimized. Any other
          // code leaves both flags false.
          string fgType = SqlQueryHelper.GetString(reader, DB_FG_TYPE);
          if (Utils.StringEquals(fgType, "FD"))
          {
            fg.IsFileStream = true;
          }
          else if (Utils.StringEquals(fgType, "FX"))
          {
            fg.IsMemoryOptimized = true;
          }

          // is_default and is_read_only are bit columns, which GetBool unboxes as bool.
          fg.IsDefault = SqlQueryHelper.GetBool(reader, DB_FG_DEFAULT);
          fg.IsReadOnly = SqlQueryHelper.GetBool(reader, DB_FG_READONLY);

          database.SqlFileGroups.Add(fg);
        }
      }
    }


    /// <summary>
    /// reads the data files from the DB
    /// </summary>
    /// <param name="database"></param>
    /// <param name="connection"></param>
    private static void ReadDataFiles(SqlDatabase database, SqlConnection connection)
    {
      using (SqlDataReader reader = CreateReader(connection, DB_DATA_FILES))
      {
        while (reader.Read())
        {
          // Each file is matched to its group by the group id as a string. A file whose group was
          // not loaded is skipped silently.
          SqlFileGroup fg = database.SqlFileGroups.GetElementById(SqlQueryHelper.GetInt32(reader, DB_DATA_FILEGROUP_ID).ToString());
          if (fg != null)
          {
            SqlDataFile sdf = new SqlDataFile(
                              SqlQueryHelper.GetInt32(reader, DB_DATA_FILE_ID),
                              SqlQueryHelper.GetString(reader, DB_DATA_LOGICAL_NAME),
                              fg);
            sdf.PhysicalName = SqlQueryHelper.GetString(reader, DB_DATA_PHYSICAL_NAME);
            sdf.IsPrimaryFile = SqlQueryHelper.GetBool(reader, DB_DATA_PRIMARY_FILE);
            // growth_type is computed in SQL as an int and cast to FileGrowthEnum. Growth, size,
            // max size and space used come back as float and are read with GetDouble.
            sdf.GrowthType = (FileGrowthEnum)SqlQueryHelper.GetInt32(reader, DB_DATA_GROWTH_TYPE);
            sdf.Growth = SqlQueryHelper.GetDouble(reader, DB_DATA_GROWTH);
            sdf.Size = SqlQueryHelper.GetDouble(reader, DB_DATA_SIZE);
            sdf.MaxSize = SqlQueryHelper.GetDouble(reader, DB_DATA_MAX_SIZE);
            sdf.SpaceUsed = SqlQueryHelper.GetDouble(reader, DB_DATA_SPACE_USED);
            sdf.IsReadOnly = SqlQueryHelper.GetBool(reader, DB_DATA_READ_ONLY);
            sdf.IsSparse = SqlQueryHelper.GetBool(reader, DB_DATA_SPARSE);
            sdf.IsMediaReadOnly = SqlQueryHelper.GetBool(reader, DB_DATA_MEDIA_READ_ONLY);
            fg.SqlDataFiles.Add(sdf);
          }
        }
      }
    }

    /// <summary>
    /// update the file group space indicators with the data files statistics
    /// (called only when reading the DB information).
    /// </summary>
    /// <param name="database"></param>
    private static void UpdateFileGroupSpaceIndicators(SqlDatabase database)
    {
      // Adds each data file's size and used space onto the group's existing totals. It runs once
      // per freshly read database; calling it again on the same objects would add the sums a
      // second time.
      foreach (SqlFileGroup fg in database.SqlFileGroups)
      {
        foreach (SqlDataFile df in fg.SqlDataFiles)
        {
          fg.SpaceReserved += df.Size;
          fg.SpaceUsed += df.SpaceUsed;
        }
      }
    }

    /// <summary>
    /// reads the log files from the DB
    /// </summary>
    /// <param name="database"></param>
    /// <param name="connection"></param>
    private static void ReadLogFiles(SqlDatabase database, SqlConnection connection)
    {
      // Log files hang directly off the database, not off a file group, and are read the same way
      // as data files.
      using (SqlDataReader reader = CreateReader(connection, DB_LOG_FILES))
      {
        while (reader.Read())
        {
          SqlLogFile slf = new SqlLogFile(SqlQueryHelper.GetInt32(reader, DB_LOG_FILE_ID),
                                          SqlQueryHelper.GetString(reader, DB_LOG_LOGICAL_NAME),
                                          database);
          slf.PhysicalName = SqlQueryHelper.GetString(reader, DB_LOG_PHYSICAL_NAME);
          // is_percent_growth is kept on the log file as a flag, alongside the derived growth
          // type.
          slf.IsPercentageGrowth = SqlQueryHelper.GetBool(reader, DB_LOG_PERC_GROWTH);
          slf.GrowthType = (FileGrowthEnum)SqlQueryHelper.GetInt32(reader, DB_LOG_GROWTH_TYPE);
          slf.Growth = SqlQueryHelper.GetDouble(reader, DB_LOG_GROWTH);
          slf.Size = SqlQueryHelper.GetDouble(reader, DB_LOG_SIZE);
          slf.MaxSize = SqlQueryHelper.GetDouble(reader, DB_LOG_MAX_SIZE);
          slf.SpaceUsed = SqlQueryHelper.GetDouble(reader, DB_LOG_SPACE_USED);
          database.SqlLogFiles.Add(slf);
        }
      }
    }
    #endregion

    #region all databases information
    //file space usage in all databases query - get all databases space usage
    private static string DB_ALL_SPACE_USAGE = @"
declare @databases table(database_id int unique, database_name sysname)
declare @database_space table(
	database_id int unique, 
	database_name sysname, 
	data_pages bigint, 
	log_pages bigint, 
	reserved_pages bigint,
	total_used_pages bigint,
	data_used_pages bigint
	);
declare @db_id int;
declare @db_name sysname;
declare @db_name_parsed nvarchar(256);
declare @reserved_pages bigint;
declare @total_used_pages bigint;
declare @data_used_pages bigint;
declare @stmt nvarchar(max);
declare @param nvarchar(max);

SET NOCOUNT ON

--get the list of databases
insert into @databases select database_id, name from sys.databases where name not in ('master', 'model', 'msdb', 'tempdb') order by database_id

--select the starting id
select @db_id = min(database_id) from @databases;
while @db_id is not null
begin

	--get the db name
	select @db_name = database_name from @databases where database_id = @db_id;
	select @db_name_parsed = replace(@db_name, ']', ']]');

	--collect the data and log size
	insert into @database_space
	(
		database_id, 
		database_name,
		data_pages,
		log_pages
	)
	select
		@db_id,
		@db_name,
		sum(case when f.type != 1 then size else 0 end),
		sum(case when f.type = 1 then size else 0 end) 
	from sys.master_files f with(NOLOCK) 
	where 
		database_id = @db_id
		and (f.type = 0 or f.type = 1 or f.type = 2)
		and f.drop_lsn is null;

	--collect the space usage
	set @stmt = N'
	select 
		@reserved_pages = sum(au.total_pages),
		@total_used_pages = sum(au.used_pages),
		@data_used_pages = sum(
			case
				when it.internal_type in (202, 204, 207, 211, 212, 213, 214, 215, 216) then 0
				when au.type != 1 then au.used_pages
				when part.index_id < 2 then au.data_pages
				else 0
			end 
		) 	
	from [' + @db_name_parsed + '].[sys].[partitions] part with(NOLOCK)
		inner join [' + @db_name_parsed + '].[sys].[allocation_units] au with(NOLOCK) on part.partition_id = au.container_id
		left join [' + @db_name_parsed + '].[sys].[internal_tables] it with(NOLOCK) on part.object_id = it.object_id';

	set @param = N'@reserved_pages bigint output, @total_used_pages bigint output, @data_used_pages bigint output';
	
	exec sp_executesql @stmt, @param, @reserved_pages = @reserved_pages out, @total_used_pages = @total_used_pages out, @data_used_pages = @data_used_pages out;

	update @database_space 
	set reserved_pages = @reserved_pages, total_used_pages = @total_used_pages, data_used_pages = @data_used_pages
	where database_id = @db_id;
	
	--select the next db id
	select @db_id = min(database_id) from @databases where database_id > @db_id;

end

SET NOCOUNT OFF

select database_id, database_name, data_pages, log_pages, reserved_pages, total_used_pages, data_used_pages from @database_space order by database_name;
";

    /// <summary>
    /// The batch walks non-system databases in database_id order, finding each next id with
    /// min(database_id) &gt; current. For each one it stores file page totals from
    /// sys.master_files, then runs the page-sum query inside that database through sp_executesql
    /// with output parameters. Doubling ']' lets names containing ']' be placed inside brackets,
    /// and SET NOCOUNT ON keeps the final select as the only result the reader sees.
    /// </summary>
    private const string DB_ALL_DATABASE_ID = @"database_id";
    private const string DB_ALL_DATABASE_NAME = @"database_name";
    private const string DB_ALL_DATA_PAGES = @"data_pages";
    private const string DB_ALL_LOG_PAGES = @"log_pages";
    private const string DB_ALL_RESERVED_PAGES = @"reserved_pages";
    private const string DB_ALL_TOTAL_USED_PAGES = @"total_used_pages";
    private const string DB_ALL_DATA_USED_PAGES = @"data_used_pages";

    /// <summary>
    /// get the database information (in all databases) from the server (file groups, file size and database size)
    /// this is a faster read operation than queying each database individualy.
    /// </summary>
    /// <param name="server"></param>
    private static void ReadDatabasesAndSize(SqlServer server, SqlConnection connection)
    {
      // These hold page counts copied from each row before they are scaled to KB.
      long dataPagesSize = 0;
      long logPagesSize = 0;      
      long reservedPages = 0;
      long totalUsedPages = 0;
      long dataUsedPages = 0;

      using (SqlDataReader reader = CreateReader(connection, DB_ALL_SPACE_USAGE))
      {
        while (reader.Read())
        {
          SqlDatabase db = new SqlDatabase(
                            SqlQueryHelper.GetInt32(reader, DB_ALL_DATABASE_ID),
                            SqlQueryHelper.GetString(reader, DB_ALL_DATABASE_NAME),
                            server);
          // data_pages sums every file type other than 1 among types 0, 1 and 2, and log_pages
          // sums type 1. Both are page counts that are multiplied by 8 below.
          dataPagesSize = SqlQueryHelper.GetInt64(reader, DB_ALL_DATA_PAGES);
          logPagesSize = SqlQueryHelper.GetInt64(reader, DB_ALL_LOG_PAGES);
          reservedPages = SqlQueryHelper.GetInt64(reader, DB_ALL_RESERVED_PAGES);
          totalUsedPages = SqlQueryHelper.GetInt64(reader, DB_ALL_TOTAL_USED_PAGES);
          dataUsedPages = SqlQueryHelper.GetInt64(reader, DB_ALL_DATA_USED_PAGES);

          //set the properties
          db.DataFilesSize = dataPagesSize * 8L;
          // Unlike ReadSizeAndSpaceUsage, file sizes here come from page counts in the same row
          // rather than from loaded file objects. No file groups or files are created.
          db.LogFilesSize = logPagesSize * 8L;
          db.DatabaseSize = db.DataFilesSize + db.LogFilesSize;
          db.Reserved = reservedPages * 8L;
          // The rest repeats ReadSizeAndSpaceUsage's arithmetic. Unallocated is set only when file
          // space is larger than reserved space.
          if (db.DataFilesSize > db.Reserved)
          {
            db.Unallocated = db.DataFilesSize - db.Reserved;
          }
          db.TotalUsed = totalUsedPages * 8L;
          db.DataUsed = dataUsedPages * 8L;
          db.IndexesUsed = (totalUsedPages - dataUsedPages) * 8L;
          db.Unused = db.Reserved - db.TotalUsed;

          //add the information to the server
          server.SqlDatabases.Add(db);
        }
      }
    }
    #endregion

    #region common methods to read data from DB (wrappers around SqlDataReader)
    /// <summary>
    /// creates a reader given a command and uses the connection as parameter
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="query"></param>
    /// <returns></returns>
    internal static SqlDataReader CreateReader(SqlConnection connection, string query)
    {
      // The command runs as plain text on the caller's connection. The returned reader belongs to
      // the caller, and every reader here is used inside a using block and closed before the next
      // query runs on that connection.
      SqlCommand sqlCommand = connection.CreateCommand();
      sqlCommand.CommandText = query;
      sqlCommand.CommandType = CommandType.Text;
      return sqlCommand.ExecuteReader();
    }

    /// <summary>
    /// convert a field into string (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static string GetString(SqlDataReader reader, string column)
    {
      // Null columns become an empty string instead of DBNull.
      return GetString(reader, column, string.Empty);
    }

    /// <summary>
    /// convert a field into string (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static string GetString(SqlDataReader reader, string column, string defaultValue)
    {
      // The column is resolved by name, and GetOrdinal throws IndexOutOfRangeException when the
      // result set has no such column. This null check then replaces DBNull with the default
      // value.
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      return (string)reader[ordinal];
    }

    /// <summary>
    /// convert a field into int64 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int64 GetInt64(SqlDataReader reader, string column)
    {
      // Null becomes 0. Every typed getter below follows the same pattern of a name lookup, a null
      // check and then an unboxing cast.
      return GetInt64(reader, column, 0L);
    }

    /// <summary>
    /// convert a field into int64 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int64 GetInt64(SqlDataReader reader, string column, long defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // The direct unboxing cast needs the column to be exactly bigint. A value of another type,
      // such as int, throws InvalidCastException.
      return (Int64)reader[ordinal];
    }

    /// <summary>
    /// convert a field into int32 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int32 GetInt32(SqlDataReader reader, string column)
    {
      // Null int columns read as 0, so callers cannot tell a null apart from a real zero unless
      // they pass their own default, as the duration readers do with -1.
      return GetInt32(reader, column, 0);
    }

    /// <summary>
    /// convert a field into int32 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int32 GetInt32(SqlDataReader reader, string column, int defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Unboxing requires a SQL int column; tinyint or smallint values throw InvalidCastException
      // here.
      return (Int32)reader[ordinal];
    }

    /// <summary>
    /// convert a field into int16 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int16 GetInt16(SqlDataReader reader, string column)
    {
      return GetInt16(reader, column, 0);
    }

    /// <summary>
    /// convert a field into int16 (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Int16 GetInt16(SqlDataReader reader, string column, short defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Only smallint columns unbox as Int16.
      return (Int16)reader[ordinal];
    }

    /// <summary>
    /// convert a field into byte (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static byte GetByte(SqlDataReader reader, string column)
    {
      return GetByte(reader, column, 0);
    }

    /// <summary>
    /// convert a field into byte (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static byte GetByte(SqlDataReader reader, string column, byte defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Only tinyint columns unbox as Byte, which is why the enabled and action flags are read
      // with GetByte.
      return (Byte)reader[ordinal];
    }

    /// <summary>
    /// convert a field into datetime (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static DateTime GetDateTime(SqlDataReader reader, string column)
    {
      // The default here is the current time, not DateTime.MinValue, so a null date cannot be told
      // apart from "now".
      return GetDateTime(reader, column, DateTime.Now);
    }

    /// <summary>
    /// convert a field into datetime (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static DateTime GetDateTime(SqlDataReader reader, string column, DateTime defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      return (DateTime)reader[ordinal];
    }

    /// <summary>
    /// convert a field into decimal (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static decimal GetDecimal(SqlDataReader reader, string column)
    {
      return GetDecimal(reader, column, 0);
    }

    /// <summary>
    /// convert a field into decimal (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static decimal GetDecimal(SqlDataReader reader, string column, decimal defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Only decimal or numeric columns unbox as decimal.
      return (decimal)reader[ordinal];
    }

    /// <summary>
    /// convert a field into double (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static double GetDouble(SqlDataReader reader, string column)
    {
      return GetDouble(reader, column, 0D);
    }

    /// <summary>
    /// convert a field into double (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static double GetDouble(SqlDataReader reader, string column, double defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Only float columns unbox as double. The file size queries cast to float for this reason,
      // and a real column would throw.
      return (double)reader[ordinal];
    }

    /// <summary>
    /// convert a field into bool (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static bool GetBool(SqlDataReader reader, string column)
    {
      return GetBool(reader, column, false);
    }

    /// <summary>
    /// convert a field into bool (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static bool GetBool(SqlDataReader reader, string column, bool defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Only bit columns unbox as bool.
      return (bool)reader[ordinal];
    }

    /// <summary>
    /// convert a field into Guid (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Guid GetGuid(SqlDataReader reader, string column)
    {
      // Null uniqueidentifier columns become Guid.Empty.
      return GetGuid(reader, column, Guid.Empty);
    }

    /// <summary>
    /// convert a field into Guid (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static Guid GetGuid(SqlDataReader reader, string column, Guid defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      return (Guid)reader[ordinal];
    }

    /// <summary>
    /// get the byte array of data associated with a field
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    internal static byte[] GetBytes(SqlDataReader reader, string column)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return null;
      }
      // Binary data is read through GetSqlBinary. Unlike the other getters, null yields a null
      // array rather than a default value.
      return reader.GetSqlBinary(ordinal).Value;
    }

    /// <summary>
    /// convert a field into a generic object (treat null conversion exceptions).
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    internal static object GetObject(SqlDataReader reader, string column)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return null;
      }
      // Returns the value as stored, with DBNull turned into null.
      return reader[ordinal];
    }

    /// <summary>
    /// read a timespan value from an int terminating column.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    internal static TimeSpan GetTimeSpanFromInt(SqlDataReader reader, string column)
    {
      return GetTimeSpanFromInt(reader, column, TimeSpan.MinValue);
    }

    /// <summary>
    /// read a timespan value from an int terminating column.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    internal static TimeSpan GetTimeSpanFromInt(SqlDataReader reader, string column, TimeSpan defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // The int is a count of seconds, and multiplying by 1e9 and dividing by 100 gives 1e7 ticks
      // per second. For example, 5702 seconds give 57,020,000,000 ticks, or 1:35:02. The value is
      // unboxed as int, so the column must be an int.
      return new TimeSpan(((int)reader[ordinal]) * 1000L * 1000L * 1000L / 100L);
    }

    /// <summary>
    /// read a timespan value from a real terminating column.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    internal static TimeSpan GetTimeSpanFromReal(SqlDataReader reader, string column)
    {
      return GetTimeSpanFromReal(reader, column, TimeSpan.MinValue);
    }

    /// <summary>
    /// read a timespan value from a real terminating column.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="column"></param>
    /// <returns></returns>
    internal static TimeSpan GetTimeSpanFromReal(SqlDataReader reader, string column, TimeSpan defaultValue)
    {
      int ordinal = reader.GetOrdinal(column);
      if (reader.IsDBNull(ordinal))
      {
        return defaultValue;
      }
      // Same scaling for fractional seconds, using the average columns, which the query casts to
      // real. The value is unboxed as double, so a real (single-precision) column throws
      // InvalidCastException here.
      return new TimeSpan((long)(((double)reader[ordinal]) * 1000D * 1000D * 1000D / 100L));
    }
    #endregion

    #region database collector methods (interface with the DB)
    /// <summary>
    /// reads the version from the server.
    /// </summary>
    /// <param name="server"></param>
    internal static void ReadSqlVersion(SqlServer server)
    {
      //create the connection
      SqlConnection connection = null;
      // The server's existing version object is filled in place, not replaced.
      SqlVersion version = server.Version;

      try
      {
        // The version query reads only server properties, so it runs against master.
        connection = server.Connection.OpenConnection("master");
        
        //get the version
        using (SqlDataReader reader = CreateReader(connection, VERSION))
        {
          // Only the first row is read. When no row comes back, the version fields keep their
          // previous values.
          if (reader.Read())
          {
            //get version
            version.Edition = GetString(reader, VERSION_EDITION);
            version.FullVersion = GetString(reader, VERSION_VERSION);
            // For example, "11.0.3000.0" gives major 11, minor 0, revision 3000 and build 0. A
            // segment that is not numeric makes int.Parse throw, and the general catch reports
            // that as VERSION_READ_FAILED.
            string[] temp = version.FullVersion.Split('.');
            if (temp.Length > 0) version.MajorVersion = int.Parse(temp[0]);
            if (temp.Length > 1) version.MinorVersion = int.Parse(temp[1]);
            if (temp.Length > 2) version.Revision = int.Parse(temp[2]);
            if (temp.Length > 3) version.BuildNumber = int.Parse(temp[3]);
          }
        }
      }
      catch (SqlException sqle)
      {
        // A connection failure is recognised by this text at the start of the SqlException message
        // and reported as SERVER_NOT_FOUND. Every other SQL error becomes VERSION_READ_FAILED with
        // the original as its inner exception.
        if (sqle.Message.Contains("A network-related or instance-specific error occurred"))
        {
          throw new RssException(TextResources.SERVER_NOT_FOUND);
        }
        else
        {
          throw new RssException(TextResources.VERSION_READ_FAILED, sqle);
        }
      }
      catch (Exception ex)
      {
        throw new RssException(TextResources.VERSION_READ_FAILED, ex);
      }
      finally
      {
        // Close errors are swallowed, so a failure while closing never hides the exception already
        // on its way out.
        try
        {
          if (connection != null)
          {
            connection.Close();
          }
          connection = null;
        }
        catch (Exception colseError)
        {
          //unable to close the connection... just ignore this
          colseError = null;
        }
      }
    }

    /// <summary>
    /// reads the databases from the server.
    /// </summary>
    /// <param name="server"></param>
    /// <returns></returns>
    internal static void ReadDatabases(SqlServer server)
    {
      // Rows are appended to server.SqlDatabases without clearing it first, so calling this twice
      // adds the databases twice.
      SqlDatabase database = null;
      SqlConnection connection = null;

      try
      {
        connection = server.Connection.OpenConnection("master");
        using (SqlDataReader reader = CreateReader(connection, GetDatabasesQuery()))
        {
          while (reader.Read())
          {
            // These databases carry only an id and a name; sizes and files are filled only by
            // ReadDatabase or ReadDatabasesAndSize.
            database = new SqlDatabase(GetInt32(reader, DB_ID), GetString(reader, DB_NAME), server);            
            server.SqlDatabases.Add(database);
          }
        }
      }
      catch (Exception ex)
      {
        throw new RssException(string.Format(TextResources.DATABASES_READ_FAILED, server.Name), ex);
      }
      finally
      {
        try
        {
          if (connection != null)
          {
            connection.Close();
          }
          connection = null;
        }
        catch (Exception colseError)
        {
          //unable to close the connection... just ignore this
          colseError = null;
        }
      }
    }

    /// <summary>
    /// reads the database information
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal static SqlDatabase ReadDatabase(string name, bool readSpaceIndicators, SqlServer server, SqlServerConnection databaseConnection)
    {
      //create the connection
      SqlDatabase database = null;
      SqlConnection connection = null;

      try
      {
        //if the database conneciton is null, open a connection in the server connection;
        //otherwise, use the supplied database connection
        if (databaseConnection != null)
        {
          // The connection is opened with the target database's name, because the file and space
          // queries read that database's own catalog views.
          connection = databaseConnection.OpenConnection(name);
        }
        else
        {
          connection = server.Connection.OpenConnection(name);
        }

        //create the database representation with or without the database connection
        if (databaseConnection != null)
        {
          // Passing the database connection to the constructor lets the database object keep the
          // separate connection settings.
          database = new SqlDatabase(name, server, databaseConnection);
        }
        else
        {
          database = new SqlDatabase(name, server);
        }

        //get the file information
        if (readSpaceIndicators)
        {          
          // The order matters: groups must exist before files look them up, group totals need the
          // files, and the size pass needs both data and log files. With readSpaceIndicators
          // false, the database is returned holding only its name.
          ReadFileGroups(database, connection);
          ReadDataFiles(database, connection);
          UpdateFileGroupSpaceIndicators(database);
          ReadLogFiles(database, connection);

          //get the database size
          ReadSizeAndSpaceUsage(database, connection);
        }

        //return the database
        return database;
      }
      catch (Exception ex)
      {
        // Every error, including one thrown from the readers, is wrapped as DATABASE_READ_FAILED
        // with the database name.
        throw new RssException(string.Format(TextResources.DATABASE_READ_FAILED, name), ex);
      }
      finally
      {
        try
        {
          if (connection != null)
          {
            connection.Close();
          }
          connection = null;
        }
        catch (Exception colseError)
        {
          //unable to close the connection... just ignore this
          colseError = null;
        }
      }
    }

    /// <summary>
    /// reads the jobs from the server.
    /// </summary>
    /// <param name="server"></param>
    /// <returns></returns>
    internal static SqlJobCollection ReadJobs(SqlServer server, string jobId, JobInquiryLevelEnum inquiryLevel)
    {
      // The job data lives in msdb's job tables, so the connection opens there. One connection is
      // shared by every reader in this call.
      SqlJobCollection jobs;
      
      //create the connection
      SqlConnection connection = null;
      try
      {
        connection = server.Connection.OpenConnection("msdb");
        
        //read the jobs information
        try
        {          
          // The base job read always runs. The steps, schedules and history are each added only
          // when their flag is set in inquiryLevel.
          jobs = SqlQueryHelper.ReadJobInfo(server, connection, jobId);
        }
        catch (Exception ex)
        {
          throw new RssException(string.Format(TextResources.JOBS_READ_FAILED, server.Name), ex);
        }

        //read the job steps
        if ((inquiryLevel & JobInquiryLevelEnum.Steps) != 0)
        {
          // After the steps are read, their links are resolved in a second pass, because a step
          // may point to a step id that appears later in the rows.
          try
          {          
            //get the steps
            SqlQueryHelper.ReadJobSteps(server, connection, jobs, jobId);

            //link the starting steps
            foreach (SqlJob job in jobs)
            {
              // Step ids are looked up as strings. A link whose id is 0 or less is left unset, and
              // an id with no matching step gives a null link.
              if (job.StartingStepId > 0)
              {
                job.StartingStep = job.Steps.GetElementById(job.StartingStepId.ToString());
              }
              foreach (SqlJobStep st in job.Steps)
              {
                // Each step's success and failure targets are resolved within the same job's Steps
                // collection.
                if (st.OnSuccessStepId > 0)
                {
                  st.OnSuccessStep = job.Steps.GetElementById(st.OnSuccessStepId.ToString());
                }
                if (st.OnFailureStepId > 0)
                {
                  st.OnFailureStep = job.Steps.GetElementById(st.OnFailureStepId.ToString());
                }
              }
            }
          }
          catch (Exception ex)
          {
            throw new RssException(TextResources.JOB_STEPS_READ_FAILED, ex);
          }
        }

        //read the job schedules
        if ((inquiryLevel & JobInquiryLevelEnum.Schedule) != 0)
        {
          // Schedules need only the jobs, so they do not depend on the steps flag.
          try
          {
            SqlQueryHelper.ReadJobSchedules(server, connection, jobs, jobId);
          }
          catch (Exception ex)
          {
            throw new RssException(TextResources.JOB_SCHEDULES_READ_FAILED, ex);
          }
        }

        //read the job history
        if ((inquiryLevel & JobInquiryLevelEnum.History) != 0)
        {
          // History links rows to steps only when steps were loaded, so asking for History without
          // Steps leaves every step link and step LastHistory empty.
          try
          {
            SqlQueryHelper.ReadJobHistory(server, connection, jobs, jobId);
          }
          catch (Exception ex)
          {
            throw new RssException(TextResources.JOB_HISTORY_READ_FAILED, ex);
          }
        }

        //return the collection
        return jobs;
      }
      catch (Exception ex)
      {
        // Each inner RssException is caught here again and wrapped in a JOBS_READ_FAILED
        // exception, so callers see the specific failure only as the inner exception.
        throw new RssException(string.Format(TextResources.JOBS_READ_FAILED, server.Name), ex);
      }
      finally
      {
        try
        {
          if (connection != null)
          {
            connection.Close();
          }
          connection = null;
        }
        catch (Exception colseError)
        {
          //unable to close the connection... just ignore this
          colseError = null;
        }
      }
    }
    
    /// <summary>
    /// reads the database information (file groups, file and space indicators) for all databases in a server.
    /// this information is a subset of the database information.
    /// </summary>
    /// <param name="server"></param>
    internal static void ReadDatabasesAndSize(SqlServer server)
    {
      //create the connection
      SqlConnection connection = null;
      try
      {
        // The batch query enumerates databases from master and reaches each one through three-part
        // names, so a single connection covers them all.
        connection = server.Connection.OpenConnection("master");
        // The list is cleared before the read, so on failure the server is left with no databases
        // rather than a stale list.
        server.SqlDatabases.Clear();        
        SqlQueryHelper.ReadDatabasesAndSize(server, connection);
      }
      catch (Exception ex)
      {
        throw new RssException(string.Format(TextResources.DATABASES_READ_FAILED, server.Name), ex);
      }
      finally
      {
        try
        {
          if (connection != null)
          {
            connection.Close();
          }
          connection = null;
        }
        catch (Exception colseError)
        {
          //unable to close the connection... just ignore this
          colseError = null;
        }
      }      
    }
    #endregion
  }
}
