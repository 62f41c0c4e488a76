/*
 * Represents one SQL Server version record as a business entity backed by a typed ProfilerDataSet
 * row, which is stored through a table adapter kept per thread. The owning Profiler and four
 * many-to-many lists (events, event categories, event columns and object types) load lazily on
 * first access. Each list is paired with a list of link entities. Handlers on the list's added and
 * removed events create or drop the matching link so both lists stay in step. Static accessors
 * load three specific versions once through a shared session, and ScriptProvider picks a script
 * provider by comparing this entity's key with theirs.
 */
using System;
using System.Data;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
using mibeDex.Profiler.SDK.Properties;

namespace mibeDex.Profiler.SDK
{
    public class SqlServerVersion : MasterEntity
    {
        #region Private Fields
        /// <summary>
        /// ThreadStatic gives each thread its own adapter, and the field starts out null on every
        /// thread. It must therefore be read only through TableAdapter, which creates it on first
        /// use.
        /// </summary>
        [ThreadStatic]
        private static SqlServerVersionsTableAdapter tableAdapter;
        /// <summary>
        /// Typed row holding this entity's column values; the properties read and write it
        /// directly, and Row hands it to the base class.
        /// </summary>
        private ProfilerDataSet.SqlServerVersionsRow row;
        private Profiler profiler;
        /// <summary>
        /// Each public collection below is paired with the link collection on the next line, for
        /// example supportedEventsCollection with sqlServerVersionEventCollection. Both members of
        /// a pair are assigned together in the public getter, so a link collection is non-null
        /// whenever its public partner is.
        /// </summary>
        private EntityCollection<SqlEvent> supportedEventsCollection;
        private EntityCollection<SqlServerVersionEvent> sqlServerVersionEventCollection;
        private EntityCollection<SqlEventCategory> supportedCategoriesCollection;
        private EntityCollection<SqlServerVersionEventCategory> sqlServerVersionEventCategoryCollection;
        private EntityCollection<EventColumn> supportedEventColumnsCollection;
        private EntityCollection<SqlServerVersionColumn> sqlServerVersionColumnCollection;
        private EntityCollection<ObjectType> supportedObjectTypesCollection;
        private EntityCollection<SqlServerVersionObjectType> sqlServerVersionObjectTypeCollection;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty instance of this entity.
        /// </summary>
        protected SqlServerVersion()
            :
            base(PrimaryKey.NewKey())
        {
            // A new entity takes a blank row from the session manager and stamps it with the
            // freshly generated key, so the row Id and the entity Key agree from construction.
            row = (ProfilerDataSet.SqlServerVersionsRow)SessionManager.GetNewRow(typeof(SqlServerVersion));
            row.Id = (Guid)this.Key;
        }

        /// <summary>
        /// Creates a new instance of SQL_SERVER_VERSIONS using a existing row from DataSet1.
        /// </summary>
        /// <param name="sqlServerVersionsRow">An existing SQL_SERVER_VERSIONS</param>
        protected SqlServerVersion(ProfilerDataSet.SqlServerVersionsRow
            sqlServerVersionsRow)
            :
            base(sqlServerVersionsRow.Id)
        {
            // Keeps a reference to the given row, and the base key is taken from that row's Id, so
            // property changes land in that same row object.
            row = sqlServerVersionsRow;
        }

        #endregion

        #region Entity Properties

