/*
 * Provides the shared state and helpers for a named feed, and leaves building the full feed and
 * its definition to derived classes. Header settings, title options, the sorting and filter
 * switches and the field collection are held in protected fields. Init gives these fields their
 * defaults, and the Atom choice comes from PublicSettings. UpdateFeedItemTitle builds an item
 * title one field at a time. It either joins the values with commas or fills placeholders that the
 * caller has already put in the builder. CreateSuspendedFeed picks an Atom or RSS writer, asks the
 * derived class for a definition and writes a feed with a single "suspended" item.
 */
using System;
using System.Text;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    public abstract class Feed : EntityBase
    {
        protected string title;
        protected string description;
        protected string headerLink;
        protected string selfReferenceUrl;
        /// <summary>
        /// Chooses the writer in CreateSuspendedFeed: true gives Atom10Writer, false gives
        /// Rss20Writer.
        /// </summary>
        protected bool generateAtomFeed;
        protected string titleFields;
        /// <summary>
        /// Only checked for emptiness here, and a non-empty value switches UpdateFeedItemTitle into
        /// placeholder mode.
        /// </summary>
        protected string titleTemplate;
        protected FeedImage image;
        protected FeedCategory category;
        protected bool generateSortingFields;
        protected bool generateFilterFields;
        /// <summary>
        /// Created once in Init and exposed through a getter only, so callers fill this collection
        /// in place.
        /// </summary>
        protected FieldCollection fields;

        protected Feed(string name) : base(name)
        {
            // These checks run after the base constructor has already received name. A null name
            // throws ArgumentNullException and an empty string throws ArgumentException, but a
            // name of only spaces is accepted.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name == string.Empty)
            {
                throw new ArgumentException("The name of the query feed cannot be empty");
            }

            Init();
        }

        // Abstract members
        protected abstract FeedDefinition CreateFeedDefinition(FieldCollection sortableFields, FieldCollection filterFields);

        public abstract string CreateFeed();

        // Private helpers
        private void Init()
        {
            title = string.Empty;
            description = string.Empty;
            headerLink = string.Empty;
            selfReferenceUrl = string.Empty;
            // The default comes from the global settings, and the GenerateAtomFeed property can
            // override it per feed.
            generateAtomFeed = PublicSettings.Instance.AtomFeed;
            titleFields = string.Empty;
            titleTemplate = string.Empty;
            // By default sorting metadata is enabled and filter metadata is disabled.
            generateSortingFields = true;
            generateFilterFields = false;
            image = null;
            category = null;
            fields = new FieldCollection();
        }

        // Protected helpers
        protected void UpdateFeedItemTitle(StringBuilder currentItemTitle, Field field, string fieldValue)
        {
            // Comma mode: appending "Alpha" to an empty builder gives "Alpha", and then appending
            // "Beta" gives "Alpha, Beta".
            if (string.IsNullOrEmpty(titleTemplate))
            {
                if (currentItemTitle.Length == 0)
                {
                    currentItemTitle.Append(fieldValue);
                }
                else
                {
                    currentItemTitle.Append(", ").Append(fieldValue);
                }
            }
            else
            {
                // Template mode does not read titleTemplate itself, so the caller must seed the
                // builder with the template text. For FieldName "Price", DisplayLabel "Cost" and
                // value "10", the text "$$Price_name$$: $$Price$$" becomes "Cost: 10".
                int fieldPosition;
                string fieldNamePlaceholder = string.Format("$${0}_name$$", field.FieldName);
                string fieldValuePlaceholder = string.Format("$${0}$$", field.FieldName);

                fieldPosition = currentItemTitle.ToString().IndexOf(fieldNamePlaceholder,
                    StringComparison.OrdinalIgnoreCase);

                // The search ignores case, and only the first occurrence of each placeholder is
                // replaced. The name placeholder is handled before the value placeholder.
                if (fieldPosition >= 0)
                {
                    currentItemTitle.Remove(fieldPosition, fieldNamePlaceholder.Length).Insert(fieldPosition, field.DisplayLabel);
                }

                fieldPosition = currentItemTitle.ToString().IndexOf(fieldValuePlaceholder,
                    StringComparison.OrdinalIgnoreCase);

                if (fieldPosition >= 0)
                {
                    currentItemTitle.Remove(fieldPosition, fieldValuePlaceholder.Length).Insert(fieldPosition, fieldValue);
                }
            }
        }

        // Private helpers
        private void WriteSuspendedItem(FeedWriter writer)
        {
            FeedItem item = new FeedItem();

            item.Title = new FeedTitle("Suspended", FeedTextElementContentEnum.TextPlainEscaped);
            item.Content = new FeedContent("!!! The feed has been suspended !!!",
                FeedTextElementContentEnum.TextPlainEscaped);
            // Uses local time rather than UTC.
            item.UpdatedDate = DateTime.Now;

            // The item gets no link when headerLink is empty.
            if (!string.IsNullOrEmpty(headerLink))
            {
                item.Link = new FeedLink(headerLink);
            }

            writer.WriteFeedItem(item);
        }
        
        // Public properties
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string HeaderLink
        {
            get { return headerLink; }
            set { headerLink = value; }
        }

        public string SelfReferenceUrl
        {
            get { return selfReferenceUrl; }
            set { selfReferenceUrl = value; }
        }

        public bool GenerateAtomFeed
        {
            get { return generateAtomFeed; }
            set { generateAtomFeed = value; }
        }

        public string TitleFields
        {
            get { return titleFields; }
            set { titleFields = value; }
        }

        public string TitleTemplate
        {
            get { return titleTemplate; }
            set { titleTemplate = value; }
        }

        public FieldCollection Fields
        {
            get { return fields; }
        }

        public bool GenerateSortingFields
        {
            get { return generateSortingFields; }
            set { generateSortingFields = value; }
        }

        public bool GenerateFilterFields
        {
            get { return generateFilterFields; }
            set { generateFilterFields = value; }
        }

        public FeedImage Image
        {
            get { return image; }
            set { image = value; }
        }

        public FeedCategory Category
        {
            get { return category; }
            set { category = value; }
        }

        // Public methods
        public string CreateSuspendedFeed()
        {
            FeedWriter writer;
            FieldCollection sortFields = new FieldCollection();
            FieldCollection filterFields = new FieldCollection();

            // The writer must be chosen before the definition is built, because StartFeed and
            // EndFeed both receive that same definition.
            if (generateAtomFeed)
            {
                writer = new Atom10Writer();
            }
            else
            {
                writer = new Rss20Writer();
            }

            try
            {
                // The order must be StartFeed, then the item, then EndFeed, and only then GetFeed,
                // since the writer appends to its buffer in sequence.
                FeedDefinition list = CreateFeedDefinition(sortFields, filterFields);

                writer.StartFeed(list);
                WriteSuspendedItem(writer);
                writer.EndFeed(list);
                return writer.GetFeed();
            }
            catch (Exception)
            {
                // Any exception, including one from the derived CreateFeedDefinition, gives an
                // empty string instead of propagating.
                return string.Empty;
            }
        }
    }
}
