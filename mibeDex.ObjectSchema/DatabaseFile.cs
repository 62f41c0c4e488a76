/*
 * Holds the settings of one database data file (ID, growth amount and type, size, maximum size,
 * physical path, primary and sparse flags) as a schema entity. Both public constructors start from
 * the defaults in InitMembers. SerializeEntity writes the fields to a binary snapshot, and the
 * reading constructor reads them back in the same order. The sparse flag is read only for snapshot
 * versions that hold SQL Server 2008 objects. Any failure while saving or loading is rethrown as a
 * SchemaDataException that wraps the original error.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for DatabaseFile.
	/// </summary>
	public class DatabaseFile : Entity
	{
		/// <summary>
		/// The file ID can only be set from outside, but it is still saved and loaded with the
		/// snapshot.
		/// </summary>
		private int fileID;
		private int fileGrowth;
		private DatabaseFileGrowthType fileGrowthType;
		private int size;
		private int maxSize;
		private string physicalName;
		private bool isPrimary;
        private bool isSparse;

		private void InitMembers()
		{
			this.fileID = 0;
			this.fileGrowth = 0;
			// A new file starts as percent growth with a growth of 0.
			this.fileGrowthType = DatabaseFileGrowthType.FileGrowthPercent;
			this.size = 0;
			this.maxSize = 0;
			this.physicalName = "";
			this.isPrimary = false;
            this.isSparse = false;
		}

		/// <summary>
		/// The parameterless base call does not receive the object type, so the type is set here.
		/// </summary>
		public DatabaseFile():base()
		{
			objectType=ObjectType.DatabaseFile;
			InitMembers();
		}

		/// <summary>
		/// The owner is passed as an empty string.
		/// </summary>
		public DatabaseFile(string name) : base("", name, ObjectType.DatabaseFile)
		{
			InitMembers();
		}
		#region Public properties

        [EditorBrowsable(EditorBrowsableState.Never)]
		public int FileID
		{
			set{this.fileID = value;}
		}		

		public int FileGrowth
		{
			get{return this.fileGrowth;}
			set{this.fileGrowth = value;}
		}

		public DatabaseFileGrowthType FileGrowthType
		{
			get{return this.fileGrowthType;}
			set{this.fileGrowthType = value;}
		}

		public int Size
		{
			get{return this.size;}
			set{this.size = value;}
		}

		public int MaxSize
		{
			get{return this.maxSize;}
			set{this.maxSize = value;}
		}

		public string PhysicalName
		{
			get{return this.physicalName;}
			set{this.physicalName = value;}
		}

		public bool IsPrimaryFile
		{
			get{return this.isPrimary;}
			set{this.isPrimary = value;}
		}

        public bool IsSparse
        {
            get { return this.isSparse; }
            set { this.isSparse = value; }
        }

		#endregion

		#region Serialization methods
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, 
			byte options, mibeDexLogUtil log) 
		{
			try 
			{
				if(log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
						"filegroup data file " + this.name));

				// The owner is not written, since a data file is identified by its name alone;
				// this order must match the reading constructor.
				writer.Write(this.name);
				writer.Write(this.fileID);
				writer.Write(this.fileGrowth);
				// The enum is stored as its int value and cast back when read, so its numeric
				// values must stay the same for saved snapshots to load.
				writer.Write((int)this.fileGrowthType);
				writer.Write(this.size);
				writer.Write(this.maxSize);
				writer.Write(this.physicalName);
                writer.Write(this.isPrimary);
                // This flag is always written, but the reader reads it only when
                // ContainsSql2008Objects(version) is true, so saved data must carry such a
                // version.
                writer.Write(this.isSparse); 
			}
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeSaveDatabase", oEx);
				throw oDataEx;
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		public DatabaseFile(mibeDexBinaryReader reader, byte options,
			String version) 
		{
			try 
			{
				// InitMembers is not called here, because every field is set from the stream or
				// just below.
				this.objectType = ObjectType.DatabaseFile;
				this.name = reader.ReadString();
				this.fileID = reader.ReadInt32();
				this.fileGrowth = reader.ReadInt32();
				// The cast does no range check, so an unknown stored number loads as that raw
				// value.
				this.fileGrowthType = (DatabaseFileGrowthType)reader.ReadInt32();
				this.size = reader.ReadInt32();
				this.maxSize = reader.ReadInt32();
				this.physicalName = reader.ReadString();
				this.isPrimary = reader.ReadBoolean();
                // Snapshots without SQL Server 2008 objects have no sparse flag, so files from
                // them load as not sparse.
                this.isSparse = false;
                if (mibeDexSerializationHelper.ContainsSql2008Objects(version))
                    this.isSparse = reader.ReadBoolean();
            }
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeLoadDatabase", oEx);
				throw oDataEx;
			}
		}
		#endregion
	}
}
