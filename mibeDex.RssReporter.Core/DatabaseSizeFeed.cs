#region Using Directives

using System;
using System.Text;

using mibeDex.RssReporter.Core.FeedData;

#endregion

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A database size and available space structured feed.
	/// </summary>
	public sealed class DatabaseSizeFeed : StructuredFeed
	{
	    #region Private Constants
		
        /// <summary>
        /// The database item feed template.
        /// </summary>
        private const String ITEM_TEMPLATE = "<table cellpadding='0' cellspacing='0' width='100%' border='0' style='width: 100%; table-layout: fixed;'>{0}</table>";

        /// <summary>
        /// The database item feed field template.
        /// </summary>
        private const String ITEM_FIELD_TEMPLATE = "<tr><td width='240px' {3} style='width: 240px; vertical-align: top; padding-right: 5px; {2}'>{0}</td><td {3} style='word-wrap:break-word; {2}'>{1}</td></tr>";

        /// <summary>
        /// The alternate items style.
        /// </summary>
        private const String ITEM_ALTERNATE_STYLE_COLOR = "background-color: #F8F8FF;";

        /// <summary>
        /// The alternate items attribute.
        /// </summary>
        private const String ITEM_ALTERNATE_ATTRIBUTE_COLOR = "bgcolor='#F8F8FF'";

        /// <summary>
        /// The database item space allocation chart.
        /// </summary>
        private const String DATABASE_ITEM_ALLOCATION_CHART = "<table cellpadding='0' cellspacing='1' border='0' width='600px' style='width: 600px; table-layout: fixed; margin-top: 6px;'><tr style='height: 12px; font-size: 6px;'><td width='{0}%' bgcolor='{1}' style='width: {0}%; background-color: {1}'>&nbsp;</td><td width='{2}%' bgcolor='{3}' style='width: {2}%; background-color: {3}'></td><td width='{4}%' bgcolor='{5}' style='width: {4}%; background-color: {5}'></td><td width='{6}%' bgcolor='{7}' style='width: {6}%; background-color: {7}'></td></tr><tr style='height: 16px; font-size: 100%;'><td colspan='4' style='padding-top: 8px'><span style='width: 20px; height: 16px; background-color: {1}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{0}% of data files is used for data</span><br /><span style='width: 20px; height: 16px; background-color: {3}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{2}% of data files is used by indexes</span><br /><span style='width: 20px; height: 16px; background-color: {5}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{4}% of data files is unused</span><br /><span style='width: 20px; height: 16px; background-color: {7}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{6}% of data files is unallocated</span><br /></td></tr></table>";

        /// <summary>
        /// The database used by data color.
        /// </summary>
        private const String DATABASE_ITEM_USED_BY_DATA_COLOR = "#C02942";

        /// <summary>
        /// The database item used by indexes color.
        /// </summary>
        private const String DATABASE_ITEM_USED_BY_INDEXES_COLOR = "#DF7562";
        
        /// <summary>
        /// The database item unused color.
        /// </summary>
        private const String DATABASE_ITEM_UNUSED_COLOR = "#53777A";
        
        /// <summary>
        /// The database item unallocated color.
        /// </summary>
        private const String DATABASE_ITEM_UNALLOCATED_COLOR = "#ECD078";

        /// <summary>
        /// The file item space allocation chart.
        /// </summary>
        private const String FILE_ITEM_ALLOCATION_CHART = "<table cellpadding='0' cellspacing='1' border='0' width='600px' style='width: 600px; table-layout: fixed; margin-top: 6px;'><tr style='height: 10px; font-size: 6px;'><td width='{0}%' bgcolor='{1}' style='width: {0}%; background-color: {1};'>&nbsp;</td><td width='{2}%' bgcolor='{3}' style='width: {2}%; background-color: {3};'></td></tr><tr style='height: 16px; font-size: 100%;'><td colspan='2' style='padding-top: 8px;'><span style='width: 20px; height: 16px; background-color: {1}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{0}% of total space is used</span><br /><span style='width: 20px; height: 16px; background-color: {3}; display: inline-block; margin-right: 5px;'>&nbsp;</span><span>{2}% of total space is unused</span><br /></td></tr></table>";

        /// <summary>
        /// The file item used color.
        /// </summary>
        private const String ITEM_USED_COLOR = "#C02942";

        /// <summary>
        /// The file item unused color.
        /// </summary>
        private const String ITEM_UNUSED_COLOR = "#53777A";

        /// <summary>
        /// The default database item fields.
        /// </summary>
        private const String DATABASE_ITEM_FIELDS = "DatabaseSize, DataFilesSize, LogFilesSize, ReservedSpace, UnallocatedSpace, TotalUsedSpace, DataUsedSpace, IndexesUsedSpace, UnusedSpace, SpaceAllocationChart";

        /// <summary>
        /// The default filegroup item fields.
        /// </summary>
        private const String FILEGROUP_ITEM_FIELDS = "ReservedSpace, UsedSpace";

        /// <summary>
        /// The default data file item fields.
        /// </summary>
        private const String DATA_FILE_ITEM_FIELDS = "AutoGrowth, MaxSize, ReservedSpace, UsedSpace, SpaceAllocationChart";

        /// <summary>
        /// The default log file item fields.
        /// </summary>
        private const String LOG_FILE_ITEM_FIELDS = "AutoGrowth, MaxSize, ReservedSpace, UsedSpace, SpaceAllocationChart";

        #endregion

        #region Private Fields

        /// <summary>
        /// The database used for creating this feed.
        /// </summary>
        private SqlDatabase database;

        /// <summary>
        /// The definition of database feed item fields.
        /// </summary>
        private String databaseDefinition;

        /// <summary>
        /// The definition of filegroup feed item fields.
        /// </summary>
        private String fileGroupDefinition;

        /// <summary>
        /// The definition of data file feed item fields.
        /// </summary>
        private String dataFileDefinition;

        /// <summary>
        /// The definition of log file feed item fields.
        /// </summary>
        private String logFileDefinition;

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void Init()
        {
            // Title and description

            this.title = String.Format("Database {0}: size and allocated space", this.database.FullyQualifiedNameDelimited);
            this.description = String.Format("Size and allocated space used by the database: {0}", this.database.FullyQualifiedNameDelimited);

            // Category

	        this.category = new FeedCategory("database size", "Database Size and Space");

	        // Header

            this.titleFields = String.Empty;
            // Both title settings are cleared here and set again by each Write*Item method before
            // it writes, so only the last writer's values survive after WriteItems.
            this.titleTemplate = String.Empty;
        }
        
		/// <summary>
		/// Creates the dynamic fields of the feed.
		/// </summary>
        protected override void CreateFields()
        {
        }

        /// <summary>
        /// Creates the formatted contents of a item field.
        /// </summary>
        /// <param name="itemBuffer">The buffer in which the creates the formatted item content.</param>
        /// <param name="fieldLabel">The item field label.</param>
        /// <param name="fieldValue">The item field value.</param>
        /// <param name="fieldCount">The item fields count.</param>
        protected override void CreateFeedItemContent(StringBuilder itemBuffer, String fieldLabel, String fieldValue, Int32 fieldCount)
        {
            // Creates the item using appropriate template

            itemBuffer.AppendFormat(ITEM_FIELD_TEMPLATE,
                                    fieldLabel,
                                    fieldValue,
                                    (fieldCount % 2 == 0) ? ITEM_ALTERNATE_STYLE_COLOR : String.Empty,
                                    (fieldCount % 2 == 0) ? ITEM_ALTERNATE_ATTRIBUTE_COLOR : String.Empty);
        }

        /// <summary>
        /// Retrieves the feed item template.
        /// </summary>
        /// <returns>The item template.</returns>
        protected override String GetFeedItemTemplate()
        {
            // Each field row from CreateFeedItemContent is placed into {0}; the fixed table layout
            // keeps the 240px label column from being stretched by long values.
            return ITEM_TEMPLATE;
        }
        
        /// <summary>
        /// Creates the database item mandatory fields.
        /// </summary>
        private void CreateDatabaseMandatoryFields()
        {
            // The field name must match a private static method on this class taking a
            // SqlDatabase, because WriteItem is given typeof(DatabaseSizeFeed) and the database as
            // the only argument.
            this.fields.Add(new Field("GetDatabaseName", "varchar") { Label = "Database", SortableField = false, FilterField = false });
        }

        /// <summary>
        /// Creates the database fields.
        /// </summary>
        private void CreateDatabaseFields()
        {
            // Creates collection for database fields  

            this.fields = new FieldCollection();

            // Specify the database fields definition

            this.definition = this.databaseDefinition;

            // Creates mandatory fields

            this.CreateDatabaseMandatoryFields();

            // Creates custom fields as specified in 'definition'

            this.CreateCustomFields(CreateDatabaseFieldMappings());
        }

        /// <summary>
        /// Creates the database item and writes it to the feed.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        private void WriteDatabaseItem(FeedWriter feedWriter)
        {
            // The database item has the database Id; filegroup, data file and log file items add
            // their kind and own id to it, so every item of this feed has an id of its own.
            FeedItem newItem;
            FeedNamespace nSpace;

            Type myType;
            
            // Gets the 'this' class type ('DatabaseSizeFeed')

            myType = typeof(DatabaseSizeFeed);  
          
            // Retrieves the namespace of the feed writer
            
            nSpace = feedWriter.FieldNamespace; 

            // Defines the feed item header (title) 
            
            titleFields = "GetDatabaseName";
            // An empty title template leaves the title to the GetDatabaseName value alone, unlike
            // the other item kinds, which prefix a label.
            titleTemplate = String.Empty;
            
            // Extracts the names of fields defined to be used in item title

            String[] titleFieldNames;
            // Only one title field is used, so the split yields a single name; it must stay in
            // step with the mandatory field added by CreateDatabaseMandatoryFields.
            titleFieldNames = Utils.ExtractCommaSeparatedValues(titleFields);

            // Creates new item

            newItem = new FeedItem
            {
                Id = this.database.Id, // Creates a unique id  
            };

            // Sets the feed item URL

            if (!String.IsNullOrEmpty(headerLink))
            {
                // The same header link is used for every item; items get no link of their own.
                newItem.Link = new FeedLink(this.headerLink);
            }

            // Sets the updated date

            newItem.UpdatedDate = DateTime.Now;

            // Creates the feed item

            WriteItem(newItem,
                      myType,
                      this,
                      new Object[1] { this.database },
                      titleFieldNames,
                      nSpace,
                      feedWriter);
        }
        
        /// <summary>
        /// Creates the filegroup mandatory fields.
        /// </summary>
        private void CreateFileGroupMandatoryFields()
        {
            // The name must match GetFileGroupName, which takes a SqlFileGroup, because each
            // filegroup is passed as the only reflection argument.
            this.fields.Add(new Field("GetFileGroupName", "varchar") { Label = "Filegroup", SortableField = false, FilterField = false });
        }

        /// <summary>
        /// Creates the filegroup fields.
        /// </summary>
        private void CreateFileGroupFields()
        {
            // Creates collection for filegroup fields 
            
            this.fields = new FieldCollection();

            // Specify the filegroup fields definition

            this.definition = this.fileGroupDefinition;

            // Creates mandatory fields

            this.CreateFileGroupMandatoryFields();

            // Creates custom fields as specified in 'definition'

            this.CreateCustomFields(CreateFileGroupFieldMappings());
        }


        /// <summary>
        /// Creates the filegroup items and writes them to the feed.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        private void WriteFileGroupItem(FeedWriter feedWriter)
        {
            FeedItem newItem;
            FeedNamespace nSpace;

            Type myType;
            
            // Gets the 'this' class type ('DatabaseSizeFeed')

            myType = typeof(DatabaseSizeFeed);  
          
            // Retrieves the namespace of the feed writer
            
            nSpace = feedWriter.FieldNamespace; 

            // Defines the feed item header (title) 
            
            titleFields = "GetFileGroupName";
            // $$GetFileGroupName$$ is replaced with the value of the field of that name, so the
            // token has to match the entry in titleFields.
            titleTemplate = "Filegroup: $$GetFileGroupName$$";
            
            // Extracts the names of fields defined to be used in item title

            String[] titleFieldNames;
            titleFieldNames = Utils.ExtractCommaSeparatedValues(titleFields);

            // Creates new item

            newItem = new FeedItem
            {
                Id = this.database.Id, // Each filegroup's own id is set below
            };

            // Sets the feed item URL

            if (!String.IsNullOrEmpty(headerLink))
            {
                // One FeedItem instance is reused for every filegroup, so WriteItem must fill it
                // completely on each call; fields left from the previous filegroup would carry
                // over otherwise.
                newItem.Link = new FeedLink(this.headerLink);
            }

            // Sets the updated date

            newItem.UpdatedDate = DateTime.Now;

            // Creates the feed items

            foreach (SqlFileGroup a_filegroup in this.database.SqlFileGroups)
            {
                // FILESTREAM filegroups are skipped here and in WriteDataFileItem, so their files
                // never show up as data file items.
                if (!a_filegroup.IsFileStream)
                {
                    newItem.Id = String.Format("{0}-filegroup-{1}", this.database.Id, a_filegroup.Id);
                    WriteItem(newItem,
                              myType,
                              this,
                              new Object[1] { a_filegroup },
                              titleFieldNames,
                              nSpace,
                              feedWriter);
                }
            }
        }
        
        /// <summary>
        /// Creates the data file mandatory fields.
        /// </summary>
        private void CreateDataFileMandatoryFields()
        {
            // The name must match GetDataFileName, which takes a SqlDataFile.
            this.fields.Add(new Field("GetDataFileName", "varchar") { Label = "Data file", SortableField = false, FilterField = false });
        }

        /// <summary>
        /// Creates the data file fields.
        /// </summary>
        private void CreateDataFileFields()
        {
            // Creates collection for data file fields 

            this.fields = new FieldCollection();

            // Specify the data file fields definition

            this.definition = this.dataFileDefinition;

            // Creates mandatory fields

            this.CreateDataFileMandatoryFields();

            // Creates custom fields as specified in 'definition'

            this.CreateCustomFields(CreateDataFileFieldMappings());
        }

        /// <summary>
        /// Creates the data file items and writes them to the feed.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        private void WriteDataFileItem(FeedWriter feedWriter)
        {
            FeedItem newItem;
            FeedNamespace nSpace;

            Type myType;
            
            // Gets the 'this' class type ('DatabaseSizeFeed')

            myType = typeof(DatabaseSizeFeed);  
          
            // Retrieves the namespace of the feed writer
            
            nSpace = feedWriter.FieldNamespace; 

            // Defines the feed item header (title) 
            
            titleFields = "GetDataFileName";
            // The token must match the entry in titleFields for the name to be substituted.
            titleTemplate = "Data File: $$GetDataFileName$$";
            
            // Extracts the names of fields defined to be used in item title

            String[] titleFieldNames;
            titleFieldNames = Utils.ExtractCommaSeparatedValues(titleFields);

            // Creates new item

            newItem = new FeedItem
            {
                Id = this.database.Id, // Each data file's own id is set below
            };

            // Sets the feed item URL

            if (!String.IsNullOrEmpty(headerLink))
            {
                // The same link is shared by every data file item.
                newItem.Link = new FeedLink(this.headerLink);
            }

            // Sets the updated date

            newItem.UpdatedDate = DateTime.Now;

            // Creates the feed items

            foreach (SqlFileGroup a_filegroup in this.database.SqlFileGroups)
            {
                if (!a_filegroup.IsFileStream)
                {
                    // Data files are visited per filegroup, so they appear in filegroup order, and
                    // a filegroup with no files writes nothing.
                    foreach (SqlDataFile a_datafile in a_filegroup.SqlDataFiles)
                    {
                        newItem.Id = String.Format("{0}-file-{1}", this.database.Id, a_datafile.Id);
                        WriteItem(newItem,
                                  myType,
                                  this,
                                  new Object[1] { a_datafile },
                                  titleFieldNames,
					              nSpace,
					              feedWriter);
                    }
                }
            }
        }
        
        /// <summary>
        /// Creates the log file mandatory fields.
        /// </summary>
        private void CreateLogFileMandatoryFields()
        {
            // The name must match GetLogFileName, which takes a SqlLogFile.
            this.fields.Add(new Field("GetLogFileName", "varchar") { Label = "Log file", SortableField = false, FilterField = false });
        }

        /// <summary>
        /// Creates the log file fields.
        /// </summary>
        private void CreateLogFileFields()
        {
            // Creates collection for log file fields 

            this.fields = new FieldCollection();

            // Specify the log fields definition

            this.definition = this.logFileDefinition;

            // Creates mandatory fields

            this.CreateLogFileMandatoryFields();

            // Creates custom fields as specified in 'definition'

            this.CreateCustomFields(CreateLogFileFieldMappings());
        }

        /// <summary>
        /// Creates the log file items and writes them to the feed.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        private void WriteLogFileItem(FeedWriter feedWriter)
        {
            FeedItem newItem;
            FeedNamespace nSpace;

            Type myType;
            
            // Gets the 'this' class type ('DatabaseSizeFeed')

            myType = typeof(DatabaseSizeFeed);  
          
            // Retrieves the namespace of the feed writer
            
            nSpace = feedWriter.FieldNamespace; 

            // Defines the feed item header (title) 
            
            titleFields = "GetLogFileName";
            // The token must match the entry in titleFields for the name to be substituted.
            titleTemplate = "Log File: $$GetLogFileName$$";
            
            // Extracts the names of fields defined to be used in item title

            String[] titleFieldNames;
            titleFieldNames = Utils.ExtractCommaSeparatedValues(titleFields);

            // Creates new item

            newItem = new FeedItem
            {
                Id = this.database.Id, // Each log file's own id is set below
            };

            // Sets the feed item URL

            if (!String.IsNullOrEmpty(headerLink))
            {
                newItem.Link = new FeedLink(this.headerLink);
            }

            // Sets the updated date

            newItem.UpdatedDate = DateTime.Now;

            // Creates the feed items

            foreach (SqlLogFile a_logfile in this.database.SqlLogFiles)
            {
                // Log files are not grouped, so each one is written straight from the database's
                // log file list. Data and log files share one numbering, so "file" keeps their ids apart.
                newItem.Id = String.Format("{0}-file-{1}", this.database.Id, a_logfile.Id);
                WriteItem(newItem,
                          myType,
                          this,
                          new Object[1] { a_logfile },
                          titleFieldNames,
                          nSpace,
                          feedWriter);
            }
        }

        /// <summary>
        /// Writes the feed items.
        /// </summary>
        /// <param name="feedWriter">The feed writer.</param>
        protected override void WriteItems(FeedWriter feedWriter)
        {
            // Creates database item

            CreateDatabaseFields();

            // Each Create*Fields call replaces this.fields and this.definition, so it must run
            // right before its matching Write*Item; reordering would render one item kind with
            // another kind's fields.
            WriteDatabaseItem(feedWriter);
            
            // Creates the filegroup items

            CreateFileGroupFields();

            // Filegroup items follow the database item, so the feed order is database, filegroups,
            // data files, log files.
            WriteFileGroupItem(feedWriter);

            // Creates the data file items

            CreateDataFileFields();

            WriteDataFileItem(feedWriter);

            // Creates the log file items

            CreateLogFileFields();

            WriteLogFileItem(feedWriter);
        }
        
        /// <summary>
        /// Converts a value measured in kilobytes into a readable space indicator.
        /// </summary>
        private static String ConvertSpaceIndicator(Double value)
        {
            // The input is in kilobytes; each step divides by 1024. For example, 3,145,728 KB
            // becomes 3,072 MB and then 3 GB, so it reads "3.00 GB".
            Double spaceValue = value;

            // No space reserved, return string of zero

            if (spaceValue == 0)
            {
                // Zero is shown as a bare "0" with no unit.
                return "0";
            }

            // Less than 1024 KB, return 'xx.xx KB'

            if (spaceValue < 1024)
            {
                // The N format adds group separators and two decimals in the current culture, so
                // 512 reads "512.00 KB".
                return String.Format("{0:N} KB", Math.Round(value, 2));
            }
            else
            {
                spaceValue = spaceValue / 1024;
            }

            // Less than 1024 MB, return 'xx.xx MB'

            if (spaceValue < 1024)
            {
                return String.Format("{0:N} MB", Math.Round(spaceValue, 2));
            }
            else
            {
                spaceValue = spaceValue / 1024;
            }

            // Less than 1024 GB, return 'xx.xx GB'

            if (spaceValue < 1024)
            {
                return String.Format("{0:N} GB", Math.Round(spaceValue, 2));
            }
            else
            {
                // Values of 1024 TB or more stay in TB, for example "2,048.00 TB"; there is no
                // larger unit.
                spaceValue = spaceValue / 1024;
            }

            // Otherwise, return 'xx.xx TB'
           
            return String.Format("{0:N} TB", Math.Round(spaceValue, 2));
        }

        #endregion

        #region Private Methods - Database Field Mappings

        private static String GetDatabaseName(SqlDatabase database)
	    {
            // The server display name and the database name are wrapped in brackets without
            // escaping, so a name containing ']' is shown as it stands.
            return String.Format("[{0}].[{1}]", database.SqlServer.DisplayName, database.Name);
	    }

        private static String GetDatabaseSize(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.DatabaseSize);
        }

        private static String GetDataFilesSize(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.DataFilesSize);
        }

        private static String GetLogFilesSize(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.LogFilesSize);
        }

        private static String GetReservedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.Reserved);
        }

        private static String GetUnallocatedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.Unallocated);
        }

        private static String GetTotalUsedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.TotalUsed);
        }

        private static String GetDataUsedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.DataUsed);
        }

        private static String GetIndexesUsedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.IndexesUsed);
        }

        private static String GetUnusedSpace(SqlDatabase database)
        {
            return ConvertSpaceIndicator(database.Unused);
        }

        private static String GetSpaceAllocationChart(SqlDatabase database)
        {
            Double dataUsed;
            Double indexesUsed;
            Double dataFilesUnused;
            Double unallocated;

            // All four shares are percentages of DataFilesSize, which is in the same units as the
            // parts. For example, data 400, indexes 100, unused 50, unallocated 450 out of 1000
            // gives 40, 10, 5 and 45.
            dataUsed = Math.Round((database.DataUsed / database.DataFilesSize * 100), 2);
            indexesUsed = Math.Round((database.IndexesUsed / database.DataFilesSize * 100), 2);
            dataFilesUnused = Math.Round((database.Unused / database.DataFilesSize * 100), 2);
            // Each share is rounded on its own, so the four values need not add up to exactly 100.
            // If DataFilesSize is zero, floating-point division gives NaN or Infinity instead of
            // throwing.
            unallocated = Math.Round((database.Unallocated / database.DataFilesSize * 100), 2);

            // The numbers go into both the cell widths and the legend text, so the bar and the
            // labels always show the same rounded figures.
            return String.Format(DATABASE_ITEM_ALLOCATION_CHART, dataUsed, DATABASE_ITEM_USED_BY_DATA_COLOR, indexesUsed, DATABASE_ITEM_USED_BY_INDEXES_COLOR, dataFilesUnused, DATABASE_ITEM_UNUSED_COLOR, unallocated, DATABASE_ITEM_UNALLOCATED_COLOR);
        }
        
        /// <summary>
        /// Creates the mappings between the aliases allowed in the database 'definition'
        /// and the fields whose values are computed by the converter methods above.
        /// </summary>
        internal static FieldMappingDictionary CreateDatabaseFieldMappings()
        {
            // Create a collection to hold all the field mapping instances

            FieldMappingDictionary QueryDefinitionFields = new FieldMappingDictionary();

            // First entry we wish to map to
            Field field;

            field = new Field("GetDatabaseSize", "varchar");
            field.Label = "Database size (data and log files)";
            field.SortableField = false;
            field.FilterField = false;

            // The alias on the left is the name accepted in a definition string such as
            // DATABASE_ITEM_FIELDS; the Field name is the converter method that gets called.
            QueryDefinitionFields.Add(new FieldMapping("DatabaseSize", field));

            // Another entry
            field = new Field("GetDataFilesSize", "varchar");
            field.Label = "Data files size";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("DataFilesSize", field));

            // Another entry
            field = new Field("GetLogFilesSize", "varchar");
            field.Label = "Log files size";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("LogFilesSize", field));

            // Another entry
            field = new Field("GetReservedSpace", "varchar");
            field.Label = "Reserved space";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("ReservedSpace", field));

            // Another entry
            field = new Field("GetUnallocatedSpace", "varchar");
            field.Label = "Unallocated space";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("UnallocatedSpace", field));

            // Another entry
            field = new Field("GetTotalUsedSpace", "varchar");
            field.Label = "Total space used";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("TotalUsedSpace", field));

            // Another entry
            field = new Field("GetDataUsedSpace", "varchar");
            field.Label = "Space used for data";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("DataUsedSpace", field));

            // Another entry
            field = new Field("GetIndexesUsedSpace", "varchar");
            field.Label = "Space used by indexes";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("IndexesUsedSpace", field));

            // Another entry
            field = new Field("GetUnusedSpace", "varchar");
            field.Label = "Unused space";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("UnusedSpace", field));

            // Another entry
            field = new Field("GetSpaceAllocationChart", "varchar");
            field.Label = "Data file space allocation (%)";
            field.SortableField = false;
            field.FilterField = false;
            // Formatted marks this value as HTML markup to embed, unlike the plain text fields
            // above it.
            field.Formatted = true;

            QueryDefinitionFields.Add(new FieldMapping("SpaceAllocationChart", field));

            // Return the dictionary

            return (QueryDefinitionFields);
        }

        #endregion

        #region Private Methods - Filegroup Field Mappings

        private static String GetFileGroupName(SqlFileGroup fileGroup)
	    {
            // Only the filegroup name is bracketed, with no server or database prefix.
            return String.Format("[{0}]", fileGroup.Name);
	    }     

        private static String GetFileGroupReservedSpace(SqlFileGroup fileGroup)
        {
            return ConvertSpaceIndicator(fileGroup.SpaceReserved);
        }

        private static String GetFileGroupUsedSpace(SqlFileGroup fileGroup)
        {
            return ConvertSpaceIndicator(fileGroup.SpaceUsed);
        }
      
        /// <summary>
        /// Creates the mappings between the aliases allowed in the filegroup 'definition'
        /// and the fields whose values are computed by the converter methods above.
        /// </summary>
        internal static FieldMappingDictionary CreateFileGroupFieldMappings()
        {
            // Create a collection to hold all the field mapping instances

            FieldMappingDictionary QueryDefinitionFields = new FieldMappingDictionary();

            // First entry we wish to map to
            Field field;

            field = new Field("GetFileGroupReservedSpace", "varchar");
            field.Label = "Reserved space";
            field.SortableField = false;
            field.FilterField = false;

            // The same aliases ReservedSpace and UsedSpace map to different methods in each
            // dictionary, so an alias resolves only against the dictionary of its own item kind.
            QueryDefinitionFields.Add(new FieldMapping("ReservedSpace", field));

            // Another entry
            field = new Field("GetFileGroupUsedSpace", "varchar");
            field.Label = "Space used";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("UsedSpace", field));

            // Return the dictionary

            return (QueryDefinitionFields);
        }

        #endregion
        
        #region Private Methods - Data File Field Mappings

        private static String GetDataFileName(SqlDataFile dataFile)
	    {
            // The filegroup name is included because data file names are shown grouped under their
            // filegroup.
            return String.Format("[{0}].[{1}]", dataFile.FileGroup.Name, dataFile.Name);
	    }

        private static String GetDataFilePhysicalName(SqlDataFile dataFile)
        {
            return dataFile.PhysicalName;
        }

        private static String GetDataFileAutoGrowth(SqlDataFile dataFile)
        {
            // No auto growth

            if (dataFile.GrowthType == FileGrowthEnum.None)
            {
                return "No";
            }

            // Auto growth by percentage

            if (dataFile.GrowthType == FileGrowthEnum.Percentage)
            {
                // For percentage growth, Growth is shown as a raw number; for other growth types
                // it is read as kilobytes.
                return String.Format("Yes, by {0}%", dataFile.Growth);
            }

            // Otherwise, auto growth by space

            return String.Format("Yes, by {0}", ConvertSpaceIndicator(dataFile.Growth));
        }

        private static String GetDataFileReservedSpace(SqlDataFile dataFile)
        {
            return ConvertSpaceIndicator(dataFile.Size);
        }

        private static String GetDataFileMaxSize(SqlDataFile dataFile)
        {
            // -1 is the sentinel for no size limit; any other value, zero included, is shown as a
            // limit.
            if (dataFile.MaxSize == -1)
            {
                return "Unlimited";
            }

            return String.Format("Limited to {0}", ConvertSpaceIndicator(dataFile.MaxSize));
        }

        private static String GetDataFileUsedSpace(SqlDataFile dataFile)
        {
            return ConvertSpaceIndicator(dataFile.SpaceUsed);
        }

        private static String GetDataFileSpaceAllocationChart(SqlDataFile dataFile)
        {
            Double spaceUsed;
            Double spaceUnused;

            // Used is a share of the file size, and unused is its complement. For example, 250
            // used out of 1000 gives 25 and 75. A zero Size gives NaN or Infinity instead of an
            // exception.
            spaceUsed = Math.Round((dataFile.SpaceUsed / dataFile.Size * 100), 2);
            spaceUnused = Math.Round((100 - spaceUsed), 2);

            return String.Format(FILE_ITEM_ALLOCATION_CHART, spaceUsed, ITEM_USED_COLOR, spaceUnused, ITEM_UNUSED_COLOR);
        }

        /// <summary>
        /// Creates the mappings between the aliases allowed in the data file 'definition'
        /// and the fields whose values are computed by the converter methods above.
        /// </summary>
        internal static FieldMappingDictionary CreateDataFileFieldMappings()
        {
            // Create a collection to hold all the field mapping instances

            FieldMappingDictionary QueryDefinitionFields = new FieldMappingDictionary();

            // First entry we wish to map to
            Field field;

            field = new Field("GetDataFilePhysicalName", "varchar");
            field.Label = "Filename";
            field.SortableField = false;
            field.FilterField = false;

            // Filename is a valid alias but is not in the default DATA_FILE_ITEM_FIELDS, so it
            // appears only when a caller's definition asks for it.
            QueryDefinitionFields.Add(new FieldMapping("Filename", field));

            // Another entry
            field = new Field("GetDataFileAutoGrowth", "varchar");
            field.Label = "Autogrowth enabled";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("AutoGrowth", field));

            // Another entry
            field = new Field("GetDataFileMaxSize", "varchar");
            field.Label = "Max size";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("MaxSize", field));

            // Another entry
            field = new Field("GetDataFileReservedSpace", "varchar");
            field.Label = "Space reserved";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("ReservedSpace", field));

            // Another entry
            field = new Field("GetDataFileUsedSpace", "varchar");
            field.Label = "Space used";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("UsedSpace", field));

            // Another entry
            field = new Field("GetDataFileSpaceAllocationChart", "varchar");
            field.Label = "Space allocation (%)";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;

            QueryDefinitionFields.Add(new FieldMapping("SpaceAllocationChart", field));

            // Return the dictionary

            return (QueryDefinitionFields);
        }

        #endregion

        #region Private Methods - Log File Field Mappings

        private static String GetLogFileName(SqlLogFile logFile)
	    {
            // The log file name has no filegroup prefix, unlike data file names.
            return String.Format("[{0}]", logFile.Name);
	    }

        private static String GetLogFilePhysicalName(SqlLogFile logFile)
        {
            return logFile.PhysicalName;
        }

        private static String GetLogFileAutoGrowth(SqlLogFile logFile)
        {
            // No auto growth

            if (logFile.GrowthType == FileGrowthEnum.None)
            {
                return "No";
            }

            // Auto growth by percentage

            if (logFile.GrowthType == FileGrowthEnum.Percentage)
            {
                return String.Format("Yes, by {0}%", logFile.Growth);
            }

            // Otherwise, auto growth by space

            return String.Format("Yes, by {0}", ConvertSpaceIndicator(logFile.Growth));
        }

        private static String GetLogFileReservedSpace(SqlLogFile logFile)
        {
            return ConvertSpaceIndicator(logFile.Size);
        }

        private static String GetLogFileMaxSize(SqlLogFile logFile)
        {
            // -1 is the sentinel for unlimited size, the same as for data files.
            if (logFile.MaxSize == -1)
            {
                return "Unlimited";
            }

            return String.Format("Limited to {0}", ConvertSpaceIndicator(logFile.MaxSize));
        }

        private static String GetLogFileUsedSpace(SqlLogFile logFile)
        {
            return ConvertSpaceIndicator(logFile.SpaceUsed);
        }

        private static String GetLogFileSpaceAllocationChart(SqlLogFile logFile)
        {
            Double spaceUsed;
            Double spaceUnused;

            // The same share calculation as for data files: used divided by Size, then unused as
            // the complement of 100.
            spaceUsed = Math.Round((logFile.SpaceUsed / logFile.Size * 100), 2);
            spaceUnused = Math.Round((100 - spaceUsed), 2);

            return String.Format(FILE_ITEM_ALLOCATION_CHART, spaceUsed, ITEM_USED_COLOR, spaceUnused, ITEM_UNUSED_COLOR);
        }

        /// <summary>
        /// Creates the mappings between the aliases allowed in the log file 'definition'
        /// and the fields whose values are computed by the converter methods above.
        /// </summary>
        internal static FieldMappingDictionary CreateLogFileFieldMappings()
        {
            // Create a collection to hold all the field mapping instances

            FieldMappingDictionary QueryDefinitionFields = new FieldMappingDictionary();

            // First entry we wish to map to
            Field field;

            field = new Field("GetLogFilePhysicalName", "varchar");
            field.Label = "Filename";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("Filename", field));

            // Another entry
            field = new Field("GetLogFileAutoGrowth", "varchar");
            field.Label = "Autogrowth enabled";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("AutoGrowth", field));

            // Another entry
            field = new Field("GetLogFileMaxSize", "varchar");
            field.Label = "Max size";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("MaxSize", field));

            // Another entry
            field = new Field("GetLogFileReservedSpace", "varchar");
            field.Label = "Space reserved";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("ReservedSpace", field));

            // Another entry
            field = new Field("GetLogFileUsedSpace", "varchar");
            field.Label = "Space used";
            field.SortableField = false;
            field.FilterField = false;

            QueryDefinitionFields.Add(new FieldMapping("UsedSpace", field));

            // Another entry
            field = new Field("GetLogFileSpaceAllocationChart", "varchar");
            field.Label = "Space allocation (%)";
            field.SortableField = false;
            field.FilterField = false;
            field.Formatted = true;

            QueryDefinitionFields.Add(new FieldMapping("SpaceAllocationChart", field));

            // Return the dictionary

            return (QueryDefinitionFields);
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSizeFeed"/> class.
        /// </summary>
        /// <param name="database">the database.</param>
        public DatabaseSizeFeed(SqlDatabase database) :
            this(database, DATABASE_ITEM_FIELDS, FILEGROUP_ITEM_FIELDS, DATA_FILE_ITEM_FIELDS, LOG_FILE_ITEM_FIELDS)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSizeFeed"/> class.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="databaseDefinition">The definition of database feed item fields.</param>
        /// <param name="fileGroupDefinition">The definition of filegroup feed item fields.</param>
        /// <param name="dataFileDefinition">The definition of data file feed item fields.</param>
        /// <param name="logFileDefinition">The definition of log file feed item fields.</param>
        public DatabaseSizeFeed(SqlDatabase database, String databaseDefinition, String fileGroupDefinition, String dataFileDefinition, String logFileDefinition) :
         base("DatabaseSize", String.Empty) 
        {
            // The database is checked before Init runs, because Init reads its name for the title
            // and description. The definition strings are not checked.
            if (database == null)
	        {
                throw new ArgumentNullException("database");
	        }

            this.database = database;

            this.databaseDefinition = databaseDefinition;
            this.fileGroupDefinition = fileGroupDefinition;
            this.dataFileDefinition = dataFileDefinition;
            this.logFileDefinition = logFileDefinition;

            // Initializes the rest of the component

            this.Init();
        }
        #endregion
   }
}
