using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// The kind of a key.
    /// </summary>
    public enum DataIndexTypeEnum
    {
        PrimaryKey,
        UniqueKey,
        UniqueConstraint,
        Index,
        CustomIndex
    }

    /// <summary>
    /// The direction of a key column.
    /// </summary>
    public enum DataIndexColumnSortOrder
    {
        Asc,
        Desc,
        Ascending = Asc
    }

    /// <summary>
    /// A column of a key.
    /// </summary>
    public class DataIndexColumn : EntityBase
    {
        #region Fields

        private readonly int position;
        private readonly DataIndexColumnSortOrder sortOrder;

        #endregion

        #region Constructors

        /// <summary>The named column at the position of the key, in the direction.</summary>
        public DataIndexColumn(int position, string name, DataIndexColumnSortOrder sortOrder) : base(name)
        {
            this.position = position;
            this.sortOrder = sortOrder;
        }

        #endregion

        #region Properties

        /// <summary>The column's position in the key.</summary>
        public int Position
        {
            get { return this.position; }
        }

        /// <summary>The column's direction.</summary>
        public DataIndexColumnSortOrder SortOrder
        {
            get { return this.sortOrder; }
        }

        #endregion
    }

    /// <summary>
    /// The columns of a key in their order.
    /// </summary>
    public class DataIndexColumnCollection : EntityCollection<DataIndexColumn>
    {
    }

    /// <summary>
    /// A key of a table or view that rows can be matched by: a primary key, a unique constraint, a
    /// unique index (Index), or a key the user made (CustomIndex).
    /// </summary>
    public class DataIndex : EntityBase
    {
        #region Fields

        private readonly DataIndexColumnCollection columns = new DataIndexColumnCollection();
        private readonly DataIndexTypeEnum indexType;

        #endregion

        #region Constructors

        /// <summary>A key of the kind on the object.</summary>
        public DataIndex(TableViewBase parent, string name, DataIndexTypeEnum indexType) : base(name)
        {
            this.Parent = parent;
            this.indexType = indexType;
        }

        #endregion

        #region Properties

        /// <summary>The kind of the key.</summary>
        public DataIndexTypeEnum IndexType
        {
            get { return this.indexType; }
        }

        /// <summary>The key's columns in their order.</summary>
        public DataIndexColumnCollection Columns
        {
            get { return this.columns; }
        }

        /// <summary>The table or view of the key.</summary>
        public TableViewBase Entity
        {
            get { return (TableViewBase)this.Parent; }
        }

        #endregion
    }

    /// <summary>
    /// A key the user made of chosen columns.
    /// </summary>
    public class CustomIndex : DataIndex
    {
        /// <summary>A user's key of the object.</summary>
        public CustomIndex(TableViewBase entity, string name) : base(entity, name, DataIndexTypeEnum.CustomIndex)
        {
        }
    }

    /// <summary>
    /// The keys of an object.
    /// </summary>
    public class DataIndexCollection : EntityCollection<DataIndex>
    {
    }

    /// <summary>
    /// Carries a key.
    /// </summary>
    public class DataIndexEventArgs : EventArgs
    {
        private readonly DataIndex index;

        /// <summary>Arguments of the key.</summary>
        public DataIndexEventArgs(DataIndex index)
        {
            this.index = index;
        }

        /// <summary>The key.</summary>
        public DataIndex Index
        {
            get { return this.index; }
        }
    }
}
