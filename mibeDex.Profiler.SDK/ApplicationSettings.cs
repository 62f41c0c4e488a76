/*
 * Wraps one row of the application settings table as a master entity whose int and bool properties
 * read and write that row directly. New instances get a fresh key and a new row from
 * SessionManager. Loaded instances wrap an existing row and reuse its Id as the key. Saving and
 * loading go through a table adapter held per thread, and GetApplicationSettings loads the
 * instance whose key is stored in the application's Settings.
 */
using ProfilerDataSetTableAdapters = mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
using System;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK.Properties;

namespace mibeDex.Profiler.SDK
{
    public class ApplicationSettings : MasterEntity
    {
        /// <summary>
        /// ThreadStatic gives each thread its own adapter. The field starts as null on every
        /// thread, so the TableAdapter getter creates one lazily the first time a thread asks for
        /// it.
        /// </summary>
        [ThreadStatic]
        private static ProfilerDataSetTableAdapters.ApplicationSettingsTableAdapter tableAdapter;
		private ProfilerDataSet.ApplicationSettingsRow row;

        #region Constructors

		/// <summary>
		/// Creates a new instance of ApplicationSettings.
		/// </summary>
		protected ApplicationSettings()
			: base(PrimaryKey.NewKey())
		{
			row = (ProfilerDataSet.ApplicationSettingsRow)SessionManager.GetNewRow(typeof(ApplicationSettings));
			// Copying the generated key into the row keeps the entity key and the stored Id equal,
			// which matters because DoLoad and Exists look rows up by that key cast to a Guid.
			row.Id = (Guid)Key;
		}

		/// <summary>
		/// Wraps an existing data row.
		/// </summary>
		/// <param name="applicationSettingsRow">The data row to wrap.</param>
		protected ApplicationSettings(ProfilerDataSet.ApplicationSettingsRow applicationSettingsRow)
			: base(applicationSettingsRow.Id)
		{
			row = applicationSettingsRow;
		}
		#endregion

        #region ADO.NET
		internal static ProfilerDataSetTableAdapters.ApplicationSettingsTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.ApplicationSettingsTableAdapter();
				}
				return tableAdapter;
			}
		}
		#endregion

        #region Properties

		[Required(true)]
		public int MaximumFileSize
		{
			get
			{
				return row.MaximumFileSize;
			}
			set
			{
				row.MaximumFileSize = value;
			}
		}
		[Required(true)]
		public int MaximumFileCount
		{
			get
			{
				return row.MaximumFileCount;
			}
			set
			{
				row.MaximumFileCount = value;
			}
		}
		[Required(true)]
		public int LoadInterval
		{
			get
			{
				return row.LoadInterval;
			}
			set
			{
				row.LoadInterval = value;
			}
		}
		[Required(true)]
		public bool AutomaticallyDeleteTraceFiles
		{
			get
			{
				return row.AutomaticallyDeleteTraceFiles;
			}
			set
			{
				row.AutomaticallyDeleteTraceFiles = value;
			}
		}
		#endregion

		#region Public methods

		protected override DataRow Row
		{
			get { return row; }
		}

		protected override void DoSave()
		{
			TableAdapter.Update(row);
		}
		protected override void DoLoad(PrimaryKey entityKey)
		{
			ProfilerDataSet.ApplicationSettingsDataTable table = TableAdapter.GetDataById((Guid)entityKey);
			// An Id with no matching row throws; when there is a match, only the first row is kept
			// and wrapped.
			if (table.Count == 0)
				throw new InvalidOperationException();
			row = table[0];
        }
        #endregion

        #region Static methods

		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((Guid)key).Count > 0)
				return true;
			else
				return false;
		}

		public static EntityCollection<ApplicationSettings> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<ApplicationSettings>(TableAdapter.GetData());
		}
        #endregion

		public static ApplicationSettings GetApplicationSettings()
		{
			SessionManager cs = new SessionManager();
            // A new SessionManager is used here rather than the current session, and the
            // configured AppSettings value is cast to PrimaryKey before the load.
            ApplicationSettings row = cs.LoadEntity<ApplicationSettings>((PrimaryKey)Settings.Default.AppSettings);
			return row;
        }

	}
}
