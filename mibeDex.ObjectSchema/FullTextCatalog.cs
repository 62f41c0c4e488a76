/*
 * Describes a full-text catalog: its path, default flag, accent sensitivity, filegroup and the
 * tables assigned to it. The table collection is created lazily by AddFullTextCatalogItem, so it
 * can stay null. ScriptObject chooses create or drop scripting from the script-type bits.
 * SerializeEntity and the reader constructor share one stream layout. The reader keeps defaults
 * for properties that older snapshots lack.
 */
using System;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for FullTextCatalog.
	/// </summary>
	public class FullTextCatalog : Entity , IPermission
	{
		/// <summary>
		/// Stays null until the first AddFullTextCatalogItem call, including calls made while
		/// loading, so FullTextCatalogItems may return null.
		/// </summary>
		private TableCollection colFTCatItems;
		private string sFTCatPath;		
		private bool isDefault;
		private bool isAccentSensitive;
		private string fileGroup;

		/// <summary>
		/// New catalogs default to owner dbo, an empty path, the default-catalog flag on, accent
		/// insensitivity and the PRIMARY filegroup.
		/// </summary>
		public FullTextCatalog()
		{
			this.objectType = ObjectType.FullTextCatalog;
			this.owner		= "dbo";
			this.sFTCatPath = "";
			this.colFTCatItems= null;
			this.isDefault = true;
			this.isAccentSensitive = false;
			this.fileGroup = "PRIMARY";
		}

		public FullTextCatalog(string name) : 
			base("dbo", name, ObjectType.FullTextCatalog)
		{
			this.sFTCatPath = "";
			this.colFTCatItems= null;
			this.isDefault = true;
			this.isAccentSensitive = false;
			this.fileGroup = "PRIMARY";
		}

		#region Public properties definition

		public TableCollection FullTextCatalogItems
		{
			get{ return this.colFTCatItems; }
		}

		public string FullTextCatalogPath
		{
			get { return this.sFTCatPath;}
			set {this.sFTCatPath = value;}
		}

		public bool IsDefault
		{
			get{return this.isDefault;}
			set{this.isDefault = value;}
		}

		public bool IsAccentSensitive
		{
			get{return this.isAccentSensitive;}
			set{this.isAccentSensitive = value;}
		}

		public string FileGroup
		{
			get{return this.fileGroup;}
			set{this.fileGroup = value;}
		}
		#endregion

		/// <summary>
		/// Creates the collection on first use, then appends the table.
		/// </summary>
		public void AddFullTextCatalogItem(Table oTable)
		{
			if (this.colFTCatItems == null)
			{
				this.colFTCatItems = new TableCollection(true);
			}
			this.colFTCatItems.Add(oTable);
		}

		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk chunk = null;
			string batchSeparator = "GO";

			// The batch separator comes from the parent, cast to Database, when one is set;
			// otherwise it is "GO".
			if (Parent != null)
				batchSeparator =((Database)Parent).BatchDelimiter;

			// CREATE is tested first, so when both bits are set only the create script is
			// produced. With neither bit set no chunk is made and "" is returned.
			if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
			{
				// script just create statement
				chunk = mibeDexScriptObject.Script(this, scriptType, batchSeparator, FullTextCatalogScriptingOptions.DomainIntegrityChecks );
			}
			else if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
			{
				// script just drop statement
				chunk = mibeDexScriptObject.Script(this, scriptType, batchSeparator, FullTextCatalogScriptingOptions.WithDependencies );
			}
			if (chunk != null)
				return chunk.Script;
			else
				return "";
		}

		#region Serialization implementation
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, 
			byte iOptions, mibeDexLogUtil oLog) 
		{
			try 
			{
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
						"full-text catalog " + this.FullName));

				// The path is written before the version, and the reader follows this same order.
				oWriter.Write(this.owner);
				oWriter.Write(this.name);
				oWriter.Write(this.sFTCatPath);
				oWriter.Write(version);
				oWriter.Write(this.isDefault);
				oWriter.Write(this.isAccentSensitive);
				oWriter.Write(this.fileGroup);

				// A null marker means no table list. Otherwise an empty string is written, then a
				// count, then an owner and name pair for each table.
				if(this.colFTCatItems == null)
				{					
					oWriter.Write((String)null);				
				}
				else
				{					
                    if (oLog != null)
                        oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
							"full-text catalog tables"));
					oWriter.Write("");					
					oWriter.Write(this.colFTCatItems.Count);
					foreach(Entity table in this.colFTCatItems)
					{
						oWriter.Write(table.Owner);
						oWriter.Write(table.Name);
					}
				}
			}			
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeSaveObject", oEx);
				throw oDataEx;
			}
		}

        /// <summary>
        /// Reads what SerializeEntity wrote. Any failure is rethrown as a SchemaDataException
        /// carrying the load key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public FullTextCatalog(mibeDexBinaryReader oReader, byte iOptions, string snapshotVersion) 
		{
			try 
			{
				int iCount;			
                this.sFTCatPath = "";
				this.colFTCatItems = null;

				this.owner = oReader.ReadString();
				this.name = oReader.ReadString();
				this.objectType = ObjectType.FullTextCatalog;			
				this.sFTCatPath = oReader.ReadString();		
				this.isDefault = true;
				this.isAccentSensitive = false;
				this.fileGroup = "PRIMARY";

				// Version, default flag, accent flag and filegroup are in the stream only when
				// ContainsFTCatalogProperties holds; otherwise the defaults set just above remain.
				if(mibeDexSerializationHelper.ContainsFTCatalogProperties(snapshotVersion))
				{
					this.version = oReader.ReadInt32();		
					this.isDefault = oReader.ReadBoolean();
					this.isAccentSensitive = oReader.ReadBoolean();
					this.fileGroup = oReader.ReadString();
				}

				if(oReader.ReadString() != null)
				{					
					iCount = oReader.ReadInt32();
					for(int i=0; i < iCount; i++)
					{
						// Each table is a new Table built from owner and name only. A non-null
						// marker with a count of 0 still leaves the collection null.
						this.AddFullTextCatalogItem(new Table(oReader.ReadString(), 
							oReader.ReadString()));
					}
				}				
			}
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeLoadObject", oEx);
				throw oDataEx;
			}
		}
		#endregion

		#region IPermission Members

		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		#endregion
	
	}
}
