namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// Represents a link pointing to some external resource
	/// </summary>
	public sealed class FeedLink
	{
		#region private fields

		/// <summary>
		/// Type: string
		/// 
		/// Holds the URL the link points to
		/// </summary>
		private string href;

		/// <summary>
		/// Type: string
		/// 
		/// Holds the title associated with the link
		/// </summary>
		private string title;

		/// <summary>
		/// Type: FeedElementAttributeCollection
		/// 
		/// Holds the list of attributes associated with the link element
		/// </summary>
		private FeedElementAttributeCollection attributes;

		#endregion

		#region public constructors

		/// <summary>
		/// Initializes the object with the specified URL
		/// </summary>
		/// <param name="href"></param>
		public FeedLink(string href) : this(href, string.Empty)
		{
		}

		/// <summary>
		/// Initializes the object using the specified URL and title
		/// </summary>
		/// <param name="href"></param>
		/// <param name="title"></param>
		public FeedLink(string href, string title)
		{
			// An empty or null URL is rejected, so every link holds a non-empty href.
			if (string.IsNullOrEmpty(href))
			{
				throw new System.ArgumentException(string.Format(TextResources.ARG_REQUIRED, "href"));
			}

			this.href = href;
			// The title may be null or empty; only the URL is required.
			this.title = title;
			// Each link gets its own attribute collection, which writers merge after the href they
			// add themselves.
			this.attributes = new FeedElementAttributeCollection();
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the URL associate with the link
		/// </summary>
		public string Href
		{
			get
			{
				return this.href;
			}
		}

		/// <summary>
		/// Gets/sets the title associates with the link
		/// </summary>
		public string Title
		{
			set
			{
				this.title = value;
			}
			get
			{
				return this.title;
			}
		}

		/// <summary>
		/// Gets the list of attributes of the link element
		/// </summary>
		public FeedElementAttributeCollection Attributes
		{
			get
			{
				return this.attributes;
			}
		}

		#endregion		
	}
}
