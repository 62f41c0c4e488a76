using System;
using mibeDex.telneLio;
using System.ComponentModel ;

namespace mibeDex.ObjectSchema
{
	/// <summary>A Sql Server Xml Schema object class.</summary>
	public class SqlXmlSchema : Entity, IExtendedProperty, IPermission
	{
		#region Variable Declarations 
		private string						sObjText ;
		private ExtendedPropertyCollection		extendedProperties ;
		#endregion 

		/// <summary>Creates a new SqlXmlSchema object.</summary>
		public SqlXmlSchema() 
		{	sObjText	= "" ;
			this.extendedProperties	= new ExtendedPropertyCollection();
		}
		/// <summary>Creates a new SqlXmlSchema object.</summary>
		/// <param name="owner">The schema object owner.</param>
		/// <param name="name">The schema object name.</param>
		public SqlXmlSchema(string owner, string name):base(owner,name,ObjectType.SqlXmlSchema ) 
		{	sObjText	= "" ;
			this.extendedProperties	= new ExtendedPropertyCollection();
		}

		#region public properties 

		/// <summary>Gets or sets the Sql Xml Schema object text.</summary>
		public string Text
		{	get{ return sObjText;}
			set{ sObjText = value;}
		}
		#endregion 

		#region public methods
		/// <summary>Lists the permissions set on the schema object.</summary>
		/// <returns>A permission collection with the object permissions.</returns>
		public PermissionCollection ListPermissions()
		{	return PermissionHelper.GetPermissions( this ) ;
		}

		/// <summary>Gets the extended properties collection set in the schema object.</summary>
		public ExtendedPropertyCollection ExtendedProperties 
		{	get{ return this.extendedProperties;}
		}
		/// <summary>Generates the Script for the Sql Xml Schema object. </summary>
		/// <param name="scriptType">
		/// A ScriptFormat enumeration that represents the script option desired.</param>
		///  <returns>A string with the script for the object.</returns>
		public override string  ScriptObject(long scriptType)
		{	string batchDelimiter = "GO" ;

			// Without a parent database the delimiter stays "GO".
			if( Parent != null )
				batchDelimiter = ((Database) Parent).BatchDelimiter ;

			mibeDexScriptChunk scriptInfo = mibeDexScriptObject2005.Script(this, scriptType,batchDelimiter) ;
			if( scriptInfo != null )
				return scriptInfo.Script ;
			// An empty string is returned when the script helper gives no chunk, so callers cannot
			// tell this apart from an empty script.
			return "" ;

		}
		#endregion 

		#region INTERNAL METHODS 
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{	try
			{
				if( oLog !=null ) 
					oLog.WriteLine( mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject","xml schema collection " + this.FullName ) ) ;

				// Field order here must match the reading constructor exactly: owner, name, text,
				// then extended properties.
				oWriter.Write(owner);
				oWriter.Write(name);
				// compressed snapshot
				if( (iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0 )
				{	byte[] bCompData = mibeDexCompress.CompressData(this.sObjText) ;
					// Bit 2 of the options marks a compressed snapshot; the byte length is written
					// first so the reader knows how many bytes to take.
					oWriter.Write(bCompData.Length); 
					oWriter.Write(bCompData); 
				}
				else
					oWriter.Write(this.sObjText);

				// Extended Properties
				this.extendedProperties.SerializeEntity(oWriter,iOptions,oLog);
			}
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeSaveXmlSchema",ex);
				throw ex2;
			}
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SqlXmlSchema(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{	try
			{	objectType	= ObjectType.SqlXmlSchema ;
				parent		= oParent;
				// oParent is dereferenced here, so this constructor needs a non-null database; a
				// null one ends as a SchemaDataException.
				version		= oParent.SqlServerVersion ;
				owner		=oReader.ReadString();
				name		=oReader.ReadString();
				// compressed snapshot
				if( (iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0 )
				{	int iComprLength = oReader.ReadInt32() ;
					// The read path must test the same option bit as the write path, or the stream
					// goes out of step.
					byte[] bCompData = oReader.ReadBytes(iComprLength ) ;
					this.sObjText = mibeDexCompress.ExpandData(bCompData) ;
				}
				else
					this.sObjText = oReader.ReadString();

				this.extendedProperties	= new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeLoadXmlSchema",ex);
				throw ex2;
			}
		}
		#endregion 
	}
}
