/*
 * Represents when a trace should run, stored as a row of the trace schedules table and owned by a
 * Trace. Its settings are an active flag, a daily time window, a start date and an optional end
 * date, a repeat period, a day bit mask and an interval kind. ConditionsCompleted checks the
 * current local time against these settings, choosing by Interval between a time-window test, a
 * day-mask test combined with that window, or a one-off date range. The day tests turn today into
 * a single bit that is ANDed with RepeatMask. Storage follows the same pattern as the other
 * entities, with a per-thread table adapter and lazy loading of the owning trace.
 */
using TraceDataSetTableAdapters = mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
using System;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK.Resources;

namespace mibeDex.Profiler.SDK
{
	public class TraceSchedule : ChildEntity
	{
        [ThreadStatic]
        private static TraceDataSetTableAdapters.TraceSchedulesTableAdapter tableAdapter;
		private TraceDataSet.TraceSchedulesRow row;
		private Trace trace;
        #region Constructors

        /// <summary>
		/// Creates a new instance of TraceSchedule.
		/// </summary>
		protected TraceSchedule()
			: base(PrimaryKey.NewKey())
		{
			row = (TraceDataSet.TraceSchedulesRow)SessionManager.GetNewRow(typeof(TraceSchedule));
			row.Id = (Guid)Key;
		}

		/// <summary>
		/// Creates a new instance of TraceSchedule.
		/// </summary>
		/// <param name="traceId">The owner Trace.</param>
		protected TraceSchedule(Trace traceId)
			: base(PrimaryKey.NewKey())
		{
			row = (TraceDataSet.TraceSchedulesRow)SessionManager.GetNewRow(typeof(TraceSchedule));
			row.Id = (Guid)Key;
			trace = traceId;
			// The owner's key is written into TraceId at once, so the link exists before any save.
			row.TraceId = (Guid)trace.Key;
		}

		/// <summary>
		/// Wraps an existing data row.
		/// </summary>
		/// <param name="traceSchedulesRow">The data row to wrap.</param>
		protected TraceSchedule(TraceDataSet.TraceSchedulesRow traceSchedulesRow)
			: base(traceSchedulesRow.Id)
		{
			row = traceSchedulesRow;
		}
		#endregion
        #region ADO.NET

