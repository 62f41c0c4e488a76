using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    public enum DataIndexTypeEnum
    {
        PrimaryKey,
        UniqueKey,
        UniqueConstraint,
        Index,
        CustomIndex
    }

    public enum DataIndexColumnSortOrder
    {
        Asc,
        Desc,
        Ascending = Asc
    }

    public class DataIndexColumn : EntityBase
    {
        public DataIndexColumn(int position, string name, DataIndexColumnSortOrder sortOrder) : base(name)
        {
            this.Position = position;
            this.SortOrder = sortOrder;
        }

        public int Position { get; private set; }

        public DataIndexColumnSortOrder SortOrder { get; private set; }
    }

    public class DataIndexColumnCollection : EntityCollection<DataIndexColumn>
    {
    }

    /// <summary>
    /// A key of a table or view that rows can be matched by: a primary key, a unique constraint, a
    /// unique index (Index), or a key the user made (CustomIndex).
    /// </summary>
    public class DataIndex : EntityBase
    {
        private readonly DataIndexColumnCollection columns = new DataIndexColumnCollection();

        public DataIndex(TableViewBase parent, string name, DataIndexTypeEnum indexType) : base(name)
        {
            this.Parent = parent;
            this.IndexType = indexType;
        }

        public DataIndexTypeEnum IndexType { get; private set; }

        public DataIndexColumnCollection Columns
        {
            get { return this.columns; }
        }

        public TableViewBase Entity
        {
            get { return (TableViewBase)this.Parent; }
        }
    }

    public class CustomIndex : DataIndex
    {
        public CustomIndex(TableViewBase entity, string name) : base(entity, name, DataIndexTypeEnum.CustomIndex)
        {
        }
    }

    public class DataIndexCollection : EntityCollection<DataIndex>
    {
    }

    public class DataIndexEventArgs : EventArgs
    {
        public DataIndexEventArgs(DataIndex index)
        {
            this.Index = index;
        }

        public DataIndex Index { get; private set; }
    }
}
