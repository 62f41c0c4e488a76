using System;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// The kinds of feed a user keeps; flags, so that several kinds can be asked for at once.
    /// </summary>
    [Flags]
    public enum FeedCategoryEnum
    {
        None = 0,
        /// <summary>
        /// Size and allocated space of one database.
        /// </summary>
        DatabaseSize = 1,
        /// <summary>
        /// Sizes of all the databases of a server.
        /// </summary>
        DatabaseSizeSummary = 2,
        /// <summary>
        /// The rows of a user's query on one database.
        /// </summary>
        DatabaseQuery = 4,
        /// <summary>
        /// The steps of one job.
        /// </summary>
        JobDefinition = 8,
        /// <summary>
        /// All the jobs of a server.
        /// </summary>
        JobDefinitionSummary = 16,
        /// <summary>
        /// The steps of one run of a job, the latest by default.
        /// </summary>
        JobHistory = 32,
        /// <summary>
        /// The runs of one job.
        /// </summary>
        JobHistorySummary = 64,
        /// <summary>
        /// The last run of every job of a server.
        /// </summary>
        JobLastExecutionSummary = 128,
        Channel9 = 256,
        Mvp = 512,
        Msdn = 1024
    }

    /// <summary>
    /// Outcome of checking a user's credentials.
    /// </summary>
    public enum UserValidationStatus
    {
        /// <summary>
        /// No user has that name and password.
        /// </summary>
        IsInvalid,
        IsValid,
        IsDisabled,
        /// <summary>
        /// The credentials are right, but the admin site asks for an administrator.
        /// </summary>
        IsNonAdmin
    }
}
