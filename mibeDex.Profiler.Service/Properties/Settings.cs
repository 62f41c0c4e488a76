namespace mibeDex.Profiler.Service.Properties
{
	/// <summary>
	/// The service settings, read from mibeDex.Profiler.Service.exe.config
	/// (applicationSettings/mibeDex.Profiler.Service.Properties.Settings).
	/// </summary>
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// The USERS row the service works as (the one the profiler database's catalogue script inserts).
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("6f1a0000-0000-0000-0000-0000000000a1")]
		public global::System.Guid DefaultUserId
		{
			get { return ((global::System.Guid)(this["DefaultUserId"])); }
		}
	}
}
