namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Maps a public field name to a feed field
	/// </summary>
	public sealed class FieldMapping
	{
		private string publicName;
		private Field field;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="publicName">The name the field is known by in a definition</param>
		/// <param name="field">The field mapped to the name</param>
		public FieldMapping(string publicName, Field field)
		{
			this.publicName = publicName;
			this.field = field;
		}

		/// <summary>
		/// Name accepted in a definition string to select this field.
		/// </summary>
		public string PublicName
		{
			get { return publicName; }
		}

		/// <summary>
		/// Feed field used when the public name is selected.
		/// </summary>
		public Field Field
		{
			get { return field; }
		}
	}
}
