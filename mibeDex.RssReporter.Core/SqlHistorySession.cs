/*
 * Holds the history records of one session, identified by the numeric session id passed in.
 */
#region using directives

using System.Diagnostics.CodeAnalysis;

#endregion

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Represents the session holding a collection of SQL Server history.
    /// </summary>
    public sealed class SqlHistorySession : EntityBase
    {
        #region {Methods}

        /// <summary>
        /// The id becomes the entity key as text; the collection is created here and exposed by
        /// reference through History.
        /// </summary>
        public SqlHistorySession(int sessionId)
            : base(sessionId.ToString(), string.Empty)
        {
            this.history = new SqlHistoryCollection();
        }

        #endregion

        #region {Properties}

        public SqlHistoryCollection History
        {
            get { return this.history; }
        }

        #endregion

        #region {Member Variables}

        private SqlHistoryCollection history;

        #endregion
    }
}
