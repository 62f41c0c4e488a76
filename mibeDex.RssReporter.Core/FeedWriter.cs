/*
 * Accumulates a feed's XML as text in one StringBuilder. Derived writers implement StartFeed,
 * WriteFeedItem and EndFeed by calling the protected primitives, which append one indented tag or
 * element per line. The composers build the list metadata inside the channel from a field
 * collection. Init registers three namespaces under the keys "f", "db" and "cf", and
 * FieldNamespace and SimpleListNamespace look them up by key. Callers are expected to run
 * StartFeed, then WriteFeedItem for each item, then EndFeed, and finally read the text with
 * GetFeed.
 */
using System;
using System.Text;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    public abstract class FeedWriter
    {
        /// <summary>
        /// Uses single quotes, matching the quoting style of the attributes written below.
        /// </summary>
        protected const string XML_DECLARATION = "<?xml version='1.0' encoding='utf-8'?>";

        // Simple list specification elements and attributes
        protected const string SLE_TREAT_AS = "treatAs";
        protected const string SLE_LIST_INFO = "listinfo";
        protected const string SLE_SORT = "sort";
        protected const string SLE_NS = "ns";
        protected const string SLE_ELEMENT = "element";
        protected const string SLE_DATA_TYPE = "data-type";
        protected const string SLE_LABEL = "label";
        protected const string SLE_GROUP = "group";

        /// <summary>
        /// Each indentation level adds two spaces, and the composers write at level 2 or 3.
        /// </summary>
        protected const string LEVEL_1_SPACES = "  ";
        protected const string LEVEL_2_SPACES = "    ";
        protected const string LEVEL_3_SPACES = "      ";

        /// <summary>
        /// Only ever appended to and never cleared, so GetFeed returns everything written since
        /// construction.
        /// </summary>
        protected StringBuilder buffer;
        protected FeedNamespaceCollection namespaces;

        protected FeedWriter()
        {
            // Init is virtual and runs from this constructor, so an override runs before the
            // derived constructor body. Such an override must call the base version, or buffer and
            // namespaces stay null.
            Init();
        }

        // Abstract methods
        public abstract void StartFeed(FeedDefinition feedDefinition);

        public abstract void WriteFeedItem(FeedItem feedItem);

        public abstract void EndFeed(FeedDefinition feedDefinition);

        // Virtual methods
        protected virtual void Init()
        {
            buffer = new StringBuilder();
            namespaces = new FeedNamespaceCollection();

            // The keys used here are the same ones FieldNamespace and SimpleListNamespace use for
            // lookup later.
            namespaces.Add(new FeedNamespace("f", "http://www.feeds.example/rssreporter/4.0/field/"));
            namespaces.Add(new FeedNamespace("db", "http://www.feeds.example/rssreporter/4.0/database/"));
            namespaces.Add(new FeedNamespace("cf", "http://www.microsoft.com/schemas/rss/core/2005"));
        }

        // Private helpers
        private string GetOpeningTag(string element)
        {
            return string.Format("<{0}>", element);
        }

        private string GetOpeningTag(string prefix, string element)
        {
            return string.Format("<{0}:{1}>", prefix, element);
        }

        /// <summary>
        /// Attributes are written in collection order as name='value', with values copied as given.
        /// The sorting and filter composers escape labels with Utils.EscapeForXml before adding
        /// them.
        /// </summary>
        private string GetOpeningTag(string element, FeedElementAttributeCollection attributes)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<{0}", element);

            foreach (FeedElementAttribute attribute in attributes)
            {
                sb.AppendFormat(" {0}='{1}'", attribute.Name, attribute.Value);
            }

            sb.Append(">");

            return sb.ToString();
        }

        private string GetOpeningTag(string prefix, string element, FeedElementAttributeCollection attributes)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<{0}:{1}", prefix, element);

            foreach (FeedElementAttribute attribute in attributes)
            {
                sb.AppendFormat(" {0}='{1}'", attribute.Name, attribute.Value);
            }

            sb.Append(">");

            return sb.ToString();
        }

        private string GetClosingTag(string element)
        {
            return string.Format("</{0}>", element);
        }

        private string GetClosingTag(string prefix, string element)
        {
            return string.Format("</{0}:{1}>", prefix, element);
        }

        // Protected primitives
        protected void WriteElementOpeningTag(string element, string leadingSpaces = "")
        {
            // Writes an opening tag on its own line, so the matching WriteElementClosingTag call
            // must follow after the child elements.
            buffer.Append(leadingSpaces);
            buffer.Append(GetOpeningTag(element));
            buffer.Append(Environment.NewLine);
        }

        protected void WriteElementOpeningTag(string prefix, string element, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);
            buffer.Append(GetOpeningTag(prefix, element));
            buffer.Append(Environment.NewLine);
        }

        protected void WriteElementOpeningTag(string element, FeedElementAttributeCollection attributes,
            string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);
            buffer.Append(GetOpeningTag(element, attributes));
            buffer.Append(Environment.NewLine);
        }

        protected void WriteElement(string element, string content, bool encodeContent = false, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);

            // A null or empty content writes a self-closing tag, for example WriteElement("title",
            // "") gives "<title/>". When encodeContent is true, the content goes through
            // Utils.Encode first.
            if (!string.IsNullOrEmpty(content))
            {
                buffer.Append(GetOpeningTag(element));

                if (encodeContent)
                {
                    buffer.Append(Utils.Encode(content));
                }
                else
                {
                    buffer.Append(content);
                }

                buffer.Append(GetClosingTag(element));
            }
            else
            {
                buffer.AppendFormat("<{0}/>", element);
            }

            buffer.Append(Environment.NewLine);
        }

        protected void WriteElement(string element, FeedElementAttributeCollection attributes,
            string content, bool encodeContent = false, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);

            if (!string.IsNullOrEmpty(content))
            {
                buffer.Append(GetOpeningTag(element, attributes));

                if (encodeContent)
                {
                    buffer.Append(Utils.Encode(content));
                }
                else
                {
                    buffer.Append(content);
                }

                buffer.Append(GetClosingTag(element));
            }
            else
            {
                // The self-closing form repeats the attribute loop of GetOpeningTag but ends with
                // "/>" instead of ">".
                buffer.AppendFormat("<{0}", element);

                foreach (FeedElementAttribute attribute in attributes)
                {
                    buffer.AppendFormat(" {0}='{1}'", attribute.Name, attribute.Value);
                }

                buffer.Append("/>");
            }

            buffer.Append(Environment.NewLine);
        }

        protected void WriteElement(string prefix, string element, string content, bool encodeContent = false,
            string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);

            // Unlike the other WriteElement overloads, this one always writes an opening and a
            // closing tag. Empty content therefore gives an empty pair of tags rather than a
            // self-closing one.
            buffer.Append(GetOpeningTag(prefix, element));

            if (encodeContent)
            {
                buffer.Append(Utils.Encode(content));
            }
            else
            {
                buffer.Append(content);
            }

            buffer.Append(GetClosingTag(prefix, element));

            buffer.Append(Environment.NewLine);
        }

        protected void WriteElement(string prefix, string element, FeedElementAttributeCollection attributes,
            string content, bool encodeContent = false, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);

            // The sort and group composers pass string.Empty, so they always take the self-closing
            // branch below.
            if (!string.IsNullOrEmpty(content))
            {
                buffer.Append(GetOpeningTag(prefix, element, attributes));

                if (encodeContent)
                {
                    buffer.Append(Utils.Encode(content));
                }
                else
                {
                    buffer.Append(content);
                }

                buffer.Append(GetClosingTag(prefix, element));
            }
            else
            {
                buffer.AppendFormat("<{0}:{1}", prefix, element);

                foreach (FeedElementAttribute attribute in attributes)
                {
                    buffer.AppendFormat(" {0}='{1}'", attribute.Name, attribute.Value);
                }

                buffer.Append("/>");
            }

            buffer.Append(Environment.NewLine);
        }

        protected void WriteElementClosingTag(string element, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);
            buffer.Append(GetClosingTag(element));
            buffer.Append(Environment.NewLine);
        }

        protected void WriteElementClosingTag(string prefix, string element, string leadingSpaces = "")
        {
            buffer.Append(leadingSpaces);
            buffer.Append(GetClosingTag(prefix, element));
            buffer.Append(Environment.NewLine);
        }

        // Protected composers
        protected void WriteXmlDeclaration()
        {
            buffer.Append(XML_DECLARATION);
            buffer.Append(Environment.NewLine);
        }

        protected void WriteChannelSimpleListTreatAs()
        {
            // Writes the element with the fixed content "list" at level 2, using the prefix of the
            // namespace registered under "cf".
            WriteElement(SimpleListNamespace.Prefix, SLE_TREAT_AS, "list", false, LEVEL_2_SPACES);
        }

        protected void StartChannelSimpleListListInfo()
        {
            // Must be paired with EndChannelSimpleListListInfo, and the sorting and filter fields
            // are written between the two calls at level 3.
            WriteElementOpeningTag(SimpleListNamespace.Prefix, SLE_LIST_INFO, LEVEL_2_SPACES);
        }

        protected void EndChannelSimpleListListInfo()
        {
            WriteElementClosingTag(SimpleListNamespace.Prefix, SLE_LIST_INFO, LEVEL_2_SPACES);
        }

        protected void WriteChannelSimpleListSortingFields(FieldCollection fields)
        {
            FeedElementAttributeCollection attributes;
            // Looked up once, before the loop, instead of once for each field.
            FeedNamespace fieldNamespace = FieldNamespace;

            foreach (Field field in fields)
            {
                // A new collection for each field keeps attributes from piling up across elements.
                attributes = new FeedElementAttributeCollection();

                attributes.Add(new FeedElementAttribute(SLE_NS, fieldNamespace.Uri));
                attributes.Add(new FeedElementAttribute(SLE_ELEMENT, field.FieldName));
                // Field is FeedDataTypeFormatted gives the data-type text. A field with FieldName
                // "Price" and label "Cost" produces a self-closing sort element with ns,
                // element='Price', data-type and label='Cost'.
                attributes.Add(new FeedElementAttribute(SLE_DATA_TYPE, field.FeedDataTypeFormatted));
                attributes.Add(new FeedElementAttribute(SLE_LABEL, Utils.EscapeForXml(field.DisplayLabel)));

                WriteElement(SimpleListNamespace.Prefix, SLE_SORT, attributes, string.Empty, false, LEVEL_3_SPACES);
            }
        }

        protected void WriteChannelSimpleListFilterFields(FieldCollection fields)
        {
            FeedElementAttributeCollection attributes;
            FeedNamespace fieldNamespace = FieldNamespace;

            foreach (Field field in fields)
            {
                attributes = new FeedElementAttributeCollection();

                attributes.Add(new FeedElementAttribute(SLE_NS, fieldNamespace.Uri));
                attributes.Add(new FeedElementAttribute(SLE_ELEMENT, field.FieldName));
                // Group elements carry the same attributes as sort elements except data-type.
                attributes.Add(new FeedElementAttribute(SLE_LABEL, Utils.EscapeForXml(field.DisplayLabel)));

                WriteElement(SimpleListNamespace.Prefix, SLE_GROUP, attributes, string.Empty, false, LEVEL_3_SPACES);
            }
        }

        // Public methods
        public string GetFeed()
        {
            // Returns the same text as ToString, and can be read at any point, including partway
            // through writing.
            return buffer.ToString();
        }

        public override string ToString()
        {
            return buffer.ToString();
        }

        // Public properties
        public FeedNamespace FieldNamespace
        {
            get
            {
                // Indexes the namespace collection by the key given in Init, so a derived Init
                // that leaves out "f" or "cf" breaks these properties.
                return namespaces["f"];
            }
        }

        public FeedNamespace SimpleListNamespace
        {
            get
            {
                return namespaces["cf"];
            }
        }
    }
}
