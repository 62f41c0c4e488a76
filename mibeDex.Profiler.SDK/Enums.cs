namespace mibeDex.Profiler.SDK
{
	/// <summary>
	///		Specifies state of trace.
	/// </summary>
	public enum TraceStatus : int
	{
		/// <summary>
		///		The trace is stoped.
		/// </summary>
		Stoped = 0,
		/// <summary>
		///		The trace is stopped (the service's name for Stoped).
		/// </summary>
		Stopped = 0,
		/// <summary>
		///		The trace is started.
		/// </summary>
		Started = 1,
		/// <summary>
		///		The trace is running (the service's name for Started).
		/// </summary>
		Running = 1,
		/// <summary>
		///		The trace is closed.
		/// </summary>
		Closed = 2
	}

	/// <summary>
	///		Status of server that runs trace.
	/// </summary>
	public enum TraceSqlServerStatus : int
	{
		/// <summary>
		///		Status is OK.
		/// </summary>
		OK = 0,
		/// <summary>
		///		Trace files could not be deleted.
		/// </summary>
		FilesNotDeleted = 1,
		/// <summary>
		///		The server's trace met errors; the service skips it until its status changes.
		/// </summary>
		WithErrors = 5,
		/// <summary>
		///		The server's trace failed; the service skips it until its status changes.
		/// </summary>
		Error = 6,
	}

	/// <summary>
	///		Specifies how often some action should be schedulled.
	///	</summary>
	public enum ScheduleInterval : int
	{
		/// <summary>
		///		The action will be executed daily.
		/// </summary>
		Daily = 0,
		/// <summary>
		///		The action will be executed weekly.
		/// </summary>
		Weekly = 1,
		/// <summary>
		///		The action will be executed monthly.
		/// </summary>
		Monthly = 2,
		/// <summary>
		///		The action will be executed only once.
		/// </summary>
		OneTimeOnly = 3,
	}
}
