/*
 * Maps rows of the ObjectTypes table onto a lookup entity with an integer Value, a Name and a link
 * to one EventColumn. Scalar properties read and write the wrapped row directly. The EventColumn
 * is loaded lazily through the current session and is cached in a field. Its key is kept in the
 * row's EventColumnId. Static queries return all object types or the ones tied to an event
 * definition or a SQL Server version, handing the owner entity to SessionManager. DoSave and
 * DoLoad move the row through a table adapter that each thread creates for itself.
 */
namespace mibeDex.Profiler.SDK
{
    using EventDefinitionDataSetTableAdapters = mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;
    using System;
    using System.Data;
    using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;
    using Ixrovia.Business;
    using mibeDex.Profiler.DataAccess;
    
    public class ObjectType : LookupEntity
    {
        /// <summary>
        /// This field starts null on every thread, so the TableAdapter getter creates one adapter
        /// per thread when first used.
        /// </summary>
        [ThreadStatic]
        private static ObjectTypesTableAdapter tableAdapter;
        
        private EventDefinitionDataSet.ObjectTypesRow row;
        
        /// <summary>
        /// This field caches the related entity; the row itself stores only its key in
        /// EventColumnId.
        /// </summary>
        private EventColumn eventColumn;
        
        /// <summary>
        /// Create a new instance of the ObjectType class.
        /// </summary>
        protected ObjectType() : base(PrimaryKey.NewKey())
        {
            this.row = (EventDefinitionDataSet.ObjectTypesRow) SessionManager.GetNewRow(typeof(ObjectType));
            // Copy the generated key into the row so that the row Id and the entity Key agree.
            this.row.Id = (Guid) this.Key;
        }
        
        /// <summary>
        /// Create a instance of the ObjectType class from an exising objectType row.
        /// </summary>
        protected ObjectType(EventDefinitionDataSet.ObjectTypesRow objectTypesRow) : base((PrimaryKey)objectTypesRow.Id)
        {
            this.row = objectTypesRow;
        }
        
        internal static EventDefinitionDataSetTableAdapters.ObjectTypesTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new EventDefinitionDataSetTableAdapters.ObjectTypesTableAdapter();
                }
                return tableAdapter;
            }
        }
        
        [Required(true)]
        public int Value
        {
            get
            {
                return this.row.Value;
            }
            set
            {
                this.row.Value = value;
            }
        }
        
        [Required(true)]
        [MaxLength(50)]
        public string Name
        {
            get
            {
                return this.row.Name;
            }
            set
            {
                if (value == null)
                {
                    // Null is rejected so that the row never holds a null Name.
                    throw new System.ArgumentNullException();
                }
                this.row.Name = value;
            }
        }
        
        [Association(AssociationType.OneToMany)]
        [Required(true)]
        public EventColumn EventColumn
        {
            get
            {
                // Load only when nothing is cached and the entity has a stored row; new or deleted
                // entities return the cached value, which may be null.
                if (this.eventColumn == null && !this.IsNew && !this.IsDeleted)
                {
                    // Resolves the foreign key through the current session instead of querying the
                    // adapter directly.
                    this.eventColumn = this.CurrentSession.LoadEntity<EventColumn>((PrimaryKey)this.row.EventColumnId);
                }
                return this.eventColumn;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }
                this.eventColumn = value;
                // Keep the foreign key column in step with the cached entity so that DoSave
                // persists the new link.
                this.row.EventColumnId = (Guid)this.eventColumn.Key;
            }
        }
        
        protected override DataRow Row
        {
            get
            {
                return this.row;
            }
        }
        
        protected override void DoSave()
        {
            TableAdapter.Update(this.row);
        }
        
        protected override void DoLoad(PrimaryKey entityKey)
        {
            EventDefinitionDataSet.ObjectTypesDataTable objectTypesDataTable = TableAdapter.GetDataById((Guid)entityKey);
            // No row for this key: throw rather than leave the old row in place.
            if (objectTypesDataTable.Count == 0)
            {
                throw new System.InvalidOperationException();
            }
            // The cached EventColumn is not cleared here, so a value loaded earlier survives the
            // reload.
            this.row = objectTypesDataTable[0];
        }
        
        public static bool Exists(PrimaryKey key)
        {            
            // True when the by-id query returns one or more rows.
            if (ObjectType.TableAdapter.GetDataById((Guid)key).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static EntityCollection<ObjectType> GetData()
        {
            // Wraps every object type row, with no owner entity.
            return SessionManager.GetEntityListFromDataTable<ObjectType>(TableAdapter.GetData(), null);
        }
        
        internal static EntityCollection<ObjectType> GetDataByEventDefinitionId(Guid DEFINITION_ID, BaseEntity owner)
        {
            // Unlike GetData, this passes the owner and an extra true flag to SessionManager.
            return SessionManager.GetEntityListFromDataTable<ObjectType>(TableAdapter.GetDataByEventDefinitionId(DEFINITION_ID), owner, true);
        }

        internal static EntityCollection<ObjectType> GetDataBySqlServerVersionId(Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<ObjectType>(TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner, true);
        }
        
        /// <summary>
        /// Convenience wrapper that takes the definition's key and uses the definition itself as
        /// owner.
        /// </summary>
        internal static EntityCollection<ObjectType> GetForEventDefinition(EventDefinition eventDefinition)
        {
            return ObjectType.GetDataByEventDefinitionId((Guid)eventDefinition.Key, eventDefinition);
        }

        internal static EntityCollection<ObjectType> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            // Same pattern as GetForEventDefinition, keyed and owned by the SQL Server version.
            return ObjectType.GetDataBySqlServerVersionId((Guid)sqlServerVersion.Key, sqlServerVersion);
        }
    }
}
