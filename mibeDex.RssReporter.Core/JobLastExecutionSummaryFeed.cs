/*
 * Builds a structured feed with one item per SQL Server job, describing that job's most recent
 * run. The inherited constructor calls CreateFields first. That puts the job name field ahead of
 * the fields chosen by the comma-separated definition, and only afterwards are the server stored
 * and Init run. WriteItems walks the server's jobs and passes each last history record to the
 * inherited WriteItem. WriteItem calls the static conversion methods below by reflection, using
 * each field's method name, and formats each value into a table row through CreateFeedItemContent
 * and the item template.
 */
#region using directives

using System;
using System.Text;

#endregion

namespace mibeDex.RssReporter.Core
{
    public sealed class JobLastExecutionSummaryFeed : StructuredFeed
    {
        #region Constants

        /// <summary>
        /// {0} receives every row built by CreateFeedItemContent, joined in field order, so the
        /// whole item is one table.
        /// </summary>
        private const string ITEM_TEMPLATE = "<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";
        /// <summary>
        /// Placeholders: {0} label, {1} value, {2} extra inline style and {3} extra cell attribute;
        /// the last two are filled only on shaded rows.
        /// </summary>
        private const string ITEM_FIELD_TEMPLATE = "<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";

        /// <summary>
        /// The same shade is given both as a CSS style and as a bgcolor attribute, to fill {2} and
        /// {3} of the row template.
        /// </summary>
        private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";
        private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = "bgcolor='#F8F8FF'";

        /// <summary>
        /// Each name must match a mapping key from GetFieldMappings; CreateCustomFields trims and
        /// upper-cases each name before lookup, logs names with no mapping and skips duplicates.
        /// The listed order becomes the row order.
        /// </summary>
        private const string DEFINITION_FIELDS = "Date, Duration, Status, RetriesAttempted, EmailOperator, Message, RunCount, MinDuration, MaxDuration, AvgDuration";

        #endregion

        #region {Methods}

        /// <summary>
        /// Constructs a new <see cref="JobLastExecutionSummaryFeed"/> instance.
        /// </summary>
        /// <param name="server">A <see cref="SqlServer"/> object representing the SQL Server.</param>
        public JobLastExecutionSummaryFeed(SqlServer server)
            : this(server, DEFINITION_FIELDS)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="JobLastExecutionSummaryFeed"/> instance.
        /// </summary>
        /// <param name="server">A <see cref="SqlServer"/> object representing the SQL Server.</param>
        /// <param name="definition">The field definition.</param>
        public JobLastExecutionSummaryFeed(SqlServer server, string definition)
            : base("JobLastExecutionSummary", definition)
        {
            // Runs after the base constructor, so CreateFields has already built the field list by
            // the time a null server is rejected.
            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            this.server = server;

            // Init needs the stored server for the display name used in the title and description.
            this.Init();
        }

        private void Init()
        {
            this.title = string.Format(@"{0}: The jobs last, most-recent execution history", this.server.DisplayName);
            this.description = string.Format(@"The last, most recent execution history of all jobs on the SQL Server {0}", this.server.DisplayName);

            this.category = new FeedData.FeedCategory(@"job history", @"Job History");

            // -1 means no own limit, so GetMaxJobAllowed falls back to the public settings.
            this.maxJobs = -1;
            // GetJobName is parsed into the item title rather than shown as a content row.
            this.titleFields = "GetJobName";
            this.titleTemplate = string.Empty;
            // Empty makes GetFeedItemUrl fall back to the feed's header link.
            this.itemUrlTemplate = string.Empty;
        }

        private void CreateMandatoryFields()
        {
            // Always added first, ahead of the definition's fields; it is not in GetFieldMappings,
            // so a definition cannot drop it. The name is the conversion method invoked by
            // reflection.
            var field = new Field("GetJobName", "varchar");
            field.Label = "Job Name";
            field.SortableField = true;
            field.FilterField = false;
            this.fields.Add(field);
        }

        /// <summary>
        /// Initializes the supported field collection.
        /// </summary>
        protected override void CreateFields()
        {
            this.fields = new FieldCollection();

            this.CreateMandatoryFields();
            this.CreateCustomFields(GetFieldMappings());
        }

        /// <summary>
        /// Creates the feed item content.
        /// </summary>
        /// <param name="itemBuffer">The buffer containing the item values.</param>
        /// <param name="fieldLabel">The field label.</param>
        /// <param name="fieldValue">The database field value.</param>
        /// <param name="fieldCount">The current field number.</param>
        protected override void CreateFeedItemContent(StringBuilder itemBuffer, string fieldLabel, string fieldValue, int fieldCount)
        {
            // fieldCount counts only content rows, because WriteItem decrements it for title
            // fields. With the job name as the title field, the Date row gets 0 and is shaded,
            // Duration gets 1 and is plain, and so on alternately.
            itemBuffer.AppendFormat(ITEM_FIELD_TEMPLATE,
                fieldLabel,
                fieldValue,
                (fieldCount % 2) == 0 ? ITEM_ALTERNATE_STYLE_COLOR : string.Empty,
                (fieldCount % 2) == 0 ? ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty
                );
        }

