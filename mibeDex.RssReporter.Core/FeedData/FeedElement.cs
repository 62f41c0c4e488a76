namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// An extra, prefixed element of a feed item, e.g. &lt;f:GetJobName&gt;; with Escaped set the
	/// value is written inside CDATA.
	/// </summary>
	public sealed class FeedElement
	{
		#region private fields

		private string prefix;
		private string name;
		private string value;
		private bool escaped;
		private FeedElementAttributeCollection attributes;

		#endregion

		#region public constructors

		/// <summary>
		/// An element of the namespace prefix, name and value, not escaped and without attributes.
		/// </summary>
		public FeedElement(string prefix, string name, string value)
		{
			this.prefix = prefix;
			this.name = name;
			this.value = value;
			this.escaped = false;
			this.attributes = new FeedElementAttributeCollection();
		}

		#endregion

		#region public properties

		/// <summary>
		/// The namespace prefix.
		/// </summary>
		public string Prefix
		{
			get { return this.prefix; }
		}

		/// <summary>
		/// The element's name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The element's text.
		/// </summary>
		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// True writes the value inside CDATA.
		/// </summary>
		public bool Escaped
		{
			get { return this.escaped; }
			set { this.escaped = value; }
		}

		/// <summary>
		/// The element's attributes.
		/// </summary>
		public FeedElementAttributeCollection Attributes
		{
			get { return this.attributes; }
		}

		#endregion
	}
}
