using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a very simple Database Object
	/// </summary>
	public partial class DBObject : INamedEntity, IComparable, IComparer, ISerializableEntity
	{
		/// <summary>
		/// Owner Name of SQLObject
		/// </summary>
		private string sObjOwner;
		/// <summary>
		/// Name of SQLObject
		/// </summary>
		private string sObjName;
		/// <summary>
		/// Type of Object
		/// </summary>
		private ObjectType iObjType;

		/// <summary>
		/// Represents basic constructor of simple database object.
		/// </summary>
		/// <param name="owner">Owner name</param>
		/// <param name="name">Object name</param>
		/// <param name="SqlObjectType">Type of the object</param>
		public DBObject(string owner, string name, ObjectType SqlObjectType)
		{
			// Values are stored as given. FullName treats an empty owner as no owner.
			// Serialization writes the type as a 64-bit value that the reading constructor reads
			// back.
			this.sObjOwner = owner;
			this.sObjName = name;
			this.iObjType = SqlObjectType;
		}

		/// <summary>
		/// Provides read-write access to the name of an object's owner.
		/// </summary>
		public string Owner
		{
			get { return this.sObjOwner; }
			set { this.sObjOwner = value; }
		}

		/// <summary>
		/// Provides read-write access to the name of an object.
		/// </summary>
		public string Name
		{
			get { return this.sObjName; }
			set { this.sObjName = value; }
		}

		/// <summary>
		/// Provides read-write access to the value of object's type.
		/// </summary>
		public ObjectType SqlObjectType
		{
			get{ return this.iObjType;}
			set { this.iObjType = value; }
		}

		/// <summary>
		/// If the object has no owner then FullName property is idential to Name property.
		/// </summary>
		public string FullName
		{
			get
			{
				// An empty owner gives the bare name: owner "" and name "t1" give "t1", while
				// owner "dbo" gives "dbo.t1".
				if ( this.sObjOwner != "" )
					return this.sObjOwner + "." + this.sObjName;
				else
					return this.sObjName;
			}
		}
		/// <summary>
		/// Override the standard method Equals. 
		/// Entities are egal if and only if CompareTo is egal with 0.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>true if obj is egal with this instance, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Equality follows CompareTo, so Equals and ordering agree.
			return this.CompareTo(obj) == 0;
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="x">An instances to compare.</param>
		/// <param name="y">Another instance to compare.</param>
		/// <returns>A 32-bit signed integer that indicates the relative order of 
		/// the comparands.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Compare(object x, object y)
		{
			// A null on either side compares as equal, so nulls are never ordered before or after
			// other objects.
			if (x == null) return 0;
			if (y == null) return 0;
			// x must be a DBObject or the cast throws InvalidCastException.
			return ((DBObject)x).CompareTo(y);
		}
		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="oWriter"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="iOptions"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="oLog"><see cref="mibeDexLogUtil"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Owner
			oWriter.Write(sObjOwner);
			// Name
			oWriter.Write(sObjName);
			// SqlObjectType
			oWriter.Write((long)iObjType);
		}

		/// <summary>
		/// Initializes instance of base entity from the information stored in a BinaryReader.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DBObject(mibeDexBinaryReader oReader, byte iOptions)
		{
			// Owner
			sObjOwner = oReader.ReadString();
			// Name
			sObjName = oReader.ReadString();
			// SqlObjectType
			iObjType = (ObjectType)oReader.ReadInt64();
		}
	}
}
