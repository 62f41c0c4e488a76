using System;
using System.Text;

namespace mibeDex.RssReporter.Core
{
	/// <summary>Represents a feed with databases size and allocated space summary</summary>
	public sealed class DatabaseSizeSummaryFeed : StructuredFeed
	{
		#region Constants

		/// <summary>
		/// Each field becomes one table row; fixed layout keeps the label column at 240px so long
		/// values wrap instead of widening the table.
		/// </summary>
		private const string ITEM_TEMPLATE = "<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";
		/// <summary>
		/// Placeholders: {0} label, {1} value, {2} inline style, {3} bgcolor attribute; both style
		/// forms are given so the shading shows whether a reader honours CSS or only attributes.
		/// </summary>
		private const string ITEM_FIELD_TEMPLATE = "<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";
		private const string ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";
		private const string ITEM_ALTERNATE_ATTRIBUTE_COLOR = "bgcolor='#F8F8FF'";

		/// <summary>
		/// Placeholders come in pairs of share and colour: {0}/{1} data, {2}/{3} indexes, {4}/{5}
		/// unused, {6}/{7} unallocated; the same colours are reused in the legend rows below the
		/// bar.
		/// </summary>
		private const string DATABASE_ITEM_ALLOCATION_CHART = "<table cellpadding='0' cellspacing='1' border='0' width='600px' style='width: 600px; table-layout: fixed; margin-top: 6px;'><tr style='height: 12px; font-size: 6px;'><td width='{0}%' bgcolor='{1}' style='width: {0}%; background-color: {1}'>&nbsp;</td><td width='{2}%' bgcolor='{3}' style='width: {2}%; background-color: {3}'></td><td width='{4}%' bgcolor='{5}' style='width: {4}%; background-color: {5}'></td><td width='{6}%' bgcolor='{7}' style='width: {6}%; background-color: {7}'></td></tr><tr style='height: 16px; font-size: 100%;'><td colspan='4' style='padding-top: 8px'><span style='width: 20px; height: 16px; background-color: {1}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{0}% of data files is used for data</span><br /><span style='width: 20px; height: 16px; background-color: {3}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{2}% of data files is used by indexes</span><br /><span style='width: 20px; height: 16px; background-color: {5}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{4}% of data files is unused</span><br /><span style='width: 20px; height: 16px; background-color: {7}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{6}% of data files is unallocated</span><br /></td></tr></table>";
		private const string DATABASE_ITEM_USED_BY_DATA_COLOR = "#C02942";
		private const string DATABASE_ITEM_USED_BY_INDEXES_COLOR = "#DF7562";
		private const string DATABASE_ITEM_UNUSED_COLOR = "#53777A";
		private const string DATABASE_ITEM_UNALLOCATED_COLOR = "#ECD078";

		/// <summary>
		/// Default definition listing every public name from CreateFieldMappings; each name must
		/// match a FieldMapping key, compared upper-cased.
		/// </summary>
		private const string DEFINITION_FIELDS = "DatabaseSize, DataFilesSize, LogFilesSize, ReservedSpace, UnallocatedSpace, TotalUsedSpace, DataUsedSpace, IndexesUsedSpace, UnusedSpace, SpaceAllocationChart";

		#endregion

		#region Fields

		private SqlServer server;
		private string itemUrlTemplate;

		#endregion

		#region Methods

		#region Initialization methods
		/// <summary>Performs the object initialization</summary>
		private void Init()
		{
			this.title = string.Format("{0}: databases size and allocated space", this.server.DisplayName);
			this.description = string.Format("Size and allocated space by all database on the SQL Server: {0}", this.server.DisplayName);
			this.category = new mibeDex.RssReporter.Core.FeedData.FeedCategory("database size", "Database Size and Space");
			// Must name the mandatory field created in CreateMandatoryFields, since WriteItems
			// splits this list to build item titles.
			this.titleFields = "GetDatabaseName";
			this.titleTemplate = "";
			// Empty means item links fall back to the header link; see GetFeedItemUrl.
			this.itemUrlTemplate = "";
		}

