/*
 * Maps rows of the Groups table onto a lookup entity that has a required Name. The parameterless
 * constructor gets a fresh key and a blank row from SessionManager, and the other constructor
 * wraps a row that was already fetched. Properties read and write that row directly. DoSave writes
 * the row back through a per-thread table adapter, and DoLoad replaces it with the row fetched by
 * key.
 */
namespace mibeDex.Profiler.SDK
{
    using ProfilerDataSetTableAdapters = mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
    using System;
    using System.Data;
    using mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
    using Ixrovia.Business;
    using mibeDex.Profiler.DataAccess;
    
    public class Group : LookupEntity
    {
        /// <summary>
        /// This field starts null on every thread, so the TableAdapter getter builds one adapter
        /// per thread the first time it is used.
        /// </summary>
        [ThreadStatic]
        private static GroupsTableAdapter tableAdapter;
        private ProfilerDataSet.GroupsRow row;

        /// <summary>
        /// Create a new instance of the Group class.
        /// </summary>
        protected Group() : base(PrimaryKey.NewKey())
        {
            this.row = (ProfilerDataSet.GroupsRow) SessionManager.GetNewRow(typeof(Group));
            // Copy the generated key into the row so that the row's Id matches the entity Key
            // before any save.
            this.row.Id = (Guid) this.Key;
        }
        
        /// <summary>
        /// Create a instance of the Group class from an exising group row.
        /// </summary>
        protected Group(ProfilerDataSet.GroupsRow groupsRow) : base((PrimaryKey)groupsRow.Id)
        {
            this.row = groupsRow;
        }
        
        internal static ProfilerDataSetTableAdapters.GroupsTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new ProfilerDataSetTableAdapters.GroupsTableAdapter();
                }
                return tableAdapter;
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
                // Reject null here so a null Name is never written into the row.
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }
                this.row.Name = value;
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
            // Update sends this single row back to the database.
            TableAdapter.Update(this.row);
        }
        
        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.GroupsDataTable groupsDataTable = TableAdapter.GetDataById((Guid)entityKey);
            // An empty result means no group has this key, so throw rather than keep the previous
            // row.
            if (groupsDataTable.Count == 0)
            {
                throw new System.InvalidOperationException();
            }
            // Replace the cached row with the freshly loaded one; ids are expected to be unique,
            // so only the first row is used.
            this.row = groupsDataTable[0];
        }
        
        public static bool Exists(PrimaryKey key)
        {            
            // Runs the full by-id query and reports true when at least one row comes back.
            if (Group.TableAdapter.GetDataById((Guid)key).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static EntityCollection<Group> GetData()
        {
            // Loads every group row and wraps each one in a Group through SessionManager, passing
            // no owner entity.
            return SessionManager.GetEntityListFromDataTable<Group>(TableAdapter.GetData(), null);
        }
    }
}
