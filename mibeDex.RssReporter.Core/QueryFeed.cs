using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Represents a feed based on query results returned from a SQL
	/// Server database instance
	/// </summary>
	public sealed class QueryFeed : Feed
	{
		#region private constants

		/// <summary>
		/// Defines the template for an item content
		/// </summary>
		private const string ITEM_CONTAINER_TEMPLATE	= "<table cellpadding='0' cellspacing='0' style='width: 100%; border: 0; table-layout: fixed; border-spacing: 2px;' width='100%'>{0}</table>";

		/// <summary>
		/// Defines the template for the item content
		/// </summary>
		private const string ITEM_FIELD_TEMPLATE			= "<tr><td width='16%' style='width: 16%; overflow: hidden; white-space: nowrap; text-overflow:ellipsis; vertical-align: top;' title='{0}'>{0}</td><td style='word-wrap:break-word;'>{1}</td></tr>";

		/// <summary>
		/// Defines the template for the unsupported fields
		/// </summary>
		private const string UNSUPPORTED_ITEM_TEMPLATE		= "The feed does not support the following query fields:<br/>\r\n<div style='padding-left: 25px'>\r\n{0}\r\n</div>\r\n";

		/// <summary>
		/// Defines the template for unsupported fields
		/// </summary>
		private const string UNSUPPORTED_FIELD_TEMPLATE		= "Field: <b>{0}</b>, Data Type: <b>{1}</b><span><br/>{2}";

		#endregion

		#region private fields

		/// <summary>
		/// Type: string
		/// 
		/// Holds the query text that we need to do perform against the 
		/// underlying SQL Server database instance.
		/// </summary>
		private string query;

		/// <summary>
		/// Type: int
		/// 
		/// Holds the maximum number of records returned by the query
		/// </summary>
		private int maxRecords;

		/// <summary>
		/// Type: bool
		/// 
		/// Run time property that indicates whether to display fields of 
		/// unsupported field types
		/// </summary>
		private bool showUnsupportedFields;

		/// <summary>
		/// Type: bool
		/// 
		/// Run time property that indicates whether to field name along with the
		/// its values
		/// </summary>
		private bool showFieldName;

		/// <summary>
		/// Type: string
		/// 
		/// Holds the name of a selected field serving as a URL to navigate to
		/// when the use clicks on any of the retrieved items
		/// </summary>
		private string itemUrlField;

		/// <summary>
		/// Type: SqlDatabase
		/// 
		/// Run time property that holds the database instance on which the query 
		/// is performed
		/// </summary>
		private SqlDatabase database;

		/// <summary>
		/// Type: FieldCollection
		/// 
		/// Run time property that holds the list of fields that the feed supports.
		/// </summary>
		private FieldCollection supportedFields;

		/// <summary>
		/// Type: FieldCollection
		/// 
		/// Run time property that holds the list of fields that the feed does not
		/// support.
		/// </summary>
		private FieldCollection unsupportFields;

		#endregion

		#region private methods

		/// <summary>
		/// Initialize the instance with default values
		/// </summary>
		private void Init()
		{
			query					= string.Empty;
			maxRecords				= -1;
			showUnsupportedFields	= false;
			showFieldName			= true;
			category				= new FeedData.FeedCategory("database query", "Database Query");
			itemUrlField			= string.Empty;
			supportedFields			= new FieldCollection();
			unsupportFields			= new FieldCollection();
		}

		/// <summary>
		/// Returns the maximum number of records that should be returned from 
		/// a table.
		/// </summary>
		/// <returns></returns>
		private int GetMaxRecords()
		{
			// A non-positive per-feed limit falls back to the shared table limit, and a negative
			// shared limit means no cap at all; for example maxRecords 0 with a shared limit of -1
			// gives int.MaxValue.
			int total = (maxRecords <= 0) ? PublicSettings.Instance.MaxTableRecords : maxRecords;
			if (total < 0)
			{
				total = int.MaxValue;
			}
			return total;
		}

		/// <summary>
		/// Determines whether the specified field is a delegate of the 
		/// Item URL field 
		/// </summary>
		/// <param name="field"></param>
		private bool IsItemUrlField(Field field)
		{
			if (string.IsNullOrEmpty(itemUrlField))
			{
				return false;
			}

			// The URL field can be matched by either its column name or its label, so either
			// spelling in the setting hides that column from the item body and from the control
			// fields.
			return 
				Utils.StringEquals(itemUrlField, field.FieldName) ||
				Utils.StringEquals(itemUrlField, field.Label);
		}

		/// <summary>
		/// Builds the list of fields used for generating control feed data
		/// </summary>
		/// <param name="sortableFields"></param>
		/// <param name="filterFields"></param>
		private void BuildSortableAndFilterFields(out FieldCollection sortableFields, out FieldCollection filterFields)
		{
			sortableFields = new FieldCollection();
			filterFields = new FieldCollection();

			if (generateSortingFields || generateFilterFields)
			{
				foreach (Field field in fields)
				{
					// Only included control-capable columns qualify, and the item URL column never
					// becomes a sorting or filter hint.
					if (field.Included && field.CanBeControlField  && !IsItemUrlField(field))
					{
						if (generateSortingFields && field.SortableField)
						{
							sortableFields.Add(field);
						}

						if (generateFilterFields && field.FilterField)
						{
							filterFields.Add(field);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a FeedDefinition object based on the information associated with this object
		/// </summary>
		/// <param name="sortableFields"></param>
		/// <param name="filterFields"></param>
		/// <returns></returns>
		protected override FeedData.FeedDefinition CreateFeedDefinition(FieldCollection sortableFields, FieldCollection filterFields)
		{
			DateTime publishedDate	= DateTime.Now;
			DateTime updatedDate	= publishedDate;
			AssemblyInfo asmInfo	= new AssemblyInfo();
			FeedData.FeedImage feedImage;

			FeedData.FeedDefinition feedDefinition = new FeedData.FeedDefinition();

			feedDefinition.Id						= this.id;
			feedDefinition.Title					= new FeedData.FeedTitle(this.title, FeedData.FeedTextElementContentEnum.Text);
			
			if (!string.IsNullOrEmpty(headerLink))
			{
				feedDefinition.HeaderLink = new FeedData.FeedLink(headerLink);
			}

			if (!string.IsNullOrEmpty(selfReferenceUrl))
			{
				feedDefinition.SelfReferenceUrl = new FeedData.FeedLink(selfReferenceUrl, title);
			}

			feedDefinition.Description				= new FeedData.FeedDescription(this.description, FeedData.FeedTextElementContentEnum.Text);
			feedDefinition.Language					= PublicSettings.Instance.FeedLanguage;
			feedDefinition.Generator				= new FeedData.FeedGenerator();
			feedDefinition.Copyright				= PublicSettings.Instance.FeedCopyright;
			feedDefinition.PublishedDate			= publishedDate;
			feedDefinition.UpdatedDate				= updatedDate;
			feedDefinition.Category					= this.category;

			// A per-feed image takes precedence over the shared default image.
			feedImage = (this.image != null) ? this.image : PublicSettings.Instance.FeedImage;
			if (feedImage != null)
			{
				feedDefinition.Image = feedImage;
			}

			feedDefinition.SortableFields.CopyFrom(sortableFields, false);
			feedDefinition.FilterFields.CopyFrom(filterFields, false);

			return feedDefinition;
		}

		/// <summary>
		/// Creates a feed entry containing a list of unsupported fields in 
		/// the query result
		/// </summary>
		/// <param name="writer"></param>
		private void WriteUnsupportedFieldItem(FeedWriter writer)
		{
			FeedData.FeedItem feedItem;
			StringBuilder	feedContent = new StringBuilder();

			foreach (Field field in unsupportFields)
			{
				feedContent.AppendFormat(UNSUPPORTED_FIELD_TEMPLATE, field.FieldName, field.NativeSqlDataType, Environment.NewLine);
			}

			// With no unsupported fields the builder stays empty and no entry is written.
			if (feedContent.Length == 0)
			{
				return;
			}

			feedItem				= new FeedData.FeedItem();
			feedItem.Title			= new FeedData.FeedTitle("Unsupported Fields", FeedData.FeedTextElementContentEnum.Html);
			feedItem.Content		= new FeedData.FeedContent(string.Format(UNSUPPORTED_ITEM_TEMPLATE, feedContent.ToString()), FeedData.FeedTextElementContentEnum.Html);

			if (!string.IsNullOrEmpty(headerLink))
			{
				feedItem.Link = new FeedData.FeedLink(headerLink);
			}

			writer.WriteFeedItem(feedItem);
		}

		/// <summary>
		/// Retrieves a URL associated with an item
		/// </summary>
		/// <param name="urlField"></param>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		private string GetItemUrl(Field urlField, SqlDataReader dataReader)
		{
			if (urlField == null)
			{
				// With no URL column every item links to the feed header link, which may itself be
				// empty.
				return headerLink;
			}

			// A NULL URL value gives an empty string, so that item is written without a link
			// rather than falling back to the header link.
			if (dataReader.IsDBNull(urlField.FieldIndex))
			{
				return string.Empty;
			}

			return urlField.ConvertToFeedFriendlyString(dataReader.GetValue(urlField.FieldIndex));
		}

		/// <summary>
		/// Loads all the query data and writes them as feed items
		/// </summary>
		/// <param name="dataReader"></param>
		/// <param name="feedWriter"></param>
		private void WriteItems(SqlDataReader dataReader, FeedWriter feedWriter)
		{
			int total;
			int maxNum;
			string value;
			string strForSort;
			StringBuilder content; 
			StringBuilder titleContent;
			FeedNamespace fieldNamespace		= feedWriter.FieldNamespace;
			maxNum								= GetMaxRecords();
			FeedData.FeedItem feedItem;
			FeedData.FeedElement feedElement;
			string[] titleFieldArray;
			bool includeSortOrFilterFields		= generateSortingFields | generateFilterFields;
			titleFieldArray						= Utils.ExtractCommaSeparatedValues(titleFields);
			Field urlField						= null;
			if (!string.IsNullOrEmpty(itemUrlField))
			{
				// The URL field is resolved once by name before the loop instead of once per row.
				urlField = fields[itemUrlField];
			}

			// Read() is called before the limit check, so when the limit is reached one extra row
			// is advanced past but never written; total counts rows read, including rows that
			// produce no item.
			for (total = 0; dataReader.Read() && total < maxNum; total++)
			{
				feedItem					= new FeedData.FeedItem();
				feedItem.Id					= Guid.NewGuid().ToString();

				string urlString			= GetItemUrl(urlField, dataReader);
				if (!string.IsNullOrEmpty(urlString))
				{
					feedItem.Link				= new FeedData.FeedLink(urlString);
				}
				
				feedItem.UpdatedDate		= DateTime.Now;
				content						= new StringBuilder();
				// Each row starts from a fresh copy of the title template, so placeholders filled
				// by one row do not carry into the next.
				titleContent				= (titleTemplate == null || titleTemplate == String.Empty) ? new StringBuilder() : new StringBuilder(titleTemplate);

				foreach (Field field in fields)
				{
					if (field.IsSupported && field.Included && !IsItemUrlField(field))
					{
						// A NULL column yields empty text and an empty sort key rather than a
						// conversion of DBNull.
						if (dataReader.IsDBNull(field.FieldIndex))
						{
							value		= "";
							strForSort	= "";
						}
						else
						{
							value		= field.ConvertToFeedFriendlyString(dataReader.GetValue(field.FieldIndex));
							strForSort	= field.ConvertToFeedSortableString(dataReader.GetValue(field.FieldIndex));
						}

						// A title column goes into the title only and is left out of the body
						// table, though it can still emit a sorting or filter element below.
						if (Utils.Contains(titleFieldArray, field.FieldName, field.DisplayLabel))
						{
							UpdateFeedItemTitle(titleContent, field, value);
						}
						else
						{
							if (field.FeedDataType == FeedDataTypeEnum.Text)
							{
								// Text values are escaped for XML before HTML formatting, so
								// markup in the data shows as literal text; other data types are
								// inserted as converted.
								value = Utils.EscapeForXml(value);
								value = Utils.FormatForHtml(value);
							}

							if (showFieldName)
							{
								content.AppendFormat(ITEM_FIELD_TEMPLATE, Utils.EscapeForXml(field.DisplayLabel), value);
							}
							else
							{
								content.Append(value).Append("<br/>");
							}
						}

						if (includeSortOrFilterFields && field.CanBeControlField)
						{
							if (field.SortableField || field.FilterField)
							{
								// The element carries the sortable form of the value under the
								// feed's field namespace prefix, which is what the sorting and
								// filtering hints in the header refer to.
								feedElement = new FeedData.FeedElement(fieldNamespace.Prefix, field.FieldName, strForSort);
								feedElement.Escaped = true;
								feedItem.Elements.Add(feedElement);
							}
						}
					}
				}

				// A row whose visible columns all went to the title or were excluded produces an
				// empty body, and no entry is written for it.
				if (content.Length > 0)
				{
					if (titleContent.Length == 0)
					{
						// With no title columns the entry is numbered from one, so the third row
						// read is titled "Record: 3".
						feedItem.Title			= new FeedData.FeedTitle(string.Format("Record: {0}", total + 1), FeedData.FeedTextElementContentEnum.Html);
					}
					else
					{
						feedItem.Title			= new FeedData.FeedTitle(titleContent.ToString(), FeedData.FeedTextElementContentEnum.Html);
					}
					
					if (showFieldName)
					{
						feedItem.Content		= new FeedData.FeedContent(string.Format(ITEM_CONTAINER_TEMPLATE, content.ToString()), FeedData.FeedTextElementContentEnum.Html);
					}
					else
					{
						feedItem.Content		= new FeedData.FeedContent(content.ToString(), FeedData.FeedTextElementContentEnum.Html);
					}

					feedWriter.WriteFeedItem(feedItem);
				}
			}
		}

		#endregion

		#region public constructors

		/// <summary>
		/// Initializes the QueryFeed object.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="database"></param>
		public QueryFeed(string name, SqlDatabase database)
			: base(name)
		{
			if (database == null)
			{
				throw new ArgumentNullException("database");
			}

			this.database			= database;

			// Init runs after the database is stored and resets every other setting to its
			// default, including a maximum of -1 and field names shown.
			Init();
		}

		#endregion

		#region public methods

		/// <summary>
		/// Loads in the schema of the result returns from the underlying query
		/// </summary>
		public void ReadDefinition()
		{
			SqlConnection connection	= null;
			SqlDataReader dataReader	= null;

			try
			{
				// All three collections are replaced before connecting, so a failed read leaves
				// them empty rather than holding the previous schema.
				fields					= new FieldCollection();
				supportedFields			= new FieldCollection();
				unsupportFields			= new FieldCollection();

				connection				= database.GetConnection().OpenConnection(database.Name);
				dataReader				= SqlQueryHelper.CreateReader(connection, query);

				// Fields are classified from the reader's schema only; no rows are consumed here.
				for (int index = 0; index < dataReader.FieldCount; index++)
				{
					Field field			= new Field(dataReader.GetName(index), index, dataReader.GetDataTypeName(index));

					fields.Add(field);

					if (field.IsSupported)
					{
						supportedFields.Add(field);
					}
					else
					{
						unsupportFields.Add(field);
					}
				}
			}
			catch (RssException ex)
			{
				// Exceptions already of the feed's own type pass through; anything else is wrapped
				// with a definition-read message.
				throw ex;
			}
			catch (Exception ex)
			{
				RssException rssExeception	= new RssException(TextResources.QUERY_DEFINITION_READ_FAILED, ex);

				throw rssExeception;
			}
			finally
			{
				// Close failures are swallowed so they cannot replace the exception already
				// propagating from the try block.
				try
				{
					if (dataReader != null)
					{
						dataReader.Close();
					}
					dataReader						= null;

					if (connection != null)
					{
						connection.Close();
					}
					connection						= null;
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Creates a feed representing the data associated with the underlying table
		/// </summary>
		/// <returns></returns>
		public override string CreateFeed()
		{
			SqlConnection connection	= null;
			SqlDataReader dataReader	= null;
			FeedWriter writer;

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
				FieldCollection sortableFields;
				FieldCollection filterFields;

				// The reader is opened before the header is written, so a failing query raises
				// before any output is produced.
				connection				= database.GetConnection().OpenConnection(database.Name);
				dataReader				= SqlQueryHelper.CreateReader(connection, query);

				BuildSortableAndFilterFields(out sortableFields, out filterFields);

				FeedData.FeedDefinition feedDefinition = CreateFeedDefinition(sortableFields, filterFields);

				writer.StartFeed(feedDefinition);

				if (showUnsupportedFields)
				{
					// The unsupported-fields entry, when enabled, is always the first entry, ahead
					// of the data rows.
					WriteUnsupportedFieldItem(writer);
				}

				WriteItems(dataReader, writer);
				writer.EndFeed(feedDefinition);

				// The feed text is returned before the finally block closes the reader and
				// connection.
				return writer.GetFeed();
			}
			catch (RssException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				// Every failure other than the feed's own exception type is wrapped with a
				// feed-generation message, keeping the original as the inner exception.
				RssException rssExeception	= new RssException(TextResources.FEED_GENERATION_FAILED, ex);

				throw rssExeception;
			}
			finally
			{
				try
				{
					if (dataReader != null)
					{
						dataReader.Close();
					}
					dataReader						= null;

					if (connection != null)
					{
						connection.Close();
					}
					connection						= null;
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets/sets the query to run against the underlying Sql Server 
		/// database instance.
		/// </summary>
		public string Query
		{
			set
			{
				query = value;
			}
			get
			{
				return query;
			}
		}

		/// <summary>
		/// Gets/sets the maximum number of records the query will retrieve
		/// </summary>
		public int MaxRecords
		{
			set
			{
				maxRecords = value;
			}
			get
			{
				return maxRecords;
			}
		}

		/// <summary>
		/// Gets/sets a boolean flag indicating whether to display fields of 
		/// unsupported field types
		/// </summary>
		public bool ShowUnsupportedFields
		{
			set
			{
				showUnsupportedFields = value;
			}
			get
			{
				return showUnsupportedFields;
			}
		}

		/// <summary>
		/// Gets/sets a boolean flag indicating whether to display field names in items
		/// </summary>
		public bool ShowFieldName
		{
			set
			{
				showFieldName = value;
			}
			get
			{
				return showFieldName;
			}
		}

		/// <summary>
		/// Gets/sets the name of a selected field serving as a URL to navigate to
		/// when the use clicks on any of the retrieved items
		/// </summary>
		public string ItemUrlField
		{
			get
			{
				return itemUrlField;
			}
			set
			{
				itemUrlField = value;
			}
		}

		/// <summary>
		/// Gets the database to which this feed associates
		/// </summary>
		public SqlDatabase Database
		{
			get
			{
				return database;
			}
		}

		/// <summary>
		/// Gets the list of fields the feed supports
		/// </summary>
		public FieldCollection SupportedFields
		{
			get
			{
				return supportedFields;
			}
		}

		/// <summary>
		/// Gets the list of fields the feed does not support
		/// </summary>
		public FieldCollection UnsupportedFields
		{
			get
			{
				return unsupportFields;
			}
		}

		#endregion

	}
}
