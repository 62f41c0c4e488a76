/*
 * Holds one foreign key constraint: its key columns, the referenced table, key and columns, the
 * delete and update actions, the enabled, checked and not-for-replication flags, and extended
 * properties. Scripting goes to mibeDexScriptObject. The only local work there is picking the
 * batch separator. SerializeEntity writes the fields to a binary stream in a fixed order. The
 * reader constructor reads them back in that same order, and uses the snapshot version string to
 * decide between the current layout and older ones. ColumnsList and ColumnsListSorted turn either
 * column list into bracketed text.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for ForeignKey.
	/// </summary>
	public class ForeignKey : Entity, IExtendedProperty
	{
		/// <summary>
		/// Both actions start as NoAction and are each stored as a single byte when serialized, so
		/// their values must fit in a byte.
		/// </summary>
		private ForeignKeyActionType deleteAction;
		private ForeignKeyActionType updateAction;
		private bool isNotForReplication;
		private bool isEnabled;
		/// <summary>
		/// Defaults to true, and the reader constructor also falls back to true for snapshots that
		/// do not carry this flag.
		/// </summary>
		private bool isChecked;
		private ExtendedPropertyCollection extendedProperties;

		// referenced table 
		private	string refTableOwner;
		/// <summary>
		/// Empty by default; the reader constructor also sets owner and name to empty when an older
		/// snapshot holds a null marker here.
		/// </summary>
		private string refTableName;
		/// <summary>
		/// Set through ReferencedKey and stored as a plain string right after the referenced table
		/// owner and name.
		/// </summary>
		private string refTableKey;
		/// <summary>
		/// Both column lists start empty rather than null, which SerializeEntity relies on when it
		/// reads Count.
		/// </summary>
		private List<string> fkColumns;
		private	List<string> refColumns;

		/// <summary>
		/// Shared setup for the two public constructors. The reader constructor does not call it
		/// and instead sets each field from the stream.
		/// </summary>
		private void InitMembers()
		{
			objectType = ObjectType.ForeignKey;
			deleteAction = ForeignKeyActionType.NoAction;
			updateAction = ForeignKeyActionType.NoAction;
			isEnabled = true;
			isChecked = true;
			refTableOwner = string.Empty ;
			refTableName = string.Empty;
			refTableKey = string.Empty;
			fkColumns = new List<string>();
			refColumns = new List<string>();
			extendedProperties = new ExtendedPropertyCollection();
		}

		public ForeignKey()
		{
			InitMembers();
		}

		/// <summary>
		/// Only the name is given; the owner passed to the base is an empty string.
		/// </summary>
		public ForeignKey(string name): base("", name, ObjectType.ForeignKey)
		{
			InitMembers();
		}

		public string ReferencedTableOwner
		{
			get{return refTableOwner;}
			set{refTableOwner = value;}
		 }

		public string ReferencedTableName
		{
			 get{return refTableName;}
			 set{refTableName = value;}
		}

		public string ReferencedKey
		{
			get{return refTableKey;}
			set{refTableKey = value;}
		}

		/// <summary>
		/// Returns the internal list itself, so adding or removing names through it changes what
		/// ColumnsList builds and what SerializeEntity writes.
		/// </summary>
		public List<string> ReferencedColumns
		{
			get{return refColumns;}
		}

		public List<string> KeyColumns
		{
			get{return fkColumns;}
		}

		public bool IsNotForReplication
		{
			get{return isNotForReplication;}
			set{isNotForReplication = value;}
		}

		public bool IsEnabled
		{
			get{return isEnabled;}
			set{isEnabled = value;}
		}

		public bool IsChecked
		{
			get { return isChecked; }
			set{isChecked = value;}
		}

		public ForeignKeyActionType DeleteAction
		{
			get{return deleteAction;}
			set{deleteAction = value;}
		}

		public ForeignKeyActionType UpdateAction
		{
			get{return updateAction;}
			set{updateAction = value;}
		}
	
        [EditorBrowsable(EditorBrowsableState.Never)]
		internal string ColumnsList(int which)
		{
			string sList = "";
			// A which of 1 picks the referenced columns, and any other value picks the key
			// columns.
			List<string> decideWhich = which == 1 ? refColumns : fkColumns;
			if(decideWhich == null)
			{
				return "";
			}

			// Each name gets brackets and a trailing comma, and the last comma is cut afterwards:
			// ["A","B"] gives "[A],[B]", and an empty list gives "".
			foreach (string sColumnName in decideWhich)
			{
				sList += "[" + sColumnName + "],";
			}
			if(sList.Length > 0) 
				sList = sList.Substring(0 ,sList.Length - 1);

			return sList;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		internal string ColumnsListSorted(int which)
		{
			string sList;
			// Each name goes in as both key and value, so the SortedList orders the names. A name
			// that appears twice makes Add throw ArgumentException.
			SortedList oSlist = new SortedList();
			
			List<string> listOfColumns = which == 1 ? refColumns : fkColumns;
			if(listOfColumns == null)
			{
				return "";
			}

			foreach (string sColumnName in listOfColumns)
			{
				oSlist.Add(sColumnName, sColumnName);
			}
			
			sList = "";
			System.Collections.IDictionaryEnumerator dEnum = oSlist.GetEnumerator();
			// No separator goes between entries here: ["B","A"] gives "[A][B]".
			while(dEnum.MoveNext())
			{
				sList += "["  + (string)dEnum.Value  + "]";
			}
			return sList;
		}


#region cxSQL implementation

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator,
			SqlServerCompatibility compatibility)
		{
			// Passes the given separator and compatibility straight to the scripter, with no
			// lookup of the parent chain.
			return  mibeDexScriptObject.Script(this, scriptType, batchSeparator, compatibility, true);
		}

		public override string ScriptObject(long scriptType)
		{
			try
			{
				mibeDexScriptChunk chunk; 
				string batchSeparator = "GO";

				// The separator comes from the grandparent, cast to Database, only when both
				// parent links are set; otherwise it stays "GO". A null chunk yields "".
				if(this.parent != null && this.parent.Parent != null)
				{
					batchSeparator = ((Database)this.parent.Parent).BatchDelimiter;
				}

				chunk = mibeDexScriptObject.Script(this, scriptType, batchSeparator);

				if(chunk != null)
				{
					return chunk.Script;
				}
			
				return "";
			}
			catch(mibeDex.telneLio.SchemaDataException sde)
			{
				throw sde;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override string ScriptObjectForCmp(long scriptType)
		{
			return mibeDexScriptObject.ScriptForCmp(this, scriptType);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{
				if (log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
						"foreign key " + this.FullName));

				// The order of writes here is the stream format, and the reader constructor must
				// read the same fields in the same order.
				writer.Write(owner);
				writer.Write(name);
				writer.Write(version);				
				if(parent != null)
				{
					// An empty string marks a present parent and null marks none. The reader only
					// tests for null before it reads owner, name and type.
					writer.Write("");
					writer.Write(parent.Owner);
					writer.Write(parent.Name);
					writer.Write((long)parent.SqlObjectType);
				}
				else
				{
					writer.Write((string)null);				
				}				
				writer.Write((byte)deleteAction);
				writer.Write((byte)updateAction);
				writer.Write(isNotForReplication);
				writer.Write(isEnabled);
				writer.Write(isChecked);

				writer.Write(refTableOwner);
				writer.Write(refTableName);				
				writer.Write(refTableKey);

				if(log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
						"foreign key referenced columns"));
				// write referenced constraint columns
				writer.Write(refColumns.Count);
				foreach (string column in refColumns)
				{
					writer.Write(column);
				}

				if (log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
						"foreign key columns"));

				// write foreign key constraint columns
				writer.Write(fkColumns.Count);
				foreach (string column in fkColumns)
				{
					writer.Write(column);
				}			

				extendedProperties.SerializeEntity(writer, options, log);			
				
			}
			catch(Exception oEx) 
			{
				// Any failure, including one from the writer or the extended properties, surfaces
				// as a SchemaDataException carrying the save key.
				throw new SchemaDataException("errSerializeSaveObject", oEx);					
			}
		}

        /// <summary>
        /// The version parameter is the snapshot's version string and selects the layout, while
        /// this.version is the Int32 read from the stream.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public ForeignKey(mibeDexBinaryReader reader, byte options, String version) 
		{
			try 
			{
				objectType = ObjectType.ForeignKey;
				owner = reader.ReadString();
				name = reader.ReadString();					
				this.version = reader.ReadInt32();	
				if(mibeDexSerializationHelper.ContainsFKParent(version))
				{
					// The parent is rebuilt as a new Table that holds only owner and name; the
					// stored object type is read and dropped.
					if(reader.ReadString() != null)
					{						
						parent = new Table(reader.ReadString(), reader.ReadString());
						reader.ReadInt64();
					}
					else
					{
						parent = null;
					}
				}
				else
				{
					parent = null;
				}

				deleteAction = (ForeignKeyActionType)reader.ReadByte();
				updateAction = (ForeignKeyActionType)reader.ReadByte();
				isNotForReplication = reader.ReadBoolean();
				isEnabled = reader.ReadBoolean();
				if(mibeDexSerializationHelper.ContainsCheckedProperty(version))
					isChecked = reader.ReadBoolean();
				else
					isChecked = true;

                // NEW: in 2008 version we changed the structure of walking along the 
                // fk hierarchy. It is now designed to handle cross database and cross server 
                // fks as well.
                if (mibeDexSerializationHelper.ContainsNewFkStruct(version))
                {
                    // In the current layout, owner and name follow with no marker, which matches
                    // what SerializeEntity writes.
                    refTableOwner = reader.ReadString();
                    refTableName = reader.ReadString();
                }
                else
                {
                    // referenced table - if null it is referenced to the same table
                    if (reader.ReadString() == null)
                    {
                        refTableOwner = string.Empty;
                        refTableName = string.Empty;
                    }
                    else
                    {
                        refTableOwner = reader.ReadString();
                        refTableName = reader.ReadString();
                        // discard it reading table type
                        reader.ReadInt64();
                    }
                }
				refTableKey = reader.ReadString();

				// In the current layout a list is an Int32 count followed by names. In older
				// layouts a marker comes first, and a null marker means an empty list with no
				// count after it.
				refColumns = new List<string>();
                int count;
                if (mibeDexSerializationHelper.ContainsNewFkStruct(version))
                {
                    count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        refColumns.Add(reader.ReadString());
                    }
                }
                else if (reader.ReadString() == null)
                {
                    refColumns = new List<string>();
                }
                else
                {
                    refColumns = new List<string>();
                    count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        refColumns.Add(reader.ReadString());
                    }
                }

                fkColumns = new List<string>();
                if (mibeDexSerializationHelper.ContainsNewFkStruct(version))
                {
                    count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        fkColumns.Add(reader.ReadString());
                    }
                }
                else if (reader.ReadString() == null)
                {
                    this.fkColumns = new List<string>();
                }
                else                    
                {
                    this.fkColumns = new List<string>();
                    count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        fkColumns.Add(reader.ReadString());
                    }
                }

				// Extended properties come last, after both column lists, in step with the writer.
				extendedProperties = new ExtendedPropertyCollection(reader, null, 
					options, this, version);
			}
			catch(Exception oEx) 
			{
				// Any read failure is rethrown as a SchemaDataException carrying the load key.
				throw new SchemaDataException("errSerializeLoadObject", oEx);
			}
		}

#endregion cxSQL implementation

		#region IExtendedProperty Members

		public ExtendedPropertyCollection ExtendedProperties
		{
			// Constructors here always create this collection, so it is not null for objects they
			// build.
			get {return this.extendedProperties;}
		}

		#endregion
	}
}
