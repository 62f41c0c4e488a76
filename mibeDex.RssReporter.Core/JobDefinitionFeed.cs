/*
 * Builds a feed that describes one SQL job, with one feed item per job step. The constructor
 * checks the job, and Init sets the title, description, category and per-item title template from
 * it. CreateFields always adds the step id and step name fields, then hands the full map from
 * GetFieldMappings to the base class; the list of names passed to the constructor is kept by the
 * base. In every Field here, the first argument is the name of a private static getter in this
 * class that takes a SqlJobStep. WriteItems passes that class type and each step to WriteItem,
 * which turns a step into item content.
 */
using System;
using System.Text;
using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Represents a structured feed that contains the definition of a job.
    /// </summary>
    public sealed class JobDefinitionFeed : StructuredFeed
    {
        #region Constants

        /// <summary>
        /// The {0} slot takes the item's table body. The rows that CreateFeedItemContent appends
        /// are tr elements, so they fit inside this table element.
        /// </summary>
        private const string ITEM_TEMPLATE =
            @"<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";

        /// <summary>
        /// {0} is the field label and {1} its value. {2} is an inline style fragment added to the
        /// end of each cell's style, and {3} is a bare attribute. Both cells get the same {2} and
        /// {3}, so a row is shaded or plain as a whole.
        /// </summary>
        private const string ITEM_FIELD_TEMPLATE =
            @"<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";

        /// <summary>
        /// The shading colour is given both as a CSS declaration and as a bgcolor attribute. Both
        /// are filled in, so a reader that ignores one form still shows the stripe.
        /// </summary>
        private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";

        private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = @"bgcolor='#F8F8FF'";

        /// <summary>
        /// The one-argument constructor uses this list as its default. Every name in it is a key in
        /// GetFieldMappings, so all eighteen mapped fields are included unless the caller passes a
        /// shorter list.
        /// </summary>
        private const string DEFINITION_FIELDS =
            "CommandType, Command, OnSuccessAction, OnSuccessStep, OnFailureAction, OnFailureStep, " +
            "Database, RunAs, RetriesAttempted, RetriesInterval, OutputFile, LastRunDate, LastRunStatus, LastRunDuration, " +
            "RunCount, MinDuration, MaxDuration, AvgDuration";
        #endregion

        //===================================================================
        // Class data
        //===================================================================

        //===================================================================
        // Instance data
        #region Instance Variables

        private SqlJob job;

        #endregion

        //===================================================================
        // Class constructors
        //===================================================================

        //===================================================================
        // Instance constructors
        #region Constructors

        /// <summary>
        /// Creates and initializes an instance of the JobDefinitionFeed class.
        /// </summary>
        /// <param name="job">
        /// The <see cref="SqlJob" /> object that represents the job whose
        /// definition should be reported.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// job is null.
        /// </exception>
        public JobDefinitionFeed(SqlJob job)
            : this(job, JobDefinitionFeed.DEFINITION_FIELDS)
        {
        }

        /// <summary>
        /// Creates and initializes an instance of the JobDefinitionFeed class.
        /// </summary>
        /// <param name="job">
        /// The <see cref="SqlJob" /> object that represents the job whose
        /// definition should be reported.
        /// </param>
        /// <param name="definition">A comma separated list of fields to be
        /// included in the feed.</param>
        /// <exception cref="ArgumentNullException">
        /// job is null.
        /// </exception>
        public JobDefinitionFeed(SqlJob job, string definition)
            : base("JObDefinition", definition)
        {
            // The base constructor has already run when this check is reached. The check must come
            // before Init, which dereferences job.SqlServer and job.Name.
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            // The job must be stored before Init runs, because Init reads it through this.job.
            this.job = job;
            this.name = job.Name;
            this.Init();
        }
        #endregion

        //===================================================================
        // Class destructors
        //===================================================================

        //===================================================================
        // Private methods
        #region Private Methods

        private void Init()
        {
            // For a server whose display name is SRV01 and a job named Backup, the title becomes
            // "SRV01: Backup".
            this.title = String.Format("{0}: {1}",
                this.job.SqlServer.DisplayName, this.job.Name);
            this.description = String.Format("Contains the definition of the job {0} on the SQL Server {1}",
                this.job.Name, this.job.SqlServer.DisplayName);
            this.category = new FeedCategory("jobs", "Jobs");
            // Both title fields are the mandatory fields added by CreateMandatoryFields, so the
            // title tokens always have a matching field whatever definition list is given.
            this.titleFields = "GetStepId, GetStepName";
            // Each $$Name$$ token holds the value of the getter with that name. For step 3 named
            // Load, the title reads "Step 3: Load".
            this.titleTemplate = "Step $$GetStepId$$: $$GetStepName$$";
        }

        /// <summary>
        /// Adds the two fields that appear whatever the definition list says. Both can be sorted
        /// but not filtered. This method needs this.fields to be set already, so it works only when
        /// called after CreateFields has created the collection.
        /// </summary>
        private void CreateMandatoryFields()
        {
            Field field = new Field("GetStepId", "varchar");

            field.Label = "Step id";
            field.SortableField = true;
            field.FilterField = false;

            this.fields.Add(field);

            field = new Field("GetStepName", "varchar");

            field.Label = "Step name";
            field.SortableField = true;
            field.FilterField = false;

            this.fields.Add(field);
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
            // A new collection replaces any earlier one, so calling this again does not duplicate
            // fields. The mandatory fields are added first and so come before the custom ones.
            this.fields = new FieldCollection();
            this.CreateMandatoryFields();
            // The complete mapping dictionary is built fresh for each call and passed to
            // CreateCustomFields.
            this.CreateCustomFields(JobDefinitionFeed.GetFieldMappings());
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
            // The row is shaded when fieldCount is even. Positions 0, 2 and 4 get the colour,
            // while 1 and 3 get empty strings that drop out of the template, which gives striped
            // rows.
            itemBuffer.AppendFormat(JobDefinitionFeed.ITEM_FIELD_TEMPLATE, fieldLabel, fieldValue,
                (fieldCount % 2 == 0) ? JobDefinitionFeed.ITEM_ALTERNATE_STYLE_COLOR : string.Empty,
                (fieldCount % 2 == 0) ? JobDefinitionFeed.ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty);
        }

        /// <summary>
        /// Gets the item template.
        /// </summary>
        /// <returns>A string representing the item template</returns>
        protected override string GetFeedItemTemplate()
        {
            // The base class gets the outer table markup through this override.
            // CreateFeedItemContent supplies the rows that go inside it.
            return JobDefinitionFeed.ITEM_TEMPLATE;
        }

        /// <summary>
        /// Writes the feed items.
        /// </summary>
        /// <param name="feedWriter">The <see cref="FeedWriter" /> object to write feed items to.</param>
        protected override void WriteItems(FeedWriter feedWriter)
        {
            FeedItem item;
            // The getters named by the fields are private static members of this type. The type is
            // passed along with this instance to WriteItem.
            Type objType = typeof(JobDefinitionFeed);
            FeedNamespace nmspace = feedWriter.FieldNamespace;
            // The title field names are split into an array once, before the loop, rather than
            // once per step.
            string[] titleFieldCollection = Utils.ExtractCommaSeparatedValues(this.titleFields);

            // One item is written for each step, in the order of job.Steps. A job with no steps
            // produces no items.
            foreach (SqlJobStep step in job.Steps)
            {
                item = new FeedItem();
                // StepUid starts as String.Empty in SqlJobStep, so a step whose UID was never set
                // gets an empty item id.
                item.Id = step.StepUid;
                // Items link to the feed header only when a header link exists. Otherwise the item
                // has no link.
                if (!String.IsNullOrEmpty(this.headerLink))
                {
                    item.Link = new FeedLink(this.headerLink);
                }
                // The updated date is the time the feed is generated, not the step's last run.
                // Because of this, every item shows as new on each generation.
                item.UpdatedDate = DateTime.Now;
                // The step is wrapped in a one-element array, which matches the single SqlJobStep
                // parameter of every getter in this class.
                this.WriteItem(item, objType, this, new object[] { step },
                    titleFieldCollection, nmspace, feedWriter);
            }
        }
        #endregion

        //===================================================================
        // Private and/or Protected methods
        #region Private and/or Protected Methods

        private static string GetStepId(SqlJobStep step)
        {
            // Id is the step number converted to a string in the SqlJobStep constructor, so the
            // value comes back as text such as "3".
            return step.Id;
        }

        private static string GetStepName(SqlJobStep step)
        {
            return step.Name;
        }

        private static string GetSubSystem(SqlJobStep step)
        {
            return step.SubSystem;
        }

        private static string GetCommand(SqlJobStep step)
        {
            return step.Command;
        }

        private static string GetOnSuccessAction(SqlJobStep step)
        {
            return EnumHelper.GetJobStepCompletionAction(step.OnSuccessAction);
        }

        /// <summary>
        /// This has three outcomes. If the target step object is resolved, for example step 4 named
        /// Cleanup, the result is "4: Cleanup". If only a non-zero id is known, the result is "4".
        /// If the id is 0, the result is empty.
        /// </summary>
        private static string GetOnSuccessStep(SqlJobStep step)
        {
            if (step.OnSuccessStep == null)
            {
                if (step.OnSuccessStepId == 0)
                {
                    return String.Empty;
                }
                else
                {
                    return step.OnSuccessStepId.ToString();
                }
            }
            else
            {
                return String.Format("{0}: {1}", step.OnSuccessStep.Id, step.OnSuccessStep.Name);
            }
        }

        private static string GetOnFailureAction(SqlJobStep step)
        {
            return EnumHelper.GetJobStepCompletionAction(step.OnFailureAction);
        }

        /// <summary>
        /// This follows the same three cases as GetOnSuccessStep, using the failure target step and
        /// its id.
        /// </summary>
        private static string GetOnFailureStep(SqlJobStep step)
        {
            if (step.OnFailureStep == null)
            {
                if (step.OnFailureStepId == 0)
                {
                    return String.Empty;
                }
                else
                {
                    return step.OnFailureStepId.ToString();
                }
            }
            else
            {
                return String.Format("{0}: {1}", step.OnFailureStep.Id, step.OnFailureStep.Name);
            }
        }

        private static string GetDatabase(SqlJobStep step)
        {
            return step.Database;
        }

        private static string GetDatabaseUser(SqlJobStep step)
        {
            return step.DatabaseUser;
        }

        private static int GetRetryAttempts(SqlJobStep step)
        {
            return step.RetryAttempts;
        }

        private static int GetRetryMinutes(SqlJobStep step)
        {
            return step.RetryMinutes;
        }

        private static string GetOutputFilename(SqlJobStep step)
        {
            return step.OutputFilename;
        }

        /// <summary>
        /// DateTime.MinValue stands for no recorded run and is shown as "N/A". SqlJobStep starts
        /// this value at DateTime.Now, so "N/A" appears only when a loader stores MinValue
        /// explicitly.
        /// </summary>
        private static string GetLastRunDate(SqlJobStep step)
        {
            if (step.LastRunDate == DateTime.MinValue)
            {
                return "N/A";
            }
            return Utils.ConvertToFeedFriendly(step.LastRunDate);
        }

        /// <summary>
        /// The "N/A" test uses the run date, not the status. A step with no recorded run date
        /// therefore shows "N/A" whatever its status is.
        /// </summary>
        private static string GetLastRunStatus(SqlJobStep step)
        {
            if (step.LastRunDate == DateTime.MinValue)
            {
                return "N/A";
            }

            // Succeeded, Failed and Retry are wrapped in coloured spans. Any other status is
            // returned as plain text from EnumHelper.
            switch (step.LastRunStatus)
            {
                case JobStatusEnum.Succeeded:
                    return String.Format("<span style='color: Green;'>{0}</span>",
                        EnumHelper.GetJobStatus(step.LastRunStatus));
                case JobStatusEnum.Failed:
                    return String.Format("<span style='color: Red; font-weight: bold;'>{0}</span>",
                        EnumHelper.GetJobStatus(step.LastRunStatus));
                case JobStatusEnum.Retry:
                    return String.Format("<span style='color: Orange;'>{0}</span>",
                        EnumHelper.GetJobStatus(step.LastRunStatus));
                default:
                    return EnumHelper.GetJobStatus(step.LastRunStatus);
            }
        }

        /// <summary>
        /// This returns the same status text as GetLastRunStatus but without the HTML span.
        /// GetFieldMappings names it as the control field of the LastRunStatus field.
        /// </summary>
        private static string GetLastRunStatusControlField(SqlJobStep step)
        {
            return EnumHelper.GetJobStatus(step.LastRunStatus);
        }

        /// <summary>
        /// TimeSpan.MinValue means no duration was recorded, and it is shown as "N/A". The min, max
        /// and average getters below return an empty string for the same value instead.
        /// </summary>
        private static string GetLastRunDuration(SqlJobStep step)
        {
            if (step.LastRunDuration == TimeSpan.MinValue)
            {
                return "N/A";
            }
            return Utils.ConvertToFeedFriendly(step.LastRunDuration);
        }

        private static int GetTotalRunCount(SqlJobStep step)
        {
            return step.TotalRunCount;
        }

        /// <summary>
        /// SqlJobStep starts this value at TimeSpan.MinValue, so a step that never received
        /// statistics shows an empty cell.
        /// </summary>
        private static string GetMinRunDuration(SqlJobStep step)
        {
            if (step.MinRunDuration == TimeSpan.MinValue)
            {
                return "";
            }
            return Utils.ConvertToFeedFriendly(step.MinRunDuration);
        }

        private static string GetMaxRunDuration(SqlJobStep step)
        {
            if (step.MaxRunDuration == TimeSpan.MinValue)
            {
                return "";
            }
            return Utils.ConvertToFeedFriendly(step.MaxRunDuration);
        }

        private static string GetAvgRunDuration(SqlJobStep step)
        {
            if (step.AvgRunDuration == TimeSpan.MinValue)
            {
                return "";
            }
            return Utils.ConvertToFeedFriendly(step.AvgRunDuration);
        }

        /// <summary>
        /// This builds a new dictionary on every call. Each mapping joins a name usable in the
        /// definition list to a Field whose first argument is a getter in this class and whose
        /// second is a type label such as varchar or int. It is internal and static, so it can be
        /// called without a feed instance.
        /// </summary>
        internal static FieldMappingDictionary GetFieldMappings()
        {
            FieldMappingDictionary returnValue = new FieldMappingDictionary();
            Field currentField;

            // The key CommandType does not match the getter name GetSubSystem. The definition list
            // uses the key, and the Field names the getter.
            currentField = new Field("GetSubSystem", "varchar");
            currentField.Label = "Command type";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("CommandType", currentField));

            currentField = new Field("GetCommand", "varchar");
            currentField.Label = "Command";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("Command", currentField));

            currentField = new Field("GetOnSuccessAction", "varchar");
            currentField.Label = "On success";
            currentField.SortableField = false;
            currentField.FilterField = false;
            currentField.Formatted = true;
            returnValue.Add(new FieldMapping("OnSuccessAction", currentField));

            currentField = new Field("GetOnSuccessStep", "varchar");
            currentField.Label = "On success go to the step";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("OnSuccessStep", currentField));

            currentField = new Field("GetOnFailureAction", "varchar");
            currentField.Label = "On failure";
            currentField.SortableField = false;
            currentField.FilterField = false;
            currentField.Formatted = true;
            returnValue.Add(new FieldMapping("OnFailureAction", currentField));

            currentField = new Field("GetOnFailureStep", "varchar");
            currentField.Label = "On failure go to the step";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("OnFailureStep", currentField));

            currentField = new Field("GetDatabase", "varchar");
            currentField.Label = "Database";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("Database", currentField));

            // The key RunAs maps to GetDatabaseUser.
            currentField = new Field("GetDatabaseUser", "varchar");
            currentField.Label = "Run as";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("RunAs", currentField));

            // The key RetriesAttempted reads the step's configured retry count, RetryAttempts, not
            // a count of retries that actually happened.
            currentField = new Field("GetRetryAttempts", "int");
            currentField.Label = "Retries attempts";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("RetriesAttempted", currentField));

            currentField = new Field("GetRetryMinutes", "int");
            currentField.Label = "Retry interval (minutes)";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("RetriesInterval", currentField));

            currentField = new Field("GetOutputFilename", "varchar");
            currentField.Label = "Output file";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("OutputFile", currentField));

            currentField = new Field("GetLastRunDate", "varchar");
            currentField.Label = "Last executed on";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("LastRunDate", currentField));

            // This is the only mapped field that is both sortable and filterable, and the only one
            // with a control field. Its displayed value carries HTML, while the control field
            // gives the plain status text.
            currentField = new Field("GetLastRunStatus", "varchar");
            currentField.ControlFieldName = "GetLastRunStatusControlField";
            currentField.Label = "Status of the last run";
            currentField.SortableField = true;
            currentField.FilterField = true;
            currentField.Formatted = true;
            returnValue.Add(new FieldMapping("LastRunStatus", currentField));

            currentField = new Field("GetLastRunDuration", "varchar");
            currentField.Label = "Duration of the last run";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("LastRunDuration", currentField));

            // The key RunCount reads TotalRunCount and is declared as int, like the two retry
            // fields.
            currentField = new Field("GetTotalRunCount", "int");
            currentField.Label = "Number of times executed";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("RunCount", currentField));

            currentField = new Field("GetMinRunDuration", "varchar");
            currentField.Label = "Min. duration";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("MinDuration", currentField));

            currentField = new Field("GetMaxRunDuration", "varchar");
            currentField.Label = "Max. duration";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("MaxDuration", currentField));

            currentField = new Field("GetAvgRunDuration", "varchar");
            currentField.Label = "Avg. duration";
            currentField.SortableField = false;
            currentField.FilterField = false;
            returnValue.Add(new FieldMapping("AvgDuration", currentField));

            return returnValue;
        }

        #endregion
    }
}
