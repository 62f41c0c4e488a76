using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Contains extended property for database objects. 
	/// Multiple extended properties can be assigned to the different level of database objects such as schema, tables, or columns.
	/// Since extended property is an attribute, it does not own collection. Parent property keeps track of the 
	/// database object which extended property is assigned to.
	/// 
	/// Example:
	/// Level1Type	Table
	/// Level0Info	SCHEMA
	/// Level1Info	dbo
	/// Level2Info	_Country_
	/// 
	/// ExtendedProperty.Name			MS_Description
	/// ExtendedProperty.PropertyValue	"The contents of _Country_ correspond to..."
	/// </summary>
	/// 
	public class ExtendedProperty : Entity
	{
		#region Properties
		private object	oValue;
		private string	sLevel0Type;
		private string	sLevel0Name;
		private string	sLevel1Type;
		private string	sLevel1Name;
		private string	sLevel2Type;
		private string	sLevel2Name;
		private string	uddtOwner;

		/// <summary>
		/// All level fields start empty rather than null. PropertyFullName tests them against
		/// string.Empty, and the comparer checks Level1Type with IsNullOrEmpty.
		/// </summary>
		public ExtendedProperty ( string propertyName ) : base ( "", propertyName, ObjectType.ExtendedProperty )
		{
			oValue		= null;
			sLevel0Type = string.Empty;
			sLevel0Name = string.Empty;
			sLevel1Type = string.Empty;
			sLevel1Name = string.Empty;
			sLevel2Type = string.Empty;
			sLevel2Name = string.Empty;
			uddtOwner	= string.Empty;
			
			comparer	= new ExtendedPropertyComparer ();
		}

		/// <summary>Gets or sets property value. System.Object</summary>
		public object PropertyValue
		{
			get
			{
				return oValue;
			}
			set
			{
				oValue = value;
			}
		}
	
		/// <summary> 
		/// Gets or sets level 0 type. 
		/// If level0Type is schema, leve0Name would be dbo.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level0Type
		{
			get
			{
				return sLevel0Type;
			}
			set
			{
				sLevel0Type = value;
			}
		}

		/// <summary> Gets or sets level 0 name. </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level0Name
		{
			get
			{
				return sLevel0Name;
			}
			set
			{
				sLevel0Name = value;
			}
		}

		/// <summary> 
		/// Gets or sets level 1 type. 
		/// If level1Type is table, then level2Type can be column.
		/// If level1Type is function, then level2Type can be parameter.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level1Type
		{
			get
			{
				return sLevel1Type;
			}
			set
			{
				sLevel1Type = value;
			}
		}

		/// <summary> Gets or sets level 1 name. </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level1Name
		{
			get
			{
				return sLevel1Name;
			}
			set
			{
				sLevel1Name = value;
			}
		}

		/// <summary> Gets or sets level 2 type </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level2Type
		{
			get
			{
				return sLevel2Type;
			}
			set
			{
				sLevel2Type = value;
			}
		}

		/// <summary> Gets or sets level 2 name </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string Level2Name
		{
			get
			{
				return sLevel2Name;
			}
			set
			{
				sLevel2Name = value;
			}
		}
		
		[EditorBrowsable ( EditorBrowsableState.Never )]
		internal string UDDTOwner
		{
			get
			{
				return uddtOwner;
			}
			set
			{
				uddtOwner = value;
			}
		}
		
		/// <returns>
		/// <summary>Gets property full name.</summary>
		/// 
		/// <example>
		/// Here is an example of property full name: dbo._Country_
		/// </example>
		/// </returns>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public string PropertyFullName
		{
			get
			{
				string result = "";

				// Joins the non-empty names with a trailing dot on each and trims the last dot
				// afterwards. For example, "dbo", "_Country_" and "" give "dbo._Country_".
				result += sLevel0Name != string.Empty ? sLevel0Name + "." : "";
				result += sLevel1Name != string.Empty ? sLevel1Name + "." : "";
				result += sLevel2Name != string.Empty ? sLevel2Name + "." : "";

				if ( result != "" )
				{
					result = result.Substring ( 0, result.Length - 1 );
				}
				else
				{
					// With no level names set, the parent's name is used. The parent must be
					// non-null at this point.
					result = parent.Name;
				}

				return result;
			}
		}

		#endregion

		#region Public Methods
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override mibeDexScriptChunk ScriptObject ( long scriptType, string batchSeparator, mibeDex.telneLio.SqlServerCompatibility compatibility )
		{
			try
			{
				return mibeDexScriptObject.Script ( this, scriptType, batchSeparator, mibeDexScriptType.NoCreate, compatibility );
			}
			catch ( SchemaDataException ex )
			{
				throw ex;
			}
		}
		
		public override string ScriptObject ( long scriptType )
		{
			mibeDexScriptChunk scriptChunk;
			string batchSeparator = "GO";
			scriptChunk = mibeDexScriptObject.Script ( this, scriptType, batchSeparator, mibeDexScriptType.NoCreate );
			if ( scriptChunk != null ) return scriptChunk.Script; else return "";
		}

		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override void SerializeEntity ( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			SchemaDataException newException;

			try
			{
				if ( oLog != null )
				{
					if ( parent != null )
					{
						oLog.WriteLine ( mibeDexSchemaLogMessages.GetMessage(
							"serialDatabaseProperty", "extended property " + this.name + " of " + this.Parent.FullName ) );
					}
					else
					{
						oLog.WriteLine ( mibeDexSchemaLogMessages.GetMessage(
							"serialDatabaseProperty", "extended property " + this.name ) );
					}
				}

				// The field order here must match the reading constructor exactly: owner, name,
				// version, value, the six level fields, then uddtOwner.
				oWriter.Write ( owner );
				oWriter.Write ( name );
				// Version is always written. The reading constructor only reads it back when the
				// snapshot version string passes ContainsExtendedPropertyVersion.
				oWriter.Write ( version );
				// The value is stored as its ToString text, or as a null string. After a round
				// trip, PropertyValue is always a string or null, whatever type it had before.
				if ( oValue == null )
					oWriter.Write ( ( string )null );
				else
					oWriter.Write ( oValue.ToString () );
				oWriter.Write ( sLevel0Type );
				oWriter.Write ( sLevel0Name );
				oWriter.Write ( sLevel1Type );
				oWriter.Write ( sLevel1Name );
				oWriter.Write ( sLevel2Type );
				oWriter.Write ( sLevel2Name );
				oWriter.Write ( uddtOwner );
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeSaveObject", ex );
				throw newException;
			}
		}
		
		/// <summary>
		/// Rebuilds a property from a snapshot in the order SerializeEntity wrote it. Any read
		/// failure is wrapped as errSerializeLoadObject.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public ExtendedProperty ( mibeDexBinaryReader oReader, byte iOptions, Entity parent, string sVersion )
		{
			SchemaDataException newException;

			try
			{
				comparer			= new ExtendedPropertyComparer ();
				objectType			= ObjectType.ExtendedProperty;
				this.parent			= parent;
				owner				= oReader.ReadString ();
				name				= oReader.ReadString ();
				// When the snapshot has no version field, the version is taken from the parent. In
				// that case the parent must be non-null.
				if ( mibeDexSerializationHelper.ContainsExtendedPropertyVersion ( sVersion ) )
				{
					version = oReader.ReadInt32 ();
				}
				else
				{
					version = parent.SqlServerVersion;
				}
				oValue				= oReader.ReadString ();
				sLevel0Type			= oReader.ReadString ();
				sLevel0Name			= oReader.ReadString ();
				sLevel1Type			= oReader.ReadString ();
				sLevel1Name			= oReader.ReadString ();
				sLevel2Type			= oReader.ReadString ();
				sLevel2Name			= oReader.ReadString ();
				uddtOwner			= oReader.ReadString ();
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeLoadObject", ex );
				throw newException;
			}
		}
		#endregion
	}
}
