/*
 * Represents one run record of a job step, bound to its owning job, with the run details set
 * through properties after construction. The instance ID, as a string, is passed twice to the base
 * constructor. The job and the step ID are fixed at construction, and every other property starts
 * from the defaults set in Init.
 */
using System;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A SQL Server job history item being a row from msdb.sysjobhistory joined with sysjobs and sysjobsteps
	/// </summary>
	public sealed class SqlHistory: EntityBase
	{
		private int stepId;
        private string message;
		private int severity;
		private JobStatusEnum runStatus;
		private DateTime runDate;
		private TimeSpan runDuration;
		private string emailOperator;
		private string netsendOperator;
		private string pageOperator;
		private int retriesAttempted;
		private string server;
        private SqlJob job;
        private SqlJobStep step;

        private void Init()
        {
			message				= string.Empty;
            severity			= 0;
            runStatus			= JobStatusEnum.Unknown;
			// RunDate defaults to the local time of construction, not to a time taken from
			// history.
			runDate				= DateTime.Now;
			// Until it is assigned, RunDuration is TimeSpan.MinValue, a negative value that no
			// real run, even one of zero length, can have.
			runDuration			= TimeSpan.MinValue;
			emailOperator		= string.Empty;
			netsendOperator		= string.Empty;
			pageOperator		= string.Empty;
			retriesAttempted	= 0;
			server				= string.Empty;
			// Step stays null until it is set through the Step property.
			step				= null;
        }
 
		/// <summary>
		/// Constructor.
		/// </summary>
		public SqlHistory(int instanceId, int stepId, SqlJob job): base(instanceId.ToString(), instanceId.ToString())
		{
			// The job is checked and stored before Init, which leaves it untouched, so Job is
			// never null.
			if (job == null) 
				throw new ArgumentNullException("job");
			this.job = job;

			// StepId is read-only after this.
			this.stepId			= stepId;
            Init();			
		}

		public int StepId
		{
			get { return stepId; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		public int Severity
		{
			get { return severity; }
			set { severity = value; }
		}

		public JobStatusEnum RunStatus
		{
			get { return runStatus; }
			set { runStatus = value; }
		}

		public DateTime RunDate
		{
			get { return runDate; }
			set { runDate = value; }
		}

		public TimeSpan RunDuration
		{
			get { return runDuration; }
			set { runDuration = value; }
		}

		public string EmailOperator
		{
			get { return emailOperator; }
			set { emailOperator = value; }
		}

		public string NetSendOperator
		{
			get { return netsendOperator; }
			set { netsendOperator = value; }
		}

		public string PageOperator
		{
			get { return pageOperator; }
			set { pageOperator = value; }
		}

		public int RetriesAttempted
		{
			get { return retriesAttempted; }
			set { retriesAttempted = value; }
		}

		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		public SqlJob Job
		{
			get { return job; }
		}

		public SqlJobStep Step
		{
			get { return step; }
			set { step = value; }
		}
	}
}
