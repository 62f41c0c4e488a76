using System;

namespace Ixrovia.Business
{
	/// <summary>
	/// Attribute used to indicate the name of the database object in the DataSet that this 
    /// property represents. For instance a typed DataTable property in a DataSet named 
    /// Category may have a name like 'CategoryNew', so this attribute would indicate this
    /// column name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = true)]
	public sealed class DataSetColumnNameAttribute : System.Attribute
	{
		#region Private instance fields

		/// <summary>
		/// Kept unvalidated; null or empty names are stored as is.
		/// </summary>
		private string columnName;

		#endregion

		/// <summary>
		/// Constructor for the DataSetColumnNameAttribute object.
		/// </summary>
		/// <param name="columnName">Name of the database object.</param>
		public DataSetColumnNameAttribute(string columnName)
		{
			// Lets a property map to a DataSet column whose name differs from the property name.
			this.columnName = columnName;
		}

		/// <summary>
		/// The database object's name.
		/// </summary>
		public string ColumnName
		{
			get
			{
				return columnName;
			}
		}
	}

}
