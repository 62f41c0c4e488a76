using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents an SQL Server xml index.
	/// </summary>
	public class XmlIndex : IndexBase
	{
		#region Data members
		private SecondaryXmlIndexType secXmlIndexType;
		#endregion

		#region Overriden methods
		/// <summary>
		/// Called by the constructor
		/// </summary>
		protected override void Init()
		{
			// Base initialization runs first, and only then is the secondary type reset to None.
			base.Init();
			secXmlIndexType = SecondaryXmlIndexType.None;
		}
		
		/// <summary>
		/// Common constructor
		/// </summary>
		public XmlIndex() : base()
		{
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">The name of this xml index</param>
		public XmlIndex(string name) : base(name)
		{
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
        /// <param name="reader">The snapshot reader instance</param>
        /// <param name="options">The snapshot reader options</param>
        /// <param name="version">The snapshot format version</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XmlIndex(mibeDexBinaryReader reader, byte options, string version)
		{
			
			try
			{
				objectType = mibeDex.telneLio.ObjectType.XmlIndex;
				
				// Reading the owner and name are the only mandatory things
				owner = reader.ReadString();
				name = reader.ReadString();

                // Unlike most other entities loaded from a stream, this one takes no parent and
                // reads its version as Int32 from the stream.
                this.version = reader.ReadInt32();
				
				padded = reader.ReadBoolean();
				fillFactor = reader.ReadInt32();
				noStatsRecompute = reader.ReadBoolean();
				allowRowLock = reader.ReadBoolean();
				allowPageLock = reader.ReadBoolean();
                disabled = reader.ReadBoolean();

                // Stored as a single byte, so SecondaryXmlIndexType values must fit in 0 to 255.
                secXmlIndexType = (SecondaryXmlIndexType)reader.ReadByte();
				

				// Starts as an empty collection, so SerializeEntity can test Count even when the
				// stream marked no columns.
				indexColumns = new KeyColumnCollection();

				// A null marker means no columns were saved. An empty string means the column
				// collection follows.
				if(null != reader.ReadString()) 
				{
					indexColumns = new KeyColumnCollection(reader, null, options);
				}

				// version here is the snapshot format string parameter, not the field read above.
				extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, version);
			} 
			catch(Exception e)
			{
				throw new SchemaDataException("errSerializeLoadObject", e);
			}
		}
		
		#endregion

		#region Public properties

		/// <summary>
		/// Specifies what type of secondary index will be built
		/// </summary>
		public SecondaryXmlIndexType SecondaryXmlIndexType 
		{
			get { return secXmlIndexType; }
			set { secXmlIndexType = value; }
		}

		#endregion
		
		#region Public methods

		/// <summary>
		/// Return the Transact-SQL source language to script this SQL Server object.
		/// </summary>
		/// <param name="scriptType">A value indicating what kind of script is required.</param>
		/// <returns>The Transact-SQL source lanaguage.</returns>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oScriptChunk;
			
			string strBatchDelimiter;
			
			// This object type always gets the go keyword
			strBatchDelimiter = "GO";

            // The delimiter comes from the parent's parent, which must be a Database. Without both
            // levels, "GO" is used.
            if (null != Parent && null != Parent.Parent)
            {
                strBatchDelimiter = ((Database)Parent.Parent).BatchDelimiter;       
            }
			
			
			
			oScriptChunk = mibeDexScriptObject2005.Script(
				this, scriptType, strBatchDelimiter, String.Empty);
			
			if(null != oScriptChunk) 
			{
				return oScriptChunk.Script;
			}
			else 
			{
				return "";
			}
		}
		
		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="scriptType"></param>
		/// <param name="batchSeparator"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			// May return null. Unlike the string overload, it does not map a missing chunk to an
			// empty script.
			return mibeDexScriptObject2005.Script(this, scriptType, batchSeparator, String.Empty);
		}
		
		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="options"></param>
		/// <param name="log"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, 
			byte options, mibeDexLogUtil log)
		{
			try
			{
				if(null != log) 
				{
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "index " + FullName));
				}

				writer.Write(owner);
				writer.Write(name);
				writer.Write(version);

				writer.Write(padded);
				writer.Write(fillFactor);
				writer.Write(noStatsRecompute);
				writer.Write(allowRowLock);
				writer.Write(allowPageLock);
                writer.Write(disabled);
                writer.Write((byte)secXmlIndexType);
			
				// A null marker for no columns, otherwise an empty marker followed by the
				// collection, which writes its own contents. The reading constructor checks the
				// same marker.
				if(indexColumns.Count == 0) 
				{
					writer.Write((string)null);
				}
				else 			
				{
					if(null != log) 
					{
						log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "index columns"));
					}					

					writer.Write("");
					indexColumns.SerializeEntity(writer, options, log);
				}

				extendedProperties.SerializeEntity(writer, options, log);
			} 
			catch(Exception e)
			{
				throw new SchemaDataException("errSerializeSaveObject", e);
			}
		}

		#endregion
	}
}
