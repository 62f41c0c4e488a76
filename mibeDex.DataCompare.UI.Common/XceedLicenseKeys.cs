namespace mibeDex.DataCompare.UI.Common
{
	/// <summary>
	/// Centralize Xceed's license key manager
	/// </summary>
	internal static class XceedLicenseKeys
	{
		#region Local Constants with keys here
		private const string GRID_KEY			= "<XCEED_GRID_LICENSE_KEY>";
		private const string EDITOR_KEY			= "<XCEED_EDITORS_LICENSE_KEY>";
		private const string INPUT_VALIDATOR	= "<XCEED_INPUT_VALIDATOR_LICENSE_KEY>";
		#endregion

		/// <summary>
		/// Centralize Xceed's license key manager
		/// </summary>
		internal static void InitLicense( ) 
		{
			Xceed.Grid.Licenser.LicenseKey				= GRID_KEY;
		}
	}
}
