#region using directives

using System;
using System.Text;
using System.Reflection;
using mibeDex.RssReporter.Core.FeedData;

#endregion

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// An abstract <see cref="Feed"/> class that represents a structured feed that needs definitions supplied in the constructor.
    /// </summary>
    public abstract class StructuredFeed : Feed
    {
        #region {Methods}

        /// <summary>
        /// Constructs a new <see cref="StructuredFeed"/> instance.
        /// </summary>
        /// <param name="name">The name of the RSS feed.</param>
        /// <param name="selectedFields">The collection of fields to be reported by the feed.</param>
        protected StructuredFeed(string name, string selectedFields)
            : base(name)
        {
            // The definition must be stored before CreateFields runs, because derived classes read
            // it there to pick their custom fields.
            this.definition = selectedFields;

            // This virtual call runs before the derived constructor body, so CreateFields must not
            // depend on state the derived constructor sets.
            this.CreateFields();
        }

        /// <summary>
        /// Gets the value for a specified field or property of target object.
        /// </summary>
        /// <param name="name">The field or property name of the target object.</param>
        /// <param name="targetType">The type of the target object.</param>
        /// <param name="targetObject">The target object.</param>
        /// <param name="targetArgs">The arguments for the target method call.</param>
        protected virtual object GetMemberValue(string name, Type targetType, object targetObject, object[] targetArgs)
        {
            // DeclaredOnly and Static mean field names must name static methods declared on
            // targetType itself; inherited or instance members are not found and make InvokeMember
            // throw.
            return
                targetType.InvokeMember(
                    name,
                    BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                    null,
                    targetObject,
                    targetArgs
                    );
        }

        /// <summary>
        /// Adds the fields named in the feed definition, using the given mappings.
        /// </summary>
        /// <param name="mappings">The field mappings to look up.</param>
        protected void CreateCustomFields(FieldMappingDictionary mappings)
        {
            FieldMapping mapping;

            // Empty entries are dropped, so an empty definition or stray commas add no custom
            // fields.
            var fieldNames = this.definition.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string fieldName in fieldNames)
            {
                // Names are trimmed and upper-cased before lookup, so "run count" differs from
                // "RunCount" but " runcount" matches.
                mapping = mappings[fieldName.Trim().ToUpperInvariant()];
                // An unknown name is logged and skipped rather than failing the whole feed.
                if (mapping == null)
                {
                    ErrorRepository.Instance.Write(string.Format(TextResources.FIELD_DEFINITION_NOT_FOUND, fieldName));
                }
                else if (!this.fields.Contains(mapping.Field))
                {
                    // Duplicates in the definition are added once, keeping each field a single row
                    // in the item.
                    this.fields.Add(mapping.Field);
                }
            }
        }

        /// <summary>
        /// Builds the collections of sortable and filter fields.
        /// </summary>
        /// <param name="sortableFields">The collection of sortable fields.</param>
        /// <param name="filterFields">The collection of filter fields.</param>
        protected void BuildControlFields(out FieldCollection sortableFields, out FieldCollection filterFields)
        {
            sortableFields = new FieldCollection();
            filterFields = new FieldCollection();

            // Neither option set means both collections stay empty but are never null.
            if (this.generateSortingFields || this.generateFilterFields)
            {
                foreach (Field field in this.fields)
                {
                    // A field must be included and allowed as a control field before its sortable
                    // or filter flags count.
                    if (field.Included && field.CanBeControlField)
                    {
                        if (this.generateSortingFields && field.SortableField)
                        {
                            sortableFields.Add(field);
                        }

                        if (this.generateFilterFields && field.FilterField)
                        {
                            filterFields.Add(field);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the feed definition.
        /// </summary>
        /// <param name="sortableFields">The collection of sortable fields.</param>
        /// <param name="filterFields">The collection of filter fields.</param>
        protected override FeedDefinition CreateFeedDefinition(FieldCollection sortableFields, FieldCollection filterFields)
        {
            // One timestamp is read so the published and updated dates are identical.
            DateTime now = DateTime.Now;
            var publishedDate = now;
            var updatedDate = now;            

            var assemblyInfo = new AssemblyInfo();

            var feedDefinition = new FeedDefinition();

            feedDefinition.Id = this.id;
            feedDefinition.Title = new FeedTitle(this.title, FeedTextElementContentEnum.Xml);

            if (!string.IsNullOrEmpty(this.headerLink))
            {
                feedDefinition.HeaderLink = new FeedLink(this.headerLink);
            }

            if (!string.IsNullOrEmpty(this.selfReferenceUrl))
            {
                feedDefinition.SelfReferenceUrl = new FeedLink(this.selfReferenceUrl, this.title);
            }

            feedDefinition.Description = new FeedDescription(this.description, FeedTextElementContentEnum.Xml);
            feedDefinition.Language = PublicSettings.Instance.FeedLanguage;
            feedDefinition.Generator = new FeedGenerator();
            feedDefinition.Copyright = PublicSettings.Instance.FeedCopyright;
            feedDefinition.PublishedDate = publishedDate;
            feedDefinition.UpdatedDate = updatedDate;
            feedDefinition.Category = this.category;

            // Check whether there is a feed image
            var feedImage = this.image != null ? this.image : PublicSettings.Instance.FeedImage;
            if (feedImage != null)
            {
                feedDefinition.Image = feedImage;
            }

            feedDefinition.SortableFields.CopyFrom(sortableFields, false);
            feedDefinition.FilterFields.CopyFrom(filterFields, false);

            return feedDefinition;
        }

        /// <summary>
        /// Writes a feed item.
        /// </summary>
        /// <param name="feedItem">The feed item to write.</param>
        /// <param name="targetType">The type of the target object.</param>
        /// <param name="targetObject">The target object.</param>
        /// <param name="targetArgs">The arguments for the target method call.</param>
        /// <param name="parsedTitleFields">The fields to always parse in the title.</param>
        /// <param name="fieldNamespace">The field namespace.</param>
        /// <param name="feedWriter">The feed writer.</param>
        protected void WriteItem(FeedItem feedItem, Type targetType, object targetObject, object[] targetArgs, string[] parsedTitleFields, FeedNamespace fieldNamespace, FeedWriter feedWriter)
        {
            FeedElement element;
            string fieldValue, sortableValue;

            var itemCount = 0;
            var itemBuffer = new StringBuilder();
            // The title starts from the template, and fields listed as title fields are merged
            // into it below.
            var titleBuffer = string.IsNullOrEmpty(this.titleTemplate)
                ? new StringBuilder()
                : new StringBuilder(this.titleTemplate);

            object itemValue, itemControlValue;

            var generateControlFields = (this.generateSortingFields || this.generateFilterFields);

            foreach (Field field in this.fields)
            {
                if (field.Included)
                {
                    // Retrieve the item value
                    itemValue = this.GetMemberValue(field.FieldName, targetType, targetObject, targetArgs);

                    // Retrieve the field control value
                    if (Utils.StringEquals(field.FieldName, field.ControlFieldName))
                    {
                        // Reusing the value avoids a second reflective call when the control field
                        // is the display field itself.
                        itemControlValue = itemValue;
                    }
                    else
                    {
                        itemControlValue = this.GetMemberValue(field.ControlFieldName, targetType, targetObject, targetArgs);
                    }

                    fieldValue = field.ConvertToFeedFriendlyString(itemValue);
                    // The control value may come from a different method, e.g. plain status text
                    // while the shown value carries HTML colouring.
                    sortableValue = field.ConvertToFeedSortableString(itemControlValue);

                    // A title field matches by method name or display label, case-insensitively.
                    if (Utils.Contains(parsedTitleFields, field.FieldName, field.DisplayLabel))
                    {
                        this.UpdateFeedItemTitle(titleBuffer, field, fieldValue);

                        // Substract the count
                        itemCount--;
                    }
                    else
                    {
                        // Only unformatted text is escaped; formatted fields already carry markup
                        // that must pass through intact.
                        if (field.FeedDataType == FeedDataTypeEnum.Text && field.Formatted == false)
                        {
                            // Escape the XML special characters
                            fieldValue = Utils.EscapeForXml(fieldValue);

                            // Make the exposed text friendly to HTML (replace newlines with HTML breaks)
                            fieldValue = Utils.FormatForHtml(fieldValue);
                        }

                        this.CreateFeedItemContent(itemBuffer, field.DisplayLabel, fieldValue, itemCount);
                    }

                    if (generateControlFields && field.CanBeControlField)
                    {
                        if (field.SortableField || field.FilterField)
                        {
                            element = new FeedElement(fieldNamespace.Prefix, field.FieldName, sortableValue);
                            element.Escaped = true;
                            feedItem.Elements.Add(element);
                        }
                    }

                    itemCount++;
                }
            }

            // An item with no content rows is not written at all, even if its title was filled.
            if (itemBuffer.Length > 0)
            {
                feedItem.Title = new FeedTitle(titleBuffer.ToString(), FeedTextElementContentEnum.Text);
                feedItem.Content = new FeedContent(string.Format(this.GetFeedItemTemplate(), itemBuffer.ToString()), FeedTextElementContentEnum.Html);

                feedWriter.WriteFeedItem(feedItem);
            }
        }

        /// <summary>
        /// When overriden in derived classes, creates the feed item content.
        /// </summary>
        /// <param name="itemBuffer">The buffer containing the item values.</param>
        /// <param name="fieldLabel">The field label.</param>
        /// <param name="fieldValue">The database field value.</param>
        /// <param name="fieldCount">The current field number.</param>
        protected abstract void CreateFeedItemContent(StringBuilder itemBuffer, string fieldLabel, string fieldValue, int fieldCount);

        /// <summary>
        /// When overriden in derived classes, returns a template to be used for constructing the whole feed item.
        /// </summary>
        protected abstract string GetFeedItemTemplate();

        /// <summary>
        /// When overriden in derived classes, initializes the supported field collection.
        /// </summary>
        protected abstract void CreateFields();

        /// <summary>
        /// When overriden in derived classes, writes the feed item content.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        protected abstract void WriteItems(FeedWriter feedWriter);

        /// <summary>
        /// Generates a new feed.
        /// </summary>
        public override string CreateFeed()
        {
            FeedWriter feedWriter;
            if (this.generateAtomFeed)
            {
                feedWriter = new Atom10Writer();
            }
            else
            {
                feedWriter = new Rss20Writer();
            }

            try
            {
                FieldCollection sortableFields;
                FieldCollection filterFields;

                this.BuildControlFields(out sortableFields, out filterFields);

                var feedDefinition = this.CreateFeedDefinition(sortableFields, filterFields);

                feedWriter.StartFeed(feedDefinition);
                this.WriteItems(feedWriter);
                feedWriter.EndFeed(feedDefinition);

                return feedWriter.GetFeed();
            }
            catch (RssException re)
            {
                // RssException is rethrown as is so it is not wrapped again below.
                throw re;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped so callers only need to handle RssException.
                var re = new RssException(TextResources.FEED_GENERATION_FAILED, e);
                throw re;
            }
        }

        #endregion

        #region {Properties}

        public string Definition
        {
            set { this.definition = value; }
            get { return this.definition; }
        }

        #endregion

        #region {Member Variables}

        protected string definition;      

        #endregion
    }
}
