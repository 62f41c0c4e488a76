/*
 * Wraps one row of the event definition columns table as a child entity that links an event
 * definition to an event column through their Guid keys. The static GetForEventDefinition and
 * GetDataByEventDefinitionId queries read rows through a per-thread table adapter, and the session
 * manager turns those rows into an entity collection. DoLoad and DoSave read and write the single
 * row the entity holds. The two linked entities are cached in fields: the two-argument constructor
 * fills them directly, and otherwise the property getters load them from the keys stored in the
 * row.
 */
using System;
using System.Data;

using Ixrovia.Business;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Represents the event columns of an sql server event definition.
    /// </summary>
    internal class EventDefinitionColumn : ChildEntity
    {
        /// <summary>
        /// ThreadStatic gives each thread its own adapter and leaves the field null on every thread
        /// at first. That is why the TableAdapter getter creates it on demand instead of using a
        /// field initializer.
        /// </summary>
        [ThreadStatic]
        private static ProfilerEventDefinitionColumnsTableAdapter tableAdapter;

        private EventDefinitionDataSet.ProfilerEventDefinitionColumnsRow row;
        private EventDefinition eventDefinition;
        private EventColumn eventColumn;
        #region Static Methods

        /// <summary>
        /// Unboxes the definition's key to the Guid the adapter query takes, and passes the
        /// definition along as owner of the resulting collection.
        /// </summary>
        internal static EntityCollection<EventDefinitionColumn> GetForEventDefinition(EventDefinition eventDefinition)
        {
            return GetDataByEventDefinitionId((Guid)eventDefinition.Key,
                eventDefinition);
        }

        #endregion

        #region Construction

        protected EventDefinitionColumn() : base(PrimaryKey.NewKey())
        {
            // The fresh row from the session manager gets the newly generated key as its Id, so
            // the entity's key and the stored row agree before the first save.
            row = (EventDefinitionDataSet.ProfilerEventDefinitionColumnsRow)SessionManager.GetNewRow(
                typeof(EventDefinitionColumn));
            row.Id = (Guid)Key;
        }

        protected EventDefinitionColumn(EventDefinition profilerEventDefinitionId, EventColumn eventColumnId)
            : base(PrimaryKey.NewKey())
        {
            row = (EventDefinitionDataSet.ProfilerEventDefinitionColumnsRow)SessionManager.GetNewRow(
                typeof(EventDefinitionColumn));
            row.Id = (Guid)Key;
            // Caching both entities here lets the getters return them for a new entity, which
            // would otherwise have nothing to load. The row also records their keys for the later
            // Update.
            eventDefinition = profilerEventDefinitionId;
            row.ProfilerEventDefinitionId = (Guid)eventDefinition.Key;
            eventColumn = eventColumnId;
            row.EventColumnId = (Guid)eventColumn.Key;
        }

        protected EventDefinitionColumn(
            EventDefinitionDataSet.ProfilerEventDefinitionColumnsRow profilerEventDefinitionColumnsRow)
            : base(profilerEventDefinitionColumnsRow.Id)
        {
            // Wraps a row already read from the database. The association fields stay null until
            // they are first read through the properties.
            this.row = profilerEventDefinitionColumnsRow;
        }

        internal static ProfilerEventDefinitionColumnsTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new ProfilerEventDefinitionColumnsTableAdapter();
                }
                return tableAdapter;
            }
        }

        #endregion

        #region Properties

        [Association(AssociationType.External)]
        [Required(true)]
        public EventDefinition EventDefinition
        {
            get
            {
                // Loads lazily only for a stored, non-deleted entity. A new one returns what the
                // two-argument constructor cached, or null after the parameterless constructor.
                // There is no setter, so the link can only be fixed at construction.
                if (eventDefinition == null && !IsNew && !IsDeleted)
                {
                    eventDefinition = CurrentSession.LoadEntity<EventDefinition>((PrimaryKey)row.ProfilerEventDefinitionId);
                }
                return eventDefinition;
            }
        }

        [Required(true)]
        [Association(AssociationType.External)]
        public EventColumn EventColumn
        {
            get
            {
                if (eventColumn == null && !IsNew && !IsDeleted)
                {
                    eventColumn = CurrentSession.LoadEntity<EventColumn>((PrimaryKey)row.EventColumnId);
                }
                return eventColumn;
            }
        }

        protected override DataRow Row
        {
            get { return row; }
        }
        #endregion

        #region Methods

        protected override void DoSave()
        {
            TableAdapter.Update(row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            // Queries by Id and keeps the first row. An empty result throws
            // InvalidOperationException with no message.
            EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable columnsTable = TableAdapter.GetDataById((Guid)entityKey);
            if (columnsTable.Count == 0)
            {
                throw new InvalidOperationException();
            }
            row = columnsTable[0];
        }

        public static bool Exists(PrimaryKey key)
        {
            // Runs the same by-Id query as DoLoad and only reports whether any row came back,
            // without wrapping it in an entity.
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region Select Queries

        public static EntityCollection<EventDefinitionColumn> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<EventDefinitionColumn>(
                TableAdapter.GetData(), null);
        }

        internal static EntityCollection<EventDefinitionColumn> GetDataByEventDefinitionId(Guid PROFILER_EVENT_DEFINITION_ID,
            BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<EventDefinitionColumn>(
                TableAdapter.GetDataByEventDefinitionId(PROFILER_EVENT_DEFINITION_ID), owner);
        }
        #endregion
    }
}
