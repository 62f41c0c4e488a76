/*
 * Looks up warning text by message ID in an embedded resource of the assembly that holds
 * SchemaCompare, through one shared ResourceManager built on first use; any exception raised
 * during lookup becomes an empty string.
 */
using System;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

namespace mibeDex.SchemaCompare
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class mibeDexSchemaCompareWarnings
	{

		#region Private\Internal Variables
		// Name of resource file
		private static string schemaResource = "mibeDex.SchemaCompare.Resources.SchemaCompareWarnings";

		// Resource manager to access resource
		private static ResourceManager resManager = null;

		#endregion

		#region Private\Internal Properties
		private static ResourceManager ResourceManager
		{
			get
			{
				if(resManager == null)
				{
					// Created on the first access, then reused by every later call.
					resManager = new ResourceManager(schemaResource, typeof(SchemaCompare).Assembly);
				}
				return resManager;
			}
		}

		#endregion

		#region Public\Internal functions
		/// <summary>
		/// Gets the message from the resource file.
		/// </summary>
		internal static string GetMessage(string messageID)
		{
			try
			{
				return ResourceManager.GetString(messageID);
			}
			catch(Exception)
			{
				// An unknown key makes GetString return null without throwing, so this branch
				// handles only exceptions, such as a missing resource set.
				return string.Empty;
			}
		}
		#endregion
	}
}
