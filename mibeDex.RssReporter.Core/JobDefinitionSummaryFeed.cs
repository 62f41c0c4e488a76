using System;
using System.Text;

using c = mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// This summary is for SQL Server jobs only
	/// </summary>
	public sealed class JobDefinitionSummaryFeed: StructuredFeed
	{
		/// <summary>
		/// Each field row is appended inside this table; the fixed layout keeps the 240px label
		/// column from being widened by long values.
		/// </summary>
		private const string ITEM_TEMPLATE = "<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";
		/// <summary>
		/// Placeholders are {0} label, {1} value, {2} extra inline style and {3} extra attribute;
		/// both colour slots are filled together so clients that ignore either one still shade the
		/// row.
		/// </summary>
		private const string ITEM_FIELD_TEMPLATE = "<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";
		private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";
		private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = "bgcolor='#F8F8FF'";
		/// <summary>
		/// Default field list and order for the public constructor; every name here must match a
		/// PublicName added in CreateFieldMappings.
		/// </summary>
		private const string DEFINITION_FIELDS = "Owner, Description, Enabled, OriginatingServer, Category, EmailEvent, EmailOperator, PageEvent, PageOperator, NetSendEvent, NetSendOperator, ApplicationEvent, AutomaticallyDelete, StartingStep, DateCreated, DateModified";

		private SqlServer	server;
		private int			maxJobs;
		private string		itemUrlTemplate;

		private void Init()
		{
			this.title		= string.Format("{0}: SQL Server Jobs", server.DisplayName);
			this.description= string.Format("Contains the definition of all jobs on the SQL Server {0}", server.DisplayName);
			this.category	= new c.FeedCategory("jobs", "Jobs");
			// Zero or below means no feed-specific limit, so GetMaxJobAllowed falls back to the
			// public setting.
			maxJobs			= -1;
            // Default template for the feed items, only the
            // name of the job is appended at the end.
			titleFields		= "GetJobName";

			// Both templates start empty; an empty item URL template makes every item link to the
			// header link.
			titleTemplate = string.Empty;
			itemUrlTemplate = string.Empty;
		}

		private void CreateMandatoryFields()
		{
			Field mandatoryField;

			// The job name field is always present whatever the definition string lists, and it is
			// the default title field set in Init.
			mandatoryField = new Field("GetJobName", "varchar");
            mandatoryField.Label = "Job name";
            mandatoryField.SortableField = true;
            mandatoryField.FilterField = false;
			fields.Add(mandatoryField);
		}

		// Add job specific fields
		protected override void CreateFields()
		{
			fields = new FieldCollection();
			// The mandatory field is added before the custom ones, so it always comes first in the
			// collection.
			CreateMandatoryFields();
			CreateCustomFields(CreateFieldMappings());
		}

		// Create the content row for a field
		protected override void CreateFeedItemContent(StringBuilder itemBuffer, string fieldLabel, string fieldValue, int fieldCount)
		{
			// Add a row for the added field
			itemBuffer.AppendFormat(ITEM_FIELD_TEMPLATE,
									fieldLabel,																// Label
									fieldValue,																// Value
									(fieldCount % 2 == 0 ? ITEM_ALTERNATE_STYLE_COLOR : string.Empty),		// Value style
									(fieldCount % 2 == 0 ? ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty)	// Value attribute
								   );
		}

		// Get overall job item wrapper
		protected override string GetFeedItemTemplate()
		{
			return ITEM_TEMPLATE;
		}

		private int GetMaxJobAllowed()
		{
			// A positive MaxJobs on this feed wins; otherwise the public setting is used, e.g.
			// MaxJobs 0 with setting 25 gives 25.
			int result		= maxJobs <= 0 ? PublicSettings.Instance.MaxJobs : maxJobs;		// Maximum amount of jobs to report
			// A negative result means unlimited, so it becomes int.MaxValue and the loop bound is
			// set only by the job count.
			if (result < 0) 
			{
				result = int.MaxValue;	// Make sure no job is filtered out
			}

			return result;
		}

		private string GetFeedItemUrl(SqlJob job)
		{
			if (string.IsNullOrEmpty(itemUrlTemplate))
				return headerLink;

			// The template gets the job Id as {0}; a template with any other placeholder index
			// throws FormatException here.
			return string.Format(itemUrlTemplate, job.Id);
		}

		// Add the job definitions to the feed
		protected override void WriteItems(FeedWriter feedWriter)
		{
			c.FeedItem	feedItem;
			FeedNamespace	namespace_;
			SqlJob job;

			// Get the feed type so we can check for the writing function
			Type feedType			= typeof(JobDefinitionSummaryFeed);
			namespace_ = feedWriter.FieldNamespace;
			// Get names of the fields that are part of the feed item title
			string[] titleFieldsArr	= Utils.ExtractCommaSeparatedValues(this.titleFields);

			// Iterate over all the SQL Server jobs
			int maxJobs				= GetMaxJobAllowed();
			// Jobs are taken in collection order and cut off after maxJobs, e.g. 40 jobs with a
			// limit of 25 report only the first 25.
			for (int i = 0; i < server.SqlJobs.Count && i < maxJobs; i++)
			{
				job		= server.SqlJobs[i];
				feedItem = new mibeDex.RssReporter.Core.FeedData.FeedItem();
				feedItem.Id				= job.Id;
				feedItem.Link			= new mibeDex.RssReporter.Core.FeedData.FeedLink(GetFeedItemUrl(job)); // Link to the job item files
				// The item date is the last modification, so an edited job shows as updated in
				// readers.
				feedItem.UpdatedDate	= job.DateModified;
				// Write the field items
				WriteItem(feedItem, feedType, this, new object[]{ job }, titleFieldsArr, namespace_, feedWriter);
			}
		}

		/// <summary>
		/// Get the job name
		/// </summary>
		private static string GetJobName(SqlJob job)
		{
			return job.Name;
		}
		/// <summary>
		/// Get the job owner
		/// </summary>
		private static string GetJobOwner(SqlJob job)
		{
			return job.Owner;
		}
		/// <summary>
		/// Get the job description
		/// </summary>
		private static string GetJobDescription(SqlJob job)
		{
			return job.Description;
		}
		/// <summary>
		/// Get the enable/disabled state of the job
		/// </summary>
		private static string GetEnableIndicator(SqlJob job)
		{
			string state;
			// Rendered as "Yes"/"No" text rather than a bool so the field stays a varchar like the
			// others.
			if (!job.IsEnabled)
				state			= "No";
			else
				state			= "Yes";
			return state;
		}
		/// <summary>
		/// Get the originating server
		/// </summary>
		private static string GetOriginatingServer(SqlJob job)
		{
			return job.OriginatingServer;
		}
		/// <summary>
		/// Get the category
		/// </summary>
		private static string GetCategory(SqlJob job)
		{
			return job.Category;
		}
		/// <summary>
		/// Get the email notification level
		/// </summary>
		private static string GetEmailNotificationLevel(SqlJob job)
		{
			return EnumHelper.GetJobAction(job.EmailNotificationLevel);
		}
		/// <summary>
		/// Get the email operator
		/// </summary>
		private static string GetEmailOperator(SqlJob job)
		{
			return job.EmailOperator;
		}
		/// <summary>
		/// Get the page notification level
		/// </summary>
		private static string GetPageNotificationLevel(SqlJob job)
		{
			return EnumHelper.GetJobAction(job.PageNotificationLevel);
		}
		/// <summary>
		/// Get the page operator
		/// </summary>
		private static string GetPageOperator(SqlJob job)
		{
			return job.PageOperator;
		}
		/// <summary>
		/// Get the net send notification level
		/// </summary>
		private static string GetNetSendNotificationLevel(SqlJob job)
		{
			return EnumHelper.GetJobAction(job.NetSendNotificationLevel);
		}
		/// <summary>
		/// Get the net send operator
		/// </summary>
		private static string GetNetSendOperator(SqlJob job)
		{
			return job.NetSendOperator;
		}
		/// <summary>
		/// Get the event log notification level
		/// </summary>
		private static string GetEventLogNotificationLevel(SqlJob job)
		{
			return EnumHelper.GetJobAction(job.EventLogNotificationLevel);
		}
		/// <summary>
		/// Get the job delete level
		/// </summary>
		private static string GetDeleteLevel(SqlJob job)
		{
			return EnumHelper.GetJobAction(job.DeleteLevel);
		}
		/// <summary>
		/// Get the starting step reference
		/// </summary>
		private static string GetStartingStep(SqlJob job)
		{
			// With no loaded step object only the numeric id is shown; otherwise "id: name".
			if (job.StartingStep == null)
				return job.StartingStepId.ToString();
			return string.Format("{0}: {1}", job.StartingStep.Id, job.StartingStep.Name);
		}
		/// <summary>
		/// Get the date the job created
		/// </summary>
		private static DateTime GetDateCreated(SqlJob job)
		{
			return job.DateCreated;
		}
		/// <summary>
		/// Get the date the job modified
		/// </summary>
		private static DateTime GetDateModified(SqlJob job)
		{
			return job.DateModified;
		}

		// Create the field mappings class
		internal static FieldMappingDictionary CreateFieldMappings()
		{
			// The first argument of each FieldMapping is the name accepted in the definition
			// string; the Field name is the getter method called for each job.
			FieldMappingDictionary result	= new FieldMappingDictionary();
			Field field;

			field = new Field("GetJobOwner", "varchar");
            field.Label = "Job owner";
            field.SortableField = true;
            field.FilterField = true;
			result.Add(new FieldMapping("Owner", field));

            field = new Field("GetJobDescription", "varchar");
            field.Label = "Description";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("Description", field));

			field = new Field("GetEnableIndicator", "varchar");
            field.Label = "Enabled";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("Enabled", field));

			field = new Field("GetOriginatingServer", "varchar");
            field.Label = "Originating server";
            field.SortableField = true;
            field.FilterField = true;
			result.Add(new FieldMapping("OriginatingServer", field));

			field = new Field("GetCategory", "varchar");
            field.Label = "Category";
            field.SortableField = true;
            field.FilterField = true;
			result.Add(new FieldMapping("Category", field));

			// Notification level fields are marked Formatted and are shown through the EnumHelper
			// text.
			field = new Field("GetEmailNotificationLevel", "varchar");
            field.Label = "Send email notification";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;
			result.Add(new FieldMapping("EmailEvent", field));

			field = new Field("GetEmailOperator", "varchar");
            field.Label = "Send email notification to";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("EmailOperator", field));

			field = new Field("GetPageNotificationLevel", "varchar");
            field.Label = "Send page notification";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;
			result.Add(new FieldMapping("PageEvent", field));

			field = new Field("GetPageOperator", "varchar");
            field.Label = "Page notification to";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("PageOperator", field));

			field = new Field("GetNetSendNotificationLevel", "varchar");
            field.Label = "Net send notification";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;
			result.Add(new FieldMapping("NetSendEvent", field));

			field = new Field("GetNetSendOperator", "varchar");
            field.Label = "Net send notification to";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("NetSendOperator", field));

			field = new Field("GetEventLogNotificationLevel", "varchar");
            field.Label = "Write to the Application event log";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;
			result.Add(new FieldMapping("ApplicationEvent", field));

			field = new Field("GetDeleteLevel", "varchar");
            field.Label = "Automatically delete the job";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;
			result.Add(new FieldMapping("AutomaticallyDelete", field));

			field = new Field("GetStartingStep", "varchar");
            field.Label = "Starting step";
            field.SortableField = false;
            field.FilterField = false;
			result.Add(new FieldMapping("StartingStep", field));

			// Date fields are typed datetime so they sort as dates rather than text.
			field = new Field("GetDateCreated", "datetime");
            field.Label = "Date created";
            field.SortableField = true;
            field.FilterField = false;
			result.Add(new FieldMapping("DateCreated", field));

			field = new Field("GetDateModified", "datetime");
            field.Label = "Date modified";
            field.SortableField = true;
            field.FilterField = false;
			result.Add(new FieldMapping("DateModified", field));

			return result;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="server">The server the job definition summary is created from.</param>
		public JobDefinitionSummaryFeed(SqlServer server): this(server, DEFINITION_FIELDS)
		{
		}
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="server">The server the job definition summary is created from.</param>
        /// <param name="definition">The list of the fields that will be available and thier order of shown</param>
		public JobDefinitionSummaryFeed(SqlServer server, string definition): base("JobDefinitionSummary", definition)
		{
			// Checked before Init, which reads server.DisplayName for the title and description.
			if (server == null)
				throw new ArgumentNullException("server");

			this.server = server;
			Init();
		}

        /// <summary>
        /// Get or set the maximum amount of SQL Server jobs to be reported per
        /// XML feed.
        /// </summary>
        public int MaxJobs
        {
            get { return maxJobs; }
            set { maxJobs = value; }
        }

        /// <summary>
        /// Get or set the link URL template. Use {0} to create
        /// a link specific to the current job item. If the template
        /// is empty the header link is used.
        /// </summary>
        public string ItemUrlTemplate
        {
            get { return itemUrlTemplate; }
            set { itemUrlTemplate = value; }
        }
	}
}
