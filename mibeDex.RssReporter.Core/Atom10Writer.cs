using System;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Atom 1.0 feed writer
	/// </summary>
	public sealed class Atom10Writer : FeedWriter
	{
		#region constants

		/// <summary>
		/// Template that defines the content of a XHTML element
		/// </summary>
		private const string XHTML_TEXT_ELEMENT_TEMPLATE	= "<div xmlns='http://www.w3.org/1999/xhtml'><![CDATA[{0}]]></div>";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the element denoting a unique identifier of a feed
		/// </summary>
		private const string FEED_ID								= "id";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed title element.
		/// </summary>
		private const string FEED_TITLE								= "title";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed link element
		/// </summary>
		private const string FEED_LINK								= "link";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed updated element
		/// </summary>
		private const string FEED_UPDATE							= "updated";
		
		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed subtitle element
		/// </summary>
		private const string FEED_SUBTITLE							= "subtitle";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed category element
		/// </summary>
		private const string FEED_CATEGORY							= "category";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed generator element
		/// </summary>
		private const string FEED_GENERATOR							= "generator";
		
		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed copyright element
		/// </summary>
		private const string FEED_COPYRIGHT							= "rights";
		
		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed image element
		/// </summary>
		private const string FEED_LOGO								= "logo";
		
		/// <summary>
		/// Type: string
		/// 
		/// Name of the feed item element
		/// </summary>
		private const string FEED_ENTRY								= "entry";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the element denoting a unique identifier of an item
		/// </summary>
		private const string ENTRY_ID								= "id";
		
		/// <summary>
		/// Type: string
		/// 
		/// Name of the item title element
		/// </summary>
		private const string ENTRY_TITLE							= "title";


		/// <summary>
		/// Type: string
		/// 
		/// Name of the item updated element
		/// </summary>
		private const string ENTRY_UPDATE							= "updated";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the item link element
		/// </summary>
		private const string ENTRY_LINK								= "link";

		/// <summary>
		/// Type: string
		/// 
		/// Name of the item content element
		/// </summary>
		private const string ENTRY_CONTENT							= "content";
		#endregion

		#region private methods

		/// <summary>
		/// Initializes the object
		/// </summary>
		protected override void Init()
		{
			base.Init();
		}

		/// <summary>
		/// Writes a text element
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="textElement"></param>
		/// <param name="spacing"></param>
		private void WriteTextElement(string tag, FeedData.FeedTextElement textElement, string spacing)
		{
			// A null or empty text writes nothing, so empty titles and subtitles are left out of
			// the output.
			if (string.IsNullOrEmpty(textElement.Text))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			switch (textElement.ContentType)
			{
				case FeedData.FeedTextElementContentEnum.Text:
					attributes.Add(new FeedData.FeedElementAttribute("type", "text"));
					WriteElement(tag, attributes, textElement.Text, true, spacing);
					break;
				case FeedData.FeedTextElementContentEnum.Html:
					attributes.Add(new FeedData.FeedElementAttribute("type", "html"));
					WriteElement(tag, attributes, textElement.Text, true, spacing);
					break;
				case FeedData.FeedTextElementContentEnum.Xhtml:
					attributes.Add(new FeedData.FeedElementAttribute("type", "xhtml"));
					// XHTML content is wrapped in a namespaced div with the text inside CDATA and
					// is passed with the escape flag off, since the wrapper already holds markup.
					WriteElement(tag, attributes, string.Format(XHTML_TEXT_ELEMENT_TEMPLATE, textElement.Text), false, spacing);
					break;
			}
		}

		/// <summary>
		/// Opens the feed element
		/// </summary>
		private void StartFeedElement()
		{
			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			// The Atom namespace is the default namespace; extra namespaces are declared on the
			// root so prefixed item elements resolve.
			attributes.Add(new FeedData.FeedElementAttribute("xmlns", "http://www.w3.org/2005/Atom"));

			foreach (FeedNamespace feedNS in this.namespaces)
			{
				attributes.Add(new FeedData.FeedElementAttribute(string.Format("xmlns:{0}", feedNS.Prefix), feedNS.Uri));
			}

			attributes.Add(new FeedData.FeedElementAttribute("xml:lang", PublicSettings.Instance.FeedLanguage));

			WriteElementOpeningTag("feed", attributes, string.Empty);
		}
	
		/// <summary>
		/// Closes the feed element
		/// </summary>
		private void EndFeedElement()
		{
			WriteElementClosingTag("feed", string.Empty);
		}

		/// <summary>
		/// Writes the feed id element
		/// </summary>
		/// <param name="id"></param>
		private void WriteFeedId(string id)
		{
			// The id is written as a UUID URN, so it is expected to be a bare GUID string.
			WriteElement(FEED_ID, string.Format("urn:uuid:{0}", id), false, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed title element
		/// </summary>
		/// <param name="title"></param>
		private void WriteFeedTitle(FeedData.FeedTitle title)
		{
			WriteTextElement(FEED_TITLE, title, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed link element
		/// </summary>
		/// <param name="link"></param>
		private void WriteFeedLink(FeedData.FeedLink link)
		{
			if (string.IsNullOrEmpty(link.Href))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			// The href is escaped for XML here, while the title text is passed unescaped.
			attributes.Add(new FeedData.FeedElementAttribute("href", Utils.EscapeForXml(link.Href)));
			attributes.CopyFrom(link.Attributes, false);

			WriteElement(FEED_LINK, attributes, link.Title, false, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed link element,  indicating that the feed is in Atom format
		/// </summary>
		/// <param name="link"></param>
		private void WriteFeedIndicatorLink(FeedData.FeedLink link)
		{
			if (string.IsNullOrEmpty(link.Href))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			attributes.Add(new FeedData.FeedElementAttribute("href", Utils.EscapeForXml(link.Href)));
			// Marks this link as the feed's own address with the Atom media type.
			attributes.Add(new FeedData.FeedElementAttribute("rel", "self"));
			attributes.Add(new FeedData.FeedElementAttribute("type", "application/atom+xml"));
			attributes.CopyFrom(link.Attributes, false);

			WriteElement(FEED_LINK, attributes, link.Title, true, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed update element
		/// </summary>
		/// <param name="updateDate"></param>
		private void WriteFeedUpdate(DateTime updateDate)
		{
			WriteElement(FEED_UPDATE, Utils.ConvertToISO8601(updateDate), false, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed subtitle element
		/// </summary>
		/// <param name="subtitle"></param>
		private void WriteFeedSubtitle(FeedData.FeedDescription subtitle)
		{
			WriteTextElement(FEED_SUBTITLE, subtitle, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed category element
		/// </summary>
		/// <param name="category"></param>
		private void WriteFeedCategory(FeedData.FeedCategory category)
		{
			if (string.IsNullOrEmpty(category.Term))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			attributes.Add(new FeedData.FeedElementAttribute("term", category.Term));

			WriteElement(FEED_CATEGORY, attributes, category.Label, true, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed generator element
		/// </summary>
		/// <param name="generator"></param>
		private void WriteFeedGenerator(FeedData.FeedGenerator generator)
		{
			if (string.IsNullOrEmpty(generator.Text))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			if (!string.IsNullOrEmpty(generator.Uri))
			{
				attributes.Add(new FeedData.FeedElementAttribute("uri", generator.Uri));
			}
			if (!string.IsNullOrEmpty(generator.Version))
			{
				attributes.Add(new FeedData.FeedElementAttribute("version", generator.Version));
			}

			WriteElement(FEED_GENERATOR, attributes, generator.Text, true, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed copyright element
		/// </summary>
		/// <param name="copyright"></param>
		private void WriteFeedCopyright(string copyright)
		{
			WriteElement(FEED_COPYRIGHT, copyright, true, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the feed logo element
		/// </summary>
		/// <param name="image"></param>
		private void WriteFeedLogo(FeedData.FeedImage image)
		{
			if (string.IsNullOrEmpty(image.ImageUrl))
			{
				return;
			}

			WriteElement(FEED_LOGO, image.ImageUrl, true, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Opens the feed item element
		/// </summary>
		private void StartItemElement()
		{
			WriteElementOpeningTag(FEED_ENTRY, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Closes the feed item element
		/// </summary>
		private void EndItemElement()
		{
			WriteElementClosingTag(FEED_ENTRY, LEVEL_2_SPACES);
		}

		/// <summary>
		/// Writes the item id element
		/// </summary>
		/// <param name="id"></param>
		private void WriteItemId(string id)
		{
			WriteElement(ENTRY_ID, string.Format("urn:uuid:{0}", id), false, LEVEL_3_SPACES);
		}

		/// <summary>
		/// Writes the item title element
		/// </summary>
		/// <param name="title"></param>
		private void WriteItemTitle(FeedData.FeedTitle title)
		{
			WriteTextElement(ENTRY_TITLE, title, LEVEL_3_SPACES);
		}

		/// <summary>
		/// Writes thge feed item update element
		/// </summary>
		/// <param name="updateDate"></param>
		private void WriteItemUpdate(DateTime updateDate)
		{
			WriteElement(ENTRY_UPDATE, Utils.ConvertToISO8601(updateDate), false, LEVEL_3_SPACES);
		}

		/// <summary>
		/// Writes the item link element
		/// </summary>
		/// <param name="link"></param>
		private void WriteItemLink(FeedData.FeedLink link)
		{
			if (string.IsNullOrEmpty(link.Href))
			{
				return;
			}

			FeedData.FeedElementAttributeCollection attributes = new FeedData.FeedElementAttributeCollection();

			attributes.Add(new FeedData.FeedElementAttribute("href", Utils.EscapeForXml(link.Href)));
			attributes.CopyFrom(link.Attributes, false);

			WriteElement(ENTRY_LINK, attributes, link.Title, false, LEVEL_3_SPACES);
		}

		/// <summary>
		/// Writes the item content element
		/// </summary>
		/// <param name="content"></param>
		private void WriteItemContent(FeedData.FeedContent content)
		{
			WriteTextElement(ENTRY_CONTENT, content, LEVEL_3_SPACES);
		}

		#endregion

		#region public methods

		/// <summary>
		/// Initializes the feed writer object
		/// </summary>
		public override void StartFeed(FeedData.FeedDefinition feedDefinition)
		{
			if (feedDefinition == null)
			{
				throw new ArgumentNullException("feedDefinition");
			}

			WriteXmlDeclaration();

			StartFeedElement();

			// Optional parts are written only when present; the order of the header elements here
			// is the order they appear in the output.
			if (feedDefinition.Id != string.Empty)
			{
				WriteFeedId(feedDefinition.Id);
			}

			if (feedDefinition.Title != null)
			{
				WriteFeedTitle(feedDefinition.Title);
			}

			if (feedDefinition.Description != null)
			{
				WriteFeedSubtitle(feedDefinition.Description);
			}

			if (feedDefinition.UpdatedDate != DateTime.MinValue)
			{
				WriteFeedUpdate(feedDefinition.UpdatedDate);
			}

			if (feedDefinition.HeaderLink != null)
			{
				WriteFeedLink(feedDefinition.HeaderLink);
			}

			if (feedDefinition.SelfReferenceUrl != null)
			{
				WriteFeedIndicatorLink(feedDefinition.SelfReferenceUrl);
			}

			if (feedDefinition.Category != null)
			{
				WriteFeedCategory(feedDefinition.Category);
			}

			if (feedDefinition.Generator != null)
			{
				WriteFeedGenerator(feedDefinition.Generator);
			}

			if (feedDefinition.Copyright != string.Empty)
			{
				WriteFeedCopyright(feedDefinition.Copyright);
			}

			if (feedDefinition.Image != null)
			{
				WriteFeedLogo(feedDefinition.Image);
			}

			// The list-info block is written only when at least one sorting or filter field
			// exists, and it stays inside the header before any entry.
			if (feedDefinition.SortableFields.Count + feedDefinition.FilterFields.Count > 0)
			{
				this.WriteChannelSimpleListTreatAs();
				this.StartChannelSimpleListListInfo();

				if (feedDefinition.SortableFields.Count > 0)
				{
					this.WriteChannelSimpleListSortingFields(feedDefinition.SortableFields);
				}

				if (feedDefinition.FilterFields.Count > 0)
				{
					this.WriteChannelSimpleListFilterFields(feedDefinition.FilterFields);
				}

				this.EndChannelSimpleListListInfo();
			}
		}

		/// <summary>
		/// Writes a feed item
		/// </summary>
		/// <param name="feedItem"></param>
		public override void WriteFeedItem(FeedData.FeedItem feedItem)
		{
			// A null item is ignored rather than raising.
			if (feedItem == null)
			{
				return;
			}

			StartItemElement();

			if (feedItem.Id != string.Empty)
			{
				WriteItemId(feedItem.Id);
			}

			if (feedItem.Title != null)
			{
				WriteItemTitle(feedItem.Title);
			}

			if (feedItem.UpdatedDate != DateTime.MinValue)
			{
				WriteItemUpdate(feedItem.UpdatedDate);
			}

			if (feedItem.Link != null)
			{
				WriteItemLink(feedItem.Link);
			}

			if (feedItem.Content != null)
			{
				WriteItemContent(feedItem.Content);
			}

			// Extra elements are written after the standard ones, with their own prefix and escape
			// flag.
			foreach (FeedData.FeedElement feedElement in feedItem.Elements)
			{
				WriteElement(feedElement.Prefix, feedElement.Name, feedElement.Attributes, feedElement.Value, feedElement.Escaped, LEVEL_3_SPACES);
			}

			EndItemElement();
		}

		/// <summary>
		/// Completes the feed
		/// </summary>
		/// <param name="feedDefinition"></param>
		public override void EndFeed(FeedData.FeedDefinition feedDefinition)
		{
			// Only the root element is closed; everything after StartFeed must have been an entry.
			EndFeedElement();
		}

		#endregion
	}
}