        /// <summary>
        /// Returns the table adapter used to read and write SQL_SERVER_VERSIONS.
        /// </summary>
        internal static SqlServerVersionsTableAdapter TableAdapter
        {
            // The first call on a thread creates the adapter; later calls on that thread reuse it,
            // while another thread gets its own.
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new SqlServerVersionsTableAdapter();
                }
                return tableAdapter;
            }
        }

        [MaxLength(50)]
        [Required(true)]
        public string Name
        {
            get
            {
                return row.Name;
            }
            set
            {
                // Only null is rejected here; the length limit and required flag are declared by
                // the attributes and are not checked in this setter.
                if (value == null)
                {
                    throw (new ArgumentNullException());
                }
                row.Name = value;
            }
        }

        [MaxLength(50)]
        [Required(true)]
        public string Version
        {
            get
            {
                return row.Version;
            }
            set
            {
                if (value == null)
                {
                    throw (new ArgumentNullException());
                }
                row.Version = value;
            }
        }

        [Association(AssociationType.OneToMany)]
        [Required(true)]
        public Profiler Profiler
        {
            get
            {
                // The owner is loaded only for an entity that is neither new nor deleted;
                // otherwise, with nothing cached, the getter returns null. Once loaded, the owner
                // is cached and the session is not queried again.
                if (this.profiler == null &&
                    !this.IsNew &&
                    !this.IsDeleted)
                {
                    this.profiler = CurrentSession.LoadEntity<Profiler>(row.ProfilerId);
                }
                return this.profiler;
            }
        }

        [Association(AssociationType.ManyToMany)]
        public EntityCollection<SqlEvent> SupportedEvents
        {
            get
            {
                // Built once, on first access. A new entity gets two empty collections because
                // nothing can be stored for it yet. An existing one loads both the events and the
                // link rows by this entity's key, each owned by this entity.
                if (this.supportedEventsCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.supportedEventsCollection = new EntityCollection<SqlEvent>(this, true);
                        this.sqlServerVersionEventCollection = new EntityCollection<SqlServerVersionEvent>(this);
                    }
                    else
                    {
                        this.supportedEventsCollection = SqlEvent.GetDataBySqlServerVersionId((Guid)this.Key, this);
                        this.sqlServerVersionEventCollection = SqlServerVersionEvent.GetDataBySqlServerVersionId((Guid)this.Key, this);
                    }
                    // Subscribing only after the collection is filled means the loaded events
                    // raise no EntityAdded here, so no extra link entities are made for them.
                    // Later adds and removes through this list are mirrored into the link list.
                    this.supportedEventsCollection.EntityAdded += (new EventHandler<EntityEventArgs>(supportedEventsCollection_EntityAdded));
                    this.supportedEventsCollection.EntityRemoved += (new EventHandler<EntityEventArgs>(supportedEventsCollection_EntityRemoved));
                }
                return this.supportedEventsCollection;
            }
        }

        [Association(AssociationType.ManyToMany)]
        public EntityCollection<SqlEventCategory> SupportedCategories
        {
            get
            {
                // Same lazy pairing as SupportedEvents, here for event categories and their link
                // rows.
                if (this.supportedCategoriesCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.supportedCategoriesCollection = new EntityCollection<SqlEventCategory>(this, true);
                        this.sqlServerVersionEventCategoryCollection = new EntityCollection<SqlServerVersionEventCategory>(this);
                    }
                    else
                    {
                        this.supportedCategoriesCollection = SqlEventCategory.GetDataBySqlServerVersionId((Guid)this.Key, this);
                        this.sqlServerVersionEventCategoryCollection = SqlServerVersionEventCategory.GetDataBySqlServerVersionId((Guid)this.Key, this);
                    }
                    this.supportedCategoriesCollection.EntityAdded += (new EventHandler<EntityEventArgs>(supportedCategoriesCollection_EntityAdded));
                    this.supportedCategoriesCollection.EntityRemoved += (new EventHandler<EntityEventArgs>(supportedCategoriesCollection_EntityRemoved));
                }
                return this.supportedCategoriesCollection;
            }
        }

        [Association(AssociationType.ManyToMany)]
        public EntityCollection<EventColumn> SupportedEventColumns
        {
            get
            {
                // Same lazy pairing as SupportedEvents, here for event columns and their link
                // rows.
                if (this.supportedEventColumnsCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.supportedEventColumnsCollection = new EntityCollection<EventColumn>(this, true);
                        this.sqlServerVersionColumnCollection = new EntityCollection<SqlServerVersionColumn>(this);
                    }
                    else
                    {
                        this.supportedEventColumnsCollection = EventColumn.GetDataBySqlServerVersionId((Guid)this.Key, this);
                        this.sqlServerVersionColumnCollection = SqlServerVersionColumn.GetDataBySqlServerVersionId((Guid)this.Key, this);
                    }
                    this.supportedEventColumnsCollection.EntityAdded += (new EventHandler<EntityEventArgs>(supportedEventColumnsCollection_EntityAdded));
                    this.supportedEventColumnsCollection.EntityRemoved += (new EventHandler<EntityEventArgs>(supportedEventColumnsCollection_EntityRemoved));
                }
                return this.supportedEventColumnsCollection;
            }
        }

        [Association(AssociationType.ManyToMany)]
        public EntityCollection<ObjectType> SupportedObjectTypes
        {
            get
            {
                // Same lazy pairing as SupportedEvents, here for object types and their link rows.
                if (this.supportedObjectTypesCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.supportedObjectTypesCollection = new EntityCollection<ObjectType>(this, true);
                        this.sqlServerVersionObjectTypeCollection = new EntityCollection<SqlServerVersionObjectType>(this);
                    }
                    else
                    {
                        this.supportedObjectTypesCollection = ObjectType.GetDataBySqlServerVersionId((Guid)this.Key, this);
                        this.sqlServerVersionObjectTypeCollection = SqlServerVersionObjectType.GetDataBySqlServerVersionId((Guid)this.Key, this);
                    }
                    this.supportedObjectTypesCollection.EntityAdded += (new EventHandler<EntityEventArgs>(supportedObjectTypesCollection_EntityAdded));
                    this.supportedObjectTypesCollection.EntityRemoved += (new EventHandler<EntityEventArgs>(supportedObjectTypesCollection_EntityRemoved));
                }
                return this.supportedObjectTypesCollection;
            }
        }

        /// <summary>
        /// Exposes the typed row to the base entity as a plain DataRow.
        /// </summary>
        protected override DataRow Row
        {
            get { return this.row; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// For each event added to SupportedEvents, the current session creates a link entity from
        /// this version and that event, and the link is appended to the link collection.
        /// </summary>
        void supportedEventsCollection_EntityAdded(object sender, EntityEventArgs e)
        {
            this.sqlServerVersionEventCollection.Add(this.CurrentSession.CreateChildEntity<SqlServerVersionEvent>(this, (SqlEvent)e.Entity));
        }

        void supportedEventsCollection_EntityRemoved(object sender, EntityEventArgs e)
        {
            SqlServerVersionEvent svevent = null;
            // Linear search for the first link whose version key equals this entity's key and
            // whose event key equals the removed event's key. Reading SqlServerVersion and
            // SqlEvent on a stored link may load them through the session. Example: removing event
            // E from a version with links to A, E and B stops at index 1.
            for (Int32 i = 0; i < this.sqlServerVersionEventCollection.Count; i++)
            {
                if ((this.sqlServerVersionEventCollection[i].SqlServerVersion.Key == this.Key)
                    && (this.sqlServerVersionEventCollection[i].SqlEvent.Key == ((SqlEvent)e.Entity).Key))
                {
                    svevent = this.sqlServerVersionEventCollection[i];
                    break;
                }
            }
            // Runs after the loop, so it removes the link found by the search, or null if nothing
            // matched.
            this.sqlServerVersionEventCollection.Remove(svevent);
        }

        void supportedCategoriesCollection_EntityAdded(object sender, EntityEventArgs e)
        {
            // Mirrors the events handler for categories: the added category gets a new link entity
            // appended to the category link list.
            this.sqlServerVersionEventCategoryCollection.Add(this.CurrentSession.CreateChildEntity<SqlServerVersionEventCategory>(this, (SqlEventCategory)e.Entity));
        }

        void supportedCategoriesCollection_EntityRemoved(object sender, EntityEventArgs e)
        {
            SqlServerVersionEventCategory svevent = null;
            // Same search as for events, matching on the SqlEventCategory key of each link.
            for (Int32 i = 0; i < this.sqlServerVersionEventCategoryCollection.Count; i++)
            {
                if ((this.sqlServerVersionEventCategoryCollection[i].SqlServerVersion.Key == this.Key)
                    && (this.sqlServerVersionEventCategoryCollection[i].SqlEventCategory.Key == ((SqlEventCategory)e.Entity).Key))
                {
                    svevent = this.sqlServerVersionEventCategoryCollection[i];
                    break;
                }
            }
            this.sqlServerVersionEventCategoryCollection.Remove(svevent);
        }

        void supportedEventColumnsCollection_EntityAdded(object sender, EntityEventArgs e)
        {
            // Mirrors the events handler for columns: the added EventColumn gets a new link entity
            // appended to the column link list.
            this.sqlServerVersionColumnCollection.Add(this.CurrentSession.CreateChildEntity<SqlServerVersionColumn>(this, (EventColumn)e.Entity));
        }

        void supportedEventColumnsCollection_EntityRemoved(object sender, EntityEventArgs e)
        {
            SqlServerVersionColumn svcolumn = null;
            // Same search as for events, matching on the EventColumn key of each link.
            for (Int32 i = 0; i < this.sqlServerVersionColumnCollection.Count; i++)
            {
                if ((this.sqlServerVersionColumnCollection[i].SqlServerVersion.Key == this.Key)
                    && (this.sqlServerVersionColumnCollection[i].EventColumn.Key == ((EventColumn)e.Entity).Key))
                {
                    svcolumn = this.sqlServerVersionColumnCollection[i];
                    break;
                }
            }
            this.sqlServerVersionColumnCollection.Remove(svcolumn);
        }

        void supportedObjectTypesCollection_EntityAdded(object sender, EntityEventArgs e)
        {
            // Mirrors the events handler for object types: the added ObjectType gets a new link
            // entity appended to the object type link list.
            this.sqlServerVersionObjectTypeCollection.Add(this.CurrentSession.CreateChildEntity<SqlServerVersionObjectType>(this, (ObjectType)e.Entity));
        }

        void supportedObjectTypesCollection_EntityRemoved(object sender, EntityEventArgs e)
        {
            SqlServerVersionObjectType svobjecttype = null;
            // Same search as for events, matching on the ObjectType key of each link.
            for (Int32 i = 0; i < this.sqlServerVersionObjectTypeCollection.Count; i++)
            {
                if ((this.sqlServerVersionObjectTypeCollection[i].SqlServerVersion.Key == this.Key)
                    && (this.sqlServerVersionObjectTypeCollection[i].ObjectType.Key == ((ObjectType)e.Entity).Key))
                {
                    svobjecttype = this.sqlServerVersionObjectTypeCollection[i];
                    break;
                }
            }
            this.sqlServerVersionObjectTypeCollection.Remove(svobjecttype);
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Used to persist changes to the underlying database.
        /// </summary>
        protected override void DoSave()
        {
            // Sends the single row through this thread's adapter. A typed-DataSet adapter chooses
            // insert, update or delete from the row's RowState, so new, edited and deleted
            // entities all persist through this one call.
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Loads an existing SQL_SERVER_VERSIONS entity with a given primary key
        /// </summary>
        /// <param name="entityKey">A valid primary key</param>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            // Queries by id. An empty result throws InvalidOperationException; otherwise the first
            // returned row replaces the current one.
            ProfilerDataSet.SqlServerVersionsDataTable data = TableAdapter.GetDataById((Guid)entityKey);
            if (data.Count == 0)
            {
                throw (new InvalidOperationException());
            }
            this.row = data[0];
        }

        /// <summary>
        /// Used to determine if an entity's physical existence is persisted in the database. 
        /// </summary>
        /// <param name="key">PrimaryKey representing the value in the database.</param>
        /// <returns>A bool indicating whether the key represents a persisted value.</returns>
        public static Boolean Exists(PrimaryKey key)
        {
            // Runs a fresh query on each call and returns true when at least one row has this id.
            return (TableAdapter.GetDataById((Guid)key).Count > 0);
        }

        /// <summary>
        /// Returns all rows from DataSet1.SQL_SERVER_VERSIONS as a list of SQL_SERVER_VERSIONS.
        /// </summary>
        /// <returns>EntityCollection(of SqlServerVersion) containing all rows in DataSet1.SQL_SERVER_VERSIONS</returns>
        public static EntityCollection<SqlServerVersion> GetData()
        {
            // Passes no owner, so the returned versions have no owning entity, unlike the
            // per-profiler query below.
            return SessionManager.GetEntityListFromDataTable<SqlServerVersion>(TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Returns all SQL_SERVER_VERSIONS where PROFILER_ID = @PROFILER_ID
        /// </summary>
        /// <param name="PROFILER_ID">Value of PROFILER_ID</param>
        /// <returns>EntityCollection(of SqlServerVersion) containing all SQL_SERVER_VERSIONS </returns>
        internal static EntityCollection<SqlServerVersion> GetDataByProfilerId(System.Guid PROFILER_ID, BaseEntity owner)
        {
            // The caller's owner is passed to the session manager along with the rows whose
            // profiler id matches.
            return SessionManager.GetEntityListFromDataTable<SqlServerVersion>(TableAdapter.GetDataByProfilerId(PROFILER_ID), owner);
        }

        internal static EntityCollection<SqlServerVersion> GetForProfiler(Profiler profiler)
        {
            // Uses the profiler's key as the filter and the profiler itself as owner of the
            // returned collection.
            return GetDataByProfilerId((Guid)profiler.Key, profiler);
        }
        #endregion

        #region SQL Server Versions stuff
        /// <summary>
        /// These statics are not ThreadStatic, so every thread shares one session and the three
        /// cached versions, unlike the per-thread table adapters.
        /// </summary>
        private static SessionManager versionSession;
        private static SqlServerVersion version2000;
        private static SqlServerVersion version2005;
        private static SqlServerVersion version2008;

        /// <summary>
        /// The shared session is created on first use and then reused by all three version
        /// accessors.
        /// </summary>
        private static SessionManager VersionSession
        {
            get
            {
                if (versionSession == null)
                {
                    versionSession = new SessionManager();
                }
                return versionSession;
            }
        }

        public static SqlServerVersion SqlServer2000
        {
            get
            {
                if (version2000 == null)
                {
                    // Loaded once through the shared session, using the id from application
                    // settings, and then cached; later calls return the same instance without
                    // querying again.
                    version2000 = VersionSession.LoadEntity<SqlServerVersion>(Settings.Default.SqlVersion2000Id);
                }
                return version2000;
            }
        }

        public static SqlServerVersion SqlServer2005
        {
            get
            {
                if (version2005 == null)
                {
                    // Same load-once caching as SqlServer2000, with the 2005 id from settings.
                    version2005 = VersionSession.LoadEntity<SqlServerVersion>(Settings.Default.SqlVersion2005Id);
                }
                return version2005;
            }
        }

        public static SqlServerVersion SqlServer2008
        {
            get
            {
                if (version2008 == null)
                {
                    // Same load-once caching as SqlServer2000, with the 2008 id from settings.
                    version2008 = VersionSession.LoadEntity<SqlServerVersion>(Settings.Default.SqlVersion2008Id);
                }
                return version2008;
            }
        }

        /// <summary>
        /// Per-instance caches: each entity builds at most one provider of each kind, and only the
        /// one matching its key.
        /// </summary>
        private BaseScriptProvider Version2000ScriptProvider;

        private BaseScriptProvider Version2005ScriptProvider;

        private BaseScriptProvider Version2008ScriptProvider;

        public BaseScriptProvider ScriptProvider
        {
            get
            {
                //default to 2008
                BaseScriptProvider provider = new SqlServer2008ScriptProvider();
                // The checks run in the order 2000, 2005, 2008. Reaching a later check means the
                // earlier accessors have already been read, so the earlier versions are loaded
                // first. Each branch creates its provider only on first use for this entity.
                if (this.Key == SqlServer2000.Key)
                {
                    if (Version2000ScriptProvider == null)
                        Version2000ScriptProvider = new SqlServer2000ScriptProvider();
                    provider = Version2000ScriptProvider;
                }
                else if (this.Key == SqlServer2005.Key)
                {
                    if (Version2005ScriptProvider == null)
                        Version2005ScriptProvider = new SqlServer2005ScriptProvider();
                    provider = Version2005ScriptProvider;
                }
                else if (this.Key == SqlServer2008.Key)
                {
                    if (Version2008ScriptProvider == null)
                        Version2008ScriptProvider = new SqlServer2008ScriptProvider();
                    provider = Version2008ScriptProvider;
                }
                // When the key matches none of the three versions, the 2008 provider built at the
                // top is returned, and a new one is created on each such call.
                return provider;
            }
        }

        #endregion
    }
}
