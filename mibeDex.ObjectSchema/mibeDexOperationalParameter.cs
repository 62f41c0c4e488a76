#region
using System;
using System.IO;
using System.ComponentModel;
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Defines a collection of Boolean and string values.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class mibeDexOperationalParameter
	{
		#region Property Members

		/// <summary>
		/// When true, the method SerializeEntity will log operations to a log file.
		/// </summary>
		/// <exclude />
		private static bool bLogSerialization = false;


		/// <summary>
		/// When true, the constructors takes a BinaryReader as parameter will log
		/// operations to a log file
		/// </summary>
		/// <exclude />
		private static bool bLogDeserialization = false;

		#endregion
		/// <summary>
		/// The private constructor prevents instances; all members are static.
		/// </summary>
		private mibeDexOperationalParameter()
		{

		}
		#region Indexed Properties
		/// <summary>
		/// Gets or sets whether serialization is logged.
		/// </summary>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public  static bool LogSerializaton{get{return bLogSerialization;}set{bLogSerialization = value;}}

		/// <summary>
		/// Gets or sets whether deserialization is logged.
		/// </summary>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public  static bool LogDeserializaton{get{return bLogDeserialization;}set{bLogDeserialization = value;}}
	
		#endregion
		/// <summary>
		/// Returns the name of the serialization log file.
		/// </summary>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string GetSerializationLogName()
		{
			// Fixed file name, so every serialization log for the process goes to the same file.
			return ("Schema.Serialization.log");
		}

		/// <summary>
		/// Returns the name of the deserialization log file.
		/// </summary>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string GetDeserializationLogName()
		{
			// Fixed file name, shared by every deserialization log.
			return ("Schema.Deserialization.log");
		}

	}
}