		/// <summary>Creates the mandatory feed fields</summary>
		private void CreateMandatoryFields()
		{
			Field field = new Field("GetDatabaseName", "varchar");
			field.Label = "Database";
			field.SortableField = false;
			field.FilterField = true;
			// The database name is always present and filterable, whatever custom definition is
			// given.
			fields.Add(field);
		}
		#endregion

		#region Structured feed
		/// <summary>Creates the fields for the feed</summary>
		protected override void CreateFields()
		{
			this.fields = new FieldCollection();
			CreateMandatoryFields();
			// Mandatory fields are added first, so they come before the custom fields picked from
			// the mappings.
			CreateCustomFields(CreateFieldMappings());
		}

		/// <summary>Creates the feed item content</summary>
		protected override void CreateFeedItemContent(StringBuilder itemBuffer, string fieldLabel, string fieldValue,
			int fieldCount)
		{
			// Even field counts get the shaded background, so rows alternate colours; the first
			// shaded row depends on whether the count starts at 0 or 1.
			itemBuffer.AppendFormat(ITEM_FIELD_TEMPLATE, fieldLabel, fieldValue,
				(fieldCount % 2 == 0 ? ITEM_ALTERNATE_STYLE_COLOR : string.Empty),
				(fieldCount % 2 == 0 ? ITEM_ALTERNATE_ATTRIBUTE_COLOR : string.Empty));
		}

		/// <summary>Retrieves the template for the feed item field</summary>
		protected override string GetFeedItemTemplate()
		{
			return ITEM_TEMPLATE;
		}

		/// <summary>Retrieves the feed item URL</summary>
		private string GetFeedItemUrl(SqlDatabase database)
		{
			if (string.IsNullOrEmpty(this.itemUrlTemplate))
			{
				// With no template set every item links to the feed header link.
				return this.headerLink;
			}

			// The template's {0} token receives the database name; any other numbered token makes
			// string.Format throw.
			return string.Format(this.itemUrlTemplate, database.Name);
		}

		/// <summary>Writes the feed items</summary>
		/// <param name="feedWriter">Instance of <see cref="FeedWriter"/> class that holds the feed data</param>
		protected override void WriteItems(FeedWriter feedWriter)
		{
			// The field methods are private static members of this class and are passed by name,
			// so this type and the database are handed on for the call.
			Type type = typeof(DatabaseSizeSummaryFeed);
			FeedNamespace feedNamespace = feedWriter.FieldNamespace;
			string[] fields = Utils.ExtractCommaSeparatedValues(this.titleFields);

			foreach (SqlDatabase database in this.server.SqlDatabases)
			{
				FeedData.FeedItem feedItem = new FeedData.FeedItem();
				feedItem.Id = database.Id;
				feedItem.Link = new FeedData.FeedLink(GetFeedItemUrl(database));
				// Every item is stamped with the local time of generation, not a time from the
				// database.
				feedItem.UpdatedDate = DateTime.Now;

				base.WriteItem(feedItem, type, this, new object[] { database }, fields, feedNamespace, feedWriter);
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Values are taken as KB; each step divides by 1024, e.g. 3,145,728 KB becomes 3,072 MB
		/// and then 3.00 GB.
		/// </summary>
		private static string ConvertSpaceIndicator(double value)
		{
			double tempVal = value;
			if (tempVal == 0)
			{
				// Zero is returned without a unit.
				return "0";
			}

			// first, show in KB
			if (tempVal < 1024)
			{
				// Value is already below 1024, so it is shown as KB unscaled.
				return string.Format("{0:N} KB", Math.Round(value, 2));
			}

			// second, show in MB
			tempVal /= 1024;
			if (tempVal < 1024)
			{
				return string.Format("{0:N} MB", Math.Round(tempVal, 2));
			}

			// third, show in GB
			tempVal /= 1024;
			if (tempVal < 1024)
			{
				return string.Format("{0:N} GB", Math.Round(tempVal, 2));
			}

			// finally, show in TB
			tempVal /= 1024;
			// Anything of 1024 GB or more is reported in TB, however large.
			return string.Format("{0:N} TB", Math.Round(tempVal, 2));
		}
		#endregion

		#region Field methods
		private static string GetDatabaseName(SqlDatabase database)
		{
			return database.Name;
		}

		private static string GetDatabaseSize(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.DatabaseSize);
		}

		// used for sorting
		private static string GetDatabaseSizeControlField(SqlDatabase database)
		{
			// Padding to 12 digits lets the string sort in numeric order, e.g. 2048 becomes
			// "000000002048"; this holds only for whole numbers of at most 12 digits without a
			// decimal separator.
			return database.DatabaseSize.ToString().PadLeft(12, '0');
		}

		private static string GetDataFilesSize(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.DataFilesSize);
		}

