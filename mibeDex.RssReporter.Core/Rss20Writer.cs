/*
 * Turns a feed definition and its items into RSS 2.0 text through the writing helpers of the
 * FeedWriter base. A caller runs StartFeed once, then WriteFeedItem for each item, then EndFeed.
 * StartFeed writes the XML declaration, opens rss and channel, and writes the channel fields, so
 * every item lands inside the channel that stays open until EndFeed closes channel and then rss.
 * The namespaces collection is shared state: Init adds content and atom to it, StartRssElement
 * declares every entry on rss, and ContentNamespace and AtomNamespace look the prefixes up again
 * when content:encoded and atom:link are written. Each nesting step uses the next LEVEL_n_SPACES
 * constant.
 */
using System;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Writes RSS 2.0 with the namespaces from FeedWriter plus "content" and "atom", all declared
    /// on the rss element.
    /// </summary>
    public sealed class Rss20Writer : FeedWriter
    {
        // Extended RSS 2.0 specific elements
        private const string CHANNEL = "channel";
        // Channel level elements
        private const string CHANNEL_TITLE = "title";
        private const string CHANNEL_LINK = "link";
        /// <summary>
        /// Same local name as CHANNEL_LINK; it is written with the atom prefix, which is what keeps
        /// it apart from the plain channel link.
        /// </summary>
        private const string CHANNEL_ATOM_LINK = "link";
        private const string CHANNEL_DESCRIPTION = "description";
        private const string CHANNEL_LANGUAGE = "language";
        private const string CHANNEL_COPYRIGHT = "copyright";
        private const string CHANNEL_MANAGING_EDITOR = "managingEditor";
        private const string CHANNEL_WEBMASTER = "webMaster";
        private const string CHANNEL_PUB_DATE = "pubDate";
        private const string CHANNEL_LAST_BUILD_DATE = "lastBuildDate";
        private const string CHANNEL_CATEGORY = "category";
        private const string CHANNEL_GENERATOR = "generator";
        private const string CHANNEL_DOCS = "docs";
        private const string CHANNEL_CLOUD = "cloud";
        private const string CHANNEL_TTL = "ttl";
        private const string CHANNEL_IMAGE = "image";
        private const string CHANNEL_TEXT_INPUT = "textInput";
        private const string CHANNEL_SKIP_HOURS = "skipHours";
        private const string CHANNEL_SKIP_DAYS = "skipDays";
        // Channel level image subelements
        private const string CHANNEL_IMAGE_URL = "url";
        private const string CHANNEL_IMAGE_TITLE = "title";
        private const string CHANNEL_IMAGE_LINK = "link";
        private const string CHANNEL_IMAGE_WIDTH = "width";
        private const string CHANNEL_IMAGE_HEIGHT = "height";
        private const string CHANNEL_IMAGE_DESCRIPTION = "description";
        // Item level elements
        private const string CHANNEL_ITEM = "item";
        /// <summary>
        /// Item names repeat channel names such as title, link and description, so in the output
        /// only the enclosing element and the indentation level tell them apart.
        /// </summary>
        private const string ITEM_TITLE = "title";
        private const string ITEM_LINK = "link";
        private const string ITEM_DESCRIPTION = "description";
        private const string ITEM_AUTHOR = "author";
        private const string ITEM_CATEGORY = "category";
        private const string ITEM_COMMENTS = "comments";
        private const string ITEM_ENCLOSURE = "enclosure";
        private const string ITEM_GUID = "guid";
        private const string ITEM_PUB_DATE = "pubDate";
        private const string ITEM_SOURCE = "source";
        private const string ITEM_ENCODED = "encoded";

        /// <summary>
        /// The prefixes added here are the keys that ContentNamespace and AtomNamespace look up, so
        /// renaming one means renaming the other.
        /// </summary>
        protected override void Init()
        {
            // The base namespaces must be added first, since this adds to the collection that
            // base.Init creates.
            base.Init();

            namespaces.Add(new FeedNamespace("content", "http://purl.org/rss/1.0/modules/content/"));
            namespaces.Add(new FeedNamespace("atom", "http://www.w3.org/2005/Atom"));
        }

        // RSS 2.0 specific writers
        private void StartRssElement()
        {
            // The root element gets version first and then one xmlns declaration for each
            // namespace in the collection.
            FeedElementAttributeCollection rssAttributes = new FeedElementAttributeCollection();

            rssAttributes.Add(new FeedElementAttribute("version", "2.0"));

            foreach (FeedNamespace feedNamespace in namespaces)
            {
                // Each namespace becomes an xmlns:prefix attribute with the namespace URI as its
                // value. The xmlns:atom declaration is what binds the atom prefix used by the
                // atom:link element inside the channel.
                rssAttributes.Add(new FeedElementAttribute(
                    string.Format("xmlns:{0}", feedNamespace.Prefix), feedNamespace.Uri));
            }

            // The rss element is written without indentation, one level above the channel element.
            WriteElementOpeningTag("rss", rssAttributes);
        }

        private void EndRssElement()
        {
            WriteElementClosingTag("rss");
        }

        private void StartChannelElement()
        {
            // Level 1 puts channel one step inside rss. StartFeed leaves it open so that the
            // channel fields and later items nest inside it.
            WriteElementOpeningTag(CHANNEL, LEVEL_1_SPACES);
        }

        private void EndChannelElement()
        {
            WriteElementClosingTag(CHANNEL, LEVEL_1_SPACES);
        }

        private void WriteChannelTitle(string title)
        {
            // Channel children use level 2, one step inside channel.
            WriteElement(CHANNEL_TITLE, title, true, LEVEL_2_SPACES);
        }

        private void WriteChannelLink(string link)
        {
            WriteElement(CHANNEL_LINK, link, true, LEVEL_2_SPACES);
        }

        /// <summary>
        /// Writes the atom self link; with no href nothing is written. Extra link attributes are
        /// copied after href, rel and type.
        /// </summary>
        private void WriteChannelAtomLink(FeedLink link)
        {
            if (link.Href == null || link.Href == string.Empty)
            {
                return;
            }

            FeedElementAttributeCollection attributes = new FeedElementAttributeCollection();

            // Only href goes through Utils.EscapeForXml. The rel and type values are fixed
            // literals.
            attributes.Add(new FeedElementAttribute("href", Utils.EscapeForXml(link.Href)));
            attributes.Add(new FeedElementAttribute("rel", "self"));
            attributes.Add(new FeedElementAttribute("type", "application/rss+xml"));
            attributes.CopyFrom(link.Attributes, false);

            // The prefix comes from AtomNamespace, so it matches the declaration written on rss.
            // link.Title becomes the element text.
            WriteElement(AtomNamespace.Prefix, CHANNEL_ATOM_LINK, attributes, link.Title, true, LEVEL_2_SPACES);
        }

        private void WriteChannelDescription(string description)
        {
            WriteElement(CHANNEL_DESCRIPTION, description, true, LEVEL_2_SPACES);
        }

        private void WriteChannelLanguage(string language)
        {
            WriteElement(CHANNEL_LANGUAGE, language, false, LEVEL_2_SPACES);
        }

        private void WriteChannelGenerator(string generator)
        {
            WriteElement(CHANNEL_GENERATOR, generator, true, LEVEL_2_SPACES);
        }

        private void WriteChannelCopyright(string copyright)
        {
            WriteElement(CHANNEL_COPYRIGHT, copyright, true, LEVEL_2_SPACES);
        }

        private void WriteChannelPublishDate(DateTime publishedDate)
        {
            // Utils.ConvertToRFC1123 gives the date its text form. lastBuildDate and item pubDate
            // use the same call.
            WriteElement(CHANNEL_PUB_DATE, Utils.ConvertToRFC1123(publishedDate), false, LEVEL_2_SPACES);
        }

        private void WriteChannelLastBuildDate(DateTime updatedDate)
        {
            WriteElement(CHANNEL_LAST_BUILD_DATE, Utils.ConvertToRFC1123(updatedDate), false, LEVEL_2_SPACES);
        }

        /// <summary>
        /// RSS 2.0 needs url, title and link inside image, so the whole image is left out if any of
        /// them is null or empty.
        /// </summary>
        private void WriteChannelImage(FeedImage image)
        {
            if (image.ImageUrl == null || image.ImageUrl == string.Empty)
            {
                return;
            }

            if (image.Title == null || image.Title == string.Empty)
            {
                return;
            }

            if (image.Link == null || image.Link == string.Empty)
            {
                return;
            }

            // Example: url, title and link are set, width is 88, height is -1 and the description
            // is empty. The image then contains url, title, link and width in that order, and
            // nothing else.
            WriteElementOpeningTag(CHANNEL_IMAGE, LEVEL_2_SPACES);
            WriteElement(CHANNEL_IMAGE_URL, image.ImageUrl, true, LEVEL_3_SPACES);
            WriteElement(CHANNEL_IMAGE_TITLE, image.Title, true, LEVEL_3_SPACES);
            WriteElement(CHANNEL_IMAGE_LINK, image.Link, true, LEVEL_3_SPACES);

            // A width or height of -1 means not set, and that element is skipped.
            if (image.Width != -1)
            {
                WriteElement(CHANNEL_IMAGE_WIDTH, image.Width.ToString(), false, LEVEL_3_SPACES);
            }

            if (image.Height != -1)
            {
                WriteElement(CHANNEL_IMAGE_HEIGHT, image.Height.ToString(), false, LEVEL_3_SPACES);
            }

            if (image.Description != null && image.Description != string.Empty)
            {
                WriteElement(CHANNEL_IMAGE_DESCRIPTION, image.Description, true, LEVEL_3_SPACES);
            }

            WriteElementClosingTag(CHANNEL_IMAGE, LEVEL_2_SPACES);
        }

        private void WriteChannelCategory(string category)
        {
            WriteElement(CHANNEL_CATEGORY, category, true, LEVEL_2_SPACES);
        }

        private void StartItemElement()
        {
            // Items sit at level 2, the same depth as the channel fields, because they are
            // children of channel.
            WriteElementOpeningTag(CHANNEL_ITEM, LEVEL_2_SPACES);
        }

        private void EndItemElement()
        {
            WriteElementClosingTag(CHANNEL_ITEM, LEVEL_2_SPACES);
        }

        private void WriteItemTitle(string title)
        {
            WriteElement(ITEM_TITLE, title, true, LEVEL_3_SPACES);
        }

        private void WriteItemLink(string link)
        {
            WriteElement(ITEM_LINK, link, true, LEVEL_3_SPACES);
        }

        private void WriteItemDescription(string content)
        {
            WriteElement(ITEM_DESCRIPTION, content, true, LEVEL_3_SPACES);
        }

        /// <summary>
        /// The item body goes into content:encoded, encoded, instead of into description.
        /// </summary>
        private void WriteItemContent(string content)
        {
            // The prefix comes from ContentNamespace, so it matches the xmlns:content attribute
            // that StartRssElement declared.
            WriteElement(ContentNamespace.Prefix, ITEM_ENCODED, content, true, LEVEL_3_SPACES);
        }

        private void WriteItemPubDate(DateTime pubDate)
        {
            // Item dates use the same formatting as the channel dates, one level deeper.
            WriteElement(ITEM_PUB_DATE, Utils.ConvertToRFC1123(pubDate), false, LEVEL_3_SPACES);
        }

        // Public methods
        public override void StartFeed(FeedDefinition feedDefinition)
        {
            // Null is rejected before anything is written, so a failed call leaves no partial
            // output.
            if (feedDefinition == null)
            {
                throw new ArgumentNullException("feedDefinition");
            }

            // The declaration, rss and channel must be written in this order, because EndFeed
            // closes channel and then rss. Channel is still open when this method returns, and
            // items written later go inside it after these header elements.
            WriteXmlDeclaration();
            StartRssElement();
            StartChannelElement();

            // Each object-valued part is tested for null, so a missing title, link, self link,
            // description or generator leaves its element out.
            if (feedDefinition.Title != null)
            {
                WriteChannelTitle(feedDefinition.Title.Text);
            }

            if (feedDefinition.HeaderLink != null)
            {
                // Only the Href of the header link is used here. The self link below goes through
                // WriteChannelAtomLink, which also skips a null or empty href.
                WriteChannelLink(feedDefinition.HeaderLink.Href);
            }

            if (feedDefinition.SelfReferenceUrl != null)
            {
                WriteChannelAtomLink(feedDefinition.SelfReferenceUrl);
            }

            if (feedDefinition.Description != null)
            {
                WriteChannelDescription(feedDefinition.Description.Text);
            }

            if (feedDefinition.Language != string.Empty)
            {
                WriteChannelLanguage(feedDefinition.Language);
            }

            if (feedDefinition.Generator != null)
            {
                WriteChannelGenerator(feedDefinition.Generator.Text);
            }

            if (feedDefinition.Copyright != string.Empty)
            {
                WriteChannelCopyright(feedDefinition.Copyright);
            }

            // DateTime.MinValue means not set, so that date is left out.
            if (feedDefinition.PublishedDate != DateTime.MinValue)
            {
                WriteChannelPublishDate(feedDefinition.PublishedDate);
            }

            if (feedDefinition.UpdatedDate != DateTime.MinValue)
            {
                WriteChannelLastBuildDate(feedDefinition.UpdatedDate);
            }

            // The category needs both an object and a non-empty label, and only the label text is
            // written.
            if (feedDefinition.Category != null && !string.IsNullOrEmpty(feedDefinition.Category.Label))
            {
                WriteChannelCategory(feedDefinition.Category.Label);
            }

            if (feedDefinition.Image != null)
            {
                // The image comes after the dates and the category. WriteChannelImage may still
                // write nothing if url, title or link is missing.
                WriteChannelImage(feedDefinition.Image);
            }

            // The list hints are written only when there is at least one sort or filter field, and
            // always inside one listinfo element.
            if (feedDefinition.SortableFields.Count + feedDefinition.FilterFields.Count > 0)
            {
                // Example: with two sortable fields and no filter fields the sum is 2. The
                // treat-as hint is written, listinfo is opened, the sorting fields go in, the
                // filter block is skipped and listinfo is closed.
                WriteChannelSimpleListTreatAs();
                StartChannelSimpleListListInfo();

                if (feedDefinition.SortableFields.Count > 0)
                {
                    WriteChannelSimpleListSortingFields(feedDefinition.SortableFields);
                }

                if (feedDefinition.FilterFields.Count > 0)
                {
                    WriteChannelSimpleListFilterFields(feedDefinition.FilterFields);
                }

                EndChannelSimpleListListInfo();
            }
        }

        public override void WriteFeedItem(FeedItem feedItem)
        {
            // A null item is skipped, so no empty item element appears.
            if (feedItem == null)
            {
                return;
            }

            // Each call opens and closes one whole item element, so it can be repeated any number
            // of times between StartFeed and EndFeed.
            StartItemElement();

            // Title, link, date and content follow this fixed order in the output, and each one is
            // left out when it is absent.
            if (feedItem.Title != null)
            {
                WriteItemTitle(feedItem.Title.Text);
            }

            if (feedItem.Link != null)
            {
                WriteItemLink(feedItem.Link.Href);
            }

            // The item's updated date is written as the RSS pubDate.
            if (feedItem.UpdatedDate != DateTime.MinValue)
            {
                WriteItemPubDate(feedItem.UpdatedDate);
            }

            if (feedItem.Content != null)
            {
                WriteItemContent(feedItem.Content.Text);
            }

            // Extra elements are written after the standard ones, each with its own prefix,
            // attributes and escaping flag.
            foreach (FeedElement element in feedItem.Elements)
            {
                // Unlike the standard fields, these pass on the element's own prefix, attributes
                // and Escaped flag rather than fixed values.
                WriteElement(element.Prefix, element.Name, element.Attributes, element.Value, element.Escaped, LEVEL_3_SPACES);
            }

            EndItemElement();
        }

        /// <summary>
        /// Closes channel and rss in reverse order of opening; the definition is not used here.
        /// </summary>
        public override void EndFeed(FeedDefinition feedDefinition)
        {
            // This must come after StartFeed and after the last WriteFeedItem, because it only
            // writes closing tags and does not check that they were opened.
            EndChannelElement();
            EndRssElement();
        }

        // Public properties (read-only)
        public FeedNamespace ContentNamespace
        {
            get
            {
                // Looks up the entry that Init added under the content prefix, so it is only
                // usable once Init has run.
                return namespaces["content"];
            }
        }

        public FeedNamespace AtomNamespace
        {
            get
            {
                // Looks up the entry that Init added under the atom prefix. WriteChannelAtomLink
                // relies on it for the atom:link prefix.
                return namespaces["atom"];
            }
        }
    }
}
