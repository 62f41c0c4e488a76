using System;
using mibeDex.telneLio;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Repesents a log file of a database.
	/// </summary>
	public class DatabaseLogFile : Entity
	{
		private int						iFileID;
		private int						iFileGrowth;
		private DatabaseFileGrowthType	iFileGrowthType;
		private int						iSize;
		private int						iMaxSize;
		private string					sPhysicalName;

		/// <summary>
		/// Creates a new instance of a DatabaseLogFile.
		/// </summary>
		public DatabaseLogFile()
		{
			// Log files created here carry the Db_FileGroup type; the reading constructor sets
			// Db_LogFile instead.
			this.objectType = ObjectType.Db_FileGroup;

			this.iFileID = 0;
			this.iFileGrowth = 0;
			// Growth defaults to percent. Every size and the ID start at zero and the physical
			// name is empty.
			this.iFileGrowthType = DatabaseFileGrowthType.FileGrowthPercent;
			this.iSize = 0;
			this.iMaxSize = 0;
			this.sPhysicalName = "";
		}
		/// <summary>
		/// Creates a new instance of a DatabaseLogFile with a given name.
		/// </summary>
		/// <param name="name">Name of the log file.</param>
		public DatabaseLogFile(string name) : base("", name, ObjectType.Db_FileGroup)
		{
			this.iFileID = 0;
			this.iFileGrowth = 0;
			this.iFileGrowthType = DatabaseFileGrowthType.FileGrowthPercent;
			this.iSize = 0;
			this.iMaxSize = 0;
			this.sPhysicalName = "";
		}
		/// <summary>
		/// Provides write access to the identifier of the file.
		/// IMPORTANT: This property was used in version 1.0 of the library, but has no
		/// meaning with an object model design of version 1.1 or more.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int FileID
		{
			// Write-only: FileID is still written to snapshots and read back, but it cannot be
			// read through this property.
			set { this.iFileID = value; }
		}
		/// <summary>
		/// Provides read-write access to the amount of space, in megabytes,by which
		/// the log file grows every time that it becomes full.
		/// </summary>
		public int FileGrowth
		{
			get { return this.iFileGrowth; }
			set { this.iFileGrowth = value; }
		}
		/// <summary>
		/// Provides read-write access to the type of file growth.
		/// </summary>
		public DatabaseFileGrowthType FileGrowthType
		{
			get { return this.iFileGrowthType; }
			set { this.iFileGrowthType = value; }
		}
		/// <summary>
		/// Provides read-write access to the size, in megabytes, of the file.
		/// </summary>
		public int Size
		{
			get { return this.iSize; }
			set { this.iSize = value; }
		}
		/// <summary>
		/// Provides read-write access to the maximum size, in megabytes, to which the file can grow.
		/// </summary>
		public int MaxSize
		{
			get	{ return this.iMaxSize; }
			set	{ this.iMaxSize = value; }
		}
		/// <summary>
		/// Provides read-write access to the (OS) name of the database file.
		/// </summary>
		public string PhysicalName
		{
			get	{ return this.sPhysicalName; }
			set	{ this.sPhysicalName = value; }
		}

		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="oWriter"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="iOptions"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="oLog"><see cref="mibeDexLogUtil"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The write order must match the reading constructor: name, file ID, growth,
				// growth type as Int32, size, max size, physical name.
				if (oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
						"database log file " + this.name));
				// Name
				oWriter.Write(this.name);
				// FileID
				oWriter.Write(this.iFileID);
				// FileGrowth
				oWriter.Write(this.iFileGrowth);
				// FileGrowthType
				oWriter.Write((int)this.iFileGrowthType);
				// Size
				oWriter.Write(this.iSize);
				// MaxSize
				oWriter.Write(this.iMaxSize);
				// PhysicalName
				oWriter.Write(this.sPhysicalName);
			}
			catch (Exception e)
			{
				// Every failure, including a logging error, is wrapped as
				// errSerializeSaveDatabase.
				SchemaDataException oSchemaException;
				oSchemaException = new SchemaDataException("errSerializeSaveDatabase", e);
				throw oSchemaException;
			}
		}

		/// <summary>
		/// Initializes instance of object from the information stored in a BinaryReader.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DatabaseLogFile(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				objectType = ObjectType.Db_LogFile;
				// oParent must not be null. Its SqlServerVersion supplies the version, since none
				// is stored in the stream, and a null parent surfaces as errSerializeLoadDatabase.
				// The growth type is cast without a range check.
				this.Parent = oParent;
				this.version = oParent.SqlServerVersion;
				// Name
				this.name = oReader.ReadString();
				// FileID
				this.iFileID = oReader.ReadInt32();
				// FileGrowth
				this.iFileGrowth = oReader.ReadInt32();
				// FileGrowthType
				this.iFileGrowthType = (DatabaseFileGrowthType) oReader.ReadInt32();
				// Size
				this.iSize = oReader.ReadInt32();
				// MaxSize
				this.iMaxSize = oReader.ReadInt32();
				// PhysicalName
				this.sPhysicalName = oReader.ReadString();
				}
			catch (Exception e)
			{
				SchemaDataException oSchemaException;
				oSchemaException = new SchemaDataException("errSerializeLoadDatabase", e);
				throw oSchemaException;
			}
		}
	}
}
