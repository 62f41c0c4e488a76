/*
 * Builds a feed of one SQL job's execution history. The constructor picks a history session from
 * the job: the first one, or the one matching a session id. It then writes one feed item per job
 * step, with that step's history record as the item's data. Field names match the private static
 * getters below, which each take a SqlHistory, and WriteItems passes this type and the record to
 * WriteItem. Each item's content is an HTML table of label/value rows with alternating shading.
 * Steps with no record in the session become plain-text placeholder items, but only when
 * IncludeStepsWithoutHistory is set.
 */
using System;
using System.Text;

using mibeDex.RssReporter.Core.FeedData;
using mibeDex.Utils;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Represents a Job History Feed.
	/// </summary>
	public sealed class JobHistoryFeed : StructuredFeed
	{
		/// <summary>
		/// The {0} placeholder receives the rows appended by CreateFeedItemContent.
		/// </summary>
		private const string ITEM_TEMPLATE = "<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";
		/// <summary>
		/// Placeholders are {0} label, {1} value, {2} inline style fragment and {3} attribute
		/// fragment. The shading is given both as a style and as a bgcolor attribute, so a reader
		/// honouring either one shows the stripe.
		/// </summary>
		private const string ITEM_FIELD_TEMPLATE = "<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";
		private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";
		private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = "bgcolor='#F8F8FF'";
		/// <summary>
		/// Default definition: comma-separated keys that match the FieldMapping names built in
		/// GetFieldMappings.
		/// </summary>
		private const string DEFINITION_FIELDS = "Date, Duration, Status, RetriesAttempted, EmailOperator, Message";

		private SqlJob job;
		private int sessionId;
		private SqlHistorySession historySession;

		#region Constructors

		/// <summary>
		/// A session id of 0 makes Init take the first entry of job.HistorySessions.
		/// </summary>
		public JobHistoryFeed(SqlJob job) : this(job, 0, DEFINITION_FIELDS)
		{
		}

		public JobHistoryFeed(SqlJob job, int sessionId) : this(job, sessionId, DEFINITION_FIELDS)
		{
		}

		/// <summary>
		/// The null check must come before Init, because Init dereferences job and job.SqlServer.
		/// </summary>
		public JobHistoryFeed(SqlJob job, int sessionId, string definition)
			: base("JobHistory", definition)
		{
			if (job == null)
				throw new ArgumentNullException("job");

			this.job = job;
			this.sessionId = sessionId;

			this.Init();
		}

		private void Init()
		{
			this.historySession = null;
			// Zero takes element 0, or leaves the session null when the list is empty. Any other
			// id is looked up by its string form, and the result is cast to SqlHistorySession.
			if (sessionId == 0)
			{
				if (job.HistorySessions.Count > 0)
					this.historySession = job.HistorySessions[0];
			}
			else
			{
				this.historySession = (SqlHistorySession)job.HistorySessions.GetElementById(sessionId.ToString());
			}

			SqlHistory history = null;
			// The record with step id 0 supplies the run date shown in the title and description.
			// With no session, or no step-0 record, both texts are built without a date.
			if (historySession != null)
				history = historySession.History.GetHistoryByStepId(0);

			if (history != null)
			{
				this.title = string.Format("{0}: {1}, execution date: {2}", job.SqlServer.DisplayName, job.Name, Utils.ConvertToFeedFriendly(history.RunDate));
				this.description = string.Format("Execution history on {0} of the job {1}, on {2}", Utils.ConvertToFeedFriendly(history.RunDate), job.Name, job.SqlServer.DisplayName);
			}
			else
			{
				this.title = string.Format("{0}: {1}", job.SqlServer.DisplayName, job.Name);
				this.description = string.Format("The job {0} on SQL Server {1}", job.Name, job.SqlServer.DisplayName);
			}

			this.category = new FeedCategory("job history", "Job History");

			// The $$name$$ tokens use the same names as the two mandatory fields. WriteItems
			// splits this comma-separated list into an array.
			this.titleFields = "GetStepId, GetStepName";
			this.titleTemplate = "Step $$GetStepId$$: $$GetStepName$$";
		}
		#endregion

		/// <summary>
		/// These two fields go into the collection before the definition-driven custom fields. Both
		/// are sortable but not filterable.
		/// </summary>
		private void CreateMandatoryFields()
		{
			Field f = new Field("GetStepId", "int");
			f.Label = "Step ID";
			f.SortableField = true;
			f.FilterField = false;
			this.fields.Add(f);

			f = new Field("GetStepName", "varchar");
			f.Label = "Step Name";
			f.SortableField = true;
			f.FilterField = false;
			this.fields.Add(f);
		}

		/// <summary>
		/// Method that creates the fields collection.
		/// </summary>
		protected override void CreateFields()
		{
			this.fields = new FieldCollection();
			this.CreateMandatoryFields();
			this.CreateCustomFields(GetFieldMappings());
		}

		protected override void CreateFeedItemContent(StringBuilder itemBuffer, string fieldLabel, string fieldValue, int fieldCount)
		{
			// Rows are shaded by fieldCount parity: counts 0, 2 and 4 get the shading, while 1 and
			// 3 get empty fragments.
			itemBuffer.AppendFormat(ITEM_FIELD_TEMPLATE,
				fieldLabel, fieldValue, fieldCount % 2 == 0 ? ITEM_ALTERNATE_STYLE_COLOR : string.Empty,
				fieldCount % 2 == 0 ? ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty);
		}

		protected override string GetFeedItemTemplate()
		{
			return ITEM_TEMPLATE;
		}

		/// <summary>
		/// Write the items.
		/// </summary>
		protected override void WriteItems(FeedWriter feedWriter)
		{
			Type jobHistoryType = typeof(JobHistoryFeed);
			FeedNamespace ns = feedWriter.FieldNamespace;
            // The list is parsed once, before the loop, and the same array is reused for every
            // item.
            string[] titleFields = Utils.ExtractCommaSeparatedValues(this.titleFields);
            
			FeedItem item;
			SqlHistory history;
			foreach (SqlJobStep step in job.Steps)
			{
				// Step ids are strings and go through int.Parse, so a non-numeric id throws
				// FormatException. A null session makes every step look like it has no history.
				if (historySession == null)
					history = null;
				else
					history = historySession.History.GetHistoryByStepId(int.Parse(step.Id));

				if (history != null)
				{
					item = new FeedItem();

					// The item id comes from the history record, while a placeholder item uses the
					// step's StepUid.
					item.Id = history.Id;
					if (!string.IsNullOrEmpty(headerLink))
						item.Link = new FeedLink(headerLink);
					item.UpdatedDate = history.RunDate;
					// The history record is passed as a one-element argument array, matching the
					// single SqlHistory parameter of each getter.
					WriteItem(item, jobHistoryType, this, new object[] { history }, titleFields, ns, feedWriter);
				}
				else if (PublicSettings.Instance.IncludeStepsWithoutHistory)
				{
					item = new FeedItem();

					item.Id = step.StepUid;
					if (!string.IsNullOrEmpty(headerLink))
						item.Link = new FeedLink(headerLink);
					// The placeholder has no run date, so its timestamp is the generation time and
					// changes every time the feed is written.
					item.UpdatedDate = DateTime.Now;
					// This title copies the "Step n: name" form of titleTemplate, but takes its
					// values from the step itself. The item is written straight to feedWriter
					// instead of going through WriteItem.
					item.Title = new FeedTitle(string.Format("Step {0}: {1}", step.Id, step.Name), FeedTextElementContentEnum.Text);
					item.Content = new FeedContent("There is no history for this step.", FeedTextElementContentEnum.Text);
					feedWriter.WriteFeedItem(item);
				}
            }
		}

		#region Static methods

        private static int GetStepId(SqlHistory history)
        {
			return history.StepId;
		}

        private static string GetStepName(SqlHistory history)
        {
			// A record may have no linked step, in which case the name column is left empty.
			if (history.Step == null)
				return string.Empty;
			return history.Step.Name;
		}

        private static DateTime GetRunDate(SqlHistory history)
        {
			return history.RunDate;
		}

        private static string GetRunDuration(SqlHistory history)
        {
			// TimeSpan.MinValue means no duration was recorded and is shown as an empty string.
			if (history.RunDuration == TimeSpan.MinValue)
				return "";
			return Utils.ConvertToFeedFriendly(history.RunDuration);
		}

        private static string GetStatus(SqlHistory history)
        {
			// Succeeded is shown green, Failed red and bold, and Retry orange; every other status
			// is plain text. Because the output is HTML, the Status field is marked Formatted.
			switch (history.RunStatus)
			{
                case JobStatusEnum.Succeeded:
				return string.Format("<span style='color: Green;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));
                case JobStatusEnum.Failed:
				return string.Format("<span style='color: Red; font-weight: bold;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));
                case JobStatusEnum.Retry:
				return string.Format("<span style='color: Orange;'>{0}</span>", EnumHelper.GetJobStatus(history.RunStatus));
				default:
				return EnumHelper.GetJobStatus(history.RunStatus);
			}
		}

        /// <summary>
        /// Returns the same status text without markup. It is set as the Status field's
        /// ControlFieldName, so it supplies a plain value alongside the HTML one.
        /// </summary>
        private static string GetStatusControlField(SqlHistory history)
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

        /// <summary>
        /// Returns the job step message formatted for display.
        /// </summary>
        private static string GetMessage(SqlHistory history)
        {
            string message = history.Message;

            // Null or empty messages are returned unchanged, so a null message stays null.
            if (string.IsNullOrEmpty(message))
            {
                return message;
            }

            return Utils.FormatJobHistoryMessage(message);
        }

		/// <summary>
		/// Method that returns a collection of field mappings.
		/// </summary>
		internal static FieldMappingDictionary GetFieldMappings()
		{
			// A new dictionary is built on each call. Each key is a name that may appear in the
			// definition string, and each value is the field describing its getter.
			FieldMappingDictionary fieldMappings = new FieldMappingDictionary();

			Field field = new Field("GetRunDate", "datetime");
			field.Label = "Executed on";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("Date", field));

			field = new Field("GetRunDuration", "varchar");
			field.Label = "Duration";
			field.SortableField = true;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("Duration", field));

			field = new Field("GetStatus", "varchar");
			// The field displays the HTML from GetStatus, while GetStatusControlField supplies the
			// same status as plain text.
			field.ControlFieldName = "GetStatusControlField";
			field.Label = "Status";
			field.SortableField = true;
			field.FilterField = true;
			field.Formatted = true;
			fieldMappings.Add(new FieldMapping("Status", field));

			field = new Field("GetRetriesAttempted", "int");
			field.Label = "Retries attempted";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("RetriesAttempted", field));

			field = new Field("GetEmailOperator", "varchar");
			field.Label = "Email sent to";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("EmailOperator", field));

			field = new Field("GetMessage", "varchar");
			field.Label = "Message";
			field.SortableField = false;
			field.FilterField = false;
			field.Formatted = true;
			fieldMappings.Add(new FieldMapping("Message", field));

			return fieldMappings;
		}

		#endregion

	}

    /// <summary>
    /// Gives the base class the executing assembly, which is the one containing this type.
    /// </summary>
    public class AssemblyInfo : AssemblyInfoBase
    {
        public AssemblyInfo() : base(System.Reflection.Assembly.GetExecutingAssembly()) { }
    }
}
