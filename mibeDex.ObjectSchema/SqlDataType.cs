using System;
using System.ComponentModel;
using System.Globalization;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	///<summary>
	///Represents a data type in SQL server.
	///This class is the base class for all the other data types like table or udt.
	///</summary>
	public class SqlDataType : INamedEntity, ISerializableEntity
	{
		/// <summary> Type name </summary>
		private string			typeName;
		/// <summary> Type owner </summary>
		private string			typeOwner;
		/// <summary> The base SQL type of UDT </summary>
		private string			nativeType;
		/// <summary> Length of SQL type </summary>
		private int				length;
		private int				numericPrecision;
		private int				numericScale;

		/// <summary> See comment on SqlDataTypeDefinition </summary>
		private SqlDataTypeDefinition	dataTypeDefinition;
		
		/// <summary> The name of the XML Schema Collection</summary>
		private string			xmlSchemaName;
		/// <summary> The owner of the XML Schema Collection</summary>
		private string			xmlSchemaOwner;
		/// <summary> Whether this XML column contains a DOCUMENT or not (then CONTENT)</summary>
		private bool			xmlDocument;
		
		/// <summary>
		/// xmlDocument is not reset here. It keeps the default false.
		/// </summary>
		private void InitProperties ()
		{
			typeName			= string.Empty;
			typeOwner			= string.Empty;
			nativeType			= string.Empty;
			length				= 0;
			numericPrecision	= 0;
			numericScale		= 0;
			// The default is SQL Type
			dataTypeDefinition	= SqlDataTypeDefinition.SqlNativeType;
			xmlSchemaOwner		= string.Empty;
			xmlSchemaName		= string.Empty;
		}
		
		public SqlDataType()
		{
			// Initialize the internal strings
			InitProperties ();
		}

		public SqlDataType ( string owner, string name ) : this ()
		{
			typeOwner			= owner;
			typeName			= name;
		}
	
		#region Implementation of INamedEntity

		///<summary>
		///Name of the type.
		///</summary>
		public string Name
		{
			get
			{
				return typeName;
			}
			set
			{
				typeName = value;
			}
		}

		///<summary>
		///Owner of the type.
		///</summary>
		public string Owner
		{
			get
			{
				return typeOwner;
			}
			set
			{
				typeOwner = value;
			}
		}

		///<summary>
		///Complete name of the typeincluding the owner.
		///</summary>
		public string FullName
		{
			get
			{
				const string FULLNAMETEMPLATE = "{0}.{1}";
				if ( typeOwner != string.Empty )
				{
					// Return Typeowner.Typename
					return string.Format ( FULLNAMETEMPLATE, typeOwner, typeName );
				}
				else
				{
					// Return Typename
					return typeName;
				}
			}
		}


		#endregion

		///<summary>
		///Native type of the database.
		///</summary>
		public string NativeType
		{
			get
			{
				return nativeType;
			}
			set
			{
				nativeType = value;
			}
		}

		///<summary>
		///Length of the type.
		///</summary>
		public int Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		///<summary>
		///Precision of the type.
		///</summary>
		public int NumericPrecision
		{
			get
			{
				return numericPrecision;
			}
			set
			{
				numericPrecision = value;
			}
		}

		///<summary>
		///Scale of the type.
		///</summary>
		public int NumericScale
		{
			get
			{
				return numericScale;
			}
			set
			{
				numericScale = value;
			}
		}

		///<summary>
		///Returns the length required based on the base type.
		///</summary>
		public bool IsLengthRequired
		{
			get
			{
				return mibeDex.telneLio.SqlDataTypeHelper.HasLength ( nativeType );
			}
		}

		///<summary>
		///Returns the Precision and scale required based on the base type.
		///</summary>
		public bool IsPrecisionScaleRequired
		{
			get
			{
				return mibeDex.telneLio.SqlDataTypeHelper.HasPrecisionScale ( nativeType );
			}
		}

		///<summary>
		///Returns the scale required based on the base type.
		///</summary>
		public bool IsScaleRequired
		{
			get
			{
				return mibeDex.telneLio.SqlDataTypeHelper.HasScale ( nativeType );
			}
		}

		
		public SqlDataTypeDefinition DataTypeDefinition 
		{
			get
			{
				return dataTypeDefinition;
			}
			set
			{
				dataTypeDefinition = value;
			}
		}

		
		public bool IsXmlDocument
		{
			get
			{
				return xmlDocument;
			}
			set
			{
				xmlDocument = value;
			}
		}

		
		public string XmlSchemaCollectionName
		{
			get
			{
				return xmlSchemaName;
			}
			set
			{
				xmlSchemaName = value;
			}
		}

		public string XmlSchemaCollectionOwner
		{
			get
			{
				return xmlSchemaOwner;
			}
			set
			{
				xmlSchemaOwner = value;
			}
		}


		public override string ToString ()
		{
			// User-defined data types are scripted by name alone. User-defined types are scripted
			// as owner and name, for example "[dbo].[t]".
			if ( dataTypeDefinition == SqlDataTypeDefinition.UserDefinedDataType )
			{
				return "[" + typeName + "]";
			}
			else if ( dataTypeDefinition == SqlDataTypeDefinition.UserDefinedType )
			{
				return "[" + typeOwner + "].[" + typeName + "]";
			}
			
			// No quotes when length is (max)
			string typpref, length, precisionscale;

			typpref = "";
			// The (max) forms are written without brackets, because "[varchar(max)]" would be read
			// as a type name. Any other name is bracketed, for example " [int]".
			if ( ( string.Compare ( typeName, "varchar(max)", true, System.Globalization.CultureInfo.InvariantCulture ) != 0 ) &&
				( string.Compare ( typeName, "nvarchar(max)", true, System.Globalization.CultureInfo.InvariantCulture ) != 0 ) &&
				( string.Compare ( typeName, "varbinary(max)", true, System.Globalization.CultureInfo.InvariantCulture ) != 0 ) )
				// TSQL (2k5+)
			{
				typpref		= " [" + typeName + "]";
			}
			else
			{
				typpref		= " " + typeName;
			}

			length = "";
			// Length, precision and scale are added only when the native type requires them. A
			// decimal with precision 10 and scale 2 gives " [decimal](10,2)".
			if ( IsLengthRequired == true )
			{
				length = "(" + this.length.ToString () + ")";
			}
			precisionscale = "";
			if ( IsPrecisionScaleRequired == true )
			{
				precisionscale = string.Format ( "({0},{1})", this.numericPrecision.ToString (), this.numericScale.ToString () );
			}
			else if ( IsScaleRequired == true )
			{
				precisionscale = string.Format ( "({0})", this.numericScale.ToString () );
			}
			
			// An xml type with a schema collection adds a DOCUMENT or CONTENT clause. With no
			// schema name, plain xml is written.
			if ( ( string.Compare ( typeName, "xml", true, System.Globalization.CultureInfo.InvariantCulture ) == 0 ) &&
				( xmlSchemaName != string.Empty ) )
			{
				// Add the xml schema collection info to the scripting part
				if ( xmlDocument == true )
				{
					precisionscale = precisionscale + "(" + "DOCUMENT" + " [" + XmlSchemaCollectionOwner + "].[" + XmlSchemaCollectionName + "])";
				}
				else
				{
					precisionscale = precisionscale + "(" + "CONTENT" + " [" + XmlSchemaCollectionOwner + "].[" + XmlSchemaCollectionName + "])";
				}
			}

			return typpref + length + precisionscale;
		}

		#region Serialization

		[EditorBrowsable ( EditorBrowsableState.Never )]
		public void SerializeEntity ( mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log )
		{
			writer.Write ( typeName );
			writer.Write ( typeOwner );
			// The native type is stored as the enum value from SqlDataTypeHelper, not as text. The
			// reader maps that value back to the name.
			writer.Write ( ( int ) mibeDex.telneLio.SqlDataTypeHelper.GetSqlDataType ( nativeType ) );
			writer.Write ( length );
			writer.Write ( numericPrecision );
			writer.Write ( numericScale );

			// Write the xml specific information
			writer.Write ( ( byte ) dataTypeDefinition );
			writer.Write ( xmlDocument );
			writer.Write ( xmlSchemaOwner );
			writer.Write ( xmlSchemaName );
		}

		/// <summary>
		/// Reads fields in the same order SerializeEntity wrote them. Each field is zeroed when the
		/// type does not use it, so stale values are not scripted.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public SqlDataType ( mibeDexBinaryReader reader, byte options )
		{
			typeName			= reader.ReadString ();
			typeOwner			= reader.ReadString ();
			telneLio.SqlDataTypeEnum type = ( telneLio.SqlDataTypeEnum ) reader.ReadInt32 ();
			nativeType			= mibeDex.telneLio.SqlDataTypeHelper.GetSqlNativeType ( type );
			length				= reader.ReadInt32 ();
			numericPrecision	= reader.ReadInt32 ();
			numericScale		= reader.ReadInt32 ();
			// There might be values in the length, precision and scale field
			// even for type where not required (assigned and then changed to another variant) and scripting
			// is broken as a result. Deal around this issue
			if ( mibeDex.telneLio.SqlDataTypeHelper.HasLength ( type ) == false )
			{
				length = 0;
			}
			if ( mibeDex.telneLio.SqlDataTypeHelper.HasPrecisionScale ( type ) == false )
			{
				numericPrecision = 0;
			}
			// Scale is kept when either the precision-and-scale form or the scale-only form
			// applies to the type.
			if ( ( mibeDex.telneLio.SqlDataTypeHelper.HasPrecisionScale ( type ) == false ) &&
				( mibeDex.telneLio.SqlDataTypeHelper.HasScale ( type ) == false ) )
			{
				numericScale = 0;
			}
			
			// Read the xml specific information
			dataTypeDefinition	= ( SqlDataTypeDefinition ) reader.ReadByte ();
			xmlDocument			= reader.ReadBoolean ();
			xmlSchemaOwner		= reader.ReadString ();
			xmlSchemaName		= reader.ReadString ();
		}
		#endregion
	}
}
