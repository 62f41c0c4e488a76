/*
 * Models a unique constraint on a table. It holds the key columns, storage placement (file group,
 * fill factor, partition scheme and column), index options, compression settings and extended
 * properties. Scripting is delegated to mibeDexScriptObject, and the string overload takes its
 * batch separator from the grandparent database. SerializeEntity and the reader constructor share
 * one long field order in which each optional part is preceded by a marker string, null for absent
 * and empty for present. The compression block is only read back when the version string says the
 * stream contains SQL Server 2008 objects.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.ComponentModel;
	using mibeDex.telneLio;

	public class UniqueConstraint:Entity, IExtendedProperty
	{
		private string fileGroup;
		private int fillFactor;
		private KeyColumnCollection columns;
        private ExtendedPropertyCollection extendedProperties;
		private bool isPartitioned;
		private string partitionScheme;
		private Column partitionColumn;

		private bool isClustered;
		private bool allowRowLock;
		private bool allowPageLock;
		private bool ignoreDubKeys;
		private bool padIndex;
		private bool disabled;
		private bool isComputed;
		private DataCompression dataCompression;
		private bool isFileStreamConstraint;
		
		//
		// Constructors
		//
		
		private void Init()
		{
			fileGroup               = "";
			fillFactor              = 0;
            columns                 = new KeyColumnCollection();
            extendedProperties      = new ExtendedPropertyCollection();
			isPartitioned           = false;
			partitionScheme         = string.Empty;
			partitionColumn         = null;
			// Row and page locking default to allowed and the other flags to false; isClustered is
			// not set here and keeps its default of false.
			allowPageLock           = true;
			allowRowLock		    = true;
			ignoreDubKeys           = false;
			padIndex                = false;
			disabled                = false;
			isComputed              = false;
			
			//dummy sq2008 object to output compress as default
			dataCompression         = new DataCompression();
			isFileStreamConstraint  = false;
		}

		public UniqueConstraint():base()
		{ 
			objectType = ObjectType.UniqueConstraint;
			Init();
		}

		public UniqueConstraint(string name):base("", name, ObjectType.UniqueConstraint)
		{ 
			Init();
		}

		//
		// Class Properties
		//
		internal bool IsFileStreamConstraint
		{
			get
			{
				return isFileStreamConstraint;
			}

			set
			{
				isFileStreamConstraint = value;
			}
		}

		public string FileGroup
		{
			get
			{
				return fileGroup;
			}
			set
			{
				fileGroup = value;
			}
		}

		public int FillFactor
		{
			get
			{
				return fillFactor;
			}
			set
			{
				fillFactor = value;
			}
		}

		public bool IsClustered
		{
			get
			{
				return isClustered;
			}
			set
			{
				isClustered = value;
			}
		}

		public bool IsComputed
		{
			get
			{
				return isComputed;
			}
			set
			{
				isComputed = value;
			}
		}

		public KeyColumnCollection KeyColumns
		{
			get
			{
				return columns;
			}
		}

		public bool IsPartitioned
		{
			get
			{
				return isPartitioned;
			}

			set
			{
				isPartitioned = value;
			}
		}

		public string PartitionScheme
		{
			get
			{
				return partitionScheme;
			}

			set
			{
				partitionScheme = value;
			}
		}

		public Column PartitionColumn
		{
			get
			{
				return partitionColumn;
			}
			
			set
			{
				partitionColumn = value;
			}
		}

		public bool AllowRowLock
		{
			get
			{
				return allowRowLock;
			}
			
			set
			{
				allowRowLock = value;
			}
		}

		public bool AllowPageLock
		{
			get
			{
				return allowPageLock;
			}
			
			set
			{
				allowPageLock = value;
			}
		}

		public bool IgnoreDuplicateKeys
		{
			get
			{
				return ignoreDubKeys;
			}
			
			set
			{
				ignoreDubKeys = value;
			}
		}

		public bool PadIndex
		{
			get
			{
				return padIndex;
			}
			
			set
			{
				padIndex = value;
			}
		}

		public bool IsDisabled
		{
			get
			{
				return disabled;
			}
			
			set
			{
				disabled = value;
			}
		}

		public DataCompression DataCompression
		{
			get
			{
				return dataCompression;
			}
		}
		//
		// Script Generation
		//
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, compatibility, string.Empty);
		}

		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oResult;
			string batchSep = "GO";

			// Falls back to GO unless the constraint sits on a table inside a database, in which
			// case the grandparent is cast to Database.
			if (Parent != null && Parent.Parent != null)
				batchSep = ((Database)Parent.Parent).BatchDelimiter;

			oResult = mibeDexScriptObject.Script(this, scriptType, batchSep, "");
			if (oResult != null)
				return oResult.Script;
			else
				return "";
		}

		//
		// mibeDexSchemaPersistEntity overrides
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{
				if (log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "unique constraint " +FullName));
	
				writer.Write(owner);
				writer.Write(name);
				writer.Write(version);
				writer.Write(fileGroup);
				writer.Write(fillFactor);
				writer.Write(isClustered);

				// An empty key column list is written as the null marker, so on load it comes back
				// as a new empty collection rather than a serialized one.
				if ((columns != null) && (columns.Count >0))
				{
					if(log != null)
						log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "unique constraint columns"));
					writer.Write("");
					columns.SerializeEntity(writer, options, log);
				}
				else
					writer.Write((string) null);
                
            // Extended properties sit between the key columns and the partition data in both the
            // write and the read order.
            extendedProperties.SerializeEntity(writer, options, log);
		
				writer.Write(isPartitioned);
				writer.Write(partitionScheme);

				// Only the partition column's name is stored; on load a new Column is created from
				// that name alone, not taken from the table.
				if (partitionColumn == null)
					writer.Write((string)null);
				else
				{
					writer.Write("");
					writer.Write(partitionColumn.Name);
				}
				// The locking and option flags are written in this exact order, page lock before
				// row lock, and the reader must read them the same way.
				writer.Write(allowPageLock);
				writer.Write(allowRowLock);
				writer.Write(ignoreDubKeys);
				writer.Write(padIndex);
				writer.Write(disabled);
				writer.Write(isComputed);
				dataCompression.SerializeEntity(writer, options, log);
			}
			catch (Exception oEx)
			{
				// Any failure while writing, including one from the nested collections, is wrapped
				// in a SchemaDataException.
				SchemaDataException oSaveEx = new SchemaDataException("errSerializeSaveObject", oEx);
				throw oSaveEx;
			}

		} //SerializeEntity


		[EditorBrowsable(EditorBrowsableState.Never)]
		public UniqueConstraint(mibeDexBinaryReader reader, byte options, string version)
		{
			try
			{
				// Starts with an empty collection so KeyColumns is not null when the stream has no
				// columns.
				columns = new KeyColumnCollection();

				owner              = reader.ReadString();
				name               = reader.ReadString();
				// The entity's numeric version comes from the stream, while the version string
				// parameter decides which optional blocks follow.
				this.version       = reader.ReadInt32();
				objectType         = ObjectType.UniqueConstraint;
				fileGroup          = reader.ReadString();
				fillFactor         = reader.ReadInt32();
				isClustered        = reader.ReadBoolean();

				if (reader.ReadString() != null)
					columns = new KeyColumnCollection(reader, null, options);

				extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, version);

				isPartitioned      = reader.ReadBoolean();
				partitionScheme    = reader.ReadString();

				if(reader.ReadString() == null)
					partitionColumn = null;
				else 
					partitionColumn = new Column(reader.ReadString());

				allowPageLock      = reader.ReadBoolean();
				allowRowLock       = reader.ReadBoolean();
				ignoreDubKeys      = reader.ReadBoolean();
				padIndex           = reader.ReadBoolean();
				disabled           = reader.ReadBoolean();
				isComputed         = reader.ReadBoolean();
				// Streams without SQL Server 2008 objects carry no compression block, so this
				// default instance stays in place.
				dataCompression    = new DataCompression();

				if(mibeDexSerializationHelper.ContainsSql2008Objects(version))
					dataCompression = new DataCompression(reader, options, version);

			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeLoadObject", oEx);
				throw oLoadEx;
			}
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
		}
	}
}
