using System;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Represents a SQL Server Job step.
    /// </summary>
    public sealed class SqlJobStep : EntityBase
    {
        //===================================================================
        // Class data
        //===================================================================

        //===================================================================
        // Instance data
        #region Instance Variables

        private string stepUid;
        /// <summary>
        /// Init overwrites all of these fields, so the field initial values here do not matter.
        /// </summary>
        private string subsystem;
        private string command;
        private int cmdExecutionSuccessCode;
        private JobStepCompletionActionEnum onSuccessAction;
        private int onSuccessStepId;
        private SqlJobStep onSuccessStep;
        private JobStepCompletionActionEnum onFailureAction;
        private int onFailureStepId;
        private SqlJobStep onFailureStep;
        private string database;
        private string databaseUser;
        private int retryAttempts;
        private int retryMinutes;
        private string outputFilename;
        private JobStatusEnum lastRunStatus;
        private int lastRunRetries;
        private DateTime lastRunDate;
        private int totalRunCount;
        private TimeSpan lastRunDuration;
        private TimeSpan minRunDuration;
        private TimeSpan maxRunDuration;
        private TimeSpan avgRunDuration;
        private SqlJob job;
        private SqlHistory lastHistory;

        #endregion
        //===================================================================
        // Class constructors
        //===================================================================

        //===================================================================
        // Instance constructors
        #region Constructors

        /// <summary>
        /// Creates and initializes an instance of the SqlJobStep class.
        /// </summary>
        /// <param name="stepId">The step identifier.</param>
        /// <param name="name">The step name.</param>
        /// <param name="job">The job this step belongs to.</param>
        public SqlJobStep(int stepId, string name, SqlJob job)
            : base(stepId.ToString(), name)
        {
            // The job is not checked for null and stays null if none is given. Only the Job
            // property exposes it.
            this.job = job;
            this.Init();
        }
        #endregion
        //===================================================================
        // Class destructors
        //===================================================================

        //===================================================================
        // Properties
        #region Properties

        /// <summary>
        /// Gets or sets the step UID.
        /// </summary>
        public string StepUid
        {
            get { return this.stepUid; }
            set { this.stepUid = value; }
        }
        
        /// <summary>
        /// Gets or sets the subsystem responsible for the execution of the step.
        /// </summary>
        public string SubSystem
        {
            get { return this.subsystem; }
            set { this.subsystem = value; }
        }

        /// <summary>
        /// Gets or sets the command of the step.
        /// </summary>
        public string Command
        {
            get { return this.command; }
            set { this.command = value; }
        }

        /// <summary>
        /// Gets or sets the the command execution success code.
        /// </summary>
        public int CmdExecutionSuccessCode
        {
            get { return this.cmdExecutionSuccessCode; }
            set { this.cmdExecutionSuccessCode = value; }
        }
        
        /// <summary>
        /// Gets or sets the job step completion action that occurs following execution of the job step.
        /// </summary>
        public JobStepCompletionActionEnum OnSuccessAction
        {
            get { return this.onSuccessAction; }
            set { this.onSuccessAction = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the job step to process when the step has exited successfully.
        /// </summary>
        public int OnSuccessStepId
        {
            get { return this.onSuccessStepId; }
            set { this.onSuccessStepId = value; }
        }
        
        /// <summary>
        /// Gets or sets the job step to process when this job step has finished.
        /// </summary>
        public SqlJobStep OnSuccessStep
        {
            get { return this.onSuccessStep; }
            set { this.onSuccessStep = value; }
        }
        
        /// <summary>
        /// Gets or sets the job step completion action that occurs following failure of the job step.
        /// </summary>
        public JobStepCompletionActionEnum OnFailureAction
        {
            get { return this.onFailureAction; }
            set { this.onFailureAction = value; }
        }
           
        /// <summary>
        /// Gets or sets the ID of the job step to process when the step has exited with an error.
        /// </summary>
        public int OnFailureStepId
        {
            get { return this.onFailureStepId; }
            set { this.onFailureStepId = value; }
        }
        
        /// <summary>
        /// Gets or sets the job step to process when the step has exited with an error.
        /// </summary>
        public SqlJobStep OnFailureStep
        {
            get { return this.onFailureStep; }
            set { this.onFailureStep = value; }
        }

        /// <summary>
        /// Gets or sets the database against which to run Transact-SQL steps.
        /// </summary>
        public string Database
        {
            get { return this.database; }
            set { this.database = value; }
        }

        /// <summary>
        /// Gets or sets the database user account under which to run the step.
        /// </summary>
        public string DatabaseUser
        {
            get { return this.databaseUser; }
            set { this.databaseUser = value; }
        }
        
        /// <summary>
        /// Gets or sets the number of times to retry the step.
        /// </summary>
        public int RetryAttempts
        {
            get { return this.retryAttempts; }
            set { this.retryAttempts = value; }
        }

        /// <summary>
        /// Gets or sets the number of minutes between retry attempts.
        /// </summary>
        public int RetryMinutes
        {
            get { return this.retryMinutes; }
            set { this.retryMinutes = value; }
        }

        /// <summary>
        /// Gets or sets the name of the file in which to store the output generated by the step when run.
        /// </summary>
        public string OutputFilename
        {
            get { return this.outputFilename; }
            set { this.outputFilename = value; }
        }

        /// <summary>
        /// Gets or sets the status of the last run of the job step.
        /// </summary>
        public JobStatusEnum LastRunStatus
        {
            get { return this.lastRunStatus; }
            set { this.lastRunStatus = value; }
        }
               
        /// <summary>
        /// Gets or sets the number of retries attempted during the job step.
        /// </summary>
        public int LastRunRetries
        {
            get { return this.lastRunRetries; }
            set { this.lastRunRetries = value; }
        }
        
        /// <summary>
        /// Gets or sets the last time the job step was run.
        /// </summary>
        public DateTime LastRunDate
        {
            get { return this.lastRunDate; }
            set { this.lastRunDate = value; }
        }

        /// <summary>
        /// Gets or sets the total number of times this job step has been executed.
        /// </summary>
        public int TotalRunCount
        {
            get { return this.totalRunCount; }
            set { this.totalRunCount = value; }
        }

        /// <summary>
        /// Gets or sets the last duration of the job step.
        /// </summary>
        public TimeSpan LastRunDuration
        {
            get { return this.lastRunDuration; }
            set { this.lastRunDuration = value; }
        }

        /// <summary>
        /// Gets or sets the maximum duration of the job step.
        /// </summary>
        public TimeSpan MaxRunDuration
        {
            get { return this.maxRunDuration; }
            set { this.maxRunDuration = value; }
        }

        /// <summary>
        /// Gets or sets the minimum duration of the job step.
        /// </summary>
        public TimeSpan MinRunDuration
        {
            get { return this.minRunDuration; }
            set { this.minRunDuration = value; }
        }

        /// <summary>
        /// Gets or sets the average duration of the job step.
        /// </summary>
        public TimeSpan AvgRunDuration
        {
            get { return this.avgRunDuration; }
            set { this.avgRunDuration = value; }
        }

        /// <summary>
        /// Gets the job to which this step belongs.
        /// </summary>
        public SqlJob Job
        {
            get { return this.job; }
        }

        /// <summary>
        /// Gets or sets the last history logged against this job step.
        /// </summary>
        public SqlHistory LastHistory
        {
            get { return this.lastHistory; }
            set { this.lastHistory = value; }
        }
        #endregion

        //===================================================================
        // Private methods
        #region Private Methods

        private void Init()
        {
            // Strings start out empty rather than null, so feed getters can return them without a
            // null check.
            this.stepUid = String.Empty;
            this.subsystem = String.Empty;
            this.command = string.Empty;
            this.cmdExecutionSuccessCode = 0;
            // The default actions are go to next step on success and quit reporting failure on
            // failure.
            this.onSuccessAction = JobStepCompletionActionEnum.GoToNextStep;
            // An id of 0 means "no target step", which is how the feed getters read it.
            this.onSuccessStepId = 0;
            this.onSuccessStep = null;
            this.onFailureAction = JobStepCompletionActionEnum.QuitReportingFailure;
            this.onFailureStepId = 0;
            this.onFailureStep = null;
            this.database = string.Empty;
            this.databaseUser = string.Empty;
            this.retryAttempts = 0;
            this.retryMinutes = 0;
            this.outputFilename = string.Empty;
            // Unknown falls to the default branch of the feed's status switch and is shown without
            // colour.
            this.lastRunStatus = JobStatusEnum.Unknown;
            this.lastRunRetries = 0;
            // The date starts at the current time, not MinValue, so a step that is never loaded
            // from history will look as if it just ran rather than showing "N/A".
            this.lastRunDate = DateTime.Now;
            this.totalRunCount = 0;
            // TimeSpan.MinValue marks each duration as "not known". The feeds compare against this
            // exact value, so any other placeholder would be printed as a real duration.
            this.lastRunDuration = TimeSpan.MinValue;
            this.minRunDuration = TimeSpan.MinValue;
            this.maxRunDuration = TimeSpan.MinValue;
            this.avgRunDuration = TimeSpan.MinValue;
            this.lastHistory = null;
        }
        #endregion
    }
}
