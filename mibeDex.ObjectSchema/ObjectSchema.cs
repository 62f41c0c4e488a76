/*
 * Models several schema objects of a SQL Server database and stores them in a binary snapshot: a
 * Rule with its bound columns and bound user-defined data types, the database option set,
 * data-compression settings, a type's bound default, and typed collections with index-based
 * enumerators. Each persisted type pairs a SerializeEntity writer with a constructor that takes a
 * mibeDexBinaryReader and reads the same fields in the same order, so the two halves must change
 * together. Scripting calls hand the object to mibeDexScriptObject with a batch separator taken
 * from the owning Database, or "GO" when there is no parent. Collections keep their items in the
 * inherited elements list and find them either through GetElement with a probe object or by
 * comparing strings with mibeDexFormat.StrCmpCultureIns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A database rule holding its text, the column entries and data-type entries bound to it, and
	/// its extended properties. Both public constructors create empty collections and empty text,
	/// so the sorted listings, the lookups and SerializeEntity can run on a fresh object.
	/// </summary>
	public class Rule : Entity, IExtendedProperty
	{
		/// <summary>
		/// Rule body text, written and read as a plain string and empty by default.
		/// </summary>
		private string sObjText;
		/// <summary>
		/// Each item is a PropertyContainer of three strings in slots 0, 1 and 2 (Owner, Name,
		/// ColumnName). The sorted listing, ContainsColumn, the writer and the loader all rely on
		/// this slot order.
		/// </summary>
		private mibeDexCollection colBoundColumns;
		/// <summary>
		/// Each item is a PropertyContainer of two strings: owner in slot 0 and type name in slot
		/// 1.
		/// </summary>
		private mibeDexCollection colBoundDataTypes;
		/// <summary>
		/// Serialized after both bound lists, so the loader reads it last.
		/// </summary>
		private ExtendedPropertyCollection extendedProperties;

		#region Constructors
		public Rule()
		{
			// This form does not go through the base constructor that takes an ObjectType, so it
			// sets objectType itself.
			objectType = ObjectType.Rule;
			colBoundColumns = new mibeDexCollection();
			colBoundDataTypes = new mibeDexCollection();
			sObjText = "";
			extendedProperties = new ExtendedPropertyCollection();
		}

		public Rule(string owner, string name)
			: base(owner, name, ObjectType.Rule)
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

		/// <summary>
		/// Builds a comma-terminated list of owner.name.column strings in the SortedList's default
		/// key order. For example, entries (dbo, Orders, Id) and (dbo, Items, Qty) give
		/// "dbo.Items.Qty,dbo.Orders.Id,", and an empty collection gives "". The joined string is
		/// the key, so two identical entries would make SortedList.Add throw ArgumentException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string BoundColumnsSorted()
		{
			string szValue, szOut;
			SortedList sorted = new SortedList();

			if (colBoundColumns == null)
				return "";

			foreach (PropertyContainer columnItem in colBoundColumns)
			{
				// The key and the value are the same joined string; the key drives the ordering
				// and the value is what gets emitted.
				sorted.Add(columnItem[0] + "." + columnItem[1] + "." + columnItem[2], columnItem[0] + "." + columnItem[1] + "." + columnItem[2]);					
			}

			szOut = "";
			foreach (DictionaryEntry item in sorted)
			{
				szValue = (String)item.Value;
				// Every entry is followed by a comma, including the last one.
				szOut += szValue + ",";
			}
			return szOut;
		}

		/// <summary>
		/// Builds a three-slot probe in the same slot order as the stored items. Whether it matches
		/// depends on how mibeDexCollection.Contains compares PropertyContainer instances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ContainsColumn(string Owner, string Name, string ColumnName)
		{
			if (colBoundColumns == null)
				return false;

			PropertyContainer columnItem = new PropertyContainer(3);
			columnItem[0] = Owner;
			columnItem[1] = Name;
			columnItem[2] = ColumnName;
						
			return colBoundColumns.Contains(columnItem);
		}

		/// <summary>
		/// Works like BoundColumnsSorted but on owner.name pairs, so (dbo, Money) gives
		/// "dbo.Money,". An empty collection gives "", and a repeated pair makes SortedList.Add
		/// throw.
		/// </summary>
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

			// The two-slot probe follows the layout of colBoundDataTypes.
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

        /// <summary>
        /// Delegates to mibeDexScriptObject.Script with the batch separator the caller supplies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override mibeDexScriptChunk ScriptObject(long scriptType,
                                                     string batchSeparator,
                                                     SqlServerCompatibility compatibility)
        {
            return (mibeDexScriptObject.Script(this,
                                                 scriptType,
                                                 batchSeparator));
        }

        /// <summary>
        /// Returns the script as text. The separator is "GO" unless the rule has a parent, which is
        /// then cast to Database to get its BatchDelimiter, so a parent of another type throws
        /// InvalidCastException. A null chunk yields "".
        /// </summary>
        public override string ScriptObject(long scriptType)
        {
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


        /// <summary>
        /// A SchemaDataException from building the comparison script is rethrown; other exceptions
        /// are not caught here.
        /// </summary>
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

        /// <summary>
        /// Writes owner, name and text. Then, for each of the two bound lists, it writes a marker
        /// string: null when the list is empty, or "" followed by an Int32 count and the entry
        /// strings. Extended properties come last. For example, one bound column (dbo, T, c) and no
        /// bound types gives: owner, name, text, "", 1, "dbo", "T", "c", null, then the extended
        /// properties. Any exception is wrapped in a SchemaDataException with key
        /// errSerializeSaveObject.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "rule " + this.FullName));

                // Owner and name come from the inherited Entity fields; their order must match the
                // loading constructor.
                oWriter.Write(owner);
                oWriter.Write(name);
                oWriter.Write(sObjText);

                #region boundColumns

                if (colBoundColumns.Count == 0)
                {
                    // The null marker stands for an empty list, and no count follows it, because
                    // the loader reads a count only after a non-null marker.
                    oWriter.Write((string)null);
                }
                else
                {
                    if (oLog != null)
                        oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "columns bound to rule " + this.FullName));

                    oWriter.Write("");
                    // The count tells the loader how many three-string entries follow.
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
                            "uddt bound to rule " + this.FullName));

                    oWriter.Write("");
                    oWriter.Write(colBoundDataTypes.Count);
                    foreach (PropertyContainer dataTypeItem in colBoundDataTypes)
                    {
                        oWriter.Write(dataTypeItem[0]);
                        oWriter.Write(dataTypeItem[1]);
                    }
                }

                #endregion

                // The extended properties write their own header and items through
                // ExtendedPropertyCollection.SerializeEntity.
                extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObject", ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Loads a rule written by SerializeEntity, reading fields in exactly the same order.
        /// oParent must be non-null because its SqlServerVersion is read right after Parent is set.
        /// A null parent ends in a NullReferenceException, which is wrapped as a
        /// SchemaDataException with key errSerializeLoadObject like any other failure here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Rule(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
        {
            int iColumns;
            PropertyContainer columnItem;

            try
            {
                // Both collections are created before any read, so they exist even when a marker
                // says the list is empty.
                colBoundColumns = new mibeDexCollection();
                colBoundDataTypes = new mibeDexCollection();

                owner = oReader.ReadString();
                name = oReader.ReadString();
                // This constructor does not use the base constructor that takes a type, so the
                // object type is set here.
                objectType = ObjectType.Rule;

                sObjText = oReader.ReadString();
                Parent = oParent;
                version = oParent.SqlServerVersion;

                #region boundColumns

                // A non-null marker means an Int32 count and that many three-string entries
                // follow. A null marker means nothing else was written for this list.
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

                // Uses the same marker scheme, with two strings per entry.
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

                // Extended properties are loaded with no comparer and with this rule as their
                // parent, and sVersion is passed through.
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

    /// <summary>
    /// An enumerator that reads the collection's indexer live on every access, so items added or
    /// removed during enumeration change what it returns. Current is valid only after MoveNext has
    /// returned true. At position -1 the index -1 passes the indexer's upper-bound check and
    /// reaches the element list, which throws.
    /// </summary>
    public class KeyColumnEnumerator : IEnumerator
    {
        private int _position;
        private KeyColumnCollection _keyColumns;

        // An enumerator is always created positioned before the first element
        // of the collection.

        public KeyColumnEnumerator(KeyColumnCollection keyColumns)
        {
            _keyColumns = keyColumns;
            _position = -1;
        }

        /// <summary>
        /// Resetting to -1 makes the next MoveNext land on index 0.
        /// </summary>
        public void Reset() { _position = -1; }

        // We have to implement Current twice -- once as a KeyColumn
        // typed member, and once again as a required member of
        // IEnumerator.  The only difference is the accessibility
        // attribute.

        object IEnumerator.Current
        {
            get { return _keyColumns[_position]; }
        }

        public KeyColumn Current
        {
            get { return _keyColumns[_position]; }
        }

        /// <summary>
        /// Advances only while a next index exists. With Count 3, successive calls move the
        /// position -1→0→1→2, and the fourth call returns false and leaves the position at 2. On an
        /// empty collection the first call returns false, since -1 &lt; -1 fails.
        /// </summary>
        public bool MoveNext()
        {
            if (_position < _keyColumns.Count - 1)
            {
                _position++;
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// A collection of key columns built on EntityCollection. Name lookups build a probe object and
    /// rely on the base GetElement comparison.
    /// </summary>
    public class KeyColumnCollection : EntityCollection
    {
        #region Constructors

        public KeyColumnCollection() : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// An index at or past Count returns null instead of throwing, but a negative index still
        /// reaches the element list.
        /// </summary>
        public KeyColumn this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (KeyColumn)elements[idx];
            }
        }
        #endregion

        #region Methods

        public bool Contains(KeyColumn keyColumn)
        {
            return (GetElement(keyColumn) != null);
        }

        /// <summary>
        /// The probe is a KeyColumn with ascending order. Whether the sort order takes part in the
        /// match depends on GetElement.
        /// </summary>
        public bool Contains(String name)
        {
            Entity tempEntity = new KeyColumn(name, SortOrderType.Ascending);
            return (GetElement(tempEntity) != null);
        }

        /// <summary>
        /// The probe has an empty owner and ObjectType.Column, and the element found is cast to
        /// Column.
        /// </summary>
        public Column GetItem(String name)
        {
            Entity tempEntity = new Entity("", name, ObjectType.Column);
            return ((Column)(GetElement(tempEntity)));
        }

        /// <summary>
        /// A null or empty name returns -1 without scanning. Otherwise the loop counts elements up
        /// to the first one equal to a Column built from the name, and a name not found gives -1.
        /// </summary>
        public int IndexOf(string name)
        {
            int iVal = -1;
            if (name == null || name == string.Empty)
                return iVal;
            foreach (Column item in elements)
            {
                iVal++;
                if (item.Equals(new Column(name)))
                    return iVal;
            }
            return -1;
        }

        /// <summary>
        /// Returns base.Add's result unchanged.
        /// </summary>
        public int Add(Column column)
        {
            return base.Add(column);
        }

        public void Remove(Column column)
        {
            // ArrayList.Remove drops the first element equal to the argument and does nothing when
            // none matches.
            elements.Remove(column);
        }

        /// <summary>
        /// This public GetEnumerator lets foreach use the typed KeyColumn Current.
        /// </summary>
        public KeyColumnEnumerator GetEnumerator()
        {
            return new KeyColumnEnumerator(this);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Writes the base collection data, then each item in list order. A SchemaDataException
        /// raised by an item passes through as is; any other exception becomes a
        /// SchemaDataException with key errSerializeSaveObjects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                base.SerializeEntity(oWriter, iOptions, oLog);

                foreach (KeyColumn item in elements)
                    item.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObjects", ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Reads two flags and an Int32 item count, then that many KeyColumn records, so whatever
        /// base.SerializeEntity writes must line up with these reads. The comparer and the flags
        /// are assigned before the loop, so they are in place when Add runs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public KeyColumnCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions)
        {
            int iValue;
            try
            {
                this.comparer = comparer;
                isSorted = oReader.ReadBoolean();
                allowDoubleEntries = oReader.ReadBoolean();

                iValue = oReader.ReadInt32();
                // This constructor assigns elements itself, and the list has to exist before the
                // first Add.
                elements = new ArrayList();
                for (int i = 0; i < iValue; i++)
                    Add(new KeyColumn(oReader, iOptions));
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeLoadObjects", ex);
                throw ex2;
            }
        }

        #endregion
    }

    /// <summary>
    /// Works the same live, index-based way as KeyColumnEnumerator, over an
    /// ExtendedPropertyCollection. Current is valid only after a MoveNext that returned true.
    /// </summary>
    public class ExtendedPropertyEnumerator : IEnumerator
    {
        private int _position;
        private ExtendedPropertyCollection _procedures;

        // An enumerator is always created positioned before the first element
        // of the collection.

        public ExtendedPropertyEnumerator(ExtendedPropertyCollection procedures)
        {
            _procedures = procedures;
            _position = -1;
        }

        public void Reset() { _position = -1; }

        // We have to implement Current twice -- once as a ExtendedProperty
        // typed member, and once again as a required member of
        // IEnumerator.  The only difference is the accessibility
        // attribute.

        object IEnumerator.Current
        {
            get { return _procedures[_position]; }
        }

        public ExtendedProperty Current
        {
            get { return _procedures[_position]; }
        }

        /// <summary>
        /// With Count 2, the first two calls return true and the third returns false.
        /// </summary>
        public bool MoveNext()
        {
            if (_position < _procedures.Count - 1)
            {
                _position++;
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// The extended properties of an entity, found by name through a probe ExtendedProperty passed
    /// to GetElement.
    /// </summary>
    public class ExtendedPropertyCollection : EntityCollection
    {
        #region Constructors

        public ExtendedPropertyCollection() : base()
        {
        }

        /// <summary>
        /// sortCollection is handed to the base constructor unchanged.
        /// </summary>
        public ExtendedPropertyCollection(bool sortCollection) : base(sortCollection)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// An index at or past Count returns null; a negative index reaches the element list.
        /// </summary>
        public ExtendedProperty this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (ExtendedProperty)elements[idx];
            }
        }
        #endregion

        #region Methods

        public bool Contains(ExtendedProperty extendedProperty)
        {
            return (GetElement(extendedProperty) != null);
        }

        /// <summary>
        /// The probe carries only the name, so the match depends on what GetElement compares for
        /// such a probe.
        /// </summary>
        public bool Contains(String name)
        {
            ExtendedProperty tempProcedure = new ExtendedProperty(name);
            return (GetElement(tempProcedure) != null);
        }

        /// <summary>
        /// Returns null when GetElement finds nothing; a non-null result is cast to
        /// ExtendedProperty.
        /// </summary>
        public ExtendedProperty GetItem(String name)
        {
            ExtendedProperty tempProcedure = new ExtendedProperty(name);
            return ((ExtendedProperty)(GetElement(tempProcedure)));
        }

        public int Add(ExtendedProperty extendedProperty)
        {
            return base.Add(extendedProperty);
        }

        public void Remove(ExtendedProperty extendedProperty)
        {
            elements.Remove(extendedProperty);
        }

        public ExtendedPropertyEnumerator GetEnumerator()
        {
            return new ExtendedPropertyEnumerator(this);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Writes the base data first, then each property in list order. Exceptions are handled as
        /// in KeyColumnCollection, with key errSerializeSaveObjects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                base.SerializeEntity(oWriter, iOptions, oLog);

                foreach (ExtendedProperty item in elements)
                    item.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObjects", ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Reads two flags and an Int32 count, then that many ExtendedProperty records, each given
        /// the parent and sVersion. There is no try/catch here, so a read failure propagates
        /// exactly as it was raised.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ExtendedPropertyCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Entity parent, string sVersion)
        {
            int iValue;

            this.comparer = comparer;
            isSorted = oReader.ReadBoolean();
            allowDoubleEntries = oReader.ReadBoolean();

            iValue = oReader.ReadInt32();
            elements = new ArrayList();
            for (int i = 0; i < iValue; i++)
                Add(new ExtendedProperty(oReader, iOptions, parent, sVersion));
        }

        #endregion
    }

    /// <summary>
    /// Database-level option settings held as public fields. The serialized form is a fixed
    /// sequence with no field names, so the order used by SerializeEntity and by the loading
    /// constructor defines the format.
    /// </summary>
    public class DBOption
    {
        public Boolean AutoCreateStat;
        public Boolean AutoUpdateStat;
        public Boolean AutoClose;
        public Boolean AutoShrink;
        public Boolean AnsiNullDefault;
        public Boolean AnsiNulls;
        public Boolean AnsiWarnings;
        public Boolean AnsiPadding;
        public Boolean ArithmeticAbort;
        public Boolean ConcatNull;
        public Boolean CursorCloseOnCommit;
        public Boolean DefaultToLocalCursor;
        public Boolean NumericRoundAbort;
        public Boolean QuotedIdentifier;
        public Boolean RecursiveTriggers;
        public Boolean TornPageDetection;
        /// <summary>
        /// The four string settings are written right after the sixteen booleans, in this field
        /// order.
        /// </summary>
        public String Recovery;
        public String Status;
        public String UserAccess;
        public String Updateability;
        public Boolean IsCaseSensitive;

        #region added for SQL2005

        public Boolean BrokerEnabled;
        public Boolean HonorBrokerPriority;
        public Boolean AllowSnapshotIsolation;
        public Boolean ReadCommitedSnapshot;
        public String PageVerify;
        public Boolean IsParameterizationForced;

        public Boolean ChangeTrackingEnabled;
        public Boolean ChangeTrackingAutoCleanUp;
        /// <summary>
        /// The retention period is written as an Int32, and the retention unit as a single byte.
        /// </summary>
        public Int32 ChangeTrackingRetentionPeriod;
        public ChangeTrackingRetentionUnitType ChangeTrackingRetentionUnit;

        #endregion

        #region SQL2008 & SQL2012 options

        public Boolean DateCorrelationOptimization;
        public Boolean EncryptionEnabled;
        public Boolean DatabaseOwnershipChaining;
        public Boolean Trustworthy;
        public Boolean AutoUpdateStatsAsync;

        #endregion

        public Boolean IsSnapshot;

        #region Constructors

        public DBOption()
        {
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Always writes every field, including the newer groups, and ends with IsSnapshot. Any
        /// exception becomes a SchemaDataException with key errSerializeSaveDatabase.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "database settings"));

                oWriter.Write(AutoCreateStat);
                oWriter.Write(AutoUpdateStat);
                oWriter.Write(AutoClose);
                oWriter.Write(AutoShrink);
                oWriter.Write(AnsiNullDefault);
                oWriter.Write(AnsiNulls);
                oWriter.Write(AnsiWarnings);
                oWriter.Write(AnsiPadding);
                oWriter.Write(ArithmeticAbort);
                oWriter.Write(ConcatNull);
                oWriter.Write(CursorCloseOnCommit);
                oWriter.Write(DefaultToLocalCursor);
                oWriter.Write(NumericRoundAbort);
                oWriter.Write(QuotedIdentifier);
                oWriter.Write(RecursiveTriggers);
                oWriter.Write(TornPageDetection);
                oWriter.Write(Recovery);
                oWriter.Write(Status);
                oWriter.Write(UserAccess);
                oWriter.Write(Updateability);
                oWriter.Write(IsCaseSensitive);

                #region added for SQL2005

                oWriter.Write(BrokerEnabled);
                oWriter.Write(HonorBrokerPriority);
                oWriter.Write(AllowSnapshotIsolation);
                oWriter.Write(ReadCommitedSnapshot);
                oWriter.Write(PageVerify);
                oWriter.Write(IsParameterizationForced);
                oWriter.Write(ChangeTrackingEnabled);
                oWriter.Write(ChangeTrackingAutoCleanUp);
                oWriter.Write(ChangeTrackingRetentionPeriod);
                // The enum is narrowed to a byte, and the loader casts ReadByte back, so unit
                // values must fit in a byte.
                oWriter.Write((byte)ChangeTrackingRetentionUnit);

                #endregion

                #region Serializatie SQL >= 2008

                oWriter.Write(DateCorrelationOptimization);
                oWriter.Write(EncryptionEnabled);
                oWriter.Write(DatabaseOwnershipChaining);
                oWriter.Write(Trustworthy);
                oWriter.Write(AutoUpdateStatsAsync);

                #endregion

                oWriter.Write(IsSnapshot);
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeSaveDatabase", ex);
                throw ex2;
            }
        }

        /// <summary>
        /// Always reads the sixteen booleans and four strings. It reads IsCaseSensitive only when
        /// sVersion passes ContainsCaseSensitive, and the remaining fields only when it passes
        /// ContainsSql2008Objects. A stream written by SerializeEntity holds every field, so it
        /// lines up only when sVersion passes both checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DBOption(mibeDexBinaryReader oReader, byte iOptions, string sVersion)
        {
            try
            {
                AutoCreateStat = oReader.ReadBoolean();
                AutoUpdateStat = oReader.ReadBoolean();
                AutoClose = oReader.ReadBoolean();
                AutoShrink = oReader.ReadBoolean();
                AnsiNullDefault = oReader.ReadBoolean();
                AnsiNulls = oReader.ReadBoolean();
                AnsiWarnings = oReader.ReadBoolean();
                AnsiPadding = oReader.ReadBoolean();
                ArithmeticAbort = oReader.ReadBoolean();
                ConcatNull = oReader.ReadBoolean();
                CursorCloseOnCommit = oReader.ReadBoolean();
                DefaultToLocalCursor = oReader.ReadBoolean();
                NumericRoundAbort = oReader.ReadBoolean();
                QuotedIdentifier = oReader.ReadBoolean();
                RecursiveTriggers = oReader.ReadBoolean();
                TornPageDetection = oReader.ReadBoolean();
                Recovery = oReader.ReadString();
                Status = oReader.ReadString();
                UserAccess = oReader.ReadString();
                Updateability = oReader.ReadString();

                #region Deserializatie SQL >= 2005 CTP

                // When the flag is absent, IsCaseSensitive is false and nothing is consumed from
                // the stream.
                if (mibeDexSerializationHelper.ContainsCaseSensitive(sVersion))
                    IsCaseSensitive = oReader.ReadBoolean();
                else
                    IsCaseSensitive = false;

                // Defaults are assigned before the version check, so an older stream still yields
                // a fully set object. For example, a version that fails ContainsSql2008Objects
                // leaves all these booleans false, PageVerify "CHECKSUM", a retention period of 0
                // and unit Days.
                BrokerEnabled = false;
                HonorBrokerPriority = false;
                AllowSnapshotIsolation = false;
                ReadCommitedSnapshot = false;
                PageVerify = "CHECKSUM";
                IsParameterizationForced = false;
                ChangeTrackingEnabled = false;
                ChangeTrackingAutoCleanUp = false;
                ChangeTrackingRetentionPeriod = 0;
                ChangeTrackingRetentionUnit = ChangeTrackingRetentionUnitType.Days;
                DateCorrelationOptimization = false;
                EncryptionEnabled = false;
                DatabaseOwnershipChaining = false;
                Trustworthy = false;
                AutoUpdateStatsAsync = false;
                IsSnapshot = false;

                // These reads follow the write order of SerializeEntity field for field, including
                // the single byte for the retention unit.
                if (mibeDexSerializationHelper.ContainsSql2008Objects(sVersion))
                {
                    BrokerEnabled = oReader.ReadBoolean();
                    HonorBrokerPriority = oReader.ReadBoolean();
                    AllowSnapshotIsolation = oReader.ReadBoolean();
                    ReadCommitedSnapshot = oReader.ReadBoolean();
                    PageVerify = oReader.ReadString();
                    IsParameterizationForced = oReader.ReadBoolean();
                    ChangeTrackingEnabled = oReader.ReadBoolean();
                    ChangeTrackingAutoCleanUp = oReader.ReadBoolean();
                    ChangeTrackingRetentionPeriod = oReader.ReadInt32();
                    ChangeTrackingRetentionUnit = (ChangeTrackingRetentionUnitType)oReader.ReadByte();
                    DateCorrelationOptimization = oReader.ReadBoolean();
                    EncryptionEnabled = oReader.ReadBoolean();
                    DatabaseOwnershipChaining = oReader.ReadBoolean();
                    Trustworthy = oReader.ReadBoolean();
                    AutoUpdateStatsAsync = oReader.ReadBoolean();
                    IsSnapshot = oReader.ReadBoolean();
                }

                #endregion
            }
            catch (Exception ex)
            {
                SchemaDataException ex2 = new SchemaDataException("errSerializeLoadDatabase", ex);
                throw ex2;
            }
        }

        #endregion

    }

    #region DataCompression

    /// <summary>
    /// One compression setting paired with a partition number. It is stored as a byte for the type
    /// followed by an Int32 for the partition.
    /// </summary>
    public sealed class DataCompressionItem : ISerializableEntity
    {
        private DataCompressionType compressionType;
        private int partitionNumber;

        /// <summary>
        /// The default is DataCompressionType.None on partition 0.
        /// </summary>
        public DataCompressionItem()
        {
            this.compressionType = DataCompressionType.None;
            this.partitionNumber = 0;
        }

        public DataCompressionItem(DataCompressionType compressionType, int partitionNumber)
        {
            this.compressionType = compressionType;
            this.partitionNumber = partitionNumber;
        }

        /// <summary>
        /// Reads the byte and the Int32 written by SerializeEntity; options and version don't
        /// change the format.
        /// </summary>
        internal DataCompressionItem(mibeDexBinaryReader reader, byte options, string version)
        {
            this.compressionType = (DataCompressionType)reader.ReadByte();
            this.partitionNumber = reader.ReadInt32();
        }

        public DataCompressionType CompressionType
        {
            get { return compressionType; }
            set { compressionType = value; }
        }

        public int PartitionNumber
        {
            get { return partitionNumber; }
            set { partitionNumber = value; }
        }


        #region ISerializableEntity Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
        {
            // The type is narrowed to a byte, matching the ReadByte in the loading constructor.
            writer.Write((byte)compressionType);
            writer.Write(partitionNumber);
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// The same live, index-based enumerator, over a DatabaseCollection. Current is valid only
    /// after a MoveNext that returned true.
    /// </summary>
    public class DatabaseEnumerator : IEnumerator
    {
        private int _position;
        private DatabaseCollection _databases;

        // An enumerator is always created positioned before the first element
        // of the collection.

        public DatabaseEnumerator(DatabaseCollection databases)
        {
            _databases = databases;
            _position = -1;
        }

        public void Reset() { _position = -1; }

        // We have to implement Current twice -- once as a Database
        // typed member, and once again as a required member of
        // IEnumerator.  The only difference is the accessibility
        // attribute.

        object IEnumerator.Current
        {
            get { return _databases[_position]; }
        }

        public Database Current
        {
            get { return _databases[_position]; }
        }

        /// <summary>
        /// Returns false once the position reaches Count - 1, and at once on an empty collection.
        /// </summary>
        public bool MoveNext()
        {
            if (_position < _databases.Count - 1)
            {
                _position++;
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// A collection of databases. Lookups, duplicate checks and removal compare DatabaseKey or Name
    /// with mibeDexFormat.StrCmpCultureIns instead of going through GetElement.
    /// DatabaseDefaultComparer is passed to the base constructor.
    /// </summary>
    public class DatabaseCollection : EntityCollection
    {
        #region Constructors

        public DatabaseCollection() : base(true, true, new DatabaseDefaultComparer())
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// An index at or past Count returns null instead of throwing.
        /// </summary>
        public Database this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (Database)elements[idx];
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Matches on DatabaseKey using the two-argument StrCmpCultureIns, while the name lookups
        /// below pass a third argument of true.
        /// </summary>
        public bool Contains(Database database)
        {
            foreach (Database tdbase in elements)
            {
                if (mibeDexFormat.StrCmpCultureIns(tdbase.DatabaseKey, database.DatabaseKey) == 0)
                    return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true as soon as any element's Name compares equal to name.
		/// </summary>
		public bool Contains(String name)
		{
			foreach (Database db in elements)
			{
                if (mibeDexFormat.StrCmpCultureIns(db.Name, name, true) == 0)
                    return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the first database with that name, or null. Add accepts the same name under
		/// different parents, so GetItems is the way to get all of them.
		/// </summary>
		public Database GetItem(String name)
		{
            foreach (Database db in elements)
			{
                if (mibeDexFormat.StrCmpCultureIns(db.Name, name, true) == 0)
					return db;
			}

			return null;
		}

        /// <summary>
        /// Returns every database with that name in list order, or null rather than an empty array
        /// when none match.
        /// </summary>
        public Database[] GetItems(String name)
        {
            ArrayList foundItems = new ArrayList();

            foreach (Database db in elements)
            {
                if (mibeDexFormat.StrCmpCultureIns(db.Name, name, true) == 0)
                    foundItems.Add(db);
            }

            if (foundItems.Count == 0)
                return null;

            Database[] itemarray = new Database[foundItems.Count];
            // Copies the ArrayList's object[] into a typed Database[] of exact size.
            System.Array.Copy(foundItems.ToArray(), 0, itemarray, 0, foundItems.Count);
            return itemarray;
        }

        public Database GetItemByKey(String databaseKey)
        {
            foreach (Database db in elements)
            {
                if (mibeDexFormat.StrCmpCultureIns(db.DatabaseKey, databaseKey) == 0)
					return db;
			}

			return null;
		}

		/// <summary>
		/// Returns -1 without adding when a duplicate exists, and otherwise base.Add's result. A
		/// database loaded from a snapshot counts as a duplicate when another element has the same
		/// DatabaseKey.
		/// </summary>
		public int Add(Database database)
		{
            if (database.IsLoadedFromSnapshot)
            {
                foreach (Database tdbase in elements)
                {
                    if (mibeDexFormat.StrCmpCultureIns(tdbase.DatabaseKey, database.DatabaseKey, true) == 0)
                        return -1;
                }
                return base.Add(database);
            }
            else
            {
                foreach (Database db in elements)
                {
                    // Any other database counts as a duplicate when an element has the same Name,
                    // a Parent with the same Name, and is also not loaded from a snapshot, so both
                    // Parents must be non-null here. For example, two "Sales" databases under
                    // parents "A" and "B" are both kept, but a second "Sales" under "A" is
                    // rejected.
                    if (mibeDexFormat.StrCmpCultureIns(db.Name, database.Name, true) == 0
                        && mibeDexFormat.StrCmpCultureIns(db.Parent.Name, database.Parent.Name, true) == 0
                        && db.IsLoadedFromSnapshot == database.IsLoadedFromSnapshot)
                        return -1;
                }
                return base.Add(database);
            }
		}

		/// <summary>
		/// Removes only the first database whose DatabaseKey matches and returns at once, so the
		/// foreach never continues after the list has changed. With no match, nothing happens.
		/// </summary>
		public void Remove(Database database)
		{
			// i tracks the foreach position so that RemoveAt hits the matched element.
			int i=0;
			foreach (Database db in elements)
			{
                if (mibeDexFormat.StrCmpCultureIns(database.DatabaseKey, db.DatabaseKey, true) == 0)
                {
                    elements.RemoveAt(i);
                    return;
                }

				i++;
			}
		}


		public DatabaseEnumerator GetEnumerator()
		{
			return new DatabaseEnumerator(this);
		}

		#endregion

		#region Serialization
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
		}

		#endregion

	}


	/// <summary>
	/// A default bound to a user-defined data type. The constructor passes UDDTOwner and UDDTName
	/// to the base as the entity's owner and name, while DefaultOwner and DefaultName hold the
	/// default's own parts, both empty at first.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DefaultBoundUDDT : Entity
	{
		private String sDefOwner;
		private String sDefName;

        #region Constructors

        public DefaultBoundUDDT()
        {
            objectType = ObjectType.DefaultBoundUDDT;
            sDefOwner = "";
            sDefName = "";
        }

        public DefaultBoundUDDT(string UDDTOwner, string UDDTName)
            : base(UDDTOwner, UDDTName, ObjectType.DefaultBoundUDDT)
        {
            sDefOwner = "";
            sDefName = "";
        }

        #endregion

        #region Properties

        public string DefaultOwner
        {
            set { sDefOwner = value; }
            get { return sDefOwner; }
        }

        public string DefaultName
        {
            set { sDefName = value; }
            get { return sDefName; }
        }

        /// <summary>
        /// Returns a bracketed two-part name: owner "dbo" and name "DF_Zero" give
        /// "[dbo].[DF_Zero]". An empty default name gives "".
        /// </summary>
        public string DefaultFullNameB
        {
            get
            {
                if (sDefName != "")
                    return "[" + sDefOwner + "].[" + sDefName + "]";
                else
                    return "";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scripts through the parent, which is cast to UserDefinedDataType, rather than through
        /// this entity. A SchemaDataException is rethrown.
        /// </summary>
        public override mibeDexScriptChunk ScriptObject(long scriptType,
                                                     string batchSeparator,
                                                     SqlServerCompatibility compatibility)
        {
            try
            {

                return ((mibeDexScriptObject.ScriptDefaultBoundUDDT((UserDefinedDataType)Parent,
                                                     scriptType,
                                                     batchSeparator)));
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The separator is "GO" unless both Parent and the grandparent exist; the grandparent is
        /// then cast to Database for its BatchDelimiter. A null chunk yields "".
        /// </summary>
        public override string ScriptObject(long scriptType)
        {
            try
            {
                string batchSep = "GO";
                if (Parent != null && Parent.Parent != null)
                    batchSep = ((Database)Parent.Parent).BatchDelimiter;

                mibeDexScriptChunk chunk = ((mibeDexScriptObject.ScriptDefaultBoundUDDT((UserDefinedDataType)Parent,
                                                     scriptType,
                                                     batchSep)));

                if(chunk != null)
                    return chunk.Script;

                return "";
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
        }


		/// <summary>
		/// Builds the comparison text from this entity itself, whereas ScriptObject passes the
		/// parent.
		/// </summary>
		public override String ScriptObjectForCmp(long scriptType)
		{
			return (mibeDexScriptObject.ScriptForCmp(this, scriptType));
		}

		#endregion

		#region Serialization

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
		}

		#endregion
	}
}
