/*
 * Looks up log message text by ID from a resource set and can fill its format placeholders. One
 * ResourceManager is built on first use and shared by every lookup, and any exception becomes an
 * empty string.
 */
using System;
using System.Resources;
using System.Reflection;
using mibeDex.ObjectSchema;

namespace mibeDex.ObjectSchema
{
	/// <exclude/>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class mibeDexSchemaLogMessages
	{
		private static string _resourceName	= "mibeDex.ObjectSchema.Resources.LogMessages";
		private static ResourceManager _resourceManager = null;

		internal static ResourceManager SchemaResourceManager 
		{
			get 
			{
				if (_resourceManager == null)
				{
					// The resources are read from the assembly that defines Database.
					_resourceManager = new ResourceManager(_resourceName, typeof (Database).Assembly);
				}
				return _resourceManager;
			}
		}
		internal static string GetMessage(string messageID)
		{
			try
			{
				return SchemaResourceManager.GetString(messageID);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
	
		internal static string GetMessage(string messageID, string arg0)
		{
			try
			{
				// A missing ID makes GetString return null, which string.Format rejects, so the
				// result is empty; the one-argument overload returns that null.
				return string.Format(SchemaResourceManager.GetString(messageID), arg0);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		internal static string GetMessage(string messageID, object[] args)
		{
			try
			{
				return string.Format(SchemaResourceManager.GetString(messageID), args);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public mibeDexSchemaLogMessages()
		{
		}
	}
}
