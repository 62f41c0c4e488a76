/*
 * Holds a feed category: a term that is fixed at construction and a label that can be changed
 * later.
 */
using System;

namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// Feed category class.
	/// </summary>
	public sealed class FeedCategory
	{
		private string term;
		private string label;

		public FeedCategory(string term) 
			: this(term, string.Empty)
		{
		}

		public FeedCategory(string term, string label)
		{
			// A null or empty term throws, but a term made only of whitespace is accepted.
			if (string.IsNullOrEmpty(term))
				throw new ArgumentException(string.Format(TextResources.ARG_REQUIRED, "term"));

            this.term = term;
			this.label = label;
		}

		public string Term
		{
			get { return term; }
		}

		public string Label
		{
			get { return label; }
			set { label = value; }
		}
	}
}
