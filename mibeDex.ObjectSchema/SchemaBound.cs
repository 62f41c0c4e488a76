using System;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// This class identifies a schema bound database object.
	/// </summary>
	[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
	public class SchemaBound:Entity
	{
	private mibeDex.telneLio.ObjectType iDepObjType;
	private string sDepObjOwner;
	private string sDepObjName;

		/// <summary>
		/// The base entity gets an empty owner, a fresh GUID string as its name and type NONE, so
		/// every instance is distinct from every other; the dependent object fields start as empty
		/// strings.
		/// </summary>
		public SchemaBound()
		: base("", System.Guid.NewGuid().ToString(), ObjectType.NONE)
		{
			sDepObjOwner = "";
			sDepObjName = "";
			iDepObjType = ObjectType.NONE;
		}

		/// <summary>
		/// Copies owner, name and type from the given database object into the dependent fields,
		/// while the entity itself still gets a fresh GUID name.
		/// </summary>
		public SchemaBound(DBObject dbObject)
		: base("", System.Guid.NewGuid().ToString(), ObjectType.NONE)
		{
			// A null dbObject throws here.
			sDepObjOwner = dbObject.Owner;
			sDepObjName = dbObject.Name;
			iDepObjType = dbObject.SqlObjectType;
		}


		/// <summary>
		/// Property to get/set the type of the schema bound object
		/// </summary>
		public mibeDex.telneLio.ObjectType DependObjectType
		{
			get {return iDepObjType;}
			set {iDepObjType = value;}
		}

		/// <summary>
		/// Property to get/ set the owner of the schema bound object.
		/// </summary>
		public string DependObjectOwner
		{	
			get {return sDepObjOwner;}
			set {sDepObjOwner = value;}
		}

		/// <summary>
		/// Property to get/set the name of the schema bound object.
		/// </summary>
		public string DependObjectName
		{
			get {return sDepObjName;}
			set {sDepObjName = value;}
		}


		#region serialization
		/// <summary>
		/// Serialize the object to the schema file
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, telneLio.mibeDexLogUtil log)
		{

		}

		#endregion
	}
}
