using System.Collections.Generic;	// For the list class
using System.Text;					// For the string builder class

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A job history collection
	/// </summary>
	public sealed class SqlHistoryCollection: CollectionBase<SqlHistory>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SqlHistoryCollection() : base()
		{
		}

		/// <summary>
		/// Return the history item who's step ID matches
		/// </summary>
		/// <param name="stepId">The step Id to look for</param>
		/// <returns>The history item matching the Id</returns>
		public SqlHistory GetHistoryByStepId(int stepId)
		{
			// Returns the first match only; later rows with the same step id are ignored, and no
			// match returns null.
			foreach (SqlHistory history in Items)
			{
				if (history.StepId == stepId)
					return history;
			}

			return null;
		}
	}
}
