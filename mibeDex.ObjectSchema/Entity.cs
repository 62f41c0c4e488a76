/*
 * Represents a schema object identified by an owner and a name, with an object type, an optional
 * parent and a server version that starts at 8. Equality, ordering and ToString all go through the
 * owner-then-name identity, compared case-insensitively unless a custom comparer is set. The
 * scripting and serialization members are virtual and at this level return empty results or do
 * nothing.
 */
namespace mibeDex.ObjectSchema
{
	using System; 
	using System.Globalization; 
	using System.ComponentModel; 
	using mibeDex.telneLio;

	public class Entity: INamedEntity, IComparable, ISerializableEntity, IScriptableEntity
	{
		protected string owner; 
		protected string name; 
		protected ObjectType objectType; 
		protected Entity parent; 
		/// <summary>
		/// When non-null, CompareTo hands the whole comparison to this comparer and skips the
		/// owner/name logic; Init leaves it null.
		/// </summary>
		protected System.Collections.IComparer comparer;
		protected int version; // from SQL Server version

		/// <summary>
		/// Both constructors call this, so owner and name start as empty strings rather than null,
		/// which FullName and CompareTo rely on.
		/// </summary>
		private void Init()
		{
			owner = ""; 
			name = ""; 
			objectType = default(ObjectType); 
			parent = null; 
			comparer = null;
			// Version used until a caller assigns SqlServerVersion.
			version = 8;
		}

		public Entity()
		{
			Init(); 
		}

		public Entity(string owner, string name, ObjectType objectType)
		{
			Init(); 
			this.owner = owner; 
			this.name = name; 
			this.objectType = objectType; 
		}
    
		public string Owner 
		{
			get 
			{
				return owner; 
			}
			set 
			{
				owner = value; 
			}
		}

		public string Name 
		{
			get 
			{
				return name; 
			}
			set 
			{
				name = value; 
			}
		}

		public string FullName 
		{
			get 
			{
				// Owner "dbo" and name "T" give "dbo.T"; an empty owner gives just "T".
				if (owner != "")
				{
					return owner + "." + name; 
				}
				return name; 
			}
		}

		public ObjectType SqlObjectType 
		{
			get 
			{
				return objectType; 
			}
			set 
			{
				objectType = value; 
			}
		}

		public Entity Parent 
		{
			get 
			{
				return parent; 
			}
			set 
			{
				parent = value; 
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int SqlServerVersion 
		{
			get 
			{
				return version; 
			}
			set 
			{
				version = value; 
			}
		}
    
		/// <summary>
		/// The major version of the server the object was read from (8, 9, 10...).
		/// </summary>
		public int SqlServerMajorVersion
		{
			get
			{
				return version;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			mibeDexScriptChunk result = null; 
			return result; 
		}

		public virtual string ScriptObject(long scriptType)
		{
			return string.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string ScriptObjectForCmp(long scriptOptions)
		{
			return string.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// Equality is exactly CompareTo returning 0, so "dbo.Orders" equals "DBO.orders".
			return (CompareTo(obj) == 0); 
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			int nResult; 

			try
			{
				if (obj == null)
					return 1; 

				if (comparer != null)
				{
					return comparer.Compare(this, obj); 
				}

				// Upper-casing with the invariant culture makes the comparison case-insensitive
				// and independent of the current culture.
				string thisFullName = owner.ToUpper(CultureInfo.InvariantCulture);
				string thisName= name.ToUpper(CultureInfo.InvariantCulture);
				string thatFullName = ((Entity)obj).Owner.ToUpper(CultureInfo.InvariantCulture);
				string thatName = ((Entity)obj).Name.ToUpper(CultureInfo.InvariantCulture);

				int nOwnerCompare = string.Compare(thisFullName, thatFullName); 
				int nNameCompare = string.Compare(thisName, thatName); 
				long diff = 0; 
				if ((nOwnerCompare == 0) && (nNameCompare == 0) && (diff == 0))
				{ 
					return 0; 
				}

				// Owner decides the order first; the name is consulted only when the owners
				// compare equal.
				if (nOwnerCompare > 0)
				{ 
					return 1; 
				}

				if (nOwnerCompare < 0)
				{ 
					return -1; 
				}

				if (nNameCompare > 0)
				{ 
					return 1; 
				}

				if (nNameCompare < 0)
				{ 
					return -1; 
				}

				if (diff > 0)
				{ 
					return 1; 
				}

				return -1; 
			}
			catch (Exception)
			{
				// Any failure lands here, such as an argument that is not an Entity or a null
				// owner or name. In that case this entity sorts after the other.
				nResult = 1; 
			}

			return nResult; 
		}

		public override string ToString()
		{
			return this.FullName; 
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SerializeEntity(mibeDexBinaryWriter writer, byte options, CollationDictionary collationDictionary, mibeDexLogUtil log)
		{
		}
	}
}
