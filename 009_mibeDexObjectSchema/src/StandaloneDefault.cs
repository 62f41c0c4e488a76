using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A standalone default (CREATE DEFAULT), bound to columns and user-defined data types; kept
	/// and scripted the same way as a <see cref="Rule"/>.
	/// </summary>
	public class Default : Entity, IExtendedProperty
	{
		private string sObjText;
		private mibeDexCollection colBoundColumns;
		private mibeDexCollection colBoundDataTypes;
		private ExtendedPropertyCollection extendedProperties;

		#region Constructors
		public Default()
		{
			objectType = ObjectType.Default;
			colBoundColumns = new mibeDexCollection();
			colBoundDataTypes = new mibeDexCollection();
			sObjText = "";
			extendedProperties = new ExtendedPropertyCollection();
		}

		public Default(string owner, string name)
			: base(owner, name, ObjectType.Default)
		{
			colBoundColumns = new mibeDexCollection();
			colBoundDataTypes = new mibeDexCollection();
			sObjText = "";
			extendedProperties = new ExtendedPropertyCollection();
		}

		#endregion

		#region Properties

		public string Text
		{
			set { sObjText = value; }
			get { return sObjText; }
		}

		public mibeDexCollection BoundColumns
		{
			get { return colBoundColumns; }
		}


		public mibeDexCollection BoundDataTypes
		{
			get { return colBoundDataTypes; }
		}

		#endregion

		#region Methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string BoundColumnsSorted()
		{
			string szValue, szOut;
			SortedList sorted = new SortedList();

			if (colBoundColumns == null)
				return "";

			foreach (PropertyContainer columnItem in colBoundColumns)
			{
				// The key and the value are the same "owner.table.column" text. SortedList throws
				// ArgumentException on a duplicate key, so the same column bound twice makes this
				// method throw. Example: columns (dbo,T,b) and (dbo,T,a) give "dbo.T.a,dbo.T.b,",
				// with a trailing comma after every entry.
				sorted.Add(columnItem[0] + "." + columnItem[1] + "." + columnItem[2], columnItem[0] + "." + columnItem[1] + "." + columnItem[2]);					
			}

			szOut = "";
			foreach (DictionaryEntry item in sorted)
			{
				szValue = (String)item.Value;
				szOut += szValue + ",";
			}
			return szOut;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ContainsColumn(string Owner, string Name, string ColumnName)
		{
			if (colBoundColumns == null)
				return false;

			// The lookup builds a 3-slot container in the same slot order as the stored items, so
			// Contains only matches when owner, table and column sit in slots 0, 1 and 2.
			PropertyContainer columnItem = new PropertyContainer(3);
			columnItem[0] = Owner;
			columnItem[1] = Name;
			columnItem[2] = ColumnName;
						
			return colBoundColumns.Contains(columnItem);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string BoundDataTypesSorted()
		{
			string szValue, szOut;
			SortedList sorted = new SortedList();

			if (colBoundDataTypes == null)
				return "";

			foreach (PropertyContainer columnItem in colBoundDataTypes)
			{
				sorted.Add(columnItem[0] + "." + columnItem[1], columnItem[0] + "." + columnItem[1]);
			}
			szOut = "";
			foreach (DictionaryEntry item in sorted)
			{
				szValue = (String)item.Value;
				szOut += szValue + ",";
			}
			return szOut;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ContainsDataType(string Owner, string Name)
		{
			if (colBoundDataTypes == null)
				return false;

			// Data type entries use two slots, owner then name, so the probe must have the same
			// shape as the stored items.
			PropertyContainer dataTypeItem = new PropertyContainer(2);
			dataTypeItem[0] = Owner;
			dataTypeItem[1] = Name;

			return colBoundDataTypes.Contains(dataTypeItem);
		}

		#endregion

		#region IExtendedProperty Members

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return extendedProperties; }
		}

		#endregion

        #region Scripting

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override mibeDexScriptChunk ScriptObject(long scriptType,
                                                     string batchSeparator,
                                                     SqlServerCompatibility compatibility)
        {
            return (mibeDexScriptObject.Script(this,
                                                 scriptType,
                                                 batchSeparator));
        }

        public override string ScriptObject(long scriptType)
        {
            // "GO" is used when the default has no parent. With a parent, the parent must be a
            // Database, because the cast below throws otherwise.
            string batchSep = "GO";
            if (Parent != null)
                batchSep = ((Database)Parent).BatchDelimiter;
                                                 
            mibeDexScriptChunk chunk = (mibeDexScriptObject.Script(this,
                                                 scriptType,
                                                 batchSep));
        
            if(chunk != null)
                return chunk.Script;

            return "";
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String ScriptObjectForCmp(long ScriptType)
        {
            try
            {
                return (mibeDexScriptObject.ScriptForCmp(this, ScriptType));
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Serialization

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "default " + this.FullName));

                // Owner, name and text are written before the binding lists. The loading
                // constructor reads them back in this order.
                oWriter.Write(owner);
                oWriter.Write(name);
                oWriter.Write(sObjText);

                #region boundColumns

                // The stream layout per binding list is a string marker, then a count, then the
                // items. A null string marks an empty list so the reader can skip the count. The
                // loader reads these fields in exactly this order, so add new fields only at the
                // end and change both sides together.
                if (colBoundColumns.Count == 0)
                {
                    oWriter.Write((string)null);
                }
                else
                {
                    if (oLog != null)
                        oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "columns bound to default " + this.FullName));

                    oWriter.Write("");
                    oWriter.Write(colBoundColumns.Count);
                    foreach (PropertyContainer columnItem in colBoundColumns)
                    {
                        oWriter.Write(columnItem[0]);
                        oWriter.Write(columnItem[1]);
                        oWriter.Write(columnItem[2]);
                    }
                }

                #endregion

                #region boundDataTypes

                if (colBoundDataTypes.Count == 0)
                {
                    oWriter.Write((string)null);
                }
                else
                {
                    if (oLog != null)
                        oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "uddt bound to default " + this.FullName));

                    oWriter.Write("");
                    oWriter.Write(colBoundDataTypes.Count);
                    foreach (PropertyContainer dataTypeItem in colBoundDataTypes)
                    {
                        oWriter.Write(dataTypeItem[0]);
                        oWriter.Write(dataTypeItem[1]);
                    }
                }

                #endregion

                extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObject", ex);
                throw ex2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Default(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
        {
            int iColumns;
            PropertyContainer columnItem;

            try
            {
                colBoundColumns = new mibeDexCollection();
                colBoundDataTypes = new mibeDexCollection();

                owner = oReader.ReadString();
                name = oReader.ReadString();
                objectType = ObjectType.Default;

                sObjText = oReader.ReadString();
                Parent = oParent;
                // The version is taken from the parent database, not from the stream. This means
                // oParent must be non-null here, and it must be assigned before anything reads
                // version.
                version = oParent.SqlServerVersion;

                #region boundColumns

                // A null marker string means no column bindings were written, so neither a count
                // nor any items follow. Any other string, which the writer sends as "", means an
                // Int32 count and then three strings per column come next.
                if (oReader.ReadString() != null)
                {
                    iColumns = oReader.ReadInt32();
                    for (int i = 0; i < iColumns; i++)
                    {
                        columnItem = new PropertyContainer(3);
                        columnItem[0] = oReader.ReadString();
                        columnItem[1] = oReader.ReadString();
                        columnItem[2] = oReader.ReadString();
                        colBoundColumns.Add(columnItem);
                    }
                }

                #endregion

                #region boundDataTypes

                // This is the same null-or-count marker as for columns, but each data type entry
                // carries two strings: owner and name.
                if (oReader.ReadString() != null)
                {
                    iColumns = oReader.ReadInt32();
                    for (int i = 0; i < iColumns; i++)
                    {
                        columnItem = new PropertyContainer(2);
                        columnItem[0] = oReader.ReadString();
                        columnItem[1] = oReader.ReadString();
                        colBoundDataTypes.Add(columnItem);
                    }
                }

                #endregion

                // Extended properties come last in the stream. This matches the last step of
                // SerializeEntity, and the two must stay in the same order.
                extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeLoadObject", ex);
                throw ex2;
            }
        }

        #endregion
    }
}
