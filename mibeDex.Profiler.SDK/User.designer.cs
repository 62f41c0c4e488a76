using System;
using System.Data.SqlTypes;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using System.Text.RegularExpressions;

namespace mibeDex.Profiler.SDK
{
	public class User : Ixrovia.Business.MasterEntity
	{
		
		[ThreadStatic]
		private static mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.UsersTableAdapter tableAdapter;

		private mibeDex.Profiler.DataAccess.ProfilerDataSet.UsersRow row;
		
		private Profiler profiler;
		
		private Group group;
		
		private EntityCollection<Trace> tracesCollection;

        private EntityCollection<SqlServer> sqlServersCollection;

		internal static EntityCollection<User> GetForProfiler(Profiler profiler)
		{
			return GetDataByProfilerId((System.Guid)(profiler.Key), profiler);
		}

		protected User() : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((mibeDex.Profiler.DataAccess.ProfilerDataSet.UsersRow)(SessionManager.GetNewRow(typeof(User))));
			this.row.Id = ((System.Guid)(this.Key));
		}

		protected User(mibeDex.Profiler.DataAccess.ProfilerDataSet.UsersRow usersRow) : 
				base(usersRow.Id)
		{
			this.row = usersRow;
		}

		internal static mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.UsersTableAdapter TableAdapter
		{
			get
			{
			    if (tableAdapter == null)
				    tableAdapter = new mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.UsersTableAdapter();

				return tableAdapter;
			}
		}

		[MaxLength(50)]
        [Required(true)]
		public string Username
		{
			get
			{
				return row.Username;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				this.row.Username = value;
			}
		}
		
        [MaxLength(50)]
		[Required(true)]
		public string Password
		{
			get
			{
				return row.Password;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				this.row.Password = value;
			}
		}
		
        [MaxLength(50)]
		[Required(true)]
		public string FullName
		{
			get
			{
				return row.FullName;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				this.row.FullName = value;
			}
		}
		
		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		[RequiredAttribute(true)]
		public Profiler Profiler
		{
			get
			{
				if ((this.profiler == null) && (!this.IsNew && !this.IsDeleted))
				    profiler = CurrentSession.LoadEntity<Profiler>(row.ProfilerId);
				
				return profiler;
			}
		}
		
		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		[RequiredAttribute(true)]
		public Group Group
		{
			get
			{
				if ((this.group == null) && (!this.IsNew && !this.IsDeleted))
				    group = CurrentSession.LoadEntity<Group>(row.GroupId);

				return group;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				
				this.group = value;
				this.row.GroupId = ((System.Guid)(group.Key));
			}
		}
		
		[Ixrovia.Business.AssociationAttribute(AssociationType.Composition)]
		public EntityCollection<Trace> Traces
		{
			get
			{
				if ((this.tracesCollection == null))
				{
					if (this.IsNew)  
					    tracesCollection = new EntityCollection<Trace>(this);
				    else
						this.tracesCollection = Trace.GetDataByUserId(((System.Guid)(this.Key)), this);
				}

				return tracesCollection;
			}
		}

        [Ixrovia.Business.AssociationAttribute(AssociationType.Composition)]
        public EntityCollection<SqlServer> SqlServers
        {
            get
            {
                if ((this.sqlServersCollection == null))
                {
                    if (this.IsNew)  
                        sqlServersCollection = new EntityCollection<SqlServer>(this);
                    else
                        this.sqlServersCollection = SqlServer.GetDataByUserId(((System.Guid)(this.Key)), this);
                }

                return sqlServersCollection;
            }
        }

        protected override System.Data.DataRow Row
		{
			get
			{
				return this.row;
			}
		}

		protected override void DoSave()
		{
			TableAdapter.Update((System.Data.DataRow)this.row);
		}

		protected override void DoLoad(PrimaryKey entityKey)
		{
			mibeDex.Profiler.DataAccess.ProfilerDataSet.UsersDataTable UsersTable = TableAdapter.GetDataById((System.Guid)(entityKey));
			if (UsersTable.Count == 0)
				throw new System.InvalidOperationException();
			this.row = UsersTable[0];
		}
		
		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((System.Guid)(key)).Count > 0)
				return true;

			return false;
		}

		public static EntityCollection<User> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<User>(TableAdapter.GetData(), null);
		}
		
		internal static EntityCollection<User> GetDataByProfilerId(System.Guid PROFILER_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<User>(TableAdapter.GetDataByProfilerId(PROFILER_ID), owner);
		}
	}
}
