using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// A named database object. FullNameDelimited is the name as a script writes it.
    /// </summary>
    public abstract class EntityBase
    {
        #region Fields

        private readonly string name;
        private object parent;

        #endregion

        #region Constructors

        /// <summary>An object of the name.</summary>
        protected EntityBase(string name)
        {
            this.name = name;
        }

        #endregion

        #region Properties

        /// <summary>The object's name.</summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>The object this one belongs to (a column's table or view), or null.</summary>
        public object Parent
        {
            get { return this.parent; }
            protected internal set { this.parent = value; }
        }

        /// <summary>The name as a script writes it.</summary>
        public virtual string FullNameDelimited
        {
            get { return Delimit(this.Name); }
        }

        #endregion

        #region Methods

        /// <summary>The name in double quotes, inner quotes doubled.</summary>
        public static string Delimit(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The name.</summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }

    /// <summary>
    /// A list of named entities, looked up by name the way the dictionary compares names.
    /// </summary>
    public class EntityCollection<T> : IEnumerable<T> where T : EntityBase
    {
        #region Fields

        /// <summary>The entities in the order they were added.</summary>
        protected readonly List<T> items = new List<T>();

        #endregion

        #region Properties

        /// <summary>The number of entities.</summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>The entity at the index.</summary>
        public T this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>The first entity of the name, or null.</summary>
        public T this[string name]
        {
            get
            {
                foreach (T item in this.items)
                {
                    if (StringHelper.Compare(item.Name, name) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>Adds the entity at the end.</summary>
        public void Add(T item)
        {
            this.items.Add(item);
        }

        /// <summary>Removes every entity.</summary>
        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>True when the entity is in the list.</summary>
        public bool Contains(T item)
        {
            return this.items.Contains(item);
        }

        /// <summary>The entities in order.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// What CollectSchema reads.
    /// </summary>
    public class SchemaOptions
    {
        #region Fields

        private bool collectTables = true;
        private bool collectViews = true;
        private bool collectColumns = true;
        private bool collectIndexes = true;
        private bool collectForeignKeys = true;
        private bool collectTriggers = true;
        private bool collectTypes = true;

        #endregion

        #region Properties

        /// <summary>A new instance holding the defaults: everything is read.</summary>
        public static SchemaOptions DefaultOptions
        {
            get { return new SchemaOptions(); }
        }

        /// <summary>Tables are read.</summary>
        public bool CollectTables
        {
            get { return this.collectTables; }
            set { this.collectTables = value; }
        }

        /// <summary>Views are read.</summary>
        public bool CollectViews
        {
            get { return this.collectViews; }
            set { this.collectViews = value; }
        }

        /// <summary>Columns are read.</summary>
        public bool CollectColumns
        {
            get { return this.collectColumns; }
            set { this.collectColumns = value; }
        }

        /// <summary>Keys and unique indexes are read.</summary>
        public bool CollectIndexes
        {
            get { return this.collectIndexes; }
            set { this.collectIndexes = value; }
        }

        /// <summary>Foreign keys are read (scripts order tables and handle keys by them).</summary>
        public bool CollectForeignKeys
        {
            get { return this.collectForeignKeys; }
            set { this.collectForeignKeys = value; }
        }

        /// <summary>Triggers are read (scripts disable the triggers of the tables that have them).</summary>
        public bool CollectTriggers
        {
            get { return this.collectTriggers; }
            set { this.collectTriggers = value; }
        }

        /// <summary>Types are read.</summary>
        public bool CollectTypes
        {
            get { return this.collectTypes; }
            set { this.collectTypes = value; }
        }

        #endregion
    }

    /// <summary>
    /// A connection to one database and the objects read from it.
    /// </summary>
    public abstract class Database : EntityBase
    {
        #region Fields

        private readonly SchemaCollection schemas = new SchemaCollection();
        private readonly TableCollection tables = new TableCollection();
        private readonly ViewCollection views = new ViewCollection();
        private SchemaOptions options = SchemaOptions.DefaultOptions;

        #endregion

        #region Constructors

        /// <summary>A database of the name, with the default schema options.</summary>
        protected Database(string name) : base(name)
        {
        }

        #endregion

        #region Properties

        /// <summary>What CollectSchema reads.</summary>
        public SchemaOptions Options
        {
            get { return this.options; }
            set { this.options = value; }
        }

        /// <summary>The schemas read.</summary>
        public SchemaCollection Schemas
        {
            get { return this.schemas; }
        }

        /// <summary>The tables read.</summary>
        public TableCollection Tables
        {
            get { return this.tables; }
        }

        /// <summary>The views read.</summary>
        public ViewCollection Views
        {
            get { return this.views; }
        }

        #endregion

        #region Methods

        /// <summary>Reads the tables, views, columns and keys the options ask for.</summary>
        public abstract void CollectSchema();

        /// <summary>Checks a where clause against an object; throws OperationException when the database refuses it.</summary>
        public abstract void ValidateWhereClause(TableViewBase entity, string whereClause);

        /// <summary>True when no two rows of the object share a value of the index's columns.</summary>
        public abstract bool IsIndexUnique(TableViewBase entity, DataIndex index);

        #endregion
    }

    /// <summary>
    /// A table or view: its columns, keys, and the settings of its comparison (key, where clause).
    /// </summary>
    public abstract class TableViewBase : EntityBase
    {
        #region Fields

        private readonly ColumnCollection columns = new ColumnCollection();
        private readonly ColumnCollection excludedColumns = new ColumnCollection();
        private readonly ColumnCollection mappedColumns = new ColumnCollection();
        private readonly DataIndexCollection dataIndexes = new DataIndexCollection();
        private readonly Database database;
        private readonly string schema;
        private string whereClause = string.Empty;
        private DataIndex selectedIndex;

        #endregion

        #region Constructors

        /// <summary>An object of the database's schema.</summary>
        protected TableViewBase(Database database, string schema, string name) : base(name)
        {
            this.database = database;
            this.schema = schema;
        }

        #endregion

        #region Properties

        /// <summary>The database the object was read from.</summary>
        public Database Database
        {
            get { return this.database; }
        }

        /// <summary>The object's schema (owner).</summary>
        public string Schema
        {
            get { return this.schema; }
        }

        /// <summary>Schema and name as a script writes them.</summary>
        public override string FullNameDelimited
        {
            get { return Delimit(this.Schema) + "." + Delimit(this.Name); }
        }

        /// <summary>The object's columns in their order.</summary>
        public ColumnCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>Columns whose data type the engine cannot compare; they take no part.</summary>
        public ColumnCollection ExcludedColumns
        {
            get { return this.excludedColumns; }
        }

        /// <summary>The included paired columns, in pair order, as the last comparison read them.</summary>
        public ColumnCollection MappedColumns
        {
            get { return this.mappedColumns; }
        }

        /// <summary>The keys rows can be matched by.</summary>
        public DataIndexCollection DataIndexes
        {
            get { return this.dataIndexes; }
        }

        /// <summary>Filter applied to the rows read (without the WHERE keyword).</summary>
        public string WhereClause
        {
            get { return this.whereClause; }
            set { this.whereClause = value; }
        }

        /// <summary>The key chosen by the user, or null to use the candidate index.</summary>
        public DataIndex SelectedIndex
        {
            get { return this.selectedIndex; }
            set { this.selectedIndex = value; }
        }

        /// <summary>
        /// The key the comparison uses when none is selected: the primary key, else the first unique
        /// constraint, else the first unique index.
        /// </summary>
        public DataIndex CandidateIndex
        {
            get
            {
                DataIndex candidate = null;
                foreach (DataIndex index in this.dataIndexes)
                {
                    if (Rank(index) > 0 && (candidate == null || Rank(index) < Rank(candidate)))
                    {
                        candidate = index;
                    }
                }
                return candidate;
            }
        }

        /// <summary>The key rows are matched by: the selected index, else the candidate.</summary>
        public DataIndex ComparisonIndex
        {
            get { return this.SelectedIndex ?? this.CandidateIndex; }
        }

        #endregion

        #region Methods

        /// <summary>Checks a where clause against this object; throws OperationException when the database refuses it.</summary>
        public void ValidateWhereClause(string whereClause)
        {
            this.Database.ValidateWhereClause(this, whereClause);
        }

        /// <summary>True when no two rows of this object share a value of the index's columns.</summary>
        public bool IsCustomIndexUnique(DataIndex index)
        {
            return this.Database.IsIndexUnique(this, index);
        }

        private static int Rank(DataIndex index)
        {
            switch (index.IndexType)
            {
                case DataIndexTypeEnum.PrimaryKey:
                    return 1;
                case DataIndexTypeEnum.UniqueConstraint:
                case DataIndexTypeEnum.UniqueKey:
                    return 2;
                case DataIndexTypeEnum.Index:
                    return 3;
                default:
                    return 0;
            }
        }

        #endregion
    }

    /// <summary>
    /// A table.
    /// </summary>
    public class Table : TableViewBase
    {
        /// <summary>A table of the database's schema.</summary>
        public Table(Database database, string schema, string name) : base(database, schema, name)
        {
        }
    }

    /// <summary>
    /// A view.
    /// </summary>
    public class View : TableViewBase
    {
        /// <summary>A view of the database's schema.</summary>
        public View(Database database, string schema, string name) : base(database, schema, name)
        {
        }
    }

    /// <summary>
    /// Tables, looked up by name or by schema and name.
    /// </summary>
    public class TableCollection : EntityCollection<Table>
    {
        /// <summary>The table of the schema and name, or null.</summary>
        public Table this[string schema, string name]
        {
            get
            {
                foreach (Table item in this.items)
                {
                    if (StringHelper.Compare(item.Schema, schema) == 0 && StringHelper.Compare(item.Name, name) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Views, looked up by name or by schema and name.
    /// </summary>
    public class ViewCollection : EntityCollection<View>
    {
        /// <summary>The view of the schema and name, or null.</summary>
        public View this[string schema, string name]
        {
            get
            {
                foreach (View item in this.items)
                {
                    if (StringHelper.Compare(item.Schema, schema) == 0 && StringHelper.Compare(item.Name, name) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// A column's type as the platform names it; formats values for display.
    /// </summary>
    public abstract class PlatformDataTypeBase
    {
        /// <summary>Short type text, e.g. NUMBER(10,2).</summary>
        public abstract string GetCondensedName();

        /// <summary>Display text of one value of this type.</summary>
        public virtual string ToString(object value)
        {
            return (value == null || value is DBNull) ? "NULL" : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>The short type text.</summary>
        public override string ToString()
        {
            return this.GetCondensedName();
        }
    }

    /// <summary>Names (assembly-qualified) the ITypeFormatter that displays values of a type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TypeFormatterAttribute : Attribute
    {
        private readonly string formatter;

        /// <summary>Names the formatter type.</summary>
        public TypeFormatterAttribute(string formatter)
        {
            this.formatter = formatter;
        }

        /// <summary>The assembly-qualified name of the formatter type.</summary>
        public string Formatter
        {
            get { return this.formatter; }
        }
    }

    /// <summary>
    /// Displays values of a data type.
    /// </summary>
    public interface ITypeFormatter
    {
        /// <summary>Display text of the value.</summary>
        string GetFormatted(PlatformDataTypeBase dataType, object value);
    }

    /// <summary>
    /// A column of a table or view.
    /// </summary>
    public class Column : EntityBase
    {
        private readonly PlatformDataTypeBase platformDataType;

        /// <summary>A column of the object, of the type.</summary>
        public Column(TableViewBase parent, string name, PlatformDataTypeBase platformDataType) : base(name)
        {
            this.Parent = parent;
            this.platformDataType = platformDataType;
        }

        /// <summary>The column's type.</summary>
        public PlatformDataTypeBase PlatformDataType
        {
            get { return this.platformDataType; }
        }
    }

    /// <summary>
    /// Columns, looked up by name.
    /// </summary>
    public class ColumnCollection : EntityCollection<Column>
    {
    }
}

namespace mibeDex.DataCompare
{
    using mibeDex.DataCompare.Core;

    /// <summary>
    /// A database schema (an Oracle user). It stands in the parent namespace because
    /// mibeDex.DataCompare.Core.Schema names a namespace.
    /// </summary>
    public class Schema : EntityBase
    {
        /// <summary>A schema of the name.</summary>
        public Schema(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Schemas, looked up by name.
    /// </summary>
    public class SchemaCollection : EntityCollection<Schema>
    {
    }
}
