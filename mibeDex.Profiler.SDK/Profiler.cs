#region Using Directives

using System.Collections.Specialized;
using Ixrovia.Business;
using System.Data.SqlClient;

#endregion

namespace mibeDex.Profiler.SDK
{
    #region Entities
    
    public partial class Profiler
    {
        #region Public Static Methods

        /// <summary>
        /// Returns a StringCollection comprised of online databases from a SQL Server
        /// </summary>
        /// <param name="server">The Sql Server to query</param>
        /// <returns>StringCollection</returns>
        public static StringCollection GetServerDatabases(SqlServer server)
        {
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();

            connectionStringBuilder.DataSource = server.ServerName;
            // Databases are listed from master, so the query does not depend on which database the
            // login would open by default.
            connectionStringBuilder.InitialCatalog = "master";
            connectionStringBuilder.Password = server.Password ?? string.Empty;
            connectionStringBuilder.UserID = server.Username ?? string.Empty;
            // When IntegratedSecurity is true, SqlClient authenticates with the Windows identity
            // and ignores the UserID and Password set above.
            connectionStringBuilder.IntegratedSecurity = server.UseWindowsAuthentication;

            // This overload only builds the connection string. All querying is done by the string
            // overload, so both overloads return the same result for the same server.
            return GetServerDatabases(connectionStringBuilder.ConnectionString);
        }

        /// <summary>
        /// Returns a StringCollection comprised of online databases from a SQL Server
        /// </summary>
        /// <param name="serverConnection">The Sql Server to query</param>
        /// <returns>StringCollection</returns>
        public static StringCollection GetServerDatabases(string serverConnection)
        {
            DataAccess.ServerDatabases sqlServerDatabase = new DataAccess.ServerDatabases();

            // A new DataAccess object is created on every call and is not cached.
            return sqlServerDatabase.GetServerDatabases(serverConnection);            
        }

        #endregion
    }

    #endregion

    #region Miscellaneous/Utility

    public partial class Profiler
    {
        #region Public Static Methods

        /// <summary>
        /// Delete old profiling session data
        /// </summary>
        public static void CleanUpDatabase()
        {
            DataAccess.DbHelper dbHelper = new DataAccess.DbHelper();

            // Work is delegated entirely to DbHelper. This method adds no filtering or arguments
            // of its own.
            dbHelper.CleanUpDatabase();   
        }

        #endregion
    }

    #endregion
    #region Profile Defintions entitites

    /// <summary>
    /// A representation a SQL event category
    /// </summary>
    /// <seealso cref="Ixrovia.Business.LookupEntity" />
    public class SqlEventCategory : LookupEntity
    {
        #region Static Types

        /// <summary>
        /// ThreadStatic gives every thread its own adapter slot, so an adapter is never shared
        /// between threads. A field initializer would only run for the first thread, which is why
        /// the TableAdapter getter creates the adapter lazily on each thread.
        /// </summary>
        [System.ThreadStatic]
        private static global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.SqlEventCategoriesTableAdapter tableAdapter;

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets a list of SqlEventCategory based on SqlServerVersion.
        /// </summary>
        /// <param name="sqlServerVersion">the reference <see cref="SqlServerVersion" />.</param>
        /// <returns><see cref="EntityCollection{SqlEventCategory}"/> for the reference object.</returns>
        internal static EntityCollection<SqlEventCategory> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            // The version's Key is cast to Guid, so the key type of a SqlServerVersion must be a
            // Guid. The version itself is passed as the owner of the returned collection.
            return SqlEventCategory.GetDataBySqlServerVersionId((System.Guid)sqlServerVersion.Key, sqlServerVersion);
        }

        #endregion

        #region Private Types

        private global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesRow row;
        private EntityCollection<SqlEvent> sqlEventsCollection;

        #endregion

