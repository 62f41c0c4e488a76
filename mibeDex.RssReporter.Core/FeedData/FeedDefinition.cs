using System;

namespace mibeDex.RssReporter.Core.FeedData
{
	public sealed class FeedDefinition
	{
		#region Private Members
		private string id;
		private FeedTitle title;
		private FeedLink headerLink;
		private FeedLink selfReferenceUrl;
		private FeedDescription description;
		private string language;
		private string copyright;
		private DateTime publishedDate;
		private DateTime updatedDate;
		private FeedCategory category;
		private FeedGenerator generator;
		private FeedImage image;
		private FeedAuthor author;

		private FieldCollection sortableFields;
		private FieldCollection filterFields;
		#endregion

		#region Helpers
		/// <summary>
		/// Assigns all fields, so a new instance never holds leftover state. Callers must check the
		/// null reference fields before use.
		/// </summary>
		private void Init()
		{
			id = string.Empty;
			title = null;
			headerLink = null;
			selfReferenceUrl = null;
			description = null;
			// These three values are read from PublicSettings only at construction. Reassigning
			// those settings later does not update fields that an existing instance already holds.
			language = PublicSettings.Instance.FeedLanguage;
			copyright = PublicSettings.Instance.FeedCopyright;
			// DateTime.MinValue stands for a date that has not been set yet. Readers should
			// compare against it rather than treat it as a real date.
			publishedDate = DateTime.MinValue;
			updatedDate = DateTime.MinValue;
			category = null;
			generator = null;
			image = PublicSettings.Instance.FeedImage;
			author = null;

			sortableFields = new FieldCollection();
			filterFields = new FieldCollection();
		}
		#endregion

		#region Constructors
		public FeedDefinition()
		{
			Init();
		}
		#endregion

		#region Public Properties
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		public FeedTitle Title
		{
			get { return title; }
			set { title = value; }
		}

		public FeedLink HeaderLink
		{
			get { return headerLink; }
			set { headerLink = value; }
		}

		public FeedLink SelfReferenceUrl
		{
			get { return selfReferenceUrl; }
			set { selfReferenceUrl = value; }
		}

		public FeedDescription Description
		{
			get { return description; }
			set { description = value; }
		}

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

		public string Copyright
		{
			get { return copyright; }
			set { copyright = value; }
		}

		public DateTime PublishedDate
		{
			get { return publishedDate; }
			set { publishedDate = value; }
		}

		public DateTime UpdatedDate
		{
			get { return updatedDate; }
			set { updatedDate = value; }
		}

		public FeedCategory Category
		{
			get { return category; }
			set { category = value; }
		}

		public FeedGenerator Generator
		{
			get { return generator; }
			set { generator = value; }
		}

		public FeedImage Image
		{
			get { return image; }
			set { image = value; }
		}

		public FeedAuthor Author
		{
			get { return author; }
			set { author = value; }
		}

		/// <summary>
		/// Getter only; the instance built in Init is the one every caller shares.
		/// </summary>
		public FieldCollection SortableFields
		{
			get { return sortableFields; }
		}

		public FieldCollection FilterFields
		{
			get { return filterFields; }
		}
		#endregion
	}
}