		private static string GetLogFilesSize(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.LogFilesSize);
		}

		private static string GetReservedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.Reserved);
		}

		// used for sorting
		private static string GetReservedSpaceControlField(SqlDatabase database)
		{
			return database.Reserved.ToString().PadLeft(12, '0');
		}

		private static string GetUnallocatedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.Unallocated);
		}

		private static string GetTotalUsedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.TotalUsed);
		}

		// used for sorting
		private static string GetTotalUsedSpaceControlField(SqlDatabase database)
		{
			return database.TotalUsed.ToString().PadLeft(12, '0');
		}

		private static string GetDataUsedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.DataUsed);
		}

		private static string GetIndexesUsedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.IndexesUsed);
		}

		private static string GetUnusedSpace(SqlDatabase database)
		{
			return ConvertSpaceIndicator(database.Unused);
		}

		private static string GetSpaceAllocationChart(SqlDatabase database)
		{
			// Shares are percentages of data file size, e.g. 300 used of 1000 gives 30. A data
			// file size of zero makes these infinite or NaN, not an error.
			double dataShare = Math.Round(database.DataUsed / database.DataFilesSize * 100, 2);
			double indexesShare = Math.Round(database.IndexesUsed / database.DataFilesSize * 100, 2);
			double unusedShare = Math.Round(database.Unused / database.DataFilesSize * 100, 2);

			// may come out negative when the shares above add up to more than 100
			double unallocatedShare = Math.Round(100 - dataShare - indexesShare - unusedShare, 2);
			// Rounding and overlapping counts can push the remainder below zero; it is clamped so
			// the chart never gets a negative width.
			if (unallocatedShare < 0)
			{
				unallocatedShare = 0;
			}
			
			return string.Format(DATABASE_ITEM_ALLOCATION_CHART,
				dataShare, DATABASE_ITEM_USED_BY_DATA_COLOR,
				indexesShare, DATABASE_ITEM_USED_BY_INDEXES_COLOR,
				unusedShare, DATABASE_ITEM_UNUSED_COLOR,
				unallocatedShare, DATABASE_ITEM_UNALLOCATED_COLOR
			);
		}
		#endregion

		#endregion

		#region Static methods

		/// <summary>Creates the field mappings dictionary</summary>
		/// <returns>The field mappings dictionary containing the predefined fields for database size and space</returns>
		/// <remarks>This method can be used when there is a need to have multiple feeds with the same field definitions,
		/// as the Field instances created for this feed contain pointer to the feed itself.
		/// <para>These field mappings can also be used as a starting point to create a custom field mappings used by
		/// the <see cref="DatabaseSizeSummaryFeed"/> class.</para></remarks>
		internal static FieldMappingDictionary CreateFieldMappings()
		{
			// A new dictionary is built on every call, so callers may change it without touching
			// other feeds.
			FieldMappingDictionary fieldMappings = new FieldMappingDictionary();
			Field field = new Field("GetDatabaseSize", "varchar");
			field.Label = "Database size";
			// The control field supplies the zero-padded sort key for this displayed value; only
			// fields with one are marked sortable.
			field.ControlFieldName = "GetDatabaseSizeControlField";
			field.SortableField = true;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("DatabaseSize", field));

			field = new Field("GetDataFilesSize", "varchar");
			field.Label = "Data files size";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("DataFilesSize", field));

			field = new Field("GetLogFilesSize", "varchar");
			field.Label = "Log files size";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("LogFilesSize", field));

			field = new Field("GetReservedSpace", "varchar");
			field.Label = "Reserved space";
			field.ControlFieldName = "GetReservedSpaceControlField";
			field.SortableField = true;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("ReservedSpace", field));

			field = new Field("GetUnallocatedSpace", "varchar");
			field.Label = "Unallocated space";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("UnallocatedSpace", field));

			field = new Field("GetTotalUsedSpace", "varchar");
			field.Label = "Total space used";
			field.ControlFieldName = "GetTotalUsedSpaceControlField";
			field.SortableField = true;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("TotalUsedSpace", field));

			field = new Field("GetDataUsedSpace", "varchar");
			field.Label = "Space used for data";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("DataUsedSpace", field));

			field = new Field("GetIndexesUsedSpace", "varchar");
			field.Label = "Space used by indexes";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("IndexesUsedSpace", field));

			field = new Field("GetUnusedSpace", "varchar");
			field.Label = "Unused space";
			field.SortableField = false;
			field.FilterField = false;
			fieldMappings.Add(new FieldMapping("UnusedSpace", field));

			field = new Field("GetSpaceAllocationChart", "varchar");
			field.Label = "Space allocation (as a % of data files)";
			field.SortableField = false;
			field.FilterField = false;
			// Formatted marks the value as ready HTML, as the chart markup is already built.
			field.Formatted = true;
			fieldMappings.Add(new FieldMapping("SpaceAllocationChart", field));

			return fieldMappings;
		}
		#endregion

		#region Constructors
		/// <summary>Initializes a new instance of the <see cref="DatabaseSizeSummaryFeed"/> class
		/// using default set of feed fields</summary>
		/// <param name="server">A <see cref="SqlServer"/> object representing the database server for which the feed
		/// has to be generated</param>
		/// <remarks>The default set of feed fields consists of predefined fields. Use
		/// <see cref="DatabaseSizeSummaryFeed(SqlServer,string)"/> constructor to specify custom fields.</remarks>
		public DatabaseSizeSummaryFeed(SqlServer server)
			: this(server, DEFINITION_FIELDS)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="DatabaseSizeSummaryFeed"/> class
		/// using custom set of feed fields</summary>
		/// <param name="server">A <see cref="SqlServer"/> object representing the database server for which the feed
		/// has to be generated</param>
		/// <param name="definition">Definition for feed fields</param>
		/// <remarks>The definition parameter expects a comma separated list of predefined field names that will be
		/// included in the feed along with mandatory ones.
		/// <para>If the definition parameter is null a default set of feed fields will be used.</para></remarks>
		public DatabaseSizeSummaryFeed(SqlServer server, string definition)
			: base("DatabasesSizeSummary", definition)
		{
			// Checked after the base constructor has run, so the base sees the definition before
			// the server is validated.
			if (server == null)
			{
				throw new ArgumentNullException("server");
			}

			this.server = server;
			// Init reads server.DisplayName, so it must follow the assignment above.
			this.Init();
		}
		#endregion

		#region Properties
		/// <summary>Gets or sets the feed item URL template</summary>
		/// <value><see cref="string"/> containing the URL template for the feed items</value>
		/// <remarks>The URL template is used to generate links of the feed elements. You can specify any of
		/// database fields as template tokens.
		/// <para>If not specified the <see cref="Feed.HeaderLink"/> will be used for links.</para>
		/// <para>Example:</para>
		/// <code>http://reportserver.example/Default.aspx?serverId=SERV1&amp;dbName={0}&amp;utcDateFrom=1/3/2010 6:34:52.769 PM</code>
		/// <para>The '{0}' is a token that will be replaced with actual database name.</para></remarks>
		public string ItemUrlTemplate
		{
			get
			{
				return this.itemUrlTemplate;
			}
			set
			{
				this.itemUrlTemplate = value;
			}
		}
		#endregion
	}
}