        #region Constructors
        /// <summary>  
        /// Initializes a new instance of the <see cref="SqlEventCategory" /> class (new empty entity). 
        /// </summary>  
        protected SqlEventCategory()
            : base(PrimaryKey.NewKey())
        {
            // The new row comes from the session so it belongs to the session's DataSet table. The
            // cast fails if the session maps this type to a different row type.
            this.row = (global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesRow)SessionManager.GetNewRow(typeof(SqlEventCategory));
            // Copying the entity key into the row keeps the two identical. DoSave writes this Id,
            // so changing the order would save a row whose Id does not match the entity.
            this.row.Id = (System.Guid)this.Key;
        }


        /// <summary>  
        /// Initializes a new instance of the <see cref="SqlEventCategory" /> class (existing entity). 
        /// </summary>
        /// <param name="sqlEventCategoriesRow">The <see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesRow" />
        /// used to initial the class</param>  
        protected SqlEventCategory(global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesRow sqlEventCategoriesRow)
            : base((PrimaryKey)sqlEventCategoriesRow.Id)
        {
            // The existing row is wrapped without copying, so property setters edit the loaded
            // DataRow directly.
            this.row = sqlEventCategoriesRow;
        }

        #endregion

        #region Internal Instance Properties

        /// <summary>
        /// Get the generated table adapter for the SqlEventCategory entity.
        /// </summary>
        /// <value><see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.SqlEventCategoriesTableAdapter" /> instance.</value>
        internal static global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.SqlEventCategoriesTableAdapter TableAdapter
        {
            get
            {
                // On a thread that has not used this entity before, this field is null, so the
                // adapter is created here once per thread and then reused.
                if (SqlEventCategory.tableAdapter == null)
                {
                    SqlEventCategory.tableAdapter = new global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.SqlEventCategoriesTableAdapter();
                }
                return SqlEventCategory.tableAdapter;
            }
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// Gets or sets the name of the sql event category.
        /// </summary>
        /// <value>The name of the sql event category.</value>
        [Required(true)]
        [MaxLength(250)]
        public string Name
        {
            get { return this.row.Name; }
            set
            {
                // Null is rejected here because Name is a required column. An empty string is
                // still accepted and stored.
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                } 
                
                this.row.Name = value;
            }
        }

        /// <summary>
        /// The description of this sql event category
        /// </summary>
        [MaxLength(250)]
        public string Description
        {
            // A DBNull column is surfaced as null, because reading Description directly from a
            // typed row throws when the column is null.
            get { return this.row.IsDescriptionNull() ? null : this.row.Description; }
            set
            {
                if (value == null)
                {
                    // Null is stored as DBNull rather than assigned, because a typed row does not
                    // accept null for this column.
                    this.row.SetDescriptionNull();
                }
                else
                {
                    this.row.Description = value;
                }
            }
        }

        /// <summary>
        /// The value of this sql event category
        /// </summary>
        public int? Value
        {
            // A database null maps to a null int? here, and any stored integer comes back as is.
            get { return this.row.IsValueNull() ? (int?)null : this.row.Value; }
            set
            {
                if (value == null)
                {
                    // Setting null clears the column to DBNull, which keeps a null Value and a
                    // zero Value distinct.
                    this.row.SetValueNull();
                }
                else
                {
                    this.row.Value = (int)value;
                }
            }
        }

        [Association(AssociationType.MasterDetail)]
        public EntityCollection<SqlEvent> SqlEvents
        {
            get
            {
                if (this.sqlEventsCollection == null)
                {
                    // A new entity has no rows in the database yet, so it starts with an empty
                    // collection owned by this category instead of a query.
                    if (this.IsNew)
                    {
                        this.sqlEventsCollection = new EntityCollection<SqlEvent>(this);
                    } 
                    else
                    {
                        // Existing entities load their events once, on first access. The cached
                        // collection is returned afterwards, so rows added to the database later
                        // are not seen.
                        this.sqlEventsCollection = SqlEvent.GetDataByEventCategoryId((System.Guid)this.Key, this);
                    }
                }

                return this.sqlEventsCollection;
            }
        }
        #endregion

        #region Protected Instance Properties

        /// <summary>
        /// Gets the Current DataRow object.
        /// </summary>
        /// <value>The <see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesRow" />.</value>
        protected override System.Data.DataRow Row
        {
            get { return this.row; }
        }

