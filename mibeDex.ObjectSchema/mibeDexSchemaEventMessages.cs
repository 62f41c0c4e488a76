using System;
using System.Resources;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Texts of the events and warnings raised while reading a schema or a snapshot.
	/// </summary>
	internal sealed class mibeDexSchemaEventMessages
	{
		private static ResourceManager _resourceManager = null;

		private mibeDexSchemaEventMessages()
		{
		}

		internal static string GetMessage(string messageID)
		{
			try
			{
				if (_resourceManager == null)
				{
					_resourceManager = new ResourceManager("mibeDex.ObjectSchema.Resources.SchemaEventMessages", typeof(Database).Assembly);
				}
				string message = _resourceManager.GetString(messageID);
				return message == null ? string.Empty : message;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
	}
}
