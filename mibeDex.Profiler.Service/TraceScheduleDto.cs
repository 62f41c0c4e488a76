/*
 * Carries a trace schedule to the client: its active flag, date range, daily time window, repeat
 * settings, an interval code and the trace it belongs to. Two read-only getters turn state into
 * display text: ScheduleIntervalName for the interval code and Status for the active flag. The
 * constructor draws a fresh Id.
 */
using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// TraceScheduleDto is a class used to transport information about a TraceSchedule to the client.
    /// This class implements the ITraceScheduleDto interface.
    /// </summary>
    [Serializable]
    public class TraceScheduleDto : ITraceScheduleDto
    {
        Guid id, traceId;
        bool active;
        /// <summary>
        /// EndDate is not nullable, so it keeps DateTime's default value when no end date has been
        /// set.
        /// </summary>
        DateTime fromTime, toTime, startDate, endDate;
        int repeatPeriod, repeatMask, scheduleInterval;

        public TraceScheduleDto()
        {
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type TraceScheduleDto...");
            id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public Guid TraceId
        {
            get { return traceId; }
            set { traceId = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public DateTime FromTime
        {
            get { return fromTime; }
            set { fromTime = value; }
        }

        public DateTime ToTime
        {
            get { return toTime; }
            set { toTime = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public int RepeatPeriod
        {
            get { return repeatPeriod; }
            set { repeatPeriod = value; }
        }

        public int RepeatMask
        {
            get { return repeatMask; }
            set { repeatMask = value; }
        }

        public int ScheduleInterval
        {
            get { return scheduleInterval; }
            set { scheduleInterval = value; }
        }

        public string ScheduleIntervalName
        {
            get 
            {
                // Codes 0 to 3 map to Daily, Weekly, Monthly and One time only; any other value,
                // including a negative one, gives an empty string and not an error.
                switch (this.ScheduleInterval)
                {
                    case 0:
                        return "Daily";
                    case 1:
                        return "Weekly";
                    case 2:
                        return "Monthly";
                    case 3:
                        return "One time only";
                    default:
                        return "";
                }
            }
        }

        public string Status
        {
            get
            {
                // Status depends only on Active, so a schedule whose EndDate has passed still
                // reads Enabled while Active is true.
                if (active)
                {
                    return "Enabled";
                }
                else
                {
                    return "Disabled";
                }
            }
        }
    }
}
