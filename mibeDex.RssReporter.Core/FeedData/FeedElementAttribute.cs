namespace mibeDex.RssReporter.Core.FeedData
{
	/// <summary>
	/// A name='value' attribute; the value is written as given, so callers escape it.
	/// </summary>
	public sealed class FeedElementAttribute
	{
		#region private fields

		private string name;
		private string value;

		#endregion

		#region public constructors

		/// <summary>
		/// An attribute of the name and value.
		/// </summary>
		public FeedElementAttribute(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		#endregion

		#region public properties

		/// <summary>
		/// The attribute's name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The attribute's value, written as given.
		/// </summary>
		public string Value
		{
			get { return this.value; }
		}

		#endregion
	}
}
