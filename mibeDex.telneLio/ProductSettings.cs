/*
 * Holds five fixed identifier strings in GUID form as public static fields; they are not readonly,
 * so any code can reassign them, and the class is hidden from editor browsing.
 */
using System.Security.Cryptography;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Description of ProductSettings.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public sealed class ProductSettings
	{
		public static string objectGuiClassID = "13A9CBF7-565A-433C-AE76-58C4A4B91EE3";
		public static string objectCmdClassID = "AE77E01D-5ADE-4794-ACF1-B62197A0BDDE";
		
		public static string dataGuiClassID   = "E42F9EA3-0D8A-41D1-88D7-E38EB28655AA";
		public static string dataCmdClassID   = "B81020E9-9D77-45AD-8B41-0113DE9A187E";

		public static string builRntClassID   = "C9D9DB9A-AF1D-462A-9A7E-990E0B444D6A";
	}

}
