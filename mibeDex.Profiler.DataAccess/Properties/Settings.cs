namespace mibeDex.Profiler.DataAccess.Properties
{
	/// <summary>
	/// The DataAccess settings: the profiler database's connection string, read from the
	/// program's config (applicationSettings/mibeDex.Profiler.DataAccess.Properties.Settings).
	/// </summary>
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
		[global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1;Initial Catalog=Profiler;User ID=sa;Password=x")]
		public string ProfilerConnectionString
		{
			get { return ((string)(this["ProfilerConnectionString"])); }
		}
	}
}
