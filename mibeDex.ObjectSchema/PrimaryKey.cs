using System;
using System.ComponentModel ;
using mibeDex.telneLio ;

namespace mibeDex.ObjectSchema
{
	/// <summary>A Primary Key object class.</summary>
	public class PrimaryKey : Entity, IExtendedProperty
	{
		#region variable declarations 
		// primary key properties 
		private string fileGroup ;
		private int fillFactor ;
		private bool isClustered ;
		private bool isComputed ;
		private KeyColumnCollection columns ;
		private ExtendedPropertyCollection extendedProperties  ;

		// distributed partition properties 
		private bool isPartitioned ;
		private string partitionScheme ;
		private Column partitionColumn ;

		// physical storage properties 
		private bool allowRowLock ;
		private bool allowPageLock ;
		private bool ignoreDubKeys ;
		private bool padIndex ;
		private bool disabled ;				// state : disabled 

		private DataCompression dataCompression ;

		private bool isFileStreamConstraint ;
		private void Init()
		{	fileGroup			= "" ;
			fillFactor			= 0 ;
			columns				= new KeyColumnCollection() ;
			extendedProperties	= new ExtendedPropertyCollection() ;

			// distributed partition properties 
			isPartitioned =false;
			partitionScheme = string.Empty ;
			partitionColumn = null ;

			// physical storage properties 
			allowPageLock = true ;
			allowRowLock = true ;
			ignoreDubKeys	= false ;
			padIndex		= false ;
			// A new key starts as enabled; the reading constructor overwrites this from the
			// stream.
			disabled		= false ;
			isComputed = false ;

			// Compression defaults to an empty setting so serialization always has an object to
			// write.
			dataCompression = new DataCompression() ;
			this.isFileStreamConstraint = false ;
		}
		#endregion

		/// <summary>Creates a new instance of the PrimaryKey object.</summary>
		public PrimaryKey()
		{	objectType = ObjectType.PrimaryKey ;
			Init() ;
		}
		/// <summary>Creates a new instance of the PrimaryKey object.</summary>
		/// <param name="name">The primary key name.</param>
		public PrimaryKey(string name):base("",name,ObjectType.PrimaryKey  )
		{	Init();
		}

		#region Internal Properties 
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool IsFileStreamConstraint
		{	get
			{	return this.isFileStreamConstraint ;
			}
			set
			{	this.isFileStreamConstraint = value ;
			}
		}
		#endregion 

		#region Public properties 
		/// <summary>Gets or sets the primary key filegroup name.</summary>
		public string FileGroup
		{	get{ return fileGroup ;}
			set{ fileGroup = value ;}
		}
		/// <summary>Gets or sets the primary key fill factor.</summary>
		public int FillFactor
		{	get{ return fillFactor ;}
			set{ fillFactor = value ;}
		}
		/// <summary>Gets or sets a value that indicates if the primary key is clustered.</summary>
		public bool IsClustered
		{	get{ return isClustered ;}
			set{ isClustered = value ;}
		}
		/// <summary>Gets or sets a value that indicates if the primary key is a computed column.</summary>
		public bool IsComputed
		{	get{ return isComputed ;}
			set{ isComputed = value ;}
		}
		/// <summary>Gets the primary key columns in a collection.</summary>
		public KeyColumnCollection KeyColumns
		{	get{ return columns ;}
		}

		/// <summary>Determines if the primary key is partitioned.</summary>
		public bool IsPartitioned
		{	get{ return isPartitioned ;
			}
			set{ isPartitioned = value ;
			}
		}
		/// <summary>A parititon schema name.</summary>
		public string PartitionScheme
		{	get{ return partitionScheme ;
			}
			set{ partitionScheme = value ;
			}
		}
		/// <summary>A partition column.</summary>
		public Column PartitionColumn
		{	get{ return partitionColumn ;
			}
			set{ partitionColumn = value ;
			}
		}
		/// <summary>Determines if row lock is allowed in the primary key.</summary>
		public bool AllowRowLock
		{	get{ return allowRowLock ;
			}
			set{ allowRowLock = value ;
			}
		}
		/// <summary>Determines if page lock is allowed in the primary key.</summary>
		public bool AllowPageLock
		{	get{ return allowPageLock ;
			}
			set{ allowPageLock = value ;
			}
		}
		/// <summary>Determines if the primary key ignores duplicate keys.</summary>
		public bool IgnoreDuplicateKeys
		{	get{ return ignoreDubKeys ;
			}
			set{ ignoreDubKeys = value ;
			}
		}
		/// <summary>Determines if the primary key is padded.</summary>
		public bool PadIndex
		{	get{ return padIndex;
			}
			set{ padIndex = value ;
			}
		}
		/// <summary>Determines if the primary key is disabled.</summary>
		public bool IsDisabled
		{	get{ return disabled ;
			}
			set{ disabled = value ;
			}
		}

