namespace mibeDex.DataCompare.UI.Common {
	using System;

	/// <summary>
	/// Event arguments that report progress for a given Session Id.
	/// </summary>
	public sealed class SessionProgressEventArgs : SessionEventArgs {
		/// <summary>
		/// Adds nothing to SessionEventArgs; it only tags the event as a progress report.
		/// </summary>
		public SessionProgressEventArgs(Guid sessionId) : base(sessionId) { }
	}
}
