using System;

namespace mibeDex.RssReporter.Core
{
	/// <summary>Represents an objects containing information about SQL Job schedule</summary>
	public sealed class SqlJobSchedule : EntityBase
	{
		private SqlJob job;
		private DateTime nextRunDate;
		private bool isEnabled;
		private JobScheduleFrequencyEnum freqType;
		private int freqInterval;
		private JobScheduleSubDayFrequencyEnum freqSubDayType;
		private int freqSubDayInterval;
		private JobScheduleFrequencyRelativeIntervalEnum freqRelativeInterval;
		private int freqRecurrenceFactor;
		private DateTime activeStartDate;
		private DateTime activeEndDate;

		private void Init()
		{
			// Defaults use local time though the properties are documented as UTC; callers are
			// expected to overwrite them.
			this.nextRunDate = DateTime.Now;
			this.isEnabled = true;
			this.freqType = JobScheduleFrequencyEnum.Daily;
			// Zero intervals and factors are the defaults, described as at the specified time and
			// run once.
			this.freqInterval = 0;
			this.freqSubDayType = JobScheduleSubDayFrequencyEnum.AtSpecifiedTime;
			this.freqSubDayInterval = 0;
			// Unknown means no relative occurrence has been set for the schedule.
			this.freqRelativeInterval = JobScheduleFrequencyRelativeIntervalEnum.Unknown;
			this.freqRecurrenceFactor = 0;
			this.activeStartDate = DateTime.Now;
			this.activeEndDate = DateTime.Now;
		}

		/// <summary>Constructor</summary>
		/// <param name="scheduleId">Schedule id</param>
		/// <param name="name">Schedule name</param>
		/// <param name="job">Parent SqlJob object</param>
		public SqlJobSchedule(int scheduleId, string name, SqlJob job)
			: base(scheduleId.ToString(), name)
		{
			// The parent job is stored as given, with no null check.
			this.job = job;
			Init();
		}

		/// <summary>Retrieves the job</summary>
		/// <value>A <see cref="SqlJob"/> object representing the job</value>
		public SqlJob Job
		{
			get
			{
				return this.job;
			}
		}

		/// <summary>Gets or sets the date when the job is next scheduled to run. (UTC)</summary>
		/// <value><see cref="DateTime"/> object containing an UTC date when the job is next scheduled to run</value>
		public DateTime NextRunDate
		{
			get
			{
				return this.nextRunDate;
			}
			set
			{
				this.nextRunDate = value;
			}
		}

		/// <summary>Gets or sets a value indicating whether schedule is enabled</summary>
		/// <value><b>True</b> if the schedule is enabled; otherwise, <b>false</b></value>
		public bool IsEnabled
		{
			get
			{
				return this.isEnabled;
			}
			set
			{
				this.isEnabled = value;
			}
		}

		/// <summary>Gets or sets the units for the interval at which a job run the schedule</summary>
		/// <value><see cref="JobScheduleFrequencyEnum"/> that specifies the units for freqInterval</value>
		public JobScheduleFrequencyEnum FrequencyType
		{
			get
			{
				return this.freqType;
			}
			set
			{
				this.freqType = value;
			}
		}

		/// <summary>Gets or sets the interval in which the job executed. Dependson the value of <see cref="FrequencyType"/>.</summary>
		/// <value><see cref="int"/> containing the interval in which the job executed. Dependson the value of <see cref="FrequencyType"/></value>
		public int FrequencyInterval
		{
			get
			{
				return this.freqInterval;
			}
			set
			{
				this.freqInterval = value;
			}
		}

		/// <summary>Gets or sets the units for the interval between job executions</summary>
		/// <value><see cref="JobScheduleSubDayFrequencyEnum"/> that specifies the units for the interval between
		/// job executions</value>
		public JobScheduleSubDayFrequencyEnum FrequencySubDayType
		{
			get
			{
				return this.freqSubDayType;
			}
			set
			{
				this.freqSubDayType = value;
			}
		}

		/// <summary>Gets or sets the interval between executions at the subday frequency</summary>
		/// <value><see cref="int"/> containing the interval between executions at the subday frequency</value>
		/// <remarks>Default value is 0 (at specified time).</remarks>
		public int FrequencySubDayInterval
		{
			get
			{
				return this.freqSubDayInterval;
			}
			set
			{
				this.freqSubDayInterval = value;
			}
		}

		/// <summary>Gets or sets one of the relative occurences of the day to repeat for a MonthlyRelative schedule</summary>
		/// <value><see cref="JobScheduleFrequencyRelativeIntervalEnum"/> containing an indicator, of which occurence
		/// of the date in a month to schedule for a monthly relative schedule (reoccurring for entire month)</value>
		public JobScheduleFrequencyRelativeIntervalEnum FrequencyRelativeInterval
		{
			get
			{
				return this.freqRelativeInterval;
			}
			set
			{
				this.freqRelativeInterval = value;
			}
		}

		/// <summary>Gets or sets the number of weeks or months between the scheduled executions of a job</summary>
		/// <value><see cref="int"/> containing the number of weeks or months between the scheduled executions of a job</value>
		/// <remarks>Default value is 0 (only run once at the scheduled time.)</remarks>
		public int FrequencyRecurrenceFactor
		{
			get
			{
				return this.freqRecurrenceFactor;
			}
			set
			{
				this.freqRecurrenceFactor = value;
			}
		}

		/// <summary>Gets or sets the date on which execution of a job can begin. (UTC)</summary>
		/// <value><see cref="DateTime"/> object representing the UTC date on which execution of a job can begin</value>
		public DateTime ActiveStartDate
		{
			get
			{
				return this.activeStartDate;
			}
			set
			{
				this.activeStartDate = value;
			}
		}

		/// <summary>Gets or sets the date on which execution of a job can stop. (UTC)</summary>
		/// <value><see cref="DateTime"/> object representing the UTC date on which execution of a job can stop</value>
		public DateTime ActiveEndDate
		{
			get
			{
				return this.activeEndDate;
			}
			set
			{
				this.activeEndDate = value;
			}
		}
	}
}