        /// <summary>
        /// Returns a template to be used for constructing the whole feed item.
        /// </summary>
        protected override string GetFeedItemTemplate()
        {
            return ITEM_TEMPLATE;
        }

        private int GetMaxJobAllowed()
        {
            // A positive own limit wins, otherwise the setting is used. A negative result means no
            // limit, while a setting of 0 stays 0 and yields no items. Examples: maxJobs 10 gives
            // 10; maxJobs -1 with setting -1 gives int.MaxValue.
            var itemCount = (this.maxJobs <= 0) ? PublicSettings.Instance.MaxJobs : this.maxJobs;
            if (itemCount < 0)
            {
                itemCount = int.MaxValue;
            }

            return itemCount;
        }

        private string GetFeedItemUrl(SqlJob job)
        {
            if (string.IsNullOrEmpty(this.itemUrlTemplate))
            {
                return this.headerLink;
            }
            else
            {
                // {0} gets the job id and {1} is always 0.
                return string.Format(this.itemUrlTemplate, job.Id, 0);
            }
        }

        /// <summary>
        /// Writes the feed item content.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        protected override void WriteItems(FeedWriter feedWriter)
        {
            FeedData.FeedItem feedItem;

            var fieldNamespace = feedWriter.FieldNamespace;
            SqlJob job;
            SqlHistory lastHistory;
            var targetType = typeof(JobLastExecutionSummaryFeed);
            // The limit counts jobs inspected, not items written, so jobs skipped for lacking
            // history still use up the count.
            var itemCount = this.GetMaxJobAllowed();
            var titleFields = Utils.ExtractCommaSeparatedValues(this.titleFields);

            for (int i = 0; i < this.server.SqlJobs.Count && i < itemCount; i++)
            {
                job = this.server.SqlJobs[i];

                // Jobs with a last run become structured items; jobs without one get a plain text
                // item or are skipped, depending on settings.
                if ((lastHistory = job.LastHistory) != null)
                {
                    feedItem = new FeedData.FeedItem();
                    // The item id and updated date come from the history record, not from the job.
                    feedItem.Id = lastHistory.Id;
                    feedItem.Link = new FeedData.FeedLink(this.GetFeedItemUrl(job));
                    feedItem.UpdatedDate = lastHistory.RunDate;

                    // WriteItem invokes each field's conversion method on this type, with the
                    // history record as its only argument. It writes the item only if at least one
                    // content row was produced, so a definition holding nothing but title fields
                    // writes nothing for the job.
                    this.WriteItem(
                        feedItem,
                        targetType,
                        this,
                        new object[] { lastHistory },
                        titleFields,
                        fieldNamespace,
                        feedWriter);
                }
                else
                {
                    if (PublicSettings.Instance.IncludeJobsWithoutHistory == false)
                    {
                        continue;
                    }

                    // Written directly, bypassing WriteItem, so this item carries no sortable or
                    // filter elements and uses the job id and modification date.
                    feedItem = new FeedData.FeedItem();
                    feedItem.Id = job.Id;
                    feedItem.Link = new FeedData.FeedLink(this.GetFeedItemUrl(job));
                    feedItem.UpdatedDate = job.DateModified;
                    feedItem.Title = new FeedData.FeedTitle(job.Name, FeedData.FeedTextElementContentEnum.Text);
                    feedItem.Content = new FeedData.FeedContent("There is no history for this job.");

                    feedWriter.WriteFeedItem(feedItem);
                }
            }
        }

        #endregion

        #region Conversion Methods

        /// <summary>
        /// The methods in this region are found only by name, through reflection, from the Field
        /// names in CreateMandatoryFields and GetFieldMappings. They must stay static, stay
        /// declared on this class and take one SqlHistory, and renaming one means renaming its
        /// field name too.
        /// </summary>
        private static string GetJobName(SqlHistory history)
        {
            return history.Job.Name;
        }

        private static DateTime GetRunDate(SqlHistory history)
        {
            return history.RunDate;
        }

        private static string GetDuration(SqlHistory history)
        {
            // TimeSpan.MinValue marks a missing duration (Utils.ConvertToTimeSpan returns it for
            // -1) and is shown as an empty string. Otherwise milliseconds are kept only up to 5
            // seconds: 3.25 s gives 00:00:03.250, while 70.5 s gives 00:01:10.
            if (history.RunDuration == TimeSpan.MinValue)
            {
                return string.Empty;
            }
            else
            {
                return Utils.ConvertToFeedFriendly(history.RunDuration);
            }
        }

