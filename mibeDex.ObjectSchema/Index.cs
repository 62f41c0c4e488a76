using System;
using mibeDex.telneLio;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a single index on a table or on a indexed view.
	/// </summary>
	public class Index : IndexBase
	{
		private bool				isClustered;
		private string				fileGroup;
		private bool				isComputed;
		private bool				isUnique;
		private bool				ignoreDubKeys;
		private bool				isPartitioned;
		private string				partitionScheme;
		private Column				partitionColumn;
		private bool				hasIncludedColumns;
		private IndexFileStream		fileStream;
		private string				filterDefinition;
		private DataCompression		dataCompression;
		private bool				isXmlIndex = false;
		private SecondaryXmlIndexType	secXmlIndexType =SecondaryXmlIndexType.None;

		/// <summary>
		/// Initializez member fields to their default values.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			isClustered = false;
			fileGroup = String.Empty;
			isComputed = false;
			isUnique = false;
			// Duplicate keys are not ignored by default. DataCompression is never null after Init.
			ignoreDubKeys = false;
			isPartitioned = false;
			partitionScheme = String.Empty;
			partitionColumn = null;
			hasIncludedColumns = false;
			fileStream = null;
			filterDefinition = String.Empty;
			dataCompression = new DataCompression();

			this.isXmlIndex = false;
			this.secXmlIndexType =SecondaryXmlIndexType.None;
		}

		/// <summary>
		/// Default, basic constructor of Index
		/// </summary>
		public Index() 
		{
		}
		/// <summary>
		/// Creates new instance of Index with a given name.
		/// </summary>
		/// <param name="name">The name of Index.</param>
		public Index(string name) : base(name) {}

		/// <summary>
		/// Xml Index flag
		/// </summary>
		internal bool IsXmlIndex
		{
			get
			{
				return this.isXmlIndex;
			}
		}

		/// <summary>
		/// Secondary Xml Index Type
		/// </summary>
		internal SecondaryXmlIndexType SecondaryXmlIndexType
		{
			get
			{
				return this.secXmlIndexType;
			}
		}

		/// <summary>
		/// Wheter the index is clustered or nonclustered.
		/// </summary>
		public bool IsClustered
		{
			get {return isClustered;}
			set {isClustered = value;}
		}
		/// <summary>
		/// Gets the name of the filegroup where the index is located.
		/// </summary>
		public string FileGroup
		{
			get {return fileGroup;}
			set {fileGroup = value;}
		}
		/// <summary>
		/// Wheter the index is computed or not.
		/// </summary>
		public bool IsComputed
		{
			get {return isComputed;}
			set {isComputed = value;}
		}
		/// <summary>
		/// Wheter the index is unique or not.
		/// </summary>
		public bool IsUnique
		{
			get {return isUnique;}
			set {isUnique = value;}
		}
		/// <summary>
		/// Wheter the indes ignores duplicated keys or not.
		/// </summary>
		public bool IgnoreDuplicateKeys
		{
			get {return ignoreDubKeys;}
			set {ignoreDubKeys = value;}
		}
		/// <summary>
		/// Wheter the index is partitioned or not.
		/// </summary>
		public bool IsPartitioned
		{
			get {return isPartitioned;}
			set {isPartitioned = value;}
		}
		/// <summary>
		/// Gets or sets the partition scheme of the index.
		/// </summary>
		public string PartitionScheme
		{
			get {return partitionScheme;}
			set {partitionScheme = value;}
		}
		/// <summary>
		/// Gets or sets the column the index is partitioned on.
		/// </summary>
		public Column PartitionColumn
		{
			get {return partitionColumn;}
			set {partitionColumn = value;}
		}
		/// <summary>
		/// Wheter the optional keyword INCLUDE with the included column list is
		/// specified or not.
		/// </summary>
		public bool HasIncludedColumns
		{
			get {return hasIncludedColumns;}
			set {hasIncludedColumns = value;}
		}
		/// <summary>
		/// Gets the file group where FILESTREAM data for the index is stored
		/// </summary>
		public string FileStreamFileGroup
		{
			get 
			{
				if (fileStream == null)
					return String.Empty;
				else
					return fileStream.FileGroup;
			}
		}
		/// <summary>
		/// Gets partition schema for the index
		/// </summary>
		public string FileStreamPartitionScheme
		{
			get 
			{
				if (fileStream == null)
					return String.Empty;
				else
					return fileStream.PartitionSchema;
			}
		}
		/// <summary>
		/// Gets information about FILESTREAM data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IndexFileStream FileStream
		{
			get { return fileStream; }
			set { fileStream = value; }
		}
		/// <summary>
		/// Gets a definition of filter for filtered index.
		/// </summary>
		public string FilterDefinition
		{
			get {return filterDefinition;}
			set {filterDefinition = value;}
		}
		/// <summary>
		/// DATA_COMPRESSION option - SQL Server 2008 feature!
		/// </summary>
		public DataCompression DataCompression
		{
			get { return dataCompression; }
		}
		/// <summary>
		/// Scripts the index.
		/// </summary>
		/// <param name="scriptType">Script options to use for scripting the Index</param>
		/// <returns>Scripted string.</returns>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oChunk;

			string sSeparator = "GO";
			// Takes the batch delimiter from the Database two levels up; without both parents the
			// separator is GO. The grandparent must be a Database or the cast throws.
			if (Parent != null && Parent.Parent != null)
				sSeparator = ((Database)Parent.Parent).BatchDelimiter;

			oChunk = mibeDexScriptObject.Script(this, scriptType, sSeparator, "", "");
			// A null chunk scripts as an empty string.
			if (oChunk != null)
				return oChunk.Script;
			else
				return "";
		}
		/// <summary>
		/// Generates SQL code for creating the index.
		/// </summary>
		/// <param name="scriptType">What attributes to script for this Index</param>
		/// <param name="batchSeparator">A string to use as a batch separator</param>
		/// <param name="compatibility">Microsoft SQL Server compatibility to adjust script to</param>
		/// <returns>The scripting chunk of the index</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, telneLio.SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType,
				batchSeparator, String.Empty, compatibility, String.Empty);
		}
		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="writer"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="options"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="log"><see cref="mibeDexLogUtil"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{
				if (log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
						"index " + FullName));

				// Field order here must match the reading constructor exactly. Any change needs
				// the same change there, plus a version check for older snapshots.
				writer.Write(owner);
				writer.Write(name);
                // This is the index's own Int32 version, distinct from the snapshot format version
                // string the reader receives.
                writer.Write(version);
                writer.Write(fileGroup);
                writer.Write(fillFactor);

				// Optional parts are prefixed by a marker string: null means absent, and an empty
				// string means the data follows.
				if (indexColumns.Count == 0)
					writer.Write((string)null);
				else
				{
					if (log != null)
						log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
							"index columns"));
					writer.Write("");
					indexColumns.SerializeEntity(writer, options, log);
				}

				// Extended properties are written unconditionally, with no marker.
				extendedProperties.SerializeEntity(writer, options, log);

				writer.Write(isComputed);
				writer.Write(isClustered);
				writer.Write(isUnique);
                writer.Write(ignoreDubKeys);
                writer.Write(noStatsRecompute);
				writer.Write(padded);
                writer.Write(isPartitioned);
				writer.Write(partitionScheme);

				// Only the column's name is kept; on load a new Column is built from it.
				if (partitionColumn == null)
					writer.Write((string)null);
				else
				{
					writer.Write("");
					writer.Write(partitionColumn.Name);
				}

                writer.Write(allowPageLock);
                writer.Write(allowRowLock);
                writer.Write(disabled);
                writer.Write(hasIncludedColumns);

				if (fileStream == null)
					writer.Write((string)null);
				else
				{
					writer.Write("");
					fileStream.SerializeEntity(writer, options, log);
				}

				writer.Write(filterDefinition);

				dataCompression.SerializeEntity(writer, options, log);
			}
			catch (Exception e)
			{
				throw new SchemaDataException("errSerializeSaveObject", e);
			}
		}

		/// <summary>
		/// Initializes instance of base entity from the information stored in a BinaryReader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="options"></param>
		/// <param name="version"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Index(mibeDexBinaryReader reader, byte options, string version)
		{
			try
			{
				objectType = telneLio.ObjectType.Index;

				owner = reader.ReadString();
				name = reader.ReadString();
				// The Int32 here is the index's own version. The version parameter is the snapshot
				// format and only selects the layout.
				this.version = reader.ReadInt32();
                fileGroup = reader.ReadString();
                fillFactor = reader.ReadInt32();
                // Stays an empty collection when the marker is null.
                indexColumns = new KeyColumnCollection();

                if (reader.ReadString() != null)
					indexColumns = new KeyColumnCollection(reader, null, options);

				extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, version);

				isComputed = reader.ReadBoolean();
				isClustered = reader.ReadBoolean();
				isUnique = reader.ReadBoolean();
                ignoreDubKeys = reader.ReadBoolean();
                noStatsRecompute = reader.ReadBoolean();
                padded = reader.ReadBoolean();
                isPartitioned = reader.ReadBoolean();
                partitionScheme = reader.ReadString();

				// A null marker means no partition column; otherwise the name follows as a second
				// string.
				if (reader.ReadString() == null)
					partitionColumn = null;
				else
					partitionColumn = new Column(reader.ReadString());

				allowPageLock = reader.ReadBoolean();
				allowRowLock = reader.ReadBoolean();
				disabled = reader.ReadBoolean();

				// Snapshots without SQL 2008 objects hold the XML index flag and secondary XML
				// type at this point. The writer above never emits them, so it produces only the
				// newer layout.
				if ( !mibeDexSerializationHelper.ContainsSql2008Objects(version) )
				{
					this.isXmlIndex = reader.ReadBoolean();
					this.secXmlIndexType = (SecondaryXmlIndexType)reader.ReadByte();
				}

				hasIncludedColumns = reader.ReadBoolean();

				// Defaults for snapshots that lack the SQL 2008 fields.
				fileStream = null;
				filterDefinition = string.Empty;
				dataCompression = new DataCompression();

				if ( mibeDexSerializationHelper.ContainsSql2008Objects(version) )
				{
					// The file-stream marker, filter and compression follow in this order only for
					// snapshots with SQL 2008 objects.
					if (reader.ReadString() != null)
						fileStream = new IndexFileStream(this, reader, options, version);

                    filterDefinition = reader.ReadString();

                    dataCompression = new DataCompression(reader, options, version);
				}
			}
			catch (SchemaDataException e)
			{
				// Already-wrapped errors pass through; any other failure becomes
				// errSerializeLoadObject.
				throw e;
			}
			catch (Exception e)
			{
				throw new SchemaDataException("errSerializeLoadObject", e);
			}
		}
	}
}
