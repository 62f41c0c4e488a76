using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The user or role a permission is granted to.
	/// </summary>
	public class PermissionGrantee
	{
		private string _owner;
		private string _name;
		private ObjectType _objType;

		public PermissionGrantee()
		{
			_owner = string.Empty;
			_name = string.Empty;
			_objType = ObjectType.User;
		}

		public string Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public ObjectType SqlObjectType
		{
			get { return _objType; }
			set { _objType = value; }
		}

		public override string ToString()
		{
			return _name;
		}
	}
}