        #endregion

        #region Protected Instance Methods
        
        /// <summary>
        /// Save this instance of SqlEventCategory to the database.
        /// </summary>
        protected override void DoSave()
        {
            // Only this entity's own row is passed to Update. Detail collections are not saved by
            // this call.
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Load the entity from the database.
        /// </summary>
        /// <param name="entityKey">The primary key of the entity.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.SqlEventCategoriesDataTable table = TableAdapter.GetDataById((System.Guid)entityKey);
            // No matching row means the key does not exist, and the load fails instead of leaving
            // the entity without a row.
            if (table.Count == 0) { throw new System.InvalidOperationException(); }
            // Only the first row is used. Ids are assigned from PrimaryKey.NewKey, so one row per
            // key is expected.
            this.row = table[0];
        }        

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns whether or not an entity exists with the primary key specified.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if the entity exists.</returns>
        public static bool Exists(PrimaryKey key)
        {
            // Existence is tested by fetching the full row by Id and counting the results.
            if (SqlEventCategory.TableAdapter.GetDataById((System.Guid)key).Count > 0) 
                return true;
            
            return false;
        }

        /// <summary>
        /// Gets a complete list of SqlEventCategory.
        /// </summary>
        /// <returns><see cref="EntityCollection{SqlEventCategory}"/> for the reference object.</returns>
        public static EntityCollection<SqlEventCategory> GetData()
        {
            // A null owner means the returned entities are not attached to any master entity.
            return SessionManager.GetEntityListFromDataTable<SqlEventCategory>(
                SqlEventCategory.TableAdapter.GetData(), null);
        }

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Gets a list of SqlEventCategory based on SqlServerVersionId.
        /// </summary>
        /// <param name="SQL_SERVER_VERSION_ID">the reference SqlServerVersionId.</param>
        /// <param name="owner">The owner (master) entity.</param>
        /// <returns><see cref="EntityCollection{SqlEventCategory}"/> for the reference object.</returns>
        internal static EntityCollection<SqlEventCategory> GetDataBySqlServerVersionId(System.Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            // Unlike the other loaders here, this call passes an extra true argument to
            // GetEntityListFromDataTable.
            return SessionManager.GetEntityListFromDataTable<SqlEventCategory>(
                SqlEventCategory.TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner, true);
        }
        #endregion
    }
    #endregion

    #region Profile Defintions entitites

    /// <summary>
    /// A representation of a supported event column comparison operator data
    /// </summary>
    /// <seealso cref="Ixrovia.Business.ChildEntity" />
    public class EventColumnOperator : ChildEntity
    {
        #region Static Types

        /// <summary>
        /// Each thread gets its own adapter instance, created lazily by the TableAdapter getter.
        /// </summary>
        [System.ThreadStatic]
		private static global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.EventColumnSupportedOperatorsTableAdapter tableAdapter;
		
        #endregion

        #region Static Methods

        /// <summary>
        /// Gets a list of EventColumnOperator based on EventColumn.
        /// </summary>
        /// <param name="eventColumn">the reference <see cref="EventColumn" />.</param>
        /// <returns><see cref="EntityCollection{EventColumnOperator}"/> for the reference object.</returns>
        internal static EntityCollection<EventColumnOperator> GetForEventColumn(EventColumn eventColumn)
        {
            // The column is passed as the owner, so the returned operators are attached to that
            // column.
            return EventColumnOperator.GetDataByEventColumnId((System.Guid)eventColumn.Key, eventColumn);
        }

        #endregion

        #region Private Types

        private global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow row;
        private EventColumn eventColumn;
        private SqlServerVersion sqlServerVersion;

        #endregion

        #region Constructors
        /// <summary>  
        /// Initializes a new instance of the <see cref="EventColumnOperator" /> class (new empty entity). 
        /// </summary>  
        protected EventColumnOperator()
            : base(PrimaryKey.NewKey())
        {
            // A new operator made this way has no EventColumn or SqlServerVersion set. Its parent
            // getters return null because IsNew skips the lazy load.
            this.row = (global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow)SessionManager.GetNewRow(typeof(EventColumnOperator));
            this.row.Id = (System.Guid)this.Key;
        }


        /// <summary>  
        /// Initializes a new instance of the <see cref="EventColumnOperator" /> class (new instance). 
        /// </summary>
        /// <param name="eventColumnId">the <see cref="EventColumn"/>.</param>
        /// <param name="sqlServerVersionId">the <see cref="SqlServerVersion"/>.</param> 
        protected EventColumnOperator(EventColumn eventColumnId, SqlServerVersion sqlServerVersionId)
            : base(PrimaryKey.NewKey())
        {
            this.row = (global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow)SessionManager.GetNewRow(typeof(EventColumnOperator));
            this.row.Id = (System.Guid)this.Key;
            // The parent objects are cached along with their keys, so the parent getters return
            // these instances without loading from the session.
            this.eventColumn = eventColumnId;
            // The foreign key columns are filled from the parents' keys. This constructor throws
            // if either argument is null.
            this.row.EventColumnId = (System.Guid)this.eventColumn.Key;
            this.sqlServerVersion = sqlServerVersionId;
            this.row.SqlServerVersionId = (System.Guid)this.sqlServerVersion.Key;
        }


        /// <summary>  
        /// Initializes a new instance of the <see cref="EventColumnOperator" /> class (existing entity). 
        /// </summary>
        /// <param name="eventColumnSupportedOperatorsRow">The <see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow" />
        /// used to initial the class</param>  
        protected EventColumnOperator(global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow eventColumnSupportedOperatorsRow)
            : base((PrimaryKey)eventColumnSupportedOperatorsRow.Id)
        {
            this.row = eventColumnSupportedOperatorsRow;
        }

        #endregion

        #region Internal Instance Properties

        /// <summary>
        /// Get the generated table adapter for the EventColumnOperator entity.
        /// </summary>
        /// <value><see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.EventColumnSupportedOperatorsTableAdapter" /> instance.</value>
        internal static global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.EventColumnSupportedOperatorsTableAdapter TableAdapter
        {
            get
            {
                if (EventColumnOperator.tableAdapter == null)
                {
                    EventColumnOperator.tableAdapter = new global::mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.EventColumnSupportedOperatorsTableAdapter();
                }
                return EventColumnOperator.tableAdapter;
            }
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// The EventColumn for the EventColumnOperator
        /// </summary>
        /// <value>The event column.</value> 
        [Required(true)]
        [Association(AssociationType.ParentChild)]
        public EventColumn EventColumn
        {
            get
            {
                // Parents are loaded lazily, but only for saved, undeleted entities, since a new
                // or deleted row has no parent to look up in the database.
                if (this.eventColumn == null && !this.IsNew && !this.IsDeleted)
                {
                    // Loading goes through the current session, so the same parent key resolves to
                    // the session's instance.
                    this.eventColumn = base.CurrentSession.LoadEntity<EventColumn>((PrimaryKey)this.row.EventColumnId);
                }

                return this.eventColumn;
            }
        }

        /// <summary>
        /// The SqlServerVersion for the EventColumnOperator
        /// </summary>
        /// <value>The sql server version.</value> 
        [Association(AssociationType.ParentChild)]
        [Required(true)]
        public SqlServerVersion SqlServerVersion
        {
            get
            {
                // The same guard applies as for EventColumn: no load happens for a new or deleted
                // entity.
                if (this.sqlServerVersion == null && !this.IsNew && !this.IsDeleted)
                {
                    this.sqlServerVersion = base.CurrentSession.LoadEntity<SqlServerVersion>((PrimaryKey)this.row.SqlServerVersionId);
                }

                return this.sqlServerVersion;
            }
        }

        /// <summary>
        /// The SqlComparisonOperator.
        /// </summary>
        /// <value>The sql comparison operator.</value> 
        public SqlComparisonOperator SqlComparisonOperator
        {
            // The stored integer is cast directly to the enum. An unknown value becomes an
            // undefined enum member rather than an error.
            get { return (SqlComparisonOperator)this.row.SqlComparisonOperator; } 
        }
        
        #endregion

        #region Protected Instance Properties

        /// <summary>
        /// Gets the Current DataRow object.
        /// </summary>
        /// <value>The <see cref="mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsRow" />.</value>
        protected override System.Data.DataRow Row
        {
            get { return this.row; }
        }

        #endregion

        #region Protected Instance Methods
        
        /// <summary>
        /// Save this instance of EventColumnOperator to the database.
        /// </summary>
        protected override void DoSave()
        {
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Load the entity from the database.
        /// </summary>
        /// <param name="entityKey">The primary key of the entity.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            global::mibeDex.Profiler.DataAccess.EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable table = TableAdapter.GetDataById((System.Guid)entityKey);
            // An unknown key throws InvalidOperationException.
            if (table.Count == 0) { throw new System.InvalidOperationException(); }
            this.row = table[0];
        }        

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns whether or not an entity exists with the primary key specified.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if the entity exists.</returns>
        public static bool Exists(PrimaryKey key)
        {
            if (EventColumnOperator.TableAdapter.GetDataById((System.Guid)key).Count > 0) 
                return true;
            
            return false;
        }

        /// <summary>
        /// Gets a complete list of EventColumnOperator.
        /// </summary>
        /// <returns><see cref="EntityCollection{EventColumnOperator}"/> for the reference object.</returns>
        public static EntityCollection<EventColumnOperator> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<EventColumnOperator>(
                EventColumnOperator.TableAdapter.GetData(), null);
        }

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Gets a list of EventColumnOperator based on EventColumnId.
        /// </summary>
        /// <param name="EVENT_COLUMN_ID">the reference EventColumnId.</param>
        /// <param name="owner">The owner (master) entity.</param>
        /// <returns><see cref="EntityCollection{EventColumnOperator}"/> for the reference object.</returns>
        internal static EntityCollection<EventColumnOperator> GetDataByEventColumnId(System.Guid EVENT_COLUMN_ID, BaseEntity owner)
        {
            // No extra flag is passed here, unlike in
            // SqlEventCategory.GetDataBySqlServerVersionId.
            return SessionManager.GetEntityListFromDataTable<EventColumnOperator>(
                EventColumnOperator.TableAdapter.GetDataByEventColumnId(EVENT_COLUMN_ID), owner);
        }
        #endregion
    }
    #endregion

    #region Profile Defintions entitites

    /// <summary>
    /// A representation of a profiling event's category data
    /// </summary>
    /// <seealso cref="Ixrovia.Business.MasterEntity" />
    public class EventCategory : MasterEntity
    {
        #region Static Methods

        /// <summary>
        /// Gets a list of EventCategory based on Profiler.
        /// </summary>
        /// <param name="profiler">the reference <see cref="Profiler" />.</param>
        /// <returns><see cref="EntityCollection{EventCategory}"/> for the reference object.</returns>
        public static EntityCollection<EventCategory> GetForProfiler(Profiler profiler)
        {
            // The profiler becomes the owner of the returned categories.
            return EventCategory.GetDataByProfilerId((System.Guid)profiler.Key, profiler);
        }

        #endregion

        #region Static Types

        /// <summary>
        /// Each thread has its own adapter instance.
        /// </summary>
        [System.ThreadStatic]
        private static global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerEventCategoriesTableAdapter tableAdapter;

        #endregion

        #region Private Types

        private global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesRow row;
        private Profiler profiler;
        private EntityCollection<EventDefinition> eventsCollection;

        #endregion

        #region Constructors
        /// <summary>  
        /// Initializes a new instance of the <see cref="EventCategory" /> class (new empty entity). 
        /// </summary>  
        protected EventCategory()
            : base(PrimaryKey.NewKey())
        {
            this.row = (global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesRow)SessionManager.GetNewRow(typeof(EventCategory));
            this.row.Id = (System.Guid)this.Key;
        }


        /// <summary>  
        /// Initializes a new instance of the <see cref="EventCategory" /> class (existing entity). 
        /// </summary>
        /// <param name="profilerEventCategoriesRow">The <see cref="mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesRow" />
        /// used to initial the class</param>  
        protected EventCategory(global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesRow profilerEventCategoriesRow)
            : base((PrimaryKey)profilerEventCategoriesRow.Id)
        {
            this.row = profilerEventCategoriesRow;
        }

        #endregion

        #region Internal Instance Properties

        /// <summary>
        /// Get the generated table adapter for the EventCategory entity.
        /// </summary>
        /// <value><see cref="mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerEventCategoriesTableAdapter" /> instance.</value>
        internal static global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerEventCategoriesTableAdapter TableAdapter
        {
            get
            {
                if (EventCategory.tableAdapter == null)
                {
                    EventCategory.tableAdapter = new global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerEventCategoriesTableAdapter();
                }
                return EventCategory.tableAdapter;
            }
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// the name of this category
        /// </summary>
        /// <value>The name.</value>
        [Required(true)]
        [MaxLength(50)]
        public string Name
        {
            get { return this.row.Name; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                } 
                
                this.row.Name = value;
            }
        }

        /// <summary>
        /// the description of this category
        /// </summary>
        /// <value>The description.</value>
        [MaxLength(250)]
        public string Description
        {
            get { return this.row.IsDescriptionNull() ? null : this.row.Description; }
            set
            {
                if (value == null)
                {
                    this.row.SetDescriptionNull();
                }
                else
                {
                    this.row.Description = value;
                }
            }
        }

        /// <summary>
        /// the profiler this category belongs to
        /// </summary>
        /// <value>The profiler.</value>
        [Association(AssociationType.ParentChild)]
        [Required(true)]
        public Profiler Profiler
        {
            get
            {
                // The profiler is fetched by ProfilerId only for a saved, undeleted category.
                // Otherwise the value assigned through the setter, or null, is returned.
                if (this.profiler == null && !this.IsNew && !this.IsDeleted)
                {
                    this.profiler = base.CurrentSession.LoadEntity<Profiler>((PrimaryKey)this.row.ProfilerId);
                }

                return this.profiler;
            }
            set
            {
                // Profiler is required, so null is rejected before the cached parent or the
                // foreign key changes. This keeps the two in step.
                if (value == null) 
                {
                    throw new System.ArgumentNullException();
                }

                this.profiler = value;
                // The foreign key column is updated together with the cached reference, so a save
                // writes the new parent.
                this.row.ProfilerId = (System.Guid)this.profiler.Key;
            }
        }

        [Association(AssociationType.MasterDetail)]
        public EntityCollection<EventDefinition> Events
        {
            get
            {
                if (this.eventsCollection == null)
                {
                    // A new category has no saved events, so it starts with an empty collection
                    // owned by this category.
                    if (this.IsNew)
                    {
                        this.eventsCollection = new EntityCollection<EventDefinition>(this);
                    } 
                    else
                    {
                        // Events are loaded once and cached for the life of this entity.
                        this.eventsCollection = EventDefinition.GetDataByEventCategoryId((System.Guid)this.Key, this);
                    }
                }

                return this.eventsCollection;
            }
        }
        #endregion

        #region Protected Instance Properties

        /// <summary>
        /// Gets the Current DataRow object.
        /// </summary>
        /// <value>The <see cref="mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesRow" />.</value>
        protected override System.Data.DataRow Row
        {
            get { return this.row; }
        }

        #endregion

        #region Protected Instance Methods
        
        /// <summary>
        /// Save this instance of EventCategory to the database.
        /// </summary>
        protected override void DoSave()
        {
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Load the entity from the database.
        /// </summary>
        /// <param name="entityKey">The primary key of the entity.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerEventCategoriesDataTable table = TableAdapter.GetDataById((System.Guid)entityKey);
            // A missing row throws InvalidOperationException.
            if (table.Count == 0) { throw new System.InvalidOperationException(); }
            this.row = table[0];
        }        

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns whether or not an entity exists with the primary key specified.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if the entity exists.</returns>
        public static bool Exists(PrimaryKey key)
        {
            if (EventCategory.TableAdapter.GetDataById((System.Guid)key).Count > 0) 
                return true;
            
            return false;
        }

        /// <summary>
        /// Gets a complete list of EventCategory.
        /// </summary>
        /// <returns><see cref="EntityCollection{EventCategory}"/> for the reference object.</returns>
        public static EntityCollection<EventCategory> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<EventCategory>(
                EventCategory.TableAdapter.GetData(), null);
        }

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Gets a list of EventCategory based on ProfilerId.
        /// </summary>
        /// <param name="PROFILER_ID">the reference ProfilerId.</param>
        /// <param name="owner">The owner (master) entity.</param>
        /// <returns><see cref="EntityCollection{EventCategory}"/> for the reference object.</returns>
        internal static EntityCollection<EventCategory> GetDataByProfilerId(System.Guid PROFILER_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<EventCategory>(
                EventCategory.TableAdapter.GetDataByProfilerId(PROFILER_ID), owner);
        }
        #endregion
    }
    #endregion

    #region Profile Defintions entitites

    /// <summary>
    /// A representation of a Profiler's data
    /// </summary>
    /// <seealso cref="Ixrovia.Business.MasterEntity" />
    public partial class Profiler : MasterEntity
    {
        #region Static Types

        /// <summary>
        /// Each thread has its own adapter slot, filled lazily by the TableAdapter getter.
        /// </summary>
        [System.ThreadStatic]
        private static global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerTableAdapter tableAdapter;

        #endregion

        #region Private Types

        private global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerRow row;
        private EntityCollection<EventCategory> eventCategoriesCollection;
        private EntityCollection<User> usersCollection;
        private EntityCollection<SqlServerVersion> supportedSqlServerVersionsCollection;

        #endregion

        #region Constructors
        /// <summary>  
        /// Initializes a new instance of the <see cref="Profiler" /> class (new empty entity). 
        /// </summary>  
        protected Profiler()
            : base(PrimaryKey.NewKey())
        {
            // A new Profiler row is created through the session, and its Id is then set to the
            // entity key.
            this.row = (global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerRow)SessionManager.GetNewRow(typeof(Profiler));
            this.row.Id = (System.Guid)this.Key;
        }


        /// <summary>  
        /// Initializes a new instance of the <see cref="Profiler" /> class (existing entity). 
        /// </summary>
        /// <param name="profilerRow">The <see cref="mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerRow" />
        /// used to initial the class</param>  
        protected Profiler(global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerRow profilerRow)
            : base((PrimaryKey)profilerRow.Id)
        {
            this.row = profilerRow;
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// the version
        /// </summary>
        /// <value>The version.</value>
        [Required(true)]
        [MaxLength(50)]
        public string Version
        {
            get { return this.row.Version; }
            set
            {
                // Version is required, so null throws. An empty string is still accepted.
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                } 
                
                this.row.Version = value;
            }
        }

        /// <summary>
        /// the name
        /// </summary>
        /// <value>The name.</value>
        [Required(true)]
        [MaxLength(50)]
        public string Name
        {
            get { return this.row.Name; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                } 
                
                this.row.Name = value;
            }
        }

        [Association(AssociationType.MasterDetail)]
        public EntityCollection<EventCategory> EventCategories
        {
            get
            {
                if (this.eventCategoriesCollection == null)
                {
                    // New profilers get empty collections, because there are no saved rows to
                    // query.
                    if (this.IsNew)
                    {
                        this.eventCategoriesCollection = new EntityCollection<EventCategory>(this);
                    } 
                    else
                    {
                        // Categories are loaded once, on first access, then cached.
                        this.eventCategoriesCollection = EventCategory.GetDataByProfilerId((System.Guid)this.Key, this);
                    }
                }

                return this.eventCategoriesCollection;
            }
        }
        [Association(AssociationType.MasterDetail)]
        public EntityCollection<User> Users
        {
            get
            {
                if (this.usersCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.usersCollection = new EntityCollection<User>(this);
                    } 
                    else
                    {
                        // Users are loaded by this profiler's Id and cached after the first
                        // access.
                        this.usersCollection = User.GetDataByProfilerId((System.Guid)this.Key, this);
                    }
                }

                return this.usersCollection;
            }
        }
        

        [Association(AssociationType.MasterDetail)]
        public EntityCollection<SqlServerVersion> SupportedSqlServerVersions
        {
            get
            {
                if (this.supportedSqlServerVersionsCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.supportedSqlServerVersionsCollection = new EntityCollection<SqlServerVersion>(this);
                    } 
                    else
                    {
                        // Supported versions are loaded once and cached, in the same way as the
                        // other detail lists.
                        this.supportedSqlServerVersionsCollection = SqlServerVersion.GetDataByProfilerId((System.Guid)this.Key, this);
                    }
                }

                return this.supportedSqlServerVersionsCollection;
            }
        }

        #endregion

        #region Internal Instance Properties

        /// <summary>
        /// Get the generated table adapter for the Profiler entity.
        /// </summary>
        /// <value><see cref="mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerTableAdapter" /> instance.</value>
        internal static global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerTableAdapter TableAdapter
        {
            get
            {
                if (Profiler.tableAdapter == null)
                {
                    Profiler.tableAdapter = new global::mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ProfilerTableAdapter();
                }
                return Profiler.tableAdapter;
            }
        }

        #endregion

        #region Protected Instance Properties

        /// <summary>
        /// Gets the Current DataRow object.
        /// </summary>
        /// <value>The <see cref="mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerRow" />.</value>
        protected override System.Data.DataRow Row
        {
            get { return this.row; }
        }

        #endregion

        #region Protected Instance Methods
        
        /// <summary>
        /// Save this instance of Profiler to the database.
        /// </summary>
        protected override void DoSave()
        {
            // Only the Profiler row itself is updated here. Categories, users and versions are not
            // saved by this call.
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Load the entity from the database.
        /// </summary>
        /// <param name="entityKey">The primary key of the entity.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            global::mibeDex.Profiler.DataAccess.ProfilerDataSet.ProfilerDataTable table = TableAdapter.GetDataById((System.Guid)entityKey);
            // An unknown key throws instead of leaving the entity with no row.
            if (table.Count == 0) { throw new System.InvalidOperationException(); }
            this.row = table[0];
        }        

        #endregion

        #region Private Static Types

        /// <summary>
        /// These two fields are ordinary statics, not ThreadStatic, so all threads share the one
        /// Profiler loaded by Current and the session that loaded it.
        /// </summary>
        private static Profiler current;
        private static SessionManager profilerSession;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns whether or not an entity exists with the primary key specified.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if the entity exists.</returns>
        public static bool Exists(PrimaryKey key)
        {
            if (Profiler.TableAdapter.GetDataById((System.Guid)key).Count > 0) 
                return true;
            
            return false;
        }

        /// <summary>
        /// Gets a complete list of Profiler.
        /// </summary>
        /// <returns><see cref="EntityCollection{Profiler}"/> for the reference object.</returns>
        public static EntityCollection<Profiler> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<Profiler>(
                Profiler.TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Get the current (version) Profiler entity
        /// </summary>
        public static Profiler Current
        {
            get
            {
                // The Profiler is loaded on first access only. Later changes to the database row
                // are not picked up through this property.
                if (current == null)
                {
                    // The session is kept in a static field so that it stays referenced for as
                    // long as the cached Profiler does.
                    profilerSession = new SessionManager();
                    // The key comes from application settings, so Current is always the Profiler
                    // row whose Id equals the configured VersionId. If that row is missing, the
                    // load fails the same way DoLoad does.
                    current = profilerSession.LoadEntity<Profiler>((PrimaryKey)Properties.Settings.Default.VersionId);
                }

                return current;
            }
        }

        #endregion
    }
    #endregion
}
