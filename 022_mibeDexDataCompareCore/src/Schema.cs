using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// A named database object. FullNameDelimited is the name as a script writes it.
    /// </summary>
    public abstract class EntityBase
    {
        protected EntityBase(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The object this one belongs to (a column's table or view), or null.</summary>
        public object Parent { get; protected internal set; }

        public virtual string FullNameDelimited
        {
            get { return Delimit(this.Name); }
        }

        public static string Delimit(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// A list of named entities, looked up by name the way the dictionary compares names.
    /// </summary>
    public class EntityCollection<T> : IEnumerable<T> where T : EntityBase
    {
        protected readonly List<T> items = new List<T>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public T this[int index]
        {
            get { return this.items[index]; }
        }

        public T this[string name]
        {
            get { return this.items.Find(item => StringHelper.Compare(item.Name, name) == 0); }
        }

        public void Add(T item)
        {
            this.items.Add(item);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(T item)
        {
            return this.items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return this.items.IndexOf(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    /// <summary>
    /// What CollectSchema reads.
    /// </summary>
    public class SchemaOptions
    {
        public SchemaOptions()
        {
            this.CollectTables = true;
            this.CollectViews = true;
            this.CollectColumns = true;
            this.CollectIndexes = true;
        }

        public static SchemaOptions DefaultOptions
        {
            get { return new SchemaOptions(); }
        }

        public bool CollectTables { get; set; }

        public bool CollectViews { get; set; }

        public bool CollectColumns { get; set; }

        public bool CollectIndexes { get; set; }

        public bool CollectForeignKeys { get; set; }

        public bool CollectTriggers { get; set; }

        public bool CollectTypes { get; set; }
    }

    /// <summary>
    /// A connection to one database and the objects read from it.
    /// </summary>
    public abstract class Database : EntityBase
    {
        private readonly SchemaCollection schemas = new SchemaCollection();
        private readonly TableCollection tables = new TableCollection();
        private readonly ViewCollection views = new ViewCollection();

        protected Database(string name) : base(name)
        {
            this.Options = SchemaOptions.DefaultOptions;
        }

        public SchemaOptions Options { get; set; }

        public SchemaCollection Schemas
        {
            get { return this.schemas; }
        }

        public TableCollection Tables
        {
            get { return this.tables; }
        }

        public ViewCollection Views
        {
            get { return this.views; }
        }

        /// <summary>Reads the tables, views, columns and keys the options ask for.</summary>
        public abstract void CollectSchema();

        /// <summary>Checks a where clause against an object; throws OperationException when the database refuses it.</summary>
        public abstract void ValidateWhereClause(TableViewBase entity, string whereClause);

        /// <summary>True when no two rows of the object share a value of the index's columns.</summary>
        public abstract bool IsIndexUnique(TableViewBase entity, DataIndex index);
    }

    /// <summary>
    /// A table or view: its columns, keys, and the settings of its comparison (key, where clause).
    /// </summary>
    public abstract class TableViewBase : EntityBase
    {
        private readonly ColumnCollection columns = new ColumnCollection();
        private readonly ColumnCollection excludedColumns = new ColumnCollection();
        private readonly ColumnCollection mappedColumns = new ColumnCollection();
        private readonly DataIndexCollection dataIndexes = new DataIndexCollection();

        protected TableViewBase(Database database, string schema, string name) : base(name)
        {
            this.Database = database;
            this.Schema = schema;
            this.WhereClause = string.Empty;
        }

        public Database Database { get; private set; }

        public string Schema { get; private set; }

        public override string FullNameDelimited
        {
            get { return Delimit(this.Schema) + "." + Delimit(this.Name); }
        }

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

        public DataIndexCollection DataIndexes
        {
            get { return this.dataIndexes; }
        }

        /// <summary>Filter applied to the rows read (without the WHERE keyword).</summary>
        public string WhereClause { get; set; }

        /// <summary>The key chosen by the user, or null to use the candidate index.</summary>
        public DataIndex SelectedIndex { get; set; }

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

        public void ValidateWhereClause(string whereClause)
        {
            this.Database.ValidateWhereClause(this, whereClause);
        }

        public bool IsCustomIndexUnique(DataIndex index)
        {
            return this.Database.IsIndexUnique(this, index);
        }

        private static int Rank(DataIndex index)
        {
            switch (index.IndexType)
            {
                case DataIndexTypeEnum.PrimaryKey: return 1;
                case DataIndexTypeEnum.UniqueConstraint:
                case DataIndexTypeEnum.UniqueKey: return 2;
                case DataIndexTypeEnum.Index: return 3;
                default: return 0;
            }
        }
    }

    public class Table : TableViewBase
    {
        public Table(Database database, string schema, string name) : base(database, schema, name)
        {
        }
    }

    public class View : TableViewBase
    {
        public View(Database database, string schema, string name) : base(database, schema, name)
        {
        }
    }

    public class TableCollection : EntityCollection<Table>
    {
        public Table this[string schema, string name]
        {
            get { return this.items.Find(t => StringHelper.Compare(t.Schema, schema) == 0 && StringHelper.Compare(t.Name, name) == 0); }
        }
    }

    public class ViewCollection : EntityCollection<View>
    {
        public View this[string schema, string name]
        {
            get { return this.items.Find(v => StringHelper.Compare(v.Schema, schema) == 0 && StringHelper.Compare(v.Name, name) == 0); }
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

        public override string ToString()
        {
            return this.GetCondensedName();
        }
    }

    /// <summary>Names (assembly-qualified) the ITypeFormatter that displays values of a type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TypeFormatterAttribute : Attribute
    {
        public TypeFormatterAttribute(string formatter)
        {
            this.Formatter = formatter;
        }

        public string Formatter { get; private set; }
    }

    public interface ITypeFormatter
    {
        string GetFormatted(PlatformDataTypeBase dataType, object value);
    }

    public class Column : EntityBase
    {
        public Column(TableViewBase parent, string name, PlatformDataTypeBase platformDataType, bool nullable) : base(name)
        {
            this.Parent = parent;
            this.PlatformDataType = platformDataType;
            this.Nullable = nullable;
        }

        public PlatformDataTypeBase PlatformDataType { get; private set; }

        public bool Nullable { get; private set; }
    }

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
        public Schema(string name) : base(name)
        {
        }
    }

    public class SchemaCollection : EntityCollection<Schema>
    {
    }
}