        private static string GetRunStatus(SqlHistory history)
        {
            // Returns HTML markup; the Status field is marked Formatted, so WriteItem does not
            // escape it.
            switch (history.RunStatus)
            {
                case JobStatusEnum.Succeeded:
                    return string.Format(@"<span style='color: Green;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));

                case JobStatusEnum.Failed:
                    return string.Format(@"<span style='color: Red; font-weight: bold;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));

                case JobStatusEnum.Retry:
                    return string.Format(@"<span style='color: Orange;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));

                default:
                    return EnumHelper.GetJobStatus(history.RunStatus);
            }
        }

        /// <summary>
        /// Plain status text without markup, used as the Status field's control value for the
        /// sortable and filter elements.
        /// </summary>
        private static string GetRunStatusControlField(SqlHistory history)
        {
            return EnumHelper.GetJobStatus(history.RunStatus);
        }

        private static int GetRetriesAttempted(SqlHistory history)
        {
            return history.RetriesAttempted;
        }

        private static string GetEmailOperator(SqlHistory history)
        {
            return history.EmailOperator;
        }

        private static string GetMessage(SqlHistory history)
        {
            return history.Message;
        }

        /// <summary>
        /// The run count and the min, max and average durations below are read from the owning job,
        /// so they are the same for every history record of that job.
        /// </summary>
        private static int GetTotalRunCount(SqlHistory history)
        {
            return history.Job.TotalRunCount;
        }

        private static string GetMinRunDuration(SqlHistory history)
        {
            if (history.Job.MinRunDuration == TimeSpan.MinValue)
            {
                return string.Empty;
            }
            else
            {
                return Utils.ConvertToFeedFriendly(history.Job.MinRunDuration);
            }
        }

        private static string GetMaxRunDuration(SqlHistory history)
        {
            if (history.Job.MaxRunDuration == TimeSpan.MinValue)
            {
                return string.Empty;
            }
            else
            {
                return Utils.ConvertToFeedFriendly(history.Job.MaxRunDuration);
            }
        }

        private static string GetAvgRunDuration(SqlHistory history)
        {
            if (history.Job.AvgRunDuration == TimeSpan.MinValue)
            {
                return string.Empty;
            }
            else
            {
                return Utils.ConvertToFeedFriendly(history.Job.AvgRunDuration);
            }
        }

        #endregion

        #region Field Mappings

        /// <summary>
        /// Builds a new dictionary with new Field objects on each call, keyed by the names used in
        /// DEFINITION_FIELDS; each Field takes its conversion method's name and a data type name.
        /// </summary>
        internal static FieldMappingDictionary GetFieldMappings()
        {
            var mappings = new FieldMappingDictionary();
            Field field;

            //===========================================

            field = new Field("GetRunDate", "datetime");
            field.Label = "Executed on";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("Date", field));

            field = new Field("GetDuration", "varchar");
            field.Label = "Duration";
            field.SortableField = true;
            field.FilterField = false;
            mappings.Add(new FieldMapping("Duration", field));

            field = new Field("GetRunStatus", "varchar");
            // Sorting and filtering use this plain status text rather than the HTML from
            // GetRunStatus.
            field.ControlFieldName = "GetRunStatusControlField";
            field.Label = "Status";
            field.SortableField = true;
            // Status is the only mapped field that is filterable, and it and Duration are the only
            // mapped ones that are sortable.
            field.FilterField = true;
            field.Formatted = true;
            mappings.Add(new FieldMapping("Status", field));

            field = new Field("GetRetriesAttempted", "int");
            field.Label = "Retries attempted";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("RetriesAttempted", field));

            field = new Field("GetEmailOperator", "varchar");
            field.Label = "Email sent to";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("EmailOperator", field));

            field = new Field("GetMessage", "varchar");
            field.Label = "Message";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("Message", field));

            field = new Field("GetTotalRunCount", "int");
            field.Label = "Number of times executed";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("RunCount", field));

            field = new Field("GetMinRunDuration", "varchar");
            field.Label = "Min. duration";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("MinDuration", field));

            field = new Field("GetMaxRunDuration", "varchar");
            field.Label = "Max. duration";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("MaxDuration", field));

            field = new Field("GetAvgRunDuration", "varchar");
            field.Label = "Avg. duration";
            field.SortableField = false;
            field.FilterField = false;
            mappings.Add(new FieldMapping("AvgDuration", field));

            return mappings;
        }

        #endregion

        #region {Properties}

        /// <summary>
        /// Zero or negative defers to the public settings limit.
        /// </summary>
        public int MaxJobs
        {
            set { this.maxJobs = value; }
            get { return this.maxJobs; }
        }

        /// <summary>
        /// Empty means items link to the feed's header link.
        /// </summary>
        public string ItemUrlTemplate
        {
            set { this.itemUrlTemplate = value; }
            get { return this.itemUrlTemplate; }
        }

        #endregion

        #region {Member Variables}

        /// <summary>
        /// Assigned only in the constructor, after the null check.
        /// </summary>
        private SqlServer server;
        private string itemUrlTemplate;
        private int maxJobs;

        #endregion
    }
}