		/// <summary>Gets the primary key data compression properties.</summary>
		public DataCompression DataCompression
		{	get{ return dataCompression; } 
		}
		#endregion 
		#region public methods
		/// <summary>Generates the Script for the primary key object</summary>
		/// <param name="scriptType">A ScriptFormat enumeration that represents the script option desired. </param>
		/// <param name="batchSeparator">Batch separator to generate in the script. </param>
		/// <param name="compatibility">A SqlServerCompatibility enumeration that represents the schema object used to compare.</param>
		/// <returns>A mibeDexScriptChunk object that represents the script configuration options related. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk  ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{	return mibeDexScriptObject.Script(this, scriptType,batchSeparator, compatibility, true, "");
		}

		/// <summary>Generates the Script for the primary key object</summary>
		/// <param name="scriptType">
		/// A ScriptFormat enumeration that represents the script option desired. </param>
		///  <returns>A string with the script for the object.</returns>
		public override string  ScriptObject(long scriptType)
		{	string batchDelimiter = "GO" ;
			// The batch delimiter comes from the grandparent, so a key needs both a parent table
			// and that table's database to use a non-default value.
			if( Parent != null && Parent.Parent !=null)
				batchDelimiter = ((Database) Parent.Parent).BatchDelimiter ;

			mibeDexScriptChunk scriptInfo = mibeDexScriptObject.Script(this, scriptType, batchDelimiter, "") ;
			if( scriptInfo != null )
				return scriptInfo.Script ;
			return "" ;

		}
		/// <summary>Gets the extended property collection for the primary key.</summary>
		public ExtendedPropertyCollection ExtendedProperties
		{	get{ return this.extendedProperties ;}
		}
		#endregion 

		#region INTERNAL METHODS 
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{	try
			{	if( log != null ) 
					log.WriteLine( mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty","primary key " + this.FullName ) ) ;

				writer.Write(owner);
				writer.Write(name);
				// The write order must match the PrimaryKey reading constructor field by field.
				writer.Write(version);
				writer.Write(fileGroup);
				writer.Write(fillFactor);
				writer.Write(isClustered);
				writer.Write(isComputed);
				if( columns.Count > 0 )
				{	if( log != null ) 
						log.WriteLine( mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty","primary key columns")) ;
					// An empty string marks that columns follow; a null string marks that there
					// are none, which the reader tests with ReadString != null.
					writer.Write("");
					columns.SerializeEntity(writer, options, log);
				}
				else
					writer.Write((string) null );

				// Extended Properties
				this.extendedProperties.SerializeEntity(writer,options,log);

				// partition scheme 
				writer.Write( this.isPartitioned ) ;
				// The partition scheme is written as it is, so it must not be null here.
				writer.Write( this.partitionScheme ) ;
				// The same empty-or-null marker scheme is used for the partition column, with only
				// its name stored.
				if( this.partitionColumn != null )
				{	writer.Write( "" ) ;
					writer.Write( this.partitionColumn.Name ) ;
				}
				else
					writer.Write( (string) null ) ;
				writer.Write( this.allowPageLock ) ; 
				writer.Write( this.allowRowLock ) ; ;
				writer.Write( this.ignoreDubKeys ) ;
				writer.Write( this.padIndex ) ;
				writer.Write( this.disabled ) ;
				// Data compression is always written, but the reader reads it only when the
				// version has 2008 objects, so older version strings leave these bytes unread.
				this.dataCompression.SerializeEntity( writer, options, log ) ;
			}
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObject",ex);
				throw ex2;
			}
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PrimaryKey(mibeDexBinaryReader reader, byte options, string version)
		{	try
			{	columns						= new KeyColumnCollection();
				// Columns start empty so a key stored with the null marker still has a usable
				// collection.
				owner						= reader.ReadString();
				name						= reader.ReadString();
				this.version				= reader.ReadInt32();
				// The object type is set by hand because this constructor does not call the base
				// constructor that sets it.
				objectType					= ObjectType.PrimaryKey ;
				fileGroup					= reader.ReadString();
				fillFactor					= reader.ReadInt32();
				isClustered					= reader.ReadBoolean();
				isComputed					= reader.ReadBoolean();

				// A non-null marker string means a column collection follows in the stream.
				if( reader.ReadString() != null )
					columns						= new KeyColumnCollection(reader, null, options);

				extendedProperties	= new ExtendedPropertyCollection(reader, null, options, this, version);

				// distributed partition properties 
				this.isPartitioned = reader.ReadBoolean() ;
				this.partitionScheme = reader.ReadString() ;
				// When the marker is not null, the second ReadString takes the column name; the
				// new column holds only that name.
				if( reader.ReadString() == null )
					this.partitionColumn = null ;
				else
					this.partitionColumn = new Column(reader.ReadString()) ;
				this.allowPageLock = reader.ReadBoolean() ;
				this.allowRowLock = reader.ReadBoolean() ;
				this.ignoreDubKeys = reader.ReadBoolean() ;
				this.padIndex = reader.ReadBoolean() ;
				this.disabled = reader.ReadBoolean() ;

				// default value 
				this.dataCompression = new DataCompression();
				// SQL Server 2008 + 
				if( mibeDexSerializationHelper.ContainsSql2008Objects( version ) )
					this.dataCompression = new DataCompression(reader, options, version ) ;
			}
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeLoadObject",ex);
				throw ex2;
			}
		}
		#endregion 
	}
}
