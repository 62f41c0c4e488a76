namespace mibeDex.DataCompare.UI.Common
{
	using System;
	using mibeDex.DataCompare.Core;

	/// <summary>
	/// Represents the event data used by main control to notify of MappedSchemas changes. 
	/// </summary>
	public class MappedSchemaEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor and exposed only through a getter, so every handler of one
		/// event sees the same mapped schema pair.
		/// </summary>
		private MappedSchema mappedSchema;

		/// <summary>
		/// Constructs a new instance with specified mapped schema information.
		/// </summary>
		/// <param name="mappedSchema">The information of actual mapped schema pair used by control.</param>
		public MappedSchemaEventArgs(MappedSchema mappedSchema)
		{
			this.mappedSchema = mappedSchema;
		}

		public MappedSchema MappedSchema
		{
			get
			{
				return mappedSchema;
			}
		}
	}
}
