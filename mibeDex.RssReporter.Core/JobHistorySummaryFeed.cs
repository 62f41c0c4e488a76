using System;
using System.Linq;
using System.Text;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Represents a feed that contains the history of a job.
    /// </summary>
    public sealed class JobHistorySummaryFeed : StructuredFeed
    {
        #region Constants

        /// <summary>
        /// Same as the step table, plus a bottom border that separates one run from the next.
        /// </summary>
        private const string ITEM_TEMPLATE =
            @"<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed; border-bottom: 1px solid #F8F8FF'>{0}</table>";

        private const string ITEM_FIELD_TEMPLATE =
            @"<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";

        private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";

        private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = @"bgcolor='#F8F8FF'";

        /// <summary>
        /// These are mapping keys from GetFieldMappings, not getter names.
        /// </summary>
        private const string DEFINITION_FIELDS = "Duration, Status, RetriesAttempted, EmailOperator, Message";

        #endregion

        //===================================================================
        // Class data
        //===================================================================

        //===================================================================
        // Instance data
        #region Instance Variables

        private SqlJob job;
        private string itemUrlTemplate;
        private int maxHistoryRecords;

        #endregion

        //===================================================================
        // Class constructors
        //===================================================================

        //===================================================================
        // Instance constructors
        #region Constructors

        /// <summary>
        /// Creates and initializes an instance of the JobHistorySummaryFeed class.
        /// </summary>
        /// <param name="job">
        /// The <see cref="SqlJob" /> object that represents the job whose
        /// history should be returned by the feed.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// job is null.
        /// </exception>
        public JobHistorySummaryFeed(SqlJob job)
            : this(job, JobHistorySummaryFeed.DEFINITION_FIELDS)
        {

        }

        /// <summary>
        /// Creates and initializes an instance of the JobHistorySummaryFeed class.
        /// </summary>
        /// <param name="job">
        /// The <see cref="SqlJob" /> object that represents the job whose
        /// history should be returned by the feed.
        /// </param>
        /// <param name="definition">A comma separated list of fields to be
        /// included in the feed.</param>
        /// <exception cref="ArgumentNullException">
        /// job is null.
        /// </exception>
        public JobHistorySummaryFeed(SqlJob job, string definition)
            : base("JobHistorySummary", definition)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            this.job = job;
            this.Init();
        }
        #endregion

        //===================================================================
        // Class destructors
        //===================================================================

        //===================================================================
        // Properties
        #region Properties

        /// <summary>
        /// Gets or sets the maximum number of history records to report on.
        /// </summary>
        public int MaxHistoryRecords
        {
            get { return this.maxHistoryRecords; }
            set { this.maxHistoryRecords = value; }
        }

        /// <summary>
        /// Sets and gets the linked address template the feed items will use in case 
        /// they are linking to a page with the detail of a specific history session.
        /// </summary>
        public string ItemUrlTemplate
        {
            get { return this.itemUrlTemplate; }
            set { this.itemUrlTemplate = value; }
        }
        #endregion

        //===================================================================
        // Private methods
        #region Private Methods

        private void Init()
        {
            this.title = String.Format("{0}: {1} - execution history",
                this.job.SqlServer.DisplayName, this.job.Name);
            this.description = String.Format("Execution history of the job {0} on the SQL Server {1}",
                this.job.Name, this.job.SqlServer.DisplayName);
            this.category = new FeedCategory("job history", "Job History");
            // -1 defers the limit to PublicSettings; see GetMaxHistoryAllowed.
            this.maxHistoryRecords = -1;
            // GetRunDate returns a DateTime, and it is declared as a datetime field in
            // CreateMandatoryFields.
            this.titleFields = "GetRunDate";
            this.titleTemplate = "Executed on: $$GetRunDate$$";
            // Empty means every item links to the feed's header link.
            this.itemUrlTemplate = string.Empty;
        }

        private void CreateMandatoryFields()
        {
            Field field = new Field("GetJobName", "varchar");

            field.Label = "Job Name";
            field.SortableField = true;
            field.FilterField = false;

            this.fields.Add(field);

            field = new Field("GetRunDate", "datetime");

            field.Label = "Executed on";
            field.SortableField = false;
            field.FilterField = false;

            this.fields.Add(field);
        }

        /// <summary>
        /// A value of zero or less on this feed falls back to the global setting. If the result is
        /// still negative there is no limit. Example: feed -1 and setting 20 give 20; feed -1 and
        /// setting -1 give Int32.MaxValue; feed 5 gives 5.
        /// </summary>
        private int GetMaxHistoryAllowed()
        {
            int returnValue = (this.maxHistoryRecords <= 0) ?
                PublicSettings.Instance.MaxHistoryRecords : this.maxHistoryRecords;

            // A negative setting means no limit
            if (returnValue < 0)
            {
                returnValue = Int32.MaxValue;
            }

            return returnValue;
        }

        private string GetFeedItemUrl(SqlJob job, string sessionId)
        {
            // If the template is empty then link to the feed, else 
            // return a URL based on the template
            if (String.IsNullOrEmpty(this.itemUrlTemplate))
            {
                return this.headerLink;
            }

            // {0} takes the job id and {1} the session id, as given by the caller. Example: the
            // template "detail.aspx?job={0}&run={1}" becomes "detail.aspx?job=7&run=42".
            return String.Format(this.itemUrlTemplate, job.Id, sessionId);
        }
        #endregion

        //===================================================================
        // Internal and Protected methods
        #region Internal and Protected Methods

        /// <summary>
        /// Creates the fields to include in the feed.
        /// </summary>
        protected override void CreateFields()
        {
            this.fields = new FieldCollection();
            this.CreateMandatoryFields();
            this.CreateCustomFields(JobHistorySummaryFeed.GetFieldMappings());
        }

        /// <summary>
        /// Creates the content of a feed item.
        /// </summary>
        /// <param name="itemBuffer">A string buffer containing the item content
        /// being emitted.</param>
        /// <param name="fieldLabel">The label of the field to emit.</param>
        /// <param name="fieldValue">The value of the field.</param>
        /// <param name="fieldCount">A number indicating the current position of the field being emitted.
        /// This parameter can be used to build content based on field position and not only based on field order.</param>
        protected override void CreateFeedItemContent(StringBuilder itemBuffer,
            string fieldLabel, string fieldValue, int fieldCount)
        {
            itemBuffer.AppendFormat(JobHistorySummaryFeed.ITEM_FIELD_TEMPLATE, fieldLabel, fieldValue,
                (fieldCount % 2 == 0) ? JobHistorySummaryFeed.ITEM_ALTERNATE_STYLE_COLOR : string.Empty,
                (fieldCount % 2 == 0) ? JobHistorySummaryFeed.ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty);
        }

        /// <summary>
        /// Gets the item template.
        /// </summary>
        /// <returns>A string representing the item template</returns>
        protected override string GetFeedItemTemplate()
        {
            return JobHistorySummaryFeed.ITEM_TEMPLATE;
        }

        /// <summary>
        /// Writes the feed items.
        /// </summary>
        /// <param name="feedWriter">The <see cref="FeedWriter" /> object to write feed items to.</param>
        protected override void WriteItems(FeedWriter feedWriter)
        {
            FeedItem item;
            SqlHistorySession session;
            SqlHistory history;
            Type objType = typeof(JobHistorySummaryFeed);
            FeedNamespace nmspace = feedWriter.FieldNamespace;
            int maxHistory = this.GetMaxHistoryAllowed();
            string[] titleFieldCollection = Utils.ExtractCommaSeparatedValues(this.titleFields);

            // This branch decides between listing runs and the optional placeholder item for a job
            // with no history.
            if (job.HistorySessions.Count > 0)
            {
                // The limit counts sessions, not items. Each session can still produce several
                // items if it holds more than one record with step id 0.
                for (int i = 0; ((i < job.HistorySessions.Count) && (i < maxHistory)); i++)
                {
                    session = job.HistorySessions[i];

                    for (int j = 0; j < session.History.Count; j++)
                    {
                        history = session.History[j];

                        // Only report on parent history
                        if (history.StepId == 0)
                        {
                            item = new FeedItem();
                            item.Id = history.Id;
                            item.Link = new FeedLink(GetFeedItemUrl(job, history.Id));
                            // The run date is used as the item's updated date, so readers order
                            // the items by when the job ran.
                            item.UpdatedDate = history.RunDate;

                            this.WriteItem(item, objType, this, new object[] { history },
                                titleFieldCollection, nmspace, feedWriter);
                        }
                    }
                }
            }
            else if (PublicSettings.Instance.IncludeJobsWithoutHistory)
            {
                // Report the job without history

                item = new FeedItem();
                item.Id = job.Id;
                // "-1" is passed as the session id to mark "no session" when the item link is
                // built.
                item.Link = new FeedLink(GetFeedItemUrl(job, "-1"));
                item.UpdatedDate = job.DateModified;
                item.Title = new FeedTitle(job.Name, FeedTextElementContentEnum.Plain);
                item.Content = new FeedContent("There is no history for this job.");

                // Written directly, without WriteItem, so no fields or template are applied and
                // the title and content are set by hand.
                feedWriter.WriteFeedItem(item);
            }
        }
        #endregion

        //===================================================================
        // Private and/or Protected methods
        #region Private and/or Protected Methods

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
            if (history.RunDuration == TimeSpan.MinValue)
            {
                return "";
            }
            return Utils.ConvertToFeedFriendly(history.RunDuration);
        }

        private static string GetRunStatus(SqlHistory history)
        {
            switch (history.RunStatus)
            {
                case JobStatusEnum.Succeeded:
                    return String.Format("<span style='color: Green;'>{0}</span>",
                        EnumHelper.GetJobStatus(history.RunStatus));
                case JobStatusEnum.Failed:
                    return String.Format("<span style='color: Red; font-weight: bold;'>{0}</span>",
                        EnumHelper.GetJobStatus(history.RunStatus));
                case JobStatusEnum.Retry:
                    return String.Format("<span style='color: Orange;'>{0}</span>",
                        EnumHelper.GetJobStatus(history.RunStatus));
                default:
                    return EnumHelper.GetJobStatus(history.RunStatus);
            }
        }

        /// <summary>
        /// Gives the filter the plain status text, without the colour markup.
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

        internal static FieldMappingDictionary GetFieldMappings()
        {
            FieldMappingDictionary returnValue = new FieldMappingDictionary();
            Field currentField;

            currentField = new Field("GetDuration", "varchar");
            currentField.Label = "Duration";
            // Sortable even though the value is display text, and a missing duration comes out as
            // "".
            currentField.SortableField = true;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("Duration", currentField));

            currentField = new Field("GetRunStatus", "varchar");
            currentField.ControlFieldName = "GetRunStatusControlField";
            currentField.Label = "Status";
            currentField.SortableField = true;
            currentField.FilterField = true;
            currentField.Formatted = true;
            returnValue.Add(new FieldMapping("Status", currentField));

            currentField = new Field("GetRetriesAttempted", "int");
            currentField.Label = "Retries attempted";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("RetriesAttempted", currentField));

            currentField = new Field("GetEmailOperator", "varchar");
            currentField.Label = "Email sent to";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("EmailOperator", currentField));

            currentField = new Field("GetMessage", "varchar");
            currentField.Label = "Message";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("Message", currentField));

            return returnValue;
        }

        #endregion
    }
}
