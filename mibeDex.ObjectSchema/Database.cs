using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using mibeDex.telneLio;
using mibeDex.Licensing;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and obejects.
/// </summary>
namespace mibeDex.ObjectSchema
{
	#region FileGroup class
	/// <summary>
	/// Represents group of database file.
	/// </summary>
	public class FileGroup : Entity, IExtendedProperty
	{
		#region Members
		/// <summary>
		/// Is primary file group.
		/// </summary>
		private bool isPrimary;
		
		/// <summary>
		/// Is default file group.
		/// </summary>
		private bool isDefault;
		
		/// <summary>
		/// Is read only file group.
		/// </summary>
		private bool isReadOnly;
		
		/// <summary>
		/// Determine whether is file group contains FileStream elements.
		/// </summary>
		private bool isFileStream;

		/// <summary>
		/// Contains all database files belong to file group object.
		/// </summary>
		private DatabaseFileCollection files;
		
		/// <summary>
		/// Contains all extended properties of file group.
		/// </summary>
		private ExtendedPropertyCollection extendedProperties;
		
		/// <summary>
		/// isPrimary is not reset here, so it keeps its default of false.
		/// </summary>
		private void InitMembers()
		{
			this.isDefault=false;
			this.isReadOnly=false;
			this.isFileStream = false;
			this.files = new DatabaseFileCollection();
			this.extendedProperties = new ExtendedPropertyCollection();
		}
		#endregion Members
		
		#region Constructor

		/// <summary>
		/// Creates new instance.
		/// </summary>
		public FileGroup() : base()
		{
			this.objectType = ObjectType.FileGroup;
			this.InitMembers();
		}


		/// <summary>
		/// Creates new instance with specified data.
		/// </summary>
		/// <param name="name">
		///     <para>
		///         File group name.
		///     </para>
		/// </param>
		public FileGroup(string name) : base("", name, ObjectType.FileGroup)
		{
			this.InitMembers();
		}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Gets or sets wheter file group is primary.
		/// </summary>
		/// <value>
		///     <para>
		///         True if file group is primary else false.
		///     </para>
		/// </value>
		public bool Primary
		{
			get
			{
				return this.isPrimary;
			}
			set
			{
				this.isPrimary =  value;
			}
		}

		/// <summary>
		/// Gets or sets wheter file group is default.
		/// </summary>
		/// <value>
		///     <para>
		///         True if file group is default else false.
		///     </para>
		/// </value>
		public bool Default
		{
			get
			{
				return this.isDefault;
			}
			set
			{
				this.isDefault = value;
			}
		}

