/*
 * Looks up a warning text by ID in a named resource set embedded in the assembly that defines
 * SchemaCompare; any exception during the lookup yields an empty string instead.
 */
using System;

namespace mibeDex.SchemaCompare
{
	internal sealed class mibeDexVersionCompareWarnings
	{
		static string messageResource="mibeDex.SchemaCompare.Resources.VersionCompareWarnings";
		internal static string GetMessage(string messageID) 
		{
			try
			{
				System.Resources.ResourceManager manager;
				manager=new System.Resources.ResourceManager(messageResource,typeof(mibeDex.SchemaCompare.SchemaCompare).Assembly);
				return(manager.GetString(messageID));
			}
			catch(Exception)
			{
				return(string.Empty);
			}
		}
	}
}
