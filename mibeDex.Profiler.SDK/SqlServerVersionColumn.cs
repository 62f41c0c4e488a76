/*
 * Wraps one row of the profiler data set's SqlServerVersionColumns table as a child entity that
 * links a SqlServerVersion to an EventColumn through two Guid foreign keys. The constructors
 * either start a new row under a fresh key, optionally filling both foreign keys from the given
 * entities, or wrap a row that already exists. The two related entities are read lazily through
 * the current session from the stored ids. Saving, loading and every query go through a per-thread
 * table adapter that is created on first use.
 */
#region Using directives

using System;
using System.Data;
using System.Data.Common;

using Ixrovia.Business;
using Ixrovia.Common;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;

#endregion

namespace mibeDex.Profiler.SDK
{
	internal class SqlServerVersionColumn : ChildEntity
	{	
		/// <summary>
		/// Because the field is ThreadStatic, each thread sees its own copy, starting as null, so
		/// the getter below builds one adapter per thread.
		/// </summary>
		[ThreadStatic]
		private static SqlServerVersionColumnsTableAdapter tableAdapter;
		private ProfilerDataSet.SqlServerVersionColumnsRow row;
		private SqlServerVersion sqlServerVersion;
		private EventColumn eventColumn;
		
		protected SqlServerVersionColumn()
			: base(PrimaryKey.NewKey())
		{
			// The session supplies the empty row for this entity type, and its Id is set to the
			// same Guid as the entity key, so the row and the entity stay matched.
			this.row = (ProfilerDataSet.SqlServerVersionColumnsRow)SessionManager.GetNewRow(typeof(SqlServerVersionColumn));
			this.row.Id = (Guid)base.Key;
		}
		
		protected SqlServerVersionColumn(SqlServerVersion sqlServerVersionId, EventColumn eventColumnId)
			: base(PrimaryKey.NewKey())
		{
			this.row = (ProfilerDataSet.SqlServerVersionColumnsRow)SessionManager.GetNewRow(typeof(SqlServerVersionColumn));
			this.row.Id = (Guid)base.Key;
			
			this.sqlServerVersion = sqlServerVersionId;
			// Writing the foreign keys here lets the row be saved without anyone reading the
			// properties first, and it also caches the entities so the getters skip the session
			// lookup.
			this.row.SqlServerVersionId = (Guid)this.sqlServerVersion.Key;
			
			this.eventColumn = eventColumnId;
			this.row.EventColumnId = (Guid)this.eventColumn.Key;
		}
		
		/// <summary>
		/// No related entities are cached here, so the first read of either property loads them
		/// from the row's foreign-key ids.
		/// </summary>
		protected SqlServerVersionColumn(ProfilerDataSet.SqlServerVersionColumnsRow sqlServerVersionColumnsRow)
			: base((PrimaryKey)sqlServerVersionColumnsRow.Id)
		{
			this.row = sqlServerVersionColumnsRow;
		}
		
		internal static EntityCollection<SqlServerVersionColumn> GetForVersion(SqlServerVersion sqlServerVersion) {
			// The version is passed both as the filter key and as the owner of the returned
			// collection.
			return GetDataBySqlServerVersionId((System.Guid)sqlServerVersion.Key, sqlServerVersion);
		}
		
		internal static SqlServerVersionColumnsTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{	
					tableAdapter = new mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.SqlServerVersionColumnsTableAdapter();
				}
				return tableAdapter;
			}
		}
		
		#region Public members
		
		[Association(AssociationType.Composite)]
		[Required(true)]
		public SqlServerVersion SqlServerVersion
		{
			get {
				if (this.sqlServerVersion == null) {
					// For a new entity, such as one made by the parameterless constructor, and for
					// a deleted entity, no load happens and the getter returns whatever is cached,
					// which can be null.
					if (!this.IsNew && !this.IsDeleted) {
						this.sqlServerVersion = this.CurrentSession.LoadEntity<SqlServerVersion>((PrimaryKey)this.row.SqlServerVersionId);
					}
				}
				return this.sqlServerVersion;
			}
		}
		
		[Association(AssociationType.Composite)]
		[Required(true)]
		public EventColumn EventColumn
		{
			get {
				if (this.eventColumn == null) {
					if (!this.IsNew && !this.IsDeleted) {
						this.eventColumn = this.CurrentSession.LoadEntity<EventColumn>((PrimaryKey)this.row.EventColumnId);
					}
				}
				return this.eventColumn;
			}
		}
		
		#endregion
		
		#region Protected members

		protected override System.Data.DataRow Row
		{
			get
			{
				return this.row;
			}
		}
		
		protected override void DoSave()
		{			
			// A typed TableAdapter Update sends the row as an insert, update or delete according
			// to its RowState.
			SqlServerVersionColumn.TableAdapter.Update(this.row);
		}
		
		protected override void DoLoad(PrimaryKey entityKey)
		{
			ProfilerDataSet.SqlServerVersionColumnsDataTable sqlServerVersionColumnsDataTable
				= SqlServerVersionColumn.TableAdapter.GetDataById((Guid)entityKey);
				
			// A key with no matching row raises an exception with no message; otherwise only the
			// first row is used.
			if (sqlServerVersionColumnsDataTable.Count == 0) {
				throw new InvalidOperationException();
			}
			
			this.row = sqlServerVersionColumnsDataTable[0];
		}
		
		// get exits object: --------------------------------------------------- 
		public static bool Exists(PrimaryKey key)
		{
			bool returnValue = false;
			// This runs the full GetDataById query and keeps only the row count.
			if (SqlServerVersionColumn.TableAdapter.GetDataById((Guid)key).Count > 0) {
				returnValue = true;
			}
			return returnValue;
		}
		
		// GetData and GetDataBy* wrappers ------------------------------------- 
		public static EntityCollection<SqlServerVersionColumn> GetData()
		{
			// Passing a null owner gives a collection that belongs to no parent entity.
			return SessionManager.GetEntityListFromDataTable<SqlServerVersionColumn>(SqlServerVersionColumn.TableAdapter.GetData(), null);
		}
		
		internal static EntityCollection<SqlServerVersionColumn> GetDataBySqlServerVersionId(System.Guid SQL_SERVER_VERSION_ID, BaseEntity owner) {
			return SessionManager.GetEntityListFromDataTable<SqlServerVersionColumn>(SqlServerVersionColumn.TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner);
		}

		#endregion
	}
}
