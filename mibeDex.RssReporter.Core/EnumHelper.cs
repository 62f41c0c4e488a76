namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Wrapper class for the job and job step enumerations
	/// in order to get usable strings out of them.
	/// </summary>
	internal class EnumHelper
	{
		// Text strings as used in SQL Server 2000
		private static readonly string[] JOB_ACTIONS = new string[]	{ 
                                                                        "Never", 
                                                                        "When the job succeeds", 
                                                                        "When the job fails", 
                                                                        "When the job completes" 
                                                                    };
		private static readonly string[] JOB_STEP_COMPLETION_ACTION = new string[]	{ 
                                                                        "None", 
                                                                        "Quit the job reporting success", 
                                                                        "Quit the job reporting failure", 
                                                                        "Go to the next step", 
                                                                        "Go to a specified step"
                                                                    };
		private static readonly string[] JOB_STATUS = new string[]	{ 
                                                                        "Failed", 
                                                                        "Succeeded", 
                                                                        "Retrying", 
                                                                        "Canceled", 
                                                                        "In progress", 
                                                                        "Unknown"
                                                                    };

		/// <summary>
		/// Get the job action for a certain job action
		/// </summary>
		/// <param name="jobAction">The enumration item to get the string for</param>
		/// <returns>A string in line with the SQL Server Enterprise Management Studio</returns>
		public static string GetJobAction(JobActionEnum jobAction)
		{
			// The enum value is used directly as the array index, so enum values must run 0 to 3
			// in this order; any other value throws IndexOutOfRangeException.
			return JOB_ACTIONS[(byte)jobAction];
		}
		/// <summary>
		/// Get the step action for a certain job action
		/// </summary>
		/// <param name="complectionAction">The enumration item to get the string for</param>
		/// <returns>A string in line with the SQL Server Enterprise Management Studio</returns>
		public static string GetJobStepCompletionAction(JobStepCompletionActionEnum complectionAction)
		{
			// Same indexing rule: enum values 0 to 4 map to the five entries in listed order.
			return JOB_STEP_COMPLETION_ACTION[(byte)complectionAction];
		}
		/// <summary>
		/// Get the job status for a certain job status
		/// </summary>
		/// <param name="status">The enumration item to get the string for</param>
		/// <returns>A string in line with the SQL Server Enterprise Management Studio</returns>
		public static string GetJobStatus(JobStatusEnum status)
		{
			// Same indexing rule: the msdb values 0 to 5 map to Failed, Succeeded, Retrying,
			// Canceled, In progress, Unknown.
			return JOB_STATUS[(byte)status];
		}
	}
}
