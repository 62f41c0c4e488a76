/*
 * Holds the settings, notification rules, dates, run statistics, steps, schedules and history of
 * one SQL job that belongs to a SqlServer. The constructor passes the id and name to EntityBase,
 * stores the owning server, then calls Init to fill every other field with defaults. Callers then
 * set scalar values through plain setters and add steps, schedules and history sessions to the
 * collections in place. None of the properties check or derive anything, so their values stay
 * consistent only if callers keep them so.
 */
using System;

using mibeDex.Licensing;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Keeps all required informaton about SQL Job. 
    /// </summary>
    public sealed class SqlJob : EntityBase
    {
        #region Class Members

        private string description;
        private string owner; 
        private bool isEnabled;
        private string originatingServer;
        private string category;
        /// <summary>
        /// Each notification channel has its own level, paired with the operator field of the same
        /// channel below; the delete level has no operator.
        /// </summary>
        private JobActionEnum eventLogNotificationLevel;
        private JobActionEnum emailNotificationLevel;
        private JobActionEnum netsendNotificationLevel;
        private JobActionEnum pageNotificationLevel;
        private JobActionEnum deleteLevel;
        /// <summary>
        /// Operator names for email, net send and page start as empty strings, not null, so they
        /// can be read without a null check unless a caller assigns null.
        /// </summary>
        private string emailOperator;
        private string netsendOperator;
        private string pageOperator;
        private DateTime dateCreated;
        private DateTime dateModified;
        private int startingStepId;      
        /// <summary>
        /// Run count and durations are stored exactly as given; nothing in this class computes them
        /// from HistorySessions.
        /// </summary>
        private int totalRunCount;
        private TimeSpan minRunDuration;
        private TimeSpan maxRunDuration;
        private TimeSpan avgRunDuration;
        /// <summary>
        /// Assigned only in the constructor, so a job stays tied to the server it was created with;
        /// a null server is accepted.
        /// </summary>
        private SqlServer sqlServer;
        private SqlJobStep startingStep;
        private SqlJobStepCollection steps;
        private SqlJobScheduleCollection schedules;
        private SqlHistorySessionCollection historySessions;
        /// <summary>
        /// Kept apart from historySessions and never taken from it; it stays null until a caller
        /// assigns it.
        /// </summary>
        private SqlHistory lastHistory;
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes class members.
        /// </summary>
        private void Init()
        {
            this.description = String.Empty; 
            this.owner = String.Empty;
            // Unlike the notification levels, a new job starts enabled and stays so until a caller
            // sets false.
            this.isEnabled = true;
            this.originatingServer = String.Empty;
            this.category = String.Empty;
            // Every notification and delete level starts at Never, so a job with no settings read
            // sends nothing and is not deleted.
            this.eventLogNotificationLevel = JobActionEnum.Never;
            this.emailNotificationLevel = JobActionEnum.Never;
            this.netsendNotificationLevel = JobActionEnum.Never;
            this.pageNotificationLevel = JobActionEnum.Never;
            this.deleteLevel = JobActionEnum.Never;
            this.emailOperator = String.Empty;
            this.netsendOperator = String.Empty;
            this.pageOperator = String.Empty;
            // Creation and modification dates default to the local time of construction until the
            // loader overwrites them.
            this.dateCreated = DateTime.Now;
            this.dateModified = DateTime.Now;
            // Zero means no starting step is known; StartingStep stays null until set separately
            // and is not kept in sync with this id.
            this.startingStepId = 0;
            this.totalRunCount = 0;
            // TimeSpan.MinValue marks a duration that has not been computed yet; check for it
            // before formatting or averaging.
            this.minRunDuration = TimeSpan.MinValue;
            this.maxRunDuration = TimeSpan.MinValue;
            this.avgRunDuration = TimeSpan.MinValue;
            this.startingStep = null;
            // The collections are created here and exposed read-only, so callers add to them in
            // place and they are never null.
            this.steps = new SqlJobStepCollection();
            this.schedules = new SqlJobScheduleCollection();
            this.historySessions = new SqlHistorySessionCollection();
            this.lastHistory = null;
        } 
        #endregion

        #region Constructor
        /// <summary>
        /// Init runs after the base constructor and resets every job field, so any value set before
        /// it would be overwritten.
        /// </summary>
        public SqlJob(string id, string name, SqlServer sqlServer)
            : base(id, name)
        {
            // Init does not touch sqlServer, so assigning it before the call keeps its value.
            this.sqlServer = sqlServer;
            Init();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// This setter and every other one below store the value without checks, so a null string
        /// can replace the empty default from Init.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; }
        }

        public string OriginatingServer
        {
            get { return this.originatingServer; }
            set { this.originatingServer = value; }
        }

        public string Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        public JobActionEnum EventLogNotificationLevel
        {
            get { return this.eventLogNotificationLevel; }
            set { this.eventLogNotificationLevel = value; }
        }

        public JobActionEnum EmailNotificationLevel
        {
            get { return this.emailNotificationLevel; }
            set { this.emailNotificationLevel = value; }
        }

        public JobActionEnum NetSendNotificationLevel
        {
            get { return this.netsendNotificationLevel; }
            set { this.netsendNotificationLevel = value; }
        }

        public JobActionEnum PageNotificationLevel
        {
            get { return this.pageNotificationLevel; }
            set { this.pageNotificationLevel = value; }
        }

        public JobActionEnum DeleteLevel
        {
            get { return this.deleteLevel; }
            set { this.deleteLevel = value; }
        }

        public string EmailOperator
        {
            get { return this.emailOperator; }
            set { this.emailOperator = value; }
        }

        public string NetSendOperator
        {
            get { return this.netsendOperator; }
            set { this.netsendOperator = value; }
        }

        public string PageOperator
        {
            get { return this.pageOperator; }
            set { this.pageOperator = value; }
        }

        public DateTime DateCreated
        {
            get { return this.dateCreated; }
            set { this.dateCreated = value; }
        }

        public DateTime DateModified
        {
            get { return this.dateModified; }
            set { this.dateModified = value; }
        }

        /// <summary>
        /// Changing the id here does not update StartingStep, and setting StartingStep does not
        /// change this id, so a caller that sets one must set the other to match.
        /// </summary>
        public int StartingStepId
        {
            get { return this.startingStepId; }
            set { this.startingStepId = value; }
        }

        public int TotalRunCount
        {
            get { return this.totalRunCount; }
            set { this.totalRunCount = value; }
        }

        /// <summary>
        /// Minimum, maximum and average are set independently and never compared, so a caller could
        /// store a minimum above the maximum.
        /// </summary>
        public TimeSpan MinRunDuration
        {
            get { return this.minRunDuration; }
            set { this.minRunDuration = value; }
        }

        public TimeSpan MaxRunDuration
        {
            get { return this.maxRunDuration; }
            set { this.maxRunDuration = value; }
        }

        public TimeSpan AvgRunDuration
        {
            get { return this.avgRunDuration; }
            set { this.avgRunDuration = value; }
        }

        /// <summary>
        /// May refer to a step that is not in Steps, since neither property checks the other.
        /// </summary>
        public SqlJobStep StartingStep
        {
            get { return this.startingStep; }
            set { this.startingStep = value; }
        }

        /// <summary>
        /// There is no setter, so callers cannot replace this collection; they must clear or add to
        /// the one made in Init.
        /// </summary>
        public SqlJobStepCollection Steps
        {
            get { return this.steps; }
        }

        public SqlJobScheduleCollection Schedules
        {
            get { return this.schedules; }
        }

        public SqlHistorySessionCollection HistorySessions
        {
            get { return this.historySessions; }
        }

        /// <summary>
        /// A caller can assign null here to return the job to its no-history state.
        /// </summary>
        public SqlHistory LastHistory
        {
            get { return this.lastHistory; }
            set { this.lastHistory = value; }
        }

        /// <summary>
        /// Read-only, exposing the server given to the constructor.
        /// </summary>
        public SqlServer SqlServer
        {
            get { return this.sqlServer; }
        }

        public override string ToString()
        {
            // Returns EntityBase's text unchanged; no job-specific fields are added.
            return base.ToString();
        }
       
        #endregion
    }
}
