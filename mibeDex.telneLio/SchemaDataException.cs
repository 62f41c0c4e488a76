/*
 * Builds exceptions whose message is looked up by error code in the assembly's embedded
 * ErrorMessages resources, and reports the inner exception's message on a second line.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Resources;
using System.Reflection;


namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for mibeDexGlobalObjects.
	/// </summary>
	/// 
	public sealed class SchemaDataException : System.ApplicationException
	{
		private static System.Resources.ResourceManager _resourceManager;

		static private System.Resources.ResourceManager SchemaResourceManager
		{
			get
			{
				// The resource manager is created on the first lookup and then reused by every
				// later exception.
				if (_resourceManager == null) 
					_resourceManager = new ResourceManager("mibeDex.telneLio.Resources.ErrorMessages", 
                              typeof(SchemaDataException).Assembly);
				return _resourceManager;
			}
		}

		static string GetErrorMessage (string errorCode) 
		{
			try 
			{
				return SchemaResourceManager.GetString(errorCode);
			} 
			catch (Exception) 
			{
				return string.Empty;
			} 
		}

		public SchemaDataException(string errorCode) : base (GetErrorMessage(errorCode)) 
		{
		}

		public SchemaDataException(string errorCode, Exception inner) : base (GetErrorMessage(errorCode), inner) 
		{			
		}

	
		public override String Message 
		{
			get { 
				string message = "";
				message +=  base.Message ;
				if 	(InnerException != null)
				{
					message += System.Environment.NewLine +
						InnerException.Message ;
				}
				return message;
			}
		}
		
		/// <summary>
		/// Returns only the combined message, with no type name or stack trace.
		/// </summary>
		public override String ToString() 
		{
			return Message;
		}


	}	
}
