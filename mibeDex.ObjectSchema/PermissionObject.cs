using mibeDex.telneLio ;
namespace mibeDex.ObjectSchema
{
	/// <summary>A schema object (table, stored proc, function, etc) that has associated permissions with a user or group.</summary>
	public class PermissionObject
	{
		#region Private Variables 
		/// <summary>
		/// Owner may be empty; FullName then gives only the name.
		/// </summary>
		private string _owner ;
		private string _name ;
		private string _column ;
		private ObjectType _objType ; 
		#endregion

		/// <summary>Creates a new instance of the PermissionObject class.</summary>
		public PermissionObject()
		{	_owner		= string.Empty ;
			_name		= string.Empty ;
			_column		= string.Empty ;
			_objType	= ObjectType.All ;
		}
		/// <summary>Creates a new instance of the PermissionObject class.</summary>
		/// <param name="owner">The schema object owner.</param>
		/// <param name="name">The schema object name.</param>
		/// <param name="objectType">A ObjectType enumeration that represents an schema object type.</param>
		public PermissionObject( string owner, string name, ObjectType objectType )
		{	_owner		= owner ;
			_name		= name ;
			_column		= string.Empty ;
			_objType	= objectType ;
		}

		/// <summary>Gets or sets the object owner.</summary>
		public string Owner
		{	get { return _owner ; }
			set { _owner = value ; }
		}

		/// <summary>Gets or sets the object name.</summary>
		public string Name
		{	get { return _name ; }
			set { _name = value ; }
		}

		/// <summary>Gets the full name of the object.</summary>
		public string FullName 
		{	get 
			{	if( _owner != null && _owner != string.Empty )
					return _owner + "." + _name ;
				
				// With a null or empty owner only the name is returned, without a leading dot.
				return _name ;
			}
		}

		/// <summary>Gets or sets the object type.</summary>
		public ObjectType SqlObjectType
		{	get { return _objType ; }
			set { _objType = value ; }
		}

		/// <summary>Gets or sets the column if the object is a table.</summary>
		public string Column 
		{	get { return _column ; }
			set { _column = value ; }
		}


		/// <summary>ToString returns the property text representation of the object.</summary>
		/// <returns>A string that represents the permission object.</returns>
		public override string ToString()
		{	return FullName ;
		}
	}
}
