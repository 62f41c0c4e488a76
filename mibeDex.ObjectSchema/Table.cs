/*
 * Models a database table as an in-memory schema object. It holds the table's columns, keys,
 * constraints, indexes, triggers, bound defaults and rules, and storage options, and it can script
 * itself and round-trip through a binary snapshot. Loading code fills a Table through the
 * AddObjectToCollection overloads, which attach each child to this table and keep derived flags
 * such as the identity, computed and large-column markers current. SerializeEntity writes every
 * part in a fixed order, with each optional part preceded by a presence marker. The reader
 * constructor consumes exactly that order and branches on the snapshot version for parts that only
 * some formats carry. Keys and indexes are read with column names only, so the reader rebinds them
 * to the table's own Column objects, and columns must therefore be read before them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Besides holding schema data, the class answers IPermission through ListPermissions and takes
	/// part in scripting through the ScriptObject overrides.
	/// </summary>
	public class Table : Entity, IExtendedProperty, IPermission
	{
		/// <summary>
		/// Filegroup names are stored as given. textFileGroup is reported through TextFileGroup
		/// only when the table also has a large column; see hasLargeColumn.
		/// </summary>
		private string				fileGroup;
		private string				textFileGroup;
		/// <summary>
		/// A single object, not a collection. It is null until AddObjectToCollection(PrimaryKey) or
		/// the reader constructor sets it, and serialization writes a null marker in its place
		/// while it is null.
		/// </summary>
		protected PrimaryKey			primaryKey;
		protected UniqueConstraintCollection uniqueKeys;
		protected IndexCollection		indexes;
        protected XmlIndexCollection xmlIndexes;
        protected SpatialIndexCollection spatialIndexes;
		protected ColumnCollection		columns;
		/// <summary>
		/// Foreign keys that point at this table. Unlike foreignKeys, the reader constructor does
		/// not set their Parent to this table.
		/// </summary>
		protected ForeignKeyCollection	foreignKeysReferenced;
		/// <summary>
		/// Foreign keys declared on this table. Each one gets Parent set to this table, whether it
		/// is added or deserialized.
		/// </summary>
		protected ForeignKeyCollection	foreignKeys;
		protected CheckConstraintCollection	checks;
		protected DefaultConstraintCollection	defaults;
		protected TriggerCollection		triggers;
		/// <summary>
		/// Columns bound to standalone defaults and rules, kept apart from the DEFAULT constraints
		/// held in defaults.
		/// </summary>
		protected DefaultBoundColumnCollection	defaultBoundColumns;
		protected RuleBoundColumnCollection		ruleBoundColumns;
		/// <summary>
		/// Serialized as a count followed by each object rather than through a collection
		/// serializer.
		/// </summary>
		protected DBObjectCollection	schemaBoundObjects;
		protected ExtendedPropertyCollection	extendedProperties;

		/// <summary>
		/// Derived flags set while columns and indexes are added. AddObjectToCollection only ever
		/// turns them on, so nothing in this class clears them when the table changes later.
		/// </summary>
		private bool					hasIdentityColumn;
		/// <summary>
		/// Init leaves it empty; only the reader constructor assigns it from the stream.
		/// </summary>
		private string				identityColumn;
		private bool					hasComputedIndex;
		private bool					hasComputedColumn;
        /// <summary>
        /// True when a column needs text-filegroup storage. It decides whether TextFileGroup
        /// reports the stored filegroup or an empty string.
        /// </summary>
        private bool hasLargeColumn;
        /// <summary>
        /// Sticky flag: once any added column is reported by SqlDataTypeHelper.IsSql2008Type, it
        /// stays true.
        /// </summary>
        private bool bHasSql2008DataType;

		/// <summary>
		/// Starts at DependencyRankDefault.tableRank and is carried through serialization
		/// unchanged.
		/// </summary>
		private int					dependencyRank;

		/// <summary>
		/// partitionColumn refers to one of this table's own Column objects. Only its name is
		/// serialized, and the reader looks it up again.
		/// </summary>
		private bool					isPartitioned;
		private string				partitionScheme;
		private Column				partitionColumn;

		/// <summary>
		/// Both start as true in Init and are round-tripped as plain booleans.
		/// </summary>
		private bool					ansiNull;
		private bool					quotedIdentifier;

        /// <summary>
        /// The reader constructor fills these storage and tracking options only for snapshots the
        /// serialization helper reports as containing SQL 2008 objects. Otherwise they keep their
        /// Init values.
        /// </summary>
        private TableFileStream fileStream;
        private bool changeTrackingEnabled;
        private bool changeTrackingColumnsUpdateEnabled;

        private LockEscalationEnum lockEscalation;

        /// <summary>
        /// Init creates an empty instance and the reader constructor may replace it, so it is set
        /// after either path. IsCompressed still guards against null.
        /// </summary>
        private DataCompression dataCompression;

        /// <summary>
        /// Null when the table has no full-text index; serialization then writes a null marker.
        /// </summary>
        private FullTextIndex fullTextIndex;

        /// <summary>
        /// Resets every field to its empty default. Each constructor calls it first, so every
        /// collection exists even when a snapshot section is marked absent and skipped.
        /// </summary>
        private void Init()
        {
            this.fileGroup = string.Empty;
            this.textFileGroup = string.Empty;
            this.defaults = new DefaultConstraintCollection();

            this.primaryKey = null;
            this.columns = new ColumnCollection();
            this.uniqueKeys = new UniqueConstraintCollection(true);
            // Index and XML index collections get explicit comparers here, and the reader rebuilds
            // them with the same comparer types.
            this.indexes = new IndexCollection(true, false, new IndexComparer());
            this.xmlIndexes = new XmlIndexCollection(true, false, new XmlIndexComparer());
            this.spatialIndexes = new SpatialIndexCollection(true);
            this.foreignKeys = new ForeignKeyCollection(true);
            this.foreignKeysReferenced = new ForeignKeyCollection(true);

            this.checks = new CheckConstraintCollection(true);
            this.triggers = new TriggerCollection(true);
            this.defaultBoundColumns = new DefaultBoundColumnCollection();
            this.ruleBoundColumns = new RuleBoundColumnCollection();
            this.schemaBoundObjects = new DBObjectCollection();
            this.extendedProperties = new ExtendedPropertyCollection();

            // identityColumn and hasIdentityColumn start empty and false;
            // AddObjectToCollection(Column) can later set only the flag.
            hasIdentityColumn = false;
            identityColumn = "";
            hasComputedIndex = false;
            hasLargeColumn = false;
            this.bHasSql2008DataType = false;
            this.dependencyRank = DependencyRankDefault.tableRank;

            isPartitioned = false;
            partitionScheme = string.Empty;
            partitionColumn = null;

            // ANSI_NULLS and QUOTED_IDENTIFIER are assumed on until the loader or a snapshot says
            // otherwise.
            ansiNull = true;
            quotedIdentifier = true;

            fileStream = null;
            changeTrackingEnabled = false;
            changeTrackingColumnsUpdateEnabled = false;

            // Disable is the starting value. SerializeEntity writes it as a single byte.
            lockEscalation = LockEscalationEnum.Disable;

            this.dataCompression = new DataCompression();

            fullTextIndex = null;

        }

        /// <summary>
        /// Reads the single index section used by snapshots without SQL 2008 objects, in which XML
        /// indexes appear among the regular indexes flagged by IsXmlIndex. Each index is rebound to
        /// this table's columns. Every flagged one is copied into a new XmlIndex in xmlIndexes and
        /// then removed from indexes. Must run after columns have been read.
        /// </summary>
        private void DeserializeOldIndexes(mibeDexBinaryReader reader, byte options, string snapshotVersion)
        {
            // Flagged indexes are only collected here and removed after the foreach, since
            // removing from indexes while enumerating it would disturb the loop.
            List<Index> tempIndexes = new List<Index>();
            // Presence marker: a null string means the writer had no indexes, so the section is
            // skipped and indexes keeps its Init value.
            if (reader.ReadString() != null)
            {
                indexes = new IndexCollection(reader,
                    new IndexComparer(), options, snapshotVersion);

                Column oCol;
                KeyColumn newKC;
                KeyColumnCollection tempKeycols;

                // The deserialized key columns carry names only. Each is replaced by a new
                // KeyColumn built on the table's Column of that name, keeping sort order and the
                // included flag. Names with no matching column are dropped, so an index stored on
                // (A, B) where B is not among the columns ends with just A.
                foreach (Index ind in indexes)
                {
                    ind.Parent = this;
                    if (ind.IndexColumns != null)
                    {
                        // Matches are gathered into a separate collection and copied back after
                        // Clear, because this loop is still enumerating ind.IndexColumns.
                        tempKeycols = new KeyColumnCollection();
                        foreach (KeyColumn kc in ind.IndexColumns)
                        {
                            oCol = columns.GetItem(kc.Name);
                            if (oCol != null)
                            {
                                newKC = new KeyColumn(oCol, kc.SortOrder);
                                newKC.IsIncluded = kc.IsIncluded;
                                tempKeycols.Add(newKC);
                            }
                        }
                        ind.IndexColumns.Clear();
                        foreach (KeyColumn kc in tempKeycols)
                            ind.IndexColumns.Add(kc);
                    }

                    // Only the partition column's name survives serialization, so it is looked up
                    // again among this table's columns.
                    if (ind.PartitionColumn != null)
                        ind.PartitionColumn = columns.GetItem(ind.PartitionColumn.Name);

                    if (ind.IsXmlIndex)
                    {
                        // The new XmlIndex copies the lock, fill factor, statistics, padding and
                        // secondary-type settings, plus the already rebound key columns and the
                        // extended properties. It is parented to this table like the source index.
                        XmlIndex xmlInd = new XmlIndex(ind.Name);
                        xmlInd.Parent = this;
                        xmlInd.AllowPageLock = ind.AllowPageLock;
                        xmlInd.AllowRowLock = ind.AllowRowLock;
                        xmlInd.FillFactor = ind.FillFactor;
                        xmlInd.IsDisabled = ind.IsDisabled;
                        xmlInd.NoStatisticsRecompute = ind.NoStatisticsRecompute;
                        xmlInd.PadIndex = ind.PadIndex;
                        xmlInd.SecondaryXmlIndexType = ind.SecondaryXmlIndexType;

                        foreach (KeyColumn kc in ind.IndexColumns)
                        {
                            xmlInd.IndexColumns.Add(kc);
                        }

                        foreach (ExtendedProperty xprop in ind.ExtendedProperties)
                        {
                            xmlInd.ExtendedProperties.Add(xprop);
                        }

                        xmlIndexes.Add(xmlInd);
                        tempIndexes.Add(ind);
                    }
                }

                // Runs after the main loop, so the converted XML indexes end up only in
                // xmlIndexes.
                foreach (Index ind in tempIndexes)
                    indexes.Remove(ind);
            }
        }

        /// <summary>
        /// Reads the three index sections that SerializeEntity writes, in the same order: regular,
        /// XML and spatial, each preceded by its own presence marker. Every index is parented to
        /// this table and its key columns are rebound by name to the table's Column objects,
        /// dropping names that are not found. Columns must already be loaded.
        /// </summary>
        private void DeserializeNewIndexes(mibeDexBinaryReader reader, byte options, string snapshotVersion)
        {
            KeyColumn newKC;
            KeyColumnCollection tempKeycols;
            Column oCol;

            if (reader.ReadString() != null)
            {
                indexes = new IndexCollection(reader,
                    new IndexComparer(), options, snapshotVersion);

                // Regular indexes also get their partition column rebound by name after their key
                // columns.
                foreach (Index ind in indexes)
                {
                    ind.Parent = this;
                    if (ind.IndexColumns != null)
                    {
                        tempKeycols = new KeyColumnCollection();
                        foreach (KeyColumn kc in ind.IndexColumns)
                        {
                            oCol = columns.GetItem(kc.Name);
                            if (oCol != null)
                            {
                                newKC = new KeyColumn(oCol, kc.SortOrder);
                                newKC.IsIncluded = kc.IsIncluded;
                                tempKeycols.Add(newKC);
                            }
                        }
                        ind.IndexColumns.Clear();
                        foreach (KeyColumn kc in tempKeycols)
                            ind.IndexColumns.Add(kc);
                    }

                    if (ind.PartitionColumn != null)
                        ind.PartitionColumn = columns.GetItem(ind.PartitionColumn.Name);
                }
            }

            //xml indexes
            if (reader.ReadString() != null)
            {
                // Each collection present in the stream replaces the Init instance wholesale,
                // discarding anything added to it earlier.
                xmlIndexes = new XmlIndexCollection(reader, new XmlIndexComparer(), options, snapshotVersion);

                foreach (XmlIndex ind in xmlIndexes)
                {
                    ind.Parent = this;
                    if (ind.IndexColumns != null)
                    {
                        // Same rebinding as for regular indexes: gather the matches, clear, then
                        // add them back, keeping sort order and the included flag.
                        tempKeycols = new KeyColumnCollection();
                        foreach (KeyColumn kc in ind.IndexColumns)
                        {
                            oCol = columns.GetItem(kc.Name);
                            if (oCol != null)
                            {
                                newKC = new KeyColumn(oCol, kc.SortOrder);
                                newKC.IsIncluded = kc.IsIncluded;
                                tempKeycols.Add(newKC);
                            }
                        }
                        ind.IndexColumns.Clear();
                        foreach (KeyColumn kc in tempKeycols)
                            ind.IndexColumns.Add(kc);
                    }
                }
            }

            //spatial
            if (reader.ReadString() != null)
            {
                // Spatial indexes are rebound like the others; their collection is built here with
                // a null comparer argument.
                spatialIndexes = new SpatialIndexCollection(reader,
                    null, options, snapshotVersion);

                foreach (SpatialIndex ind in spatialIndexes)
                {
                    ind.Parent = this;
                    if (ind.IndexColumns != null)
                    {
                        tempKeycols = new KeyColumnCollection();
                        foreach (KeyColumn kc in ind.IndexColumns)
                        {
                            oCol = columns.GetItem(kc.Name);
                            if (oCol != null)
                            {
                                newKC = new KeyColumn(oCol, kc.SortOrder);
                                newKC.IsIncluded = kc.IsIncluded;
                                tempKeycols.Add(newKC);
                            }
                        }
                        ind.IndexColumns.Clear();
                        foreach (KeyColumn kc in tempKeycols)
                            ind.IndexColumns.Add(kc);
                    }
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Table()
        {
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">owner name</param>
        /// <param name="name">table name</param>
        public Table(string owner, string name)
            : base(owner, name, ObjectType.Table)
        {
            // The base constructor receives owner, name and ObjectType.Table, and Init then resets
            // the table's own fields.
            Init();
        }

        #region Object Model Related

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="primaryKey"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(PrimaryKey primaryKey)
        {
            // Replaces any existing primary key rather than adding to a collection, so the table
            // holds at most one. The key is parented to this table first.
            primaryKey.Parent = this;
            this.primaryKey = primaryKey;
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="uniqueKey"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(UniqueConstraint uniqueKey)
        {
            // The child is parented first, and the collection is recreated only if it was left
            // null before the Add.
            uniqueKey.Parent = this;

            if (this.uniqueKeys == null)
                this.uniqueKeys = new UniqueConstraintCollection(true);
            this.uniqueKeys.Add(uniqueKey);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="column"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(Column column)
        {
            // Besides storing the column, this keeps the table-level flags current. The flags are
            // only ever set here, never cleared.
            column.Parent = this;

            if (columns == null)
                columns = new ColumnCollection();
            columns.Add(column);

            if (column.IsIdentity)
                hasIdentityColumn = true;

            if (column.IsComputed)
                hasComputedColumn = true;

            // The large-column check runs only while textFileGroup is non-empty, so TextFileGroup
            // must be assigned before columns are added. A blob column added earlier leaves
            // hasLargeColumn false, and TextFileGroup would then report an empty string.
            if (!hasLargeColumn && !string.IsNullOrEmpty(this.textFileGroup))
            {
                // Blob types and user-defined types count as large. For example, with
                // textFileGroup set to TEXTFG, adding a column that IsBlobType accepts sets the
                // flag, and TextFileGroup starts returning TEXTFG.
                if (SqlDataTypeHelper.IsBlobType(column.DataType.NativeType) ||
                    column.DataType.DataTypeDefinition == SqlDataTypeDefinition.UserDefinedType)
                    hasLargeColumn = true;
            }

            // Skips the type check once the flag is already true, so later columns cannot reset
            // it.
            if (!this.bHasSql2008DataType)
                this.bHasSql2008DataType = SqlDataTypeHelper.IsSql2008Type(column.DataType.Name, column.DataType.NativeType);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="index"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(Index index)
        {
            // A computed index sets hasComputedIndex; the public HasComputedIndex setter can also
            // change it.
            index.Parent = this;

            if (indexes == null)
                indexes = new IndexCollection(true);
            indexes.Add(index);

            if (index.IsComputed)
                hasComputedIndex = true;
        }
        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="index"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(XmlIndex index)
        {
            // XML indexes go to xmlIndexes, separate from the regular index list that
            // SerializeEntity writes first.
            index.Parent = this;

            if (indexes == null)
                xmlIndexes = new XmlIndexCollection(true);
            xmlIndexes.Add(index);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(SpatialIndex index)
        {
            // Spatial indexes are kept in their own collection and parented like the rest.
            index.Parent = this;

            if (spatialIndexes == null)
                spatialIndexes = new SpatialIndexCollection(true);
            spatialIndexes.Add(index);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="foreignKey"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(ForeignKey foreignKey)
        {
            // This and the remaining overloads follow one pattern: set Parent to this table,
            // create the collection if it is null, then Add.
            foreignKey.Parent = this;
            if (this.foreignKeys == null)
                this.foreignKeys = new ForeignKeyCollection(true);
            this.foreignKeys.Add(foreignKey);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="checkConstraint"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(CheckConstraint checkConstraint)
        {
            checkConstraint.Parent = this;
            if (this.checks == null)
                this.checks = new CheckConstraintCollection(true);
            this.checks.Add(checkConstraint);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="defaultConstraint"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(DefaultConstraint defaultConstraint)
        {
            defaultConstraint.Parent = this;
            if (defaults == null)
                defaults = new DefaultConstraintCollection();
            defaults.Add(defaultConstraint);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="trigger"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(Trigger trigger)
        {
            trigger.Parent = this;
            if (triggers == null)
                triggers = new TriggerCollection(true);
            triggers.Add(trigger);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="defaultBoundColumn"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(DefaultBoundColumn defaultBoundColumn)
        {
            defaultBoundColumn.Parent = this;
            if (defaultBoundColumns == null)
                defaultBoundColumns = new DefaultBoundColumnCollection();
            defaultBoundColumns.Add(defaultBoundColumn);
        }

        /// <summary>
        /// This function only accessed from class DataAccess
        /// </summary>
        /// <param name="ruleBoundColumn"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddObjectToCollection(RuleBoundColumn ruleBoundColumn)
        {
            ruleBoundColumn.Parent = this;
            if (ruleBoundColumns == null)
                ruleBoundColumns = new RuleBoundColumnCollection();
            ruleBoundColumns.Add(ruleBoundColumn);
        }

        /// <summary>
        /// A plain pass-through for the data filegroup, unlike TextFileGroup, which filters on
        /// hasLargeColumn.
        /// </summary>
        public string TableFileGroup
        {
            get { return this.fileGroup; }
            set { this.fileGroup = value; }
        }

        public string TextFileGroup
        {
            // Hides a stored text filegroup when no large column was found. For example, a stored
            // TEXTFG with hasLargeColumn false returns an empty string, and with it true returns
            // TEXTFG. An empty or null stored value is returned as is.
            get 
            {
                if (!string.IsNullOrEmpty(this.textFileGroup))
                {
                    if (hasLargeColumn == false)
                        return string.Empty;
                    else
                        return this.textFileGroup;
                }
                return this.textFileGroup; 
            }
            set { this.textFileGroup = value; }
        }

        /// <summary>
        /// Property hasIdentityColumn
        /// </summary>
        public bool HasIdentityColumn
        {
            get{ return this.hasIdentityColumn; }
        }

        /// <summary>
        /// Identity Column Name
        /// </summary>
        public string IdentityColumn
        {
            // Read-only. Only the reader constructor assigns the backing field.
            get { return identityColumn; }
        }

        /// <summary>
        /// Has computed index
        /// </summary>
        public bool HasComputedIndex
        {
            get{ return this.hasComputedIndex; }
            set { this.hasComputedIndex = value; }
        }

        /// <summary>
        /// Has computed column
        /// </summary>
        public bool HasComputedColumn
        {
            get { return hasComputedColumn; }
            set { hasComputedColumn = value; }
        }

        /// <summary>
        /// Set by AddObjectToCollection(Column), or read from snapshots that contain SQL 2008
        /// objects. There is no setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasSql2008DataType
        {
            get { return this.bHasSql2008DataType; }
        }

        /// <summary>
        /// Dependency Rank
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int DependencyRank
        {
            get { return dependencyRank; }
            set { dependencyRank = value; }
        }

        /// <summary>
        /// Property columns
        /// </summary>
        public ColumnCollection Columns
        {
            // Returns the collection held by this table, not a copy, so changes made through it
            // apply to this table.
            get { return columns; }
        }

        /// <summary>
        /// Property uniqueKeys
        /// </summary>
        public UniqueConstraintCollection UniqueConstraints
        {
            get { return uniqueKeys; }
        }

        /// <summary>
        /// Property indexes
        /// </summary>
        public IndexCollection Indexes
        {
            get { return indexes; }
        }

         /// <summary>
        /// Property xmlIndexes
        /// </summary>
        public XmlIndexCollection XmlIndexes
        {
            get { return xmlIndexes; }
        }

        public SpatialIndexCollection SpatialIndexes
        {
            get { return spatialIndexes; }
        }

        /// <summary>
        /// Property PrimaryKey
        /// </summary>
        public PrimaryKey PrimaryKey
        {
            get { return primaryKey; }
        }

        /// <summary>
        /// Property foreignKeysReferenced
        /// </summary>
        public ForeignKeyCollection ForeignKeysReferenced
        {
            get { return foreignKeysReferenced; }
        }

        /// <summary>
        /// Property foreignKey
        /// </summary>
        public ForeignKeyCollection ForeignKeys
        {
            get { return foreignKeys; }
        }

        /// <summary>
        /// Property checks
        /// </summary>
        public CheckConstraintCollection CheckConstraints
        {
            get { return checks; }
        }

        /// <summary>
        /// Property defaults
        /// </summary>
        public DefaultConstraintCollection DefaultConstraints
        {
            get { return defaults; }
        }

        /// <summary>
        /// Property triggers
        /// </summary>
        public TriggerCollection Triggers
        {
            get { return triggers; }
        }

        /// <summary>
        /// Property defaultBoundColumns
        /// </summary>
        public DefaultBoundColumnCollection DefaultBoundToColumns
        {
            get { return defaultBoundColumns; }
        }

        /// <summary>
        /// Property ruleBoundColumns
        /// </summary>
        public RuleBoundColumnCollection RuleBoundToColumns
        {
            get { return ruleBoundColumns; }
        }

        /// <summary>
        /// Property schemaBoundObjects
        /// </summary>
        public DBObjectCollection SchemaBoundObjects
        {
            get { return schemaBoundObjects; }
        }

        /// <summary>
        /// Property extendedProperties
        /// </summary>
        public ExtendedPropertyCollection ExtendedProperties
        {
            get { return extendedProperties; }
        }

        /// <summary>
        /// Property isPartitioned
        /// </summary>
        public bool IsPartitioned
        {
            get { return isPartitioned; }
            set { isPartitioned = value; }
        }

        /// <summary>
        /// Stored as given and written to the snapshot as a plain string.
        /// </summary>
        public string PartitionScheme
        {
            get { return partitionScheme; }
            set { partitionScheme = value; }
        }

        /// <summary>
        /// Property partitionColumn
        /// </summary>
        public Column PartitionColumn
        {
            // The reader constructor sets this to a Column taken from this table's columns, looked
            // up by the serialized name.
            get { return partitionColumn; }
            set { partitionColumn = value; }
        }

        /// <summary>
        /// Property AnsiNullsOn
        /// </summary>
        public bool AnsiNullsOn
        {
            get { return ansiNull; }
            set { ansiNull = value; }
        }

        /// <summary>
        /// Property QuotedIdentifierOn
        /// </summary>
        public bool QuotedIdentifierOn
        {
            get { return quotedIdentifier; }
            set { quotedIdentifier = value; }
        }

        /// <summary>
        /// True only when a DataCompression object exists and holds at least one item.
        /// </summary>
        public bool IsCompressed
        {
            get
            {
                if (dataCompression != null && dataCompression.Items.Count > 0)
                    return true;
                return false;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TableFileStream FileStream
        {
            get { return fileStream; }
            set { fileStream = value; }
        }

        public string FileStreamFileGroup
        {
            // Both FileStream helpers return an empty string when no FILESTREAM settings are
            // attached, so callers need not test FileStream for null.
            get { return fileStream == null ? string.Empty : fileStream.FileGroup; }
        }

        public string FileStreamPartitionScheme
        {
            get { return fileStream == null ? string.Empty : fileStream.PartitionSchema; }
        }

        public LockEscalationEnum LockEscalation
        {
            get { return lockEscalation; }
            set { lockEscalation = value; }
        }

        public bool ChangeTrackingEnabled
        {
            get { return changeTrackingEnabled; }
            set { changeTrackingEnabled = value; }
        }

        public bool ChangeTrackingColumnsUpdateEnabled
        {
            get { return changeTrackingColumnsUpdateEnabled; }
            set { changeTrackingColumnsUpdateEnabled = value; }
        }

        /// <summary>
        /// There is no setter; the reader constructor is the only place that replaces the instance.
        /// </summary>
        public DataCompression DataCompression
        {
            get { return dataCompression; }
        }

        public FullTextIndex FullTextIndex
        {
            get { return fullTextIndex; }
            set { fullTextIndex = value; }
        }
        #endregion

        /// <summary>
        /// Delegates to PermissionHelper, passing this table.
        /// </summary>
        public PermissionCollection ListPermissions()
        {
            return PermissionHelper.GetPermissions(this);
        }

        #region IScriptable Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        /// <summary>
        /// The table scripted as one object comes with its keys, constraints, defaults, indexes
        /// and foreign keys.
        /// </summary>
        private const long TableParts = (long)(ScriptOption.PrimaryKey | ScriptOption.UniqueConstraint | ScriptOption.CheckConstraint
            | ScriptOption.DefaultConstraint | ScriptOption.Index | ScriptOption.ForeignKey);

        /// <summary>
        /// The caller's scriptType is ORed with TableParts, so those parts are always included and
        /// cannot be switched off by the caller. Other flags pass through unchanged.
        /// </summary>
        public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator,
            SqlServerCompatibility compatibility)
        {
            return mibeDexScriptObject.Script(this, scriptType | TableParts, batchSeparator,
                string.Empty, compatibility, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Create based on a DB Serialization file, using default engine: SQL2000
        /// </summary>
        /// <param name="scriptType"></param>
        /// <returns></returns>
        public override string ScriptObject(long scriptType)
        {
            // The default batch separator, used when the table has no parent.
            string batchSep = "GO";

            // The parent must be a Database, since it is cast to one to read its BatchDelimiter.
            if (this.Parent != null)
                batchSep = ((Database)Parent).BatchDelimiter;

            mibeDexScriptChunk resultScript = mibeDexScriptObject.Script(this,
                scriptType | TableParts, batchSep, string.Empty,
                false, string.Empty, string.Empty);

            // A null chunk from the scripter becomes an empty string.
            if (resultScript != null)
                return resultScript.Script;
            return string.Empty;
        }
        #endregion

        #region Serialization Support

        /// <summary>
        /// Writes the table in the exact order the reader constructor expects. Each optional part
        /// is preceded by a marker: string.Empty when the part follows and a null string when it
        /// does not. Extended properties and data compression are always written, with no marker.
        /// Any field added here must be read at the same position in the reader.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter writer, byte options,
            CollationDictionary collationDictionary, mibeDexLogUtil log)
        {
            try
            {
                // The log is optional, and every logging call is guarded by a null check.
                if (log != null)
                {
                    log.WriteLine("\r", false);
                    log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
                        "table " + FullName + " started"));
                }

                // The header comes first: owner, name and version, then the filegroups and the
                // identity, computed and rank values.
                writer.Write(this.owner);
                writer.Write(this.name);
                writer.Write(this.version);

                writer.Write(this.fileGroup);
                writer.Write(this.textFileGroup);

                writer.Write(this.hasIdentityColumn);
                writer.Write(this.identityColumn);
                writer.Write(this.hasComputedIndex);

                writer.Write(this.hasComputedColumn);
                writer.Write(this.dependencyRank);

                // Always written. The reader reads it back only when the snapshot version says it
                // contains SQL 2008 objects.
                writer.Write(this.bHasSql2008DataType);

                // Columns come first among the parts, because the reader rebinds keys, indexes and
                // the partition column to them by name.
                if (this.columns.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.columns.SerializeEntity(writer, options, collationDictionary, log);
                }
                else
                    writer.Write((string)null);

                if (this.primaryKey != null)
                {
                    writer.Write(string.Empty);
                    this.primaryKey.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.uniqueKeys.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.uniqueKeys.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                // Regular, XML and spatial indexes are written as three separate marked sections,
                // matching DeserializeNewIndexes.
                if (this.indexes.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.indexes.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                //xml indexes
                if (this.xmlIndexes.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.xmlIndexes.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.spatialIndexes.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.spatialIndexes.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.foreignKeysReferenced.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.foreignKeysReferenced.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.foreignKeys.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.foreignKeys.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.checks.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.checks.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.defaults.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.defaults.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.triggers.Count > 0)
                {
                    writer.Write(string.Empty);
                    this.triggers.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.defaultBoundColumns.Count > 0)
                {
                    if (log != null)
                    { 
                        log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "columns bound to defaults"));
                    }
                    writer.Write(string.Empty);
                    this.defaultBoundColumns.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.ruleBoundColumns.Count > 0)
                {
                    if (log != null)
                    {
                        log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "columns bound to rules"));
                    }
                    writer.Write(string.Empty);
                    this.ruleBoundColumns.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (this.schemaBoundObjects.Count > 0)
                {
                    if (log != null)
                    {
                        log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty",
                            "objects bound with schema"));
                    }
                    writer.Write(string.Empty);

                    // There is no collection serializer for these, so the count is written first
                    // and each object follows. The reader loops that many times.
                    writer.Write(this.schemaBoundObjects.Count);
                    foreach (DBObject oO in this.schemaBoundObjects)
                        oO.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                // No presence marker is written, because the reader always constructs an
                // ExtendedPropertyCollection at this point.
                this.extendedProperties.SerializeEntity(writer, options, log);

                writer.Write(this.isPartitioned);
                writer.Write(this.partitionScheme);

                // The partition column is stored by name only, after its marker.
                if (this.partitionColumn != null)
                {
                    writer.Write(string.Empty);
                    writer.Write(this.partitionColumn.Name);
                }
                else
                    writer.Write((string)null);

                writer.Write(this.ansiNull);
                writer.Write(this.quotedIdentifier);

                // Persisting the flag spares the reader from re-deriving it from column types for
                // formats that carry it.
                writer.Write(this.hasLargeColumn);

                if (this.fileStream != null)
                {
                    writer.Write(string.Empty);
                    fileStream.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                // Narrowed to a byte. The reader casts the byte back to LockEscalationEnum, so the
                // enum's values must fit in a byte.
                writer.Write((byte)lockEscalation);

                writer.Write(this.changeTrackingEnabled);
                writer.Write(this.changeTrackingColumnsUpdateEnabled);

                // Always written without a marker, matching the unconditional read in the reader.
                this.dataCompression.SerializeEntity(writer, options, log);

                if (this.fullTextIndex != null)
                {
                    writer.Write(string.Empty);
                    fullTextIndex.SerializeEntity(writer, options, log);
                }
                else
                    writer.Write((string)null);

                if (log != null)
                {
                    log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
                        "table " + FullName + " finished"));
                }
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException is passed on as it is.
                throw sde;
            }
            catch (Exception oEx)
            {
                // Any other exception is wrapped with the errSerializeSaveTable key, so callers
                // see a single exception type.
                throw new SchemaDataException("errSerializeSaveTable", oEx);
            }
        }

        /// <summary>
        /// Rebuilds a table from a stream written by SerializeEntity. snapshotVersion decides which
        /// parts the stream carries, and parent becomes this table's owner database. Parts marked
        /// absent keep their Init defaults.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Table(mibeDexBinaryReader reader, byte options, Database parent,
            string snapshotVersion, CollationDictionary collationDictionary)
        {
            try
            {
                // Init runs first, so every part the stream marks absent still has an empty
                // default.
                Init();

                // objectType and parent are assigned directly here, because this constructor
                // passes nothing to the base constructor.
                objectType = ObjectType.Table;
                this.parent = parent;

                this.owner = reader.ReadString();
                this.name = reader.ReadString();
                this.version = reader.ReadInt32();

                this.fileGroup = reader.ReadString();
                this.textFileGroup = reader.ReadString();

                this.hasIdentityColumn = reader.ReadBoolean();
                this.identityColumn = reader.ReadString();
                this.hasComputedIndex = reader.ReadBoolean();

                this.hasComputedColumn = reader.ReadBoolean();
                this.dependencyRank = reader.ReadInt32();

                // The flag is present only in versions with SQL 2008 objects; otherwise it stays
                // false.
                this.bHasSql2008DataType = false;
                if (mibeDexSerializationHelper.ContainsSql2008Objects(snapshotVersion))
                    this.bHasSql2008DataType = reader.ReadBoolean();

                // For versions without SQL 2008 objects, a marker-guarded string, two booleans and
                // a string sit at this position. They are read and discarded so that the next read
                // lands on the columns marker.
                if (!mibeDexSerializationHelper.ContainsSql2008Objects(snapshotVersion))
                {
                    //have to consume some values
                    if (reader.ReadString() != null) //filestream datagroup
                        reader.ReadString();
                    reader.ReadBoolean(); //LockEscalation
                    reader.ReadBoolean();
                    reader.ReadString();
                }

                // Columns are read before any key, index or partition data, because all of those
                // are rebound to these Column objects by name.
                if (reader.ReadString() != null)
                    this.columns = new ColumnCollection(reader, null, options, this, snapshotVersion, collationDictionary);

				#region primaryKey, uniqueKeys, indexes
				Column oCol;
				KeyColumnCollection tempKeycols;
				// The primary key's columns are rebound like index columns, keeping sort order
				// only. Names not found in columns are dropped.
				if(reader.ReadString() != null)
				{
					primaryKey = new PrimaryKey(reader, options, snapshotVersion);
					primaryKey.Parent = this;

					if (primaryKey.KeyColumns != null)
					{
						tempKeycols = new KeyColumnCollection();
						foreach(KeyColumn kc in primaryKey.KeyColumns)
						{
                            oCol = columns.GetItem(kc.Name);
                            if (oCol != null)
                                tempKeycols.Add(new KeyColumn(oCol, kc.SortOrder));
						}
                        primaryKey.KeyColumns.Clear();
						foreach(KeyColumn kc in tempKeycols)
                            primaryKey.KeyColumns.Add(kc);
					}

                    if (primaryKey.PartitionColumn != null)
                        primaryKey.PartitionColumn = columns.GetItem(primaryKey.PartitionColumn.Name);
				}

				// Each unique constraint is parented and rebound in the same way as the primary
				// key, including its partition column.
				if(reader.ReadString() != null)
				{
					uniqueKeys = new UniqueConstraintCollection(reader, null, options, snapshotVersion);

					foreach(UniqueConstraint uqk in uniqueKeys)
					{
						uqk.Parent = this;

						if (uqk.KeyColumns != null)
						{
							tempKeycols = new KeyColumnCollection();
							foreach(KeyColumn kc in uqk.KeyColumns)
							{
                                oCol = columns.GetItem(kc.Name);
                                if (oCol != null)
                                    tempKeycols.Add(new KeyColumn(oCol, kc.SortOrder));
							}
                            uqk.KeyColumns.Clear();
							foreach(KeyColumn kc in tempKeycols)
                                uqk.KeyColumns.Add(kc);
						}

                        if (uqk.PartitionColumn != null)
                            uqk.PartitionColumn = columns.GetItem(uqk.PartitionColumn.Name);
					}
				}

                //indexes
                if (mibeDexSerializationHelper.ContainsSql2008Objects(snapshotVersion))
                    DeserializeNewIndexes(reader, options, snapshotVersion);
                else
                    DeserializeOldIndexes(reader, options, snapshotVersion);

				// Index sections have just been read by the helper chosen by snapshot version.
				// Foreign keys that reference this table are read here without setting Parent,
				// while the table's own foreign keys are parented below.
				if(reader.ReadString() != null)
                    foreignKeysReferenced = new ForeignKeyCollection(reader, null, options, snapshotVersion);

				if(reader.ReadString() != null)
				{
                    foreignKeys = new ForeignKeyCollection(reader, null, options, snapshotVersion);

					foreach(ForeignKey fk in foreignKeys)
						fk.Parent = this;
				}

				// Checks, defaults and triggers receive this table through their collection
				// constructors rather than through a Parent loop.
				if(reader.ReadString() != null)
                    checks = new CheckConstraintCollection(reader, null, options, this, snapshotVersion);

				if(reader.ReadString() != null)
                    defaults = new DefaultConstraintCollection(reader, null, options, this, snapshotVersion);

				if(reader.ReadString() != null)
                    triggers = new TriggerCollection(reader, null, options, this, snapshotVersion);

				if(reader.ReadString() != null)
				{
                    defaultBoundColumns = new DefaultBoundColumnCollection(reader, null, options);

					foreach(DefaultBoundColumn dc in defaultBoundColumns)
						dc.Parent = this;
				}

				if(reader.ReadString() != null)
				{
                    ruleBoundColumns = new RuleBoundColumnCollection(reader, null, options);

					foreach(RuleBoundColumn dc in ruleBoundColumns)
						dc.Parent = this;
				}

				// Mirrors the writer: marker, count, then that many DBObject records.
				if(reader.ReadString() != null)
				{
					schemaBoundObjects = new DBObjectCollection();
					int iCount = reader.ReadInt32();
					for(int i = 0; i < iCount; i ++)
						schemaBoundObjects.Add(new DBObject(reader, options));
				}

                // Always read, because the writer emits extended properties without a marker.
                extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, snapshotVersion);

				isPartitioned = reader.ReadBoolean();
				partitionScheme = reader.ReadString();

				// Two reads when the part is present: the marker, then the column name, which is
				// looked up in columns.
				if(reader.ReadString() == null)
					partitionColumn = null;
				else
					partitionColumn = columns.GetItem(reader.ReadString());

				ansiNull = reader.ReadBoolean();
				quotedIdentifier = reader.ReadBoolean();

                //table level property used to track whether textfilegroup 
                //info needs to be collected for re-serialization
                if (mibeDexSerializationHelper.ContainsTableLargeColumnFlag(snapshotVersion))
                {
                    // Formats with the flag carry the value written by SerializeEntity.
                    hasLargeColumn = reader.ReadBoolean();
                }
                else if (!string.IsNullOrEmpty(this.textFileGroup))
                {
                    //need to reassess whether there are large columns, look for:
                    //1. Text, NText, Image, xml
                    //2. Varchar(MAX), n/varchar(MAX), varbinary(MAX)
                    //3. UserDefinedType (view the worst possible case)
                    foreach (Column col in this.columns)
                    {
                        // Fallback scan, run only when a text filegroup was stored. The first
                        // column whose native type equals one of these names under
                        // StrCmpCultureIns, or whose type is user-defined, sets the flag and ends
                        // the loop. For example, an nvarchar(max) column sets it, while a table of
                        // only int columns leaves it false.
                        if (mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "text") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "ntext") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "image") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "xml") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "varchar(max)") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "nvarchar(max)") == 0 ||
                            mibeDexFormat.StrCmpCultureIns(col.DataType.NativeType, "varbinary(max)") == 0 ||
                            col.DataType.DataTypeDefinition == SqlDataTypeDefinition.UserDefinedType)
                        {
                            this.hasLargeColumn = true;
                            break;
                        }
                    }
                }

                
                // These trailing parts exist only in versions with SQL 2008 objects. For other
                // versions, the fields keep their Init values.
                if (mibeDexSerializationHelper.ContainsSql2008Objects(snapshotVersion))
                {
                    if (reader.ReadString() != null)
                    {
                        fileStream = new TableFileStream(this, reader, options, snapshotVersion);
                        // The FILESTREAM object is built with this table and initialized after
                        // columns are loaded.
                        fileStream.InitFileStreamConstraint();
                    }

                    // Read as one byte, matching the writer, and cast to the enum without a range
                    // check.
                    lockEscalation = (LockEscalationEnum)reader.ReadByte();

                    changeTrackingEnabled = reader.ReadBoolean();
                    changeTrackingColumnsUpdateEnabled = reader.ReadBoolean();

                    // Always present in these versions, with no marker, and it replaces the Init
                    // instance.
                    dataCompression = new DataCompression(reader, options, snapshotVersion);
         
                    if (reader.ReadString() != null)
                        fullTextIndex = new FullTextIndex(reader, this, options, snapshotVersion);
                }
                #endregion
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException from any nested reader is passed on as it is.
                throw sde;
            }
            catch (Exception oEx)
            {
                // Any other failure while reading is wrapped with the errSerializeLoadTable key.
                throw new SchemaDataException("errSerializeLoadTable", oEx);
            }
        }
        #endregion

	}
}
