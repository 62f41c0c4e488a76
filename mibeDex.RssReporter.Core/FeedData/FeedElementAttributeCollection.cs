using System.Collections.ObjectModel;

namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// Feed element attribute container.
	/// </summary>
	public sealed class FeedElementAttributeCollection : Collection<FeedElementAttribute>
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		public FeedElementAttributeCollection()
			: base()
		{
		}

        /// <summary>
        /// Copy all the items from a previous collection into this one
        /// </summary>
        /// <param name="otherAttributes">The previous (other) collection</param>
        /// <param name="clearExistingItems">true to remove existing items in this collection; default it false</param>
        public void CopyFrom(FeedElementAttributeCollection otherAttributes, bool clearExistingItems = false)
        {
            // Without clearing, items are appended, so copying twice duplicates entries.
            if (clearExistingItems)
                Clear();

            foreach (FeedElementAttribute feedElementAttribute in otherAttributes)
            {
                // The same attribute instances are shared by both collections; changing one
                // changes the other.
                Add(feedElementAttribute);
            }
        }
	}
}
