/*
 * Carries the state of one trace on one SQL server to the client: a status code, completion and
 * incorrect-status flags, the last run time, a row count and load timing. StatusName turns the
 * status code into text, and SqlServerName reads through the nested server DTO. Unlike the other
 * DTOs here, it has no constructor, so no Id is generated and Id keeps its default value until
 * set.
 */
using System;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// TraceSqlServerDto is a class that is used to transport information about a TraceSqlServer to the client.
    /// This class implements the ITraceSqlServerDto interface
    /// </summary>
    [Serializable]
    public class TraceSqlServerDto : ITraceSqlServerDto, ITracing
    {
        Guid id;
        ISqlServerDto sqlServerDto;
        bool completed;
        bool incorrectSqlTraceStatus;
        int status;
        DateTime? lastRun;
        int totalRows;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string StatusName
        {
            get 
            {
                // Codes 1 to 4 have their own names; every other code, including 0, falls to
                // Deleted, so a status that was never set reads as Deleted.
                switch (status)
                {
                    case 3:
                        {
                            return "Stopped";
                        }
                    case 2:
                        {
                            return "Started";
                        }
                    case 1:
                        {
                            return "Files Not Deleted";
                        }
                    case 4:
                        {
                            return "Closed";
                        }
                    default:
                        {
                            return "Deleted";
                        }
                }
            }
        }

        public ISqlServerDto SqlServerDto
        {
            get { return sqlServerDto; }
            set { sqlServerDto = value; }
        }

        public bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        public bool IncorrectSqlTraceStatus
        {
            get { return incorrectSqlTraceStatus; }
            set { incorrectSqlTraceStatus = value; }
        }

        public string SqlServerName
        {
            // The getter reads through SqlServerDto without a check, so it throws a
            // NullReferenceException until that property is set.
            get { return sqlServerDto.Name; }
        }

        public DateTime? LastRun
        {
            get { return lastRun; }
            set { lastRun = value; }
        }

        public int TotalRows
        {
            get { return totalRows; }
            set { totalRows = value; }
        }

        /// <summary>
        /// Both load settings are nullable auto-properties, so an absent value is kept apart from
        /// zero.
        /// </summary>
        public int? LoadIntervalInSeconds
        {
            set;
            get;
        }

        public DateTime? LastLoadDataTime
        {
            set;
            get;
        }
    }
}
