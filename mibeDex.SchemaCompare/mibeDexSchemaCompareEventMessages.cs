/*
 * Looks up message text by identifier in an embedded resource set in the assembly that holds
 * SchemaCompare, and falls back to a fixed generic message.
 */
using System;
using System.Reflection;
using System.Resources;
using System.ComponentModel;

namespace mibeDex.SchemaCompare
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class mibeDexSchemaCompareEventMessages
    {
        static string messageResource = "mibeDex.SchemaCompare.Resources.SchemaCompareMessages";

        internal static string GetMessage(string messageID)
        {
            try
            {
                // A new ResourceManager is built on every call, and any exception, such as missing
                // resources, returns the fallback text below.
                ResourceManager compareMessageResource = new ResourceManager(mibeDexSchemaCompareEventMessages.messageResource, Assembly.GetAssembly(typeof(SchemaCompare)));
                return compareMessageResource.GetString(messageID);
            }
            catch (Exception) // Exceptions not reposted.
            {
                return "Performing requested operation.";
            }
        }
    }
}
