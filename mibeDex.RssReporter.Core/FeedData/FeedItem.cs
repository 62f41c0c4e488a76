using System;

namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// One item (RSS) or entry (Atom) of a feed. An empty id and DateTime.MinValue mean not set,
	/// and the writers leave those elements out.
	/// </summary>
	public sealed class FeedItem
	{
		#region private fields

		private string id;
		private FeedTitle title;
		private FeedContent content;
		private FeedLink link;
		private DateTime updatedDate;
		private FeedElementCollection elements;

		#endregion

		#region public constructors

		/// <summary>
		/// An item with no id, date or elements.
		/// </summary>
		public FeedItem()
		{
			this.id = string.Empty;
			this.updatedDate = DateTime.MinValue;
			this.elements = new FeedElementCollection();
		}

		#endregion

		#region public properties

		/// <summary>
		/// The item's id (RSS guid, Atom id); empty when not set.
		/// </summary>
		public string Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// The item's title.
		/// </summary>
		public FeedTitle Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// The item's content.
		/// </summary>
		public FeedContent Content
		{
			get { return this.content; }
			set { this.content = value; }
		}

		/// <summary>
		/// The item's link.
		/// </summary>
		public FeedLink Link
		{
			get { return this.link; }
			set { this.link = value; }
		}

		/// <summary>
		/// When the item was last updated; DateTime.MinValue when not set.
		/// </summary>
		public DateTime UpdatedDate
		{
			get { return this.updatedDate; }
			set { this.updatedDate = value; }
		}

		/// <summary>
		/// Extra elements written after the standard ones, such as the sorting and filter fields.
		/// </summary>
		public FeedElementCollection Elements
		{
			get { return this.elements; }
		}

		#endregion
	}
}