		/// <summary>
		/// Gets or sets wheter file group is read only.
		/// </summary>
		/// <value>
		///     <para>
		///         True if file group is read only else false.
		///     </para>
		/// </value>
		public bool ReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			set
			{
				this.isReadOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets whether file group contains FileStream elements.
		/// </summary>
		/// <value>True if file group contains FileStream elements else false.</value>
		public bool IsFileStream 
		{ 
			get 
			{ 
				return this.isFileStream; 
			} 
			set 
			{ 
				this.isFileStream = value; 
			} 
		}

		/// <summary>
		/// Gets database file itens belong to file group.
		/// </summary>
		public DatabaseFileCollection DBFiles
		{ 
			get
			{
				return this.files;
			}
		}
		#endregion Properties
		
		/// <summary>
		/// Adds database file to collection.
		/// </summary>
		/// <param name="File">
		///     <para>
		///         Object to be added to collection.
		///     </para>
		/// </param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void AddFiles(DatabaseFile File)
		{
			if(this.files==null)
				this.files = new DatabaseFileCollection(true);
			// Each added file is given this group as its parent before it joins the collection.
			File.Parent=this;
			this.files.Add(File);
		}
		
		#region ISerializable implementation

		/// <summary>
		/// Serialize database object.
		/// </summary>
		/// <param name="writer">Writer instance.</param>
		/// <param name="options">Serialization options.</param>
		/// <param name="log">Log instance.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SerializeEntity( mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log )
		{
			try
			{
				if(log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject","database filegroup "+this.name));
				writer.Write( this.name );
				writer.Write( this.isPrimary );
				writer.Write( this.isDefault );
				writer.Write( this.isReadOnly );
				writer.Write( this.isFileStream);
				// A null string marks missing files and an empty string marks present ones; the
				// reader tests this marker first.
				if(this.files==null)
				{
					writer.Write((string)null);
				}
				else
				{
					writer.Write("");
					this.files.SerializeEntity(writer,options, log);
				}
				// Extended properties are written with no marker, so the collection must never be
				// null here.
				this.extendedProperties.SerializeEntity( writer, options, log );
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException ("errSerializeSaveDatabase", ex);
				throw _ex;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileGroup/> class.
		/// </summary>
		/// <param name="reader">Reader instance.</param>
		/// <param name="options">Serialization options.</param>
		/// <param name="parent">Parent object.</param>
		/// <param name="version">Serialization file version.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public FileGroup(mibeDexBinaryReader reader, byte options, Database parent, string version) : base ()
		{
			try
			{
				
				this.objectType=ObjectType.FileGroup;
				
				this.Parent = parent;
				// parent must not be null, or the load fails as errSerializeLoadDatabase.
				this.version = parent.SqlServerVersion;
				this.name = reader.ReadString();
				this.isPrimary = reader.ReadBoolean();
				this.isDefault = reader.ReadBoolean();
				this.isReadOnly = reader.ReadBoolean();
				// Snapshots older than the 2008 object format hold no FileStream flag, so it is
				// set to false.
				this.isFileStream = false;
				if(mibeDexSerializationHelper.ContainsSql2008Objects( version))
				{
					this.isFileStream = reader.ReadBoolean();
				}
			
				
				if(reader.ReadString()==null)
					this.files = null;
				else
				{
					this.files = new DatabaseFileCollection(reader, null, options, version);
					foreach(DatabaseFile _file in files)
					{
						// Loaded files get their parent link back, because it is not stored in the
						// snapshot.
						_file.Parent=this;
					}
				}
				this.extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, version);
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadDatabase", ex);
			}
		}

		#endregion ISerializable implementation

		#region IExtendedProperty Members

		/// <summary>
		/// Properties of the specified extended property object are available by an 
		/// ExtendedProperty instance.
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
		}

		#endregion IExtendedProperty Members
	}
	#endregion

	#region DBFileEnumerator class
	/// <summary>
	/// DatabaseFile enumerator
	/// </summary>
	public class DBFileEnumerator : IEnumerator
	{
		private int _position;
		private DatabaseFileCollection _dbFiles;

		/// <summary>
		/// Initializes a new instance of the <see cref="DBFileEnumerator/> class.
		/// </summary>
		/// <param name="dbFiles">Collection of DatabaseFile objects.</param>
		public DBFileEnumerator(DatabaseFileCollection dbFiles)
		{
			_dbFiles = dbFiles;
			// The enumerator starts before the first file, so Current is not valid until MoveNext
			// has been called.
			_position = -1;
		}
        
		/// <summary>
		/// Reset enumerator.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}
        
		#region IEnumerator Members

		object IEnumerator.Current
		{
			get
			{
				return _dbFiles[_position];
			}
		}
        
		/// <summary>
		/// Gets the current DatabaseFile.
		/// </summary>
		public DatabaseFile Current
		{
			get
			{
				return _dbFiles[_position];
			}
		}

		/// <summary>
		/// Moves to next DatabaseFile.
		/// </summary>
		/// <returns>Returns false if no mor entries in collection.</returns>
		public bool MoveNext()
		{
			// The count is read again on each call, so the enumeration follows the collection as
			// it is now.
			if(_position < _dbFiles.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
		#endregion EndIEnumerator Members
	}
	#endregion	DBFileEnumerator
}
