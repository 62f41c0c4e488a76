/*
 * Keeps a per-session identity map of business entities keyed by type and primary key, builds
 * entities by reflection, and writes pending changes back to the database. Entities enter the map
 * through the Create, Load and GetEntityListFromDataTable methods, which reuse an already-mapped
 * instance before constructing a new one. Commit gathers deleted and changed entities, orders them
 * by type priority, validates all of them and then saves them with or without a transaction.
 * Static providers set by Initialize supply table prototypes, type priorities and transaction
 * settings to every session, while a thread-static field remembers the session last created on
 * each thread for the static helpers. GetPage and GetCount build paged and counted SQL from a
 * generated table adapter reached by reflection and from filter and sort criteria.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using System.Transactions;
using Ixrovia.Common;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;

namespace Ixrovia.Business
{
    /// <summary>
    /// Derives from MarshalByRefObject, so an instance is reached by reference across application
    /// domain boundaries rather than copied.
    /// </summary>
    public class SessionManager : MarshalByRefObject
    {
        /// <summary>
        /// Identity map of every entity attached to this session, looked up by the full key built
        /// from entity type and primary key; created lazily by Entities.
        /// </summary>
        private EntityCollection<BaseEntity> entities;
        /// <summary>
        /// Set only while a manual transaction runs inside Commit and cleared in its finally block;
        /// it stays null during automatic-transaction and non-transactional commits.
        /// </summary>
        private IDbTransaction transaction;
        /// <summary>
        /// This session's own tables, one per registered entity type, built from the provider's
        /// table prototypes on first use through Tables.
        /// </summary>
        private Dictionary<Type, DataTable> tables;

        /// <summary>
        /// The session last created on this thread: the service's timers and Remoting calls each load on their own.
        /// </summary>
        [ThreadStatic]
        private static SessionManager current;
        /// <summary>
        /// Process-wide providers shared by every session on every thread, assigned by Initialize.
        /// </summary>
        private static ISessionManagerProvider provider;
        private static ITransactionProvider transactionProvider;

        /// <summary>
        /// Registers the new session as the thread's current one and makes sure its tables exist
        /// and hold no rows. Reading Tables reaches Provider.Tables, so Initialize must have run
        /// before the first session is created.
        /// </summary>
        public SessionManager()
        {
            current = this;
            foreach (DataTable table in Tables.Values)
            {
                table.Clear();
            }
        }

        private static string GetFullKey(Type type, PrimaryKey key)
        {
            return PrimaryKey.GetFullKey(type, key);
        }

        /// <summary>
        /// Comparison for Array.Sort: null entities come first, otherwise entities compare by the
        /// priority the provider assigns to their exact runtime type. With priorities 1 and 2, the
        /// entity of priority 1 sorts before the other.
        /// </summary>
        private int CompareEntitiesByPriority(BaseEntity first, BaseEntity second)
        {
            if (first == null)
            {
                if (second == null)
                {
                    return 0;
                }
                return -1;
            }

            if (second == null)
            {
                return 1;
            }

            return Provider.TypePriorities[first.GetType()].CompareTo(provider.TypePriorities[second.GetType()]);
        }

        /// <summary>
        /// Returns a new collection in ascending priority order and leaves the input untouched.
        /// Array.Sort is not stable, so entities of equal priority may come out in any relative
        /// order.
        /// </summary>
        private EntityCollection<EditableEntity> GetEntitiesSorted(EntityCollection<EditableEntity> entitiesToSort)
        {
            EditableEntity[] sortedEntities = new EditableEntity[entitiesToSort.Count];
            entitiesToSort.CopyTo(sortedEntities, 0);

            Array.Sort(sortedEntities, CompareEntitiesByPriority);

            EntityCollection<EditableEntity> results = new EntityCollection<EditableEntity>();
            for (int i = 0; i < sortedEntities.Length; i++)
            {
                results.Add(sortedEntities[i]);
            }

            return results;
        }

        /// <summary>
        /// Picks editable entities flagged for deletion; read-only entities in the session are
        /// ignored.
        /// </summary>
        private EntityCollection<EditableEntity> GetDeletedEntities()
        {
            EntityCollection<EditableEntity> deletedEntities = new EntityCollection<EditableEntity>();

            EditableEntity typedEntity;
            foreach (BaseEntity entity in entities)
            {
                typedEntity = entity as EditableEntity;
                if (typedEntity != null && typedEntity.IsDeleted)
                {
                    deletedEntities.Add(typedEntity);
                }
            }

            return deletedEntities;
        }

        /// <summary>
        /// Picks editable entities that are new or changed and not flagged for deletion, so an
        /// entity that is both deleted and changed lands only in the deleted set.
        /// </summary>
        private EntityCollection<EditableEntity> GetChangedAndNewEntities()
        {
            EntityCollection<EditableEntity> changedAndNewEntities = new EntityCollection<EditableEntity>();

            EditableEntity typedEntity;
            foreach (BaseEntity entity in Entities)
            {
                typedEntity = entity as EditableEntity;
                if (typedEntity != null && !typedEntity.IsDeleted)
                {
                    if (typedEntity.HasChanges || typedEntity.IsNew)
                    {
                        changedAndNewEntities.Add(typedEntity);
                    }
                }
            }

            return changedAndNewEntities;
        }

        /// <summary>
        /// Writes in dependency order: changed and new entities from lowest to highest priority,
        /// then deleted entities from highest to lowest. With type A at priority 1 and type B at
        /// priority 2, A is saved before B, but B is deleted before A. Each deleted entity leaves
        /// the identity map right after its Save.
        /// </summary>
        private void CommitChanges(
            EntityCollection<EditableEntity> sortedDeletedEntities,
            EntityCollection<EditableEntity> sortedChangedAndNewEntities)
        {
            for (int i = 0; i < sortedChangedAndNewEntities.Count; i++)
            {
                // Only entities reporting HasChanges are saved here; a new entity without changes
                // is collected but not written.
                if (sortedChangedAndNewEntities[i].HasChanges)
                {
                    sortedChangedAndNewEntities[i].Save();
                }
            }

            for (int i = sortedDeletedEntities.Count - 1; i >= 0; i--)
            {
                sortedDeletedEntities[i].Save();
                RemoveEntity(sortedDeletedEntities[i]);
            }
        }

        /// <summary>
        /// Attaches an entity to this session under its full key. The lock guards the map against
        /// concurrent callers on the same session.
        /// </summary>
        internal void AddEntity(BaseEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(SystemMessages.CannotAddNullEntity);
            }

            lock (this)
            {
                // A duplicate key is logged and ignored. The incoming instance is not attached,
                // its CurrentSession is not set and Init is not called, while the instance already
                // mapped stays in place.
                if (Entities.Contains(entity.FullKey))
                {
                    LogUtils.Write(TraceLevel.Warning,
                        StringUtils.Format(SystemMessages.EntityAlreadyLoaded, entity.GetType().FullName, entity.Key));
                    return;
                }

                Entities.Add(entity);
                // CurrentSession is assigned before Init, so Init runs with the entity already
                // pointing at this session.
                entity.CurrentSession = this;
                entity.Init();
            }
        }

        /// <summary>
        /// Detaches an entity; an entity whose key is not in the map is silently ignored.
        /// </summary>
        internal void RemoveEntity(BaseEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(SystemMessages.CannotRemoveNullEntity);
            }

            lock (this)
            {
                if (!Entities.Contains(entity.FullKey))
                {
                    return;
                }

                Entities.Remove(entity);
            }
        }

		/// <summary>
		/// Validates and then saves all pending work. Returns false when validation fails or a
		/// DbException occurs, and true otherwise. Other exception types are not caught here and
		/// reach the caller after the finally block has run.
		/// </summary>
		public bool Commit()
		{
			LogUtils.Write(TraceLevel.Verbose, StringUtils.Format("Committing session with id {0}.", GetHashCode()));
			IDbConnection connection = null;

			try
			{
				LogUtils.Write(TraceLevel.Info, string.Format("Commiting {0} rows", Entities.Count));
				// Both sets are gathered and sorted before any validation or write, so priority
				// order drives validation as well as saving.
				EntityCollection<EditableEntity> sortedDeletedEntities = GetEntitiesSorted(GetDeletedEntities());
				EntityCollection<EditableEntity> sortedChangedAndNewEntities = GetEntitiesSorted(GetChangedAndNewEntities());

				// Every entity is validated before the first write, so a single failure returns
				// false with nothing saved.
				if (!ValidateChanges(sortedDeletedEntities, sortedChangedAndNewEntities))
					return false;

				if (TransactionProvider.UseTransactions)
				{
					if (TransactionProvider.UseAutomaticTransaction)
					{
						LogUtils.Write(TraceLevel.Info, "Starting automatic transaction...");
						// If CommitChanges throws, Complete is skipped and disposing the scope
						// rolls the ambient transaction back.
						using (TransactionScope scope = new TransactionScope())
						{
							CommitChanges(sortedDeletedEntities, sortedChangedAndNewEntities);
							scope.Complete();
							LogUtils.Write(TraceLevel.Info, "Automatic transaction comitted...");
						}
					}
					else
					{
						LogUtils.Write(TraceLevel.Info, "Starting manual transaction...");
						// A dedicated connection is opened for the manual transaction and closed
						// in the finally block.
						connection = TransactionProvider.CreateConnection();
						connection.Open();

						// Stored in the field so it is visible through the Transaction property
						// while CommitChanges runs.
						transaction = TransactionProvider.GetNewTransaction(connection);
						CommitChanges(sortedDeletedEntities, sortedChangedAndNewEntities);
						transaction.Commit();
						LogUtils.Write(TraceLevel.Info, "Manual transaction comitted...");
					}
				}
				else
				{
					LogUtils.Write(TraceLevel.Warning, "Comitting data without transaction...");
					CommitChanges(sortedDeletedEntities, sortedChangedAndNewEntities);
				}

				LogUtils.Write(TraceLevel.Verbose, StringUtils.Format("Session {0} committed successfully.", GetHashCode()));
			}
			catch (DbException exception)
			{
				LogUtils.Write(exception);
				// Only the manual path leaves a transaction here to roll back; on the automatic
				// path the scope has already rolled back when it was disposed.
				if (transaction != null)
					transaction.Rollback();
				return false;
			}
			finally
			{
				// Runs on success, on failure and on uncaught exceptions alike, so Transaction
				// never outlives one Commit call.
				transaction = null;
                if (connection != null)
                {
                    connection.Close();
                }
			}

			return true;
		}

        /// <summary>
        /// Builds a new entity through its parameterless constructor, because the empty params
        /// array yields no parameter types, and attaches it to this session at once.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public T CreateEntity<T>()
            where T : ParentEntity
        {
            return GetNewEntity<T>(this, null, true);
        }

        /// <summary>
        /// Builds a new child entity through the constructor whose parameter types match the
        /// runtime types of args, and attaches it to this session. Entries in args must be
        /// non-null, because their types select the constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public T CreateChildEntity<T>(params object[] args)
            where T: ChildEntity
        {
            return GetNewEntity<T>(this, null, true, args);
        }

        /// <summary>
        /// Returns the instance already mapped for the key if there is one. Otherwise it constructs
        /// an entity, loads it under the key and attaches it. With a null key, an unloaded and
        /// unattached instance is returned.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public T LoadEntity<T>(PrimaryKey key)
            where T : ParentEntity
        {
            Type entityType = typeof(T);
            if (key != null && Entities.Contains(GetFullKey(entityType, key)))
            {
                LogUtils.Write(TraceLevel.Info,
                               StringUtils.Format(SystemMessages.EntityAlreadyLoaded, entityType.FullName, key));
                // The cast with as yields null when the mapped entry is not a T.
                return Entities[GetFullKey(entityType, key)] as T;
            }

            // Built with isForNew false, so the entity is attached only after Load has filled it.
            T entity = GetNewEntity<T>(key, false);
            if (key != null)
            {
                entity.Load(key);
                AddEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// Same lookup-or-load sequence as LoadEntity, for read-only entities.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public T LoadReadOnlyEntity<T>(PrimaryKey key)
            where T : ReadOnlyEntity
        {
            Type entityType = typeof(T);
            if (key != null && Entities.Contains(GetFullKey(entityType, key)))
            {
                LogUtils.Write(TraceLevel.Info,
                               StringUtils.Format(SystemMessages.EntityAlreadyLoaded, entityType.FullName, key));
                return Entities[GetFullKey(entityType, key)] as T;
            }

            T entity = GetNewEntity<T>(key, false);
            if (key != null)
            {
                entity.Load(key);
                AddEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// Same lookup-or-load sequence as LoadEntity, for child entities; hidden from editor
        /// completion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public T LoadChildEntity<T>(PrimaryKey key)
            where T : ChildEntity
        {
            Type entityType = typeof(T);
            if (key != null && Entities.Contains(GetFullKey(entityType, key)))
            {
                LogUtils.Write(TraceLevel.Info,
                               StringUtils.Format(SystemMessages.EntityAlreadyLoaded, entityType.FullName, key));
                return Entities[GetFullKey(entityType, key)] as T;
            }

            T entity = GetNewEntity<T>(key, false);
            if (key != null)
            {
                entity.Load(key);
                AddEntity(entity);
            }
            return entity;
        }

        /// <summary>
        /// Identity-map lookup only: returns null for a null key, an unmapped key or an entry of
        /// another type, and never loads from the database.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public T GetEntity<T>(PrimaryKey key)
            where T : BaseEntity
        {
            Type entityType = typeof(T);
            if (key != null && Entities.Contains(GetFullKey(entityType, key)))
            {
                return Entities[GetFullKey(entityType, key)] as T;
            }

            return default(T);
        }

        public bool Contains(Type type, PrimaryKey key)
        {
            return Entities.Contains(GetFullKey(type, key));
        }

        public bool Contains(BaseEntity entity)
        {
            return Entities.Contains(entity.FullKey);
        }

        /// <summary>
        /// Lazily builds one table per registered type by invoking the parameterless constructor of
        /// each prototype's runtime type, so a session's rows live in its own tables apart from the
        /// provider's prototypes. The lock is taken on the runtime type object, which every session
        /// of that type shares.
        /// </summary>
        private Dictionary<Type, DataTable> Tables
        {
            get
            {
                lock (GetType())
                {
                    if (tables == null)
                    {
                        tables = new Dictionary<Type, DataTable>();
                        foreach (KeyValuePair<Type, DataTable> table in Provider.Tables)
                        {
                            tables.Add(table.Key, CreateTable(table.Value.GetType()));
                        }
                    }
                }
                return tables;
            }
        }

        internal IDbTransaction Transaction
        {
            get { return transaction; }
        }

        /// <summary>
        /// The same hash code that appears in the Commit log messages, so log lines can be matched
        /// to a session.
        /// </summary>
        public int SessionId
        {
            get { return GetHashCode(); }
        }

        /// <summary>
        /// Created on first access under the session lock.
        /// </summary>
        private EntityCollection<BaseEntity> Entities
        {
            get
            {
                lock (this)
                {
                    if (entities == null)
                    {
                        entities = new EntityCollection<BaseEntity>();
                    }
                }
                return entities;
            }
        }

		/// <summary>
		/// Per-thread session, created and logged on first access from a thread that has none. The
		/// constructor itself also stores each new instance in the thread-static field.
		/// </summary>
		[Obsolete]
        private static SessionManager Current
        {
            get
            {
                if (current == null)
                {
                    current = new SessionManager();
                    LogUtils.Write(TraceLevel.Info,
                        StringUtils.Format(SystemMessages.NewInstanceCreated, current.GetHashCode(), Thread.CurrentThread.GetHashCode()));
                }

                return current;
            }
        }

        internal static ISessionManagerProvider Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        internal static ITransactionProvider TransactionProvider
        {
            get { return transactionProvider; }
            set { transactionProvider = value; }
        }

		/// <summary>
		/// Sets the shared providers. Call it before creating any session or using the static
		/// helpers, because sessions and paging read these providers.
		/// </summary>
		public static void Initialize(
			ISessionManagerProvider sessionManagerProvider,
			IPrimaryKeyProvider primaryKeyProvider,
			ITransactionProvider transactionProvider)
		{
			Provider = sessionManagerProvider;
			PrimaryKey.PrimaryKeyProvider = primaryKeyProvider;
			TransactionProvider = transactionProvider;
		}


        /// <summary>
        /// Returns a detached row shaped by the current thread's table for the type; the row joins
        /// that table only when EnforceRowInTable adds it.
        /// </summary>
        public static DataRow GetNewRow(Type type)
        {
            return Current.Tables[type].NewRow();
        }

        /// <summary>
        /// Adds a detached row to its own table; rows already in a table are left as they are.
        /// </summary>
        public static void EnforceRowInTable(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(SystemMessages.DataRowIsNull);
            }

            if (row.RowState == DataRowState.Detached)
            {
                row.Table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Maps each row to an entity with no owner, so the thread's current session is used.
        /// </summary>
        public static EntityCollection<T> GetEntityListFromDataTable<T>(DataTable table)
            where T : BaseEntity
        {
            return GetEntityListFromDataTable<T>(table, null);
        }

        public static EntityCollection<T> GetEntityListFromDataTable<T>(
            DataTable table,
            BaseEntity owner)
            where T : BaseEntity
        {
            return GetEntityListFromDataTable<T>(table, owner, false);
        }

        /// <summary>
        /// Converts rows to entities through the session's identity map. A row whose key is already
        /// mapped yields the existing instance; otherwise an entity is constructed from the row and
        /// attached. The owner's session is used when an owner is given, and the thread's current
        /// session otherwise.
        /// </summary>
        public static EntityCollection<T> GetEntityListFromDataTable<T>(
            DataTable table,
            BaseEntity owner,
            bool doNotDeleteRemovedEntities)
            where T : BaseEntity
        {
            EntityCollection<T> collection = new EntityCollection<T>(owner, doNotDeleteRemovedEntities);

            SessionManager session;
            if (owner != null)
            {
                session = owner.CurrentSession;
            }
            else
            {
                session = Current;
            }

            foreach (DataRow row in table.Rows)
            {
                // Only the first primary key column is read, so the table must declare a primary
                // key; with a composite key, the other columns are ignored.
                object key = row[row.Table.PrimaryKey[0]];
                PrimaryKey primaryKey = PrimaryKey.GetKey(key);

                if (session != null && session.Entities != null &&
                    session.Entities.Contains(GetFullKey(typeof(T), primaryKey)))
                {
                    T entity = session.Entities[GetFullKey(typeof(T), primaryKey)] as T;
                    // An entry under the same full key that is not a T raises an error instead of
                    // putting a null into the list.
                    if (entity == null)
                    {
                        throw new InvalidOperationException(
                            string.Format(
                            CultureInfo.InvariantCulture,
                            SystemMessages.ItemFoundWithDifferentType,
                            primaryKey,
                            typeof(T).FullName,
                            session.Entities[GetFullKey(typeof(T), primaryKey)].GetType().FullName));
                    }

                    collection.Add(entity);
                }
                else
                {
                    // The row is the only constructor argument, so T needs a constructor that
                    // accepts the row's runtime type.
                    T entity = GetNewEntity<T>(session, null, false, row);
                    // GetNewEntity resolves a null session internally but does not return it, so
                    // the session is resolved again here before attaching.
                    if (session == null)
                    {
                        session = Current;
                    }
                    session.AddEntity(entity);
                    collection.Add(entity);
                }
            }

            return collection;
        }

        /// <summary>
        /// Works like the overload above, but each newly built entity also receives a matching row
        /// from relatedTable, found by the supplied delegate; rows that hit an existing instance
        /// skip the delegate.
        /// </summary>
        public static EntityCollection<T> GetEntityListFromDataTable<T>(
            DataTable table,
            BaseEntity owner,
            DataTable relatedTable,
            GetRelatedRowDelgate method)
            where T : BaseEntity
        {
            EntityCollection<T> collection = new EntityCollection<T>(owner);

            SessionManager session;
            if (owner != null)
            {
                session = owner.CurrentSession;
            }
            else
            {
                session = Current;
            }

            foreach (DataRow row in table.Rows)
            {
                object key = row[row.Table.PrimaryKey[0]];
                PrimaryKey primaryKey = PrimaryKey.GetKey(key);

                if (session != null && session.Entities != null &&
                    session.Entities.Contains(GetFullKey(typeof(T), primaryKey)))
                {
                    T entity = session.Entities[GetFullKey(typeof(T), primaryKey)] as T;
                    if (entity == null)
                    {
                        throw new InvalidOperationException(
                            string.Format(
                            CultureInfo.InvariantCulture,
                            SystemMessages.ItemFoundWithDifferentType,
                            primaryKey,
                            typeof(T).FullName,
                            session.Entities[GetFullKey(typeof(T), primaryKey)].GetType().FullName));
                    }

                    collection.Add(entity);
                }
                else
                {
                    DataRow relatedRow = method.Invoke(relatedTable, row);
                    T entity = GetNewEntity<T>(session, null, false, row, relatedRow);
                    if (session == null)
                    {
                        session = Current;
                    }
                    session.AddEntity(entity);
                    collection.Add(entity);
                }
            }

            return collection;
        }

        public static EntityCollection<T> GetEntityListFromDataTable<T>(
            DataTable table,
            BaseEntity owner,
            GetRelatedTableDelegate methodToGetTable,
            GetRelatedRowDelgate method)
            where T : BaseEntity
        {
            // The related table is fetched once through its delegate and then shared by every row.
            DataTable relatedTable = methodToGetTable.Invoke();

            return GetEntityListFromDataTable<T>(table, owner, relatedTable, method);
        }

		/// <summary>
		/// Central reflection factory. With a key, it looks for a constructor taking a PrimaryKey;
		/// without one, it looks for a constructor matching the runtime types of args. Public and
		/// non-public constructors both qualify. Only isForNew attaches the result to the session,
		/// because loaders attach after loading.
		/// </summary>
		private static T GetNewEntity<T>(SessionManager session, PrimaryKey key, bool isForNew, params object[] args)
            where T: BaseEntity
        {
            Type entityType = typeof(T);

            // A null session falls back to the thread's current one.
            if (session == null)
            {
                if (Current != null)
                {
                    session = Current;
                }
                else
                {
                    LogUtils.Write(TraceLevel.Warning,
                        string.Format(CultureInfo.InvariantCulture,
                            "No session manager exists while creating a new entity of type {0}. Creating a new session manager...",
                            entityType.FullName));
                    current = session = new SessionManager();
                }
            }

            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            Type[] parameterTypes = null;
            if (key == null)
            {
                parameterTypes = new Type[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    // A null entry in args cannot supply a type here, so every argument must be
                    // non-null.
                    parameterTypes[i] = args[i].GetType();
                }
            }
            else
            {
                parameterTypes = new Type[1];
                parameterTypes[0] = typeof(PrimaryKey);
            }

            ConstructorInfo constructor = entityType.GetConstructor(
                flags, null, CallingConventions.Any, parameterTypes, null);

            if (constructor == null && key != null)
            {
                // An entity without a key constructor is built as a new one; the caller then
                // loads it under the key (Load replaces its row and key).
                constructor = entityType.GetConstructor(flags, null, CallingConventions.Any, Type.EmptyTypes, null);
                key = null;
            }

            if (constructor == null)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, SystemMessages.NoConstructorFound, entityType.Name));
            }

            object entity = null;

			// Because of this bug:
			// http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=341276
			if (args != null && args.Length == 0)
			{
				args = null;
			}

            if (key != null)
            {
                entity = constructor.Invoke(new object[] { key });
            }
            else
            {
                entity = constructor.Invoke(args);
            }

            // A constructed object that is not a T becomes null.
            T typedEntity = entity as T;

            if (isForNew)
            {
                session.AddEntity(typedEntity);
            }

            return typedEntity;
        }

        /// <summary>
        /// Always passes a null session, so the thread's current session is used.
        /// </summary>
        private static T GetNewEntity<T>(PrimaryKey key, bool isForNew, params object[] args)
            where T: BaseEntity
        {
            SessionManager session = null;

            return GetNewEntity<T>(session, key, isForNew, args);
        }

        /// <summary>
        /// Needs a public parameterless constructor on the table type; the result is a new, empty
        /// instance of the same typed table.
        /// </summary>
        private static DataTable CreateTable(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
            object table = constructor.Invoke(null);
            return table as DataTable;
        }

        /// <summary>
        /// Stops at the first entity that rejects deletion or validation; deletions are checked
        /// before changes.
        /// </summary>
        private static bool ValidateChanges(
            EntityCollection<EditableEntity> deletedEntities,
            EntityCollection<EditableEntity> changedAndNewEntities)
        {
            foreach (EditableEntity entity in deletedEntities)
            {
                if (!entity.InternalValidateDelete())
                {
                    return false;
                }
            }

            foreach (EditableEntity entity in changedAndNewEntities)
            {
                if (!entity.InternalValidate())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts a row offset into a page number by integer division. For example, startRowIndex
        /// 25 with maximumRows 10 gives page 2, which covers rows 21 to 30. An offset that is not a
        /// multiple of the page size is rounded down to its page start, and maximumRows must not be
        /// zero.
        /// </summary>
        public static EntityCollection<T> GetPage<T>(
            FilterCriteria filter,
            SortingCriteria[] sortingColumns,
            int maximumRows, int startRowIndex) where T : BaseEntity
        {
            int pageNo = startRowIndex / maximumRows;
            
            return GetPage<T>(pageNo, maximumRows, filter, sortingColumns);
        }

        /// <summary>
        /// Temporarily rewrites the first command of the entity's generated table adapter into a
        /// ROW_NUMBER paging query, runs the entity's static GetData and then restores the command.
        /// The entity type must expose a non-public static TableAdapter property and a public
        /// static parameterless GetData method.
        /// </summary>
        public static EntityCollection<T> GetPage<T>(
            int pageNo,
            int pageSize,
            FilterCriteria filter,
            params SortingCriteria[] sortingColumns) where T : BaseEntity
        {
            Type entityType = typeof(T);

            object tableAdpater = GetTableAdapter(entityType);

            SqlDataAdapter sqlAdapter = GetSqlAdapter(tableAdpater);

            SqlCommand getDataCommand = GetGetDataCommand(tableAdpater);

            // GetData is found on the entity type and invoked with no arguments while the
            // rewritten text is in place.
            MethodInfo getDataMethod = entityType.GetMethod("GetData", BindingFlags.Static | BindingFlags.Public);

            object data = null;

            // Kept so the adapter's command can be restored whatever happens.
            string oldCommand = getDataCommand.CommandText;

            // The adapter's command text and parameters are changed in place, so concurrent calls
            // sharing the adapter are serialised on it.
            lock (tableAdpater)
            {
                try
                {
                    // Parameter numbering restarts at zero for each query.
                    int paramCount = 0;
                    StringBuilder filterList = GetFilterCriteria(filter, sqlAdapter, getDataCommand, entityType, ref paramCount);

                    if (filterList != null && filterList.Length > 0)
                    {
                        filterList.Insert(0, "WHERE ");
                    }


                    StringBuilder sortingList = GetSortingCriteria(sortingColumns, sqlAdapter, entityType);
                    StringBuilder selectList = GetSelectList(sqlAdapter);
                    string tableName = GetTableName(getDataCommand);

                    // The inner query numbers the filtered rows in sort order, and the outer query
                    // keeps one page. With pageNo 2 and pageSize 10, the condition reads ROW_NUM
                    // BETWEEN 20 + 1 AND (20 + 10), which selects rows 21 to 30. The selected
                    // columns are the adapter's mapped source columns, and the table name is taken
                    // from the tail of the original command.
                    string executeCommand =
                        string.Format(@"
        WITH ORDERED_TABLE AS
        (
        {0},
        ROW_NUMBER() OVER(ORDER BY {1}) AS ROW_NUM
        FROM         
        {2}
        {5}
        )
        {0}
        FROM ORDERED_TABLE
        WHERE ROW_NUM BETWEEN {3} + 1 AND ({3} + {4})
        ORDER BY 
        {1}
        ",
        selectList.ToString(),
        sortingList.ToString(),
        tableName,
        pageNo * pageSize,
        pageSize, filterList.ToString());

            LogUtils.Write(TraceLevel.Verbose, string.Format("Executing command: {0}", executeCommand));
            getDataCommand.CommandText = executeCommand;
            data = getDataMethod.Invoke(null, null);
                }
                finally
                {
                    // Restoring the text and clearing the filter parameters leave the adapter
                    // ready for its normal queries and for the next page call.
                    getDataCommand.CommandText = oldCommand;
                    getDataCommand.Parameters.Clear();
                }
            }
            return data as EntityCollection<T>;
        }

        /// <summary>
        /// Builds the ORDER BY list from property names. Each property is mapped to a dataset
        /// column through DataSetColumnNameAttribute when that attribute is present, and then to
        /// its source column through the adapter's first table mapping.
        /// </summary>
        private static StringBuilder GetSortingCriteria(
            SortingCriteria[] sortingColumns,
            SqlDataAdapter sqlAdapter,
            Type entityType)
        {
            StringBuilder sortingList = new StringBuilder();
            if (sortingColumns == null || sortingColumns.Length == 0)
            {
                // sort by the first column
                sortingList.Append(sqlAdapter.TableMappings[0].ColumnMappings[0].SourceColumn);
            }
            else
            {
                foreach (SortingCriteria entry in sortingColumns)
                {
                    PropertyInfo pi = entityType.GetProperty(entry.PropertyName);
                    string columnName = entry.PropertyName;

                    object[] attributes = pi.GetCustomAttributes(true);
                    foreach (object attribute in attributes)
                    {
                        DataSetColumnNameAttribute datesSetColumn = attribute as DataSetColumnNameAttribute;
                        if (datesSetColumn != null)
                        {
                            columnName = datesSetColumn.ColumnName;
                            break;
                        }
                    }

                    DataColumnMapping dataColumnMapping =
                        sqlAdapter.TableMappings[0].ColumnMappings.GetByDataSetColumn(columnName);
                    // Unknown columns are logged and skipped rather than failing the query.
                    if (dataColumnMapping == null)
                    {
                        LogUtils.Write(TraceLevel.Warning,
                            string.Format("Cannot sort by column {0}. Cannot find a column with the name {1}.",
                            entry.PropertyName, columnName));
                        continue;
                    }

                    sortingList.Append(dataColumnMapping.SourceColumn);
                    sortingList.Append((entry.Order == SortingOrder.Asceding) ? " ASC," : " DESC,");
                }

                // Drops the comma left by the last entry, so 'Name ASC,Id DESC,' becomes 'Name
                // ASC,Id DESC'.
                if (sortingList.Length > 1)
                {
                    sortingList = sortingList.Remove(sortingList.Length - 1, 1);
                }
            }

            // If every requested column was skipped, the first mapped column is used instead,
            // because ROW_NUMBER needs an ORDER BY.
            if (sortingList.Length == 0)
            {
                // sort by the first column
                sortingList.Append(sqlAdapter.TableMappings[0].ColumnMappings[0].SourceColumn);
            }
            return sortingList;
        }

        private static StringBuilder GetFilterCriteria(
            FilterCriteria filter,
            SqlDataAdapter sqlAdapter,
            SqlCommand getDataCommand,
            Type entityType,
            ref int paramCount)
        {
            StringBuilder filterList = new StringBuilder();

            if (filter != null)
            {
                // if filter is recursive, we need to collect all the filters together
                if (filter.LeftExpression != null && filter.RightExpression != null)
                {
                    filterList.Append("( ");
                    filterList.Append(GetFilterCriteria(filter.LeftExpression, sqlAdapter, getDataCommand, entityType, ref paramCount));
                    if (filter.Operator == LogicalOperator.AND)
                    {
                        filterList.Append(" AND ");
                    }
                    else
                    {
                        filterList.Append(" OR ");
                    }

                    filterList.Append(GetFilterCriteria(filter.RightExpression, sqlAdapter, getDataCommand, entityType, ref paramCount));

                    filterList.Append(" )");
                }
                else if (string.IsNullOrEmpty(filter.PropertyName))
                {
                    // Raw filters are inserted as given. Each parameter name is a format string
                    // that receives the current paramCount as its argument and is paired with the
                    // value at the same index.
                    filterList.AppendFormat(" {0} ", filter.RawFilter);
                    for (int i = 0; i < filter.ParameterNames.Length; i++)
                    {
                        getDataCommand.Parameters.AddWithValue(
                            string.Format(filter.ParameterNames[i], paramCount),
                            filter.FilterValues[i]);
                    }
                }
                else
                {
                    PropertyInfo pi = entityType.GetProperty(filter.PropertyName);
                    // A missing property is logged and contributes nothing to the clause.
                    if (pi == null)
                    {
                        LogUtils.Write(TraceLevel.Warning,
                            string.Format("Property {0} not found!", filter.PropertyName));
                        return filterList;
                    }

                    string columnName = filter.PropertyName;
                    object[] attributes = pi.GetCustomAttributes(true);
                    foreach (object attribute in attributes)
                    {
                        DataSetColumnNameAttribute datesSetColumn = attribute as DataSetColumnNameAttribute;
                        if (datesSetColumn != null)
                        {
                            columnName = datesSetColumn.ColumnName;
                            break;
                        }
                    }

                    // The property is resolved to a source column the same way as in
                    // GetSortingCriteria.
                    string fieldName = sqlAdapter.TableMappings[0].ColumnMappings.GetByDataSetColumn(columnName).SourceColumn;
                    switch (filter.FilterType)
                    {
                        case FilterCriteriaType.Equal:
                            filterList.AppendFormat(
                                "{0} = @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.NotEqual:
                            filterList.AppendFormat(
                                "{0} <> @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.Like:
                            filterList.AppendFormat(
                                "{0} like @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.NotLike:
                            filterList.AppendFormat(
                                "{0} not like @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.Range:
                            filterList.AppendFormat(
                                "{0} between @paramFilter{1} and @paramFilter{2}", fieldName, paramCount, paramCount + 1);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount + 1), filter.FilterValues[1]);
                            paramCount += 2;
                            break;

                        case FilterCriteriaType.GreaterThan:
                            filterList.AppendFormat(
                                "{0} > @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.GreaterThanOrEqual:
                            filterList.AppendFormat(
                                "{0} >= @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.LessThan:
                            filterList.AppendFormat(
                                "{0} < @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        case FilterCriteriaType.LessThanOrEqual:
                            filterList.AppendFormat(
                                "{0} <= @paramFilter{1}", fieldName, paramCount);
                            getDataCommand.Parameters.AddWithValue(
                                string.Format("@paramFilter{0}", paramCount), filter.FilterValues[0]);
                            paramCount++;
                            break;

                        // Null tests take no parameter, so paramCount stays unchanged.
                        case FilterCriteriaType.IsNull:
                            filterList.AppendFormat("{0} IS NULL", fieldName);
                            break;

                        case FilterCriteriaType.IsNotNull:
                            filterList.AppendFormat("{0} IS NOT NULL", fieldName);
                            break;
                    }
                }
            }
            return filterList;
        }

        public static int GetCount<T>(FilterCriteria filter) where T : BaseEntity
        {
            return GetCount<T>(filter, null);
        }

        public static int GetCount<T>(FilterCriteria filter, string countExpression) where T : BaseEntity
        {
            Type entityType = typeof(T);

            object tableAdpater = GetTableAdapter(entityType);

            SqlDataAdapter sqlAdapter = GetSqlAdapter(tableAdpater);

            SqlCommand getDataCommand = GetGetDataCommand(tableAdpater);

            int i = 0;
            SqlCommand parameterCommand = new SqlCommand();
            StringBuilder filterList = GetFilterCriteria(filter, sqlAdapter, parameterCommand, entityType, ref i);

            if (filterList != null && filterList.Length > 0)
            {
                filterList.Insert(0, "WHERE ");
            }

            string tableName = GetTableName(getDataCommand);

            string execute;

            // When countExpression is given, it replaces the * inside COUNT.
            string expression = "*";
            if (!string.IsNullOrEmpty(countExpression))
            {
                expression = countExpression;
            }

            execute = string.Format(@"
SELECT COUNT({2})
FROM
{0}
{1}
", tableName, filterList.ToString(), expression);
            parameterCommand.CommandText = execute;
            // Borrows the adapter's connection and opens it only if needed; it is closed
            // afterwards only when this method opened it.
            parameterCommand.Connection = getDataCommand.Connection;
            bool closeConnection = false;
            if (parameterCommand.Connection.State != ConnectionState.Open)
            {
                parameterCommand.Connection.Open();
                closeConnection = true;
            }

            LogUtils.Write(TraceLevel.Verbose, string.Format("Executing command: {0}", execute));
            object result = parameterCommand.ExecuteScalar();

            if (closeConnection)
            {
                parameterCommand.Connection.Close();
            }

            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Takes everything after the last 'FROM ' in the command text as the table source, so
        /// 'SELECT a, b FROM dbo.T' yields 'dbo.T'. The original command therefore has to end with
        /// its FROM clause.
        /// </summary>
        private static string GetTableName(SqlCommand getDataCommand)
        {
            int index = getDataCommand.CommandText.LastIndexOf("FROM ");
            string tableName = getDataCommand.CommandText.Substring(index + 5).Trim();
            return tableName;
        }

        /// <summary>
        /// Produces 'SELECT col1,col2,...' from the first table mapping's source columns and drops
        /// the trailing comma.
        /// </summary>
        private static StringBuilder GetSelectList(SqlDataAdapter sqlAdapter)
        {
            StringBuilder selectList = new StringBuilder("SELECT ");
            foreach (DataColumnMapping mapping in sqlAdapter.TableMappings[0].ColumnMappings)
            {
                selectList.AppendFormat("{0},", mapping.SourceColumn);
            }

            selectList = selectList.Remove(selectList.Length - 1, 1);
            return selectList;
        }

        /// <summary>
        /// Reads the generated adapter's non-public CommandCollection and takes its first command
        /// as the one that is paged and counted.
        /// </summary>
        private static SqlCommand GetGetDataCommand(object tableAdapter)
        {
            PropertyInfo pi = tableAdapter.GetType().GetProperty("CommandCollection", BindingFlags.Instance | BindingFlags.NonPublic);
            SqlCommand[] commands = (SqlCommand[])pi.GetGetMethod(true).Invoke(tableAdapter, null);
            SqlCommand getDataCommand = commands[0];
            return getDataCommand;
        }

        /// <summary>
        /// Reads the generated adapter's non-public Adapter property as a SqlDataAdapter; its first
        /// table mapping supplies the column names.
        /// </summary>
        private static SqlDataAdapter GetSqlAdapter(object tableAdapter)
        {
            PropertyInfo pi = tableAdapter.GetType().GetProperty("Adapter", BindingFlags.Instance | BindingFlags.NonPublic);
            SqlDataAdapter sqlAdapter = (SqlDataAdapter)pi.GetGetMethod(true).Invoke(tableAdapter, null);
            return sqlAdapter;
        }

        /// <summary>
        /// Gets the adapter from the entity type's non-public static TableAdapter property.
        /// </summary>
        private static object GetTableAdapter(Type entityType)
        {
            DataTable table = Provider.Tables[entityType];
            PropertyInfo pi = entityType.GetProperty("TableAdapter", BindingFlags.Static | BindingFlags.NonPublic);

            object tableAdapter = pi.GetGetMethod(true).Invoke(null, null);
            return tableAdapter;
        }
    }
}
