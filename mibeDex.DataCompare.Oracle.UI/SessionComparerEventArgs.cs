using System;

namespace mibeDex.DataCompare.Oracle.UI
{
	/// <summary>
	/// Session event arguments that carry the comparer of the session.
	/// </summary>
    internal sealed class SessionComparerEventArgs : mibeDex.DataCompare.UI.Common.SessionEventArgs
	{
		#region Private data members
        /// <summary>
        /// Set only by the constructor and exposed read-only. It may be null if the caller passes
        /// null.
        /// </summary>
        private OracleDataCompare comparer;
		#endregion

        /// <summary>
        /// The session id is handed to the base class. The comparer is stored as given.
        /// </summary>
        public SessionComparerEventArgs(OracleDataCompare comparer, Guid sessionId)
            : base(sessionId)
		{
            this.comparer = comparer;
		}


		#region Public properties

        public OracleDataCompare Comparer
		{
            get { return comparer; }
		}

		#endregion

	}
}