		internal static TraceDataSetTableAdapters.TraceSchedulesTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TraceSchedulesTableAdapter();
				}
				return tableAdapter;
			}
		}
		#endregion
        #region Properties

		[Required(true)]
		public bool Active
		{
			get
            {
                return row.Active;
            }
			set
            {
                row.Active = value;
            }
		}
		[Required(true)]
		public DateTime FromTime
		{
			get 
            {
                return row.FromTime;
            }
			set 
            {
                row.FromTime = value;
            }
		}
		[Required(true)]
		public DateTime ToTime
		{
			get 
            {
                return row.ToTime;
            }
			set 
            {
                row.ToTime = value;
            }
		}
		[Required(true)]
		public DateTime StartDate
		{
			get 
            { 
                return row.StartDate;
            }
			set 
            {
                row.StartDate = value;
            }
		}

		public DateTime? EndDate
		{
			get 
            {
                // A database null maps to a null EndDate, which IsCorrectDateTime treats as having
                // no end.
                if (row.IsEndDateNull())
                {
                    return null;
                }
                else
                {
                    return row.EndDate;
                }
            }
			set 
            {
                if (value.HasValue)
                {
                    row.EndDate = (DateTime)value;
                }
                else
                {
                    row.SetEndDateNull();
                }
            }
		}
		[Required(true)]
		public int RepeatPeriod
		{
			get 
            {
                return row.RepeatPeriod;
            }
			set 
            {
                row.RepeatPeriod = value;
            }
		}
		/// <summary>
		/// This is the bit mask of days read by IsCorrectDay. For weekly schedules, bit 0 is Monday
		/// through bit 6 for Sunday; for monthly ones, bit n-1 is day n of the month.
		/// </summary>
		[Required(true)]
		public int RepeatMask
		{
			get 
            {
                return row.RepeatMask;
            }
			set 
            {
                row.RepeatMask = value;
            }
		}
		[Association(AssociationType.Many2One), Required(true)]
		public Trace Trace
		{
			get
			{
				// Only stored, undeleted schedules load the trace, and the result is cached.
				if ((trace == null) && !IsNew && !IsDeleted)
					trace = CurrentSession.LoadEntity<Trace>((PrimaryKey)row.TraceId);
				return trace;
			}
		}
		public ScheduleInterval Interval
		{
			get
			{
				// The value is stored as an int and cast without a range check; a value matching
				// no case makes ConditionsCompleted return false.
				return (ScheduleInterval)row.ScheduleInterval;
			}
			set
			{
				row.ScheduleInterval = (int)value;
			}
		}
		#endregion

		#region Public methods

		protected override DataRow Row
		{
			get { return row; }
		}

		protected override void DoSave()
		{
			TableAdapter.Update(row);
		}
		protected override void DoLoad(PrimaryKey entityKey)
		{
			TraceDataSet.TraceSchedulesDataTable table = TableAdapter.GetDataById((Guid)entityKey);
			if (table.Count == 0)
				throw new InvalidOperationException();
			row = table[0];
		}
		#endregion

		#region Static methods

		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((Guid)key).Count > 0)
				return true;
			else
				return false;
		}

		public static EntityCollection<TraceSchedule> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<TraceSchedule>(TableAdapter.GetData());
		}

		internal static EntityCollection<TraceSchedule> GetDataByTraceId(System.Guid TRACE_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<TraceSchedule>(TableAdapter.GetDataByTraceId(TRACE_ID), owner);
		}

		internal static EntityCollection<TraceSchedule> GetForTrace(Trace trace)
		{
			return GetDataByTraceId((Guid)trace.Key, trace);
		}
		#endregion

        #region Public methods.

        /// <summary>
        /// Evaluates the schedule against DateTime.Now each time it is called. Weekly and Monthly
        /// need both today's bit in RepeatMask and the time window. Daily needs only the window.
        /// OneTimeOnly ignores RepeatMask and checks one continuous span.
        /// </summary>
        public bool ConditionsCompleted()
        {
            switch (this.Interval)
            {
                case ScheduleInterval.Daily:
                    {
                        return IsTimeIntervalElapsed();
                    }
                case ScheduleInterval.Weekly:
                    {
                        int thisDay = GetDayOfWeek();
                        if ((IsCorrectDay(thisDay) == true) && (IsTimeIntervalElapsed() == true))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case ScheduleInterval.Monthly:
                    {
                        // Example: on the 5th, GetDayOfMonth gives 2^4 = 16, so RepeatMask must
                        // have bit 4 set, as in 16 or 17.
                        int thisDay = GetDayOfMonth();
                        if ((IsCorrectDay(thisDay) == true) && (IsTimeIntervalElapsed() == true))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case ScheduleInterval.OneTimeOnly:
                    {
                        if (IsCorrectDateTime() == true)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                default:
                    return false;
            }
        }

        
        #endregion

        #region Private methods.
        /// <summary>
        /// Converts today into a single-bit mask as 2^(DayOfWeek-1); Monday (1) gives 1 and
        /// Saturday (6) gives 32. Sunday (0) takes the next bit and gives 64.
        /// </summary>
        private int GetDayOfWeek()
        {
            DayOfWeek day = System.DateTime.Now.DayOfWeek;
            int result = (int)day;
            result = (int)Math.Pow(2, (result + 6) % 7);
            return result;
        }

        private int GetDayOfMonth()
        {
            // Day 1 gives 1 and day 31 gives 2^30, which still fits in an int.
            int day = System.DateTime.Now.Day;
            int result = day;
            result = (int)Math.Pow(2, result - 1);
            return result;
        }

        private bool IsCorrectDay(int thisDay)
        {
            
            int currentSchedule = RepeatMask;
            // Any overlap counts. With RepeatMask 5 (Monday and Wednesday), Wednesday's bit 4
            // gives 4 > 0 and returns true, while Tuesday's bit 2 gives 0 and returns false.
            if ((currentSchedule & thisDay) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool IsTimeIntervalElapsed()
        {
            DateTime now;
            DateTime fromsqldatetime;
            DateTime tosqldatetime;
            now = DateTime.Now;
            fromsqldatetime = FromTime;
            TimeSpan fromhoursminutes = fromsqldatetime.TimeOfDay;
            // Only the time of day is compared, and both ends are inclusive: with FromTime 08:00
            // and ToTime 17:00, both 12:30 and exactly 17:00 pass, but 17:00:01 does not. The
            // dates inside FromTime and ToTime are ignored. A window whose start is later than its
            // end, such as 22:00 to 02:00, matches no time at all.
            if (fromhoursminutes.TotalMilliseconds <= now.TimeOfDay.TotalMilliseconds)
            {
                tosqldatetime = ToTime;
                TimeSpan tohoursminutes = tosqldatetime.TimeOfDay;
                if (tohoursminutes.TotalMilliseconds >= now.TimeOfDay.TotalMilliseconds)
                {
                    return true;
                }

            }
            return false;
        }       

        private bool IsCorrectDateTime()
        {
            // The start combines StartDate's date with FromTime's hours, minutes and seconds;
            // milliseconds are dropped.
            DateTime starttime = new DateTime(StartDate.Year,StartDate.Month,
                StartDate.Day,this.FromTime.Hour,this.FromTime.Minute, 
                this.FromTime.Second);

            // A schedule without an end date is open-ended: it has no end time.
            DateTime endtime = EndDate.HasValue ? new DateTime(EndDate.Value.Year,EndDate.Value.Month,
            EndDate.Value.Day,this.ToTime.Hour,this.ToTime.Minute,this.ToTime.Second) : DateTime.MaxValue;

            DateTime currenttime = System.DateTime.Now;


            // Both comparisons are strict. With StartDate on day 1 at FromTime 09:00 and EndDate
            // on day 3 at ToTime 18:00, this holds only strictly between day 1 09:00:00 and day 3
            // 18:00:00, so the exact start instant fails.
            if ((starttime.CompareTo(currenttime) < 0) &&
                (currenttime.CompareTo(endtime) < 0))
            {
                
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
