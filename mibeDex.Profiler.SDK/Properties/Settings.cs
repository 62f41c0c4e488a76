namespace mibeDex.Profiler.SDK.Properties
{
	/// <summary>
	/// The SDK settings, read from the program's config
	/// (applicationSettings/mibeDex.Profiler.SDK.Properties.Settings). The ids are those of the rows
	/// that the profiler database's seed script (mibeDex.Profiler.DataAccess's ProfilerDatabase.sql) inserts.
	/// </summary>
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// The PROFILER row.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-000000000001")]
		public global::System.Guid VersionId
		{
			get { return ((global::System.Guid)(this["VersionId"])); }
		}

		/// <summary>
		/// The APPLICATION_SETTINGS row.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-00000000a001")]
		public global::System.Guid AppSettings
		{
			get { return ((global::System.Guid)(this["AppSettings"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-000000002000")]
		public global::System.Guid SqlVersion2000Id
		{
			get { return ((global::System.Guid)(this["SqlVersion2000Id"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-000000002005")]
		public global::System.Guid SqlVersion2005Id
		{
			get { return ((global::System.Guid)(this["SqlVersion2005Id"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-000000002008")]
		public global::System.Guid SqlVersion2008Id
		{
			get { return ((global::System.Guid)(this["SqlVersion2008Id"])); }
		}

		/// <summary>
		/// Comma-separated columns of the trace data view that are not offered for display.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("ID,TRACEID,SQLSERVERID,PROFILER_EVENT_ID")]
		public string ExcludingColumns
		{
			get { return ((string)(this["ExcludingColumns"])); }
		}
	}
}
