using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// A left and right column compared with each other.
    /// </summary>
    public class PairedColumn
    {
        #region Fields

        private readonly Column leftEntity;
        private readonly Column rightEntity;
        private bool included = true;

        #endregion

        #region Constructors

        /// <summary>The pair of the two columns, included.</summary>
        public PairedColumn(Column leftEntity, Column rightEntity)
        {
            this.leftEntity = leftEntity;
            this.rightEntity = rightEntity;
        }

        #endregion

        #region Properties

        /// <summary>The left column.</summary>
        public Column LeftEntity
        {
            get { return this.leftEntity; }
        }

        /// <summary>The right column.</summary>
        public Column RightEntity
        {
            get { return this.rightEntity; }
        }

        /// <summary>False leaves the pair out of the comparison.</summary>
        public bool Included
        {
            get { return this.included; }
            set { this.included = value; }
        }

        #endregion
    }

    /// <summary>
    /// The column pairs of a table or view pair.
    /// </summary>
    public class PairedColumnCollection : IEnumerable<PairedColumn>
    {
        #region Fields

        private readonly List<PairedColumn> items = new List<PairedColumn>();

        #endregion

        #region Properties

        /// <summary>The number of pairs.</summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>The pair at the index.</summary>
        public PairedColumn this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>The pair of the named left and right columns, or null.</summary>
        public PairedColumn this[string leftColumn, string rightColumn]
        {
            get
            {
                foreach (PairedColumn pairedColumn in this.items)
                {
                    if (StringHelper.Compare(pairedColumn.LeftEntity.Name, leftColumn) == 0
                        && StringHelper.Compare(pairedColumn.RightEntity.Name, rightColumn) == 0)
                    {
                        return pairedColumn;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>Adds the pair at the end.</summary>
        public void Add(PairedColumn pairedColumn)
        {
            this.items.Add(pairedColumn);
        }

        /// <summary>The pairs in order.</summary>
        public IEnumerator<PairedColumn> GetEnumerator()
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
    /// A left and right table (or view) compared with each other, and the result of their last
    /// comparison: rows only on the left, only on the right, different and equal.
    /// </summary>
    public abstract class PairedTableViewBase<T> where T : TableViewBase
    {
        #region Fields

        private readonly PairedColumnCollection pairedColumns = new PairedColumnCollection();
        private readonly T leftEntity;
        private readonly T rightEntity;
        private bool included = true;
        private bool valid;
        private string reason = string.Empty;
        private bool compared;
        private RowCollection leftRows;
        private RowCollection rightRows;
        private RowCollection differentRows;
        private RowCollection equalRows;
        private int equalRowCount;

        #endregion

        #region Constructors

        /// <summary>The pair of the two objects, included, with empty results.</summary>
        protected PairedTableViewBase(T leftEntity, T rightEntity)
        {
            this.leftEntity = leftEntity;
            this.rightEntity = rightEntity;
            this.ClearResults();
        }

        #endregion

        #region Properties

        /// <summary>The left object.</summary>
        public T LeftEntity
        {
            get { return this.leftEntity; }
        }

        /// <summary>The right object.</summary>
        public T RightEntity
        {
            get { return this.rightEntity; }
        }

        /// <summary>False leaves the pair out of the comparison and the script.</summary>
        public bool Included
        {
            get { return this.included; }
            set { this.included = value; }
        }

        /// <summary>False when the pair cannot be compared (no common column, or no usable key); Reason says why.</summary>
        public bool Valid
        {
            get { return this.valid; }
            set { this.valid = value; }
        }

        /// <summary>Why the pair is not valid; empty when it is.</summary>
        public string Reason
        {
            get { return this.reason; }
            set { this.reason = value; }
        }

        /// <summary>True once compared, until the next comparison starts.</summary>
        public bool Compared
        {
            get { return this.compared; }
            set { this.compared = value; }
        }

        /// <summary>The column pairs.</summary>
        public PairedColumnCollection PairedColumns
        {
            get { return this.pairedColumns; }
        }

        /// <summary>Rows found only on the left.</summary>
        public RowCollection LeftRows
        {
            get { return this.leftRows; }
        }

        /// <summary>Rows found only on the right.</summary>
        public RowCollection RightRows
        {
            get { return this.rightRows; }
        }

        /// <summary>Rows found on both sides with other values.</summary>
        public RowCollection DifferentRows
        {
            get { return this.differentRows; }
        }

        /// <summary>Equal rows, kept when the options ask for them (ReportEqualRows).</summary>
        public RowCollection EqualRows
        {
            get { return this.equalRows; }
        }

        /// <summary>The number of rows only on the left.</summary>
        public int LeftRowCount
        {
            get { return this.LeftRows.Count; }
        }

        /// <summary>The number of rows only on the right.</summary>
        public int RightRowCount
        {
            get { return this.RightRows.Count; }
        }

        /// <summary>The number of different rows.</summary>
        public int DifferentRowCount
        {
            get { return this.DifferentRows.Count; }
        }

        /// <summary>Counted even when equal rows are not kept (ReportEqualRows off).</summary>
        public int EqualRowCount
        {
            get { return this.equalRowCount; }
            set { this.equalRowCount = value; }
        }

        /// <summary>True when compared and no row differs.</summary>
        public bool IsDataEqual
        {
            get { return this.Compared && this.LeftRowCount == 0 && this.RightRowCount == 0 && this.DifferentRowCount == 0; }
        }

        /// <summary>The key rows are matched by on the left.</summary>
        public DataIndex LeftIndex
        {
            get { return this.LeftEntity.ComparisonIndex; }
        }

        /// <summary>The key rows are matched by on the right.</summary>
        public DataIndex RightIndex
        {
            get { return this.RightEntity.ComparisonIndex; }
        }

        #endregion

        #region Methods

        /// <summary>Drops the rows of the last comparison; the pair is not compared.</summary>
        public void ClearResults()
        {
            if (this.leftRows != null)
            {
                this.leftRows.Dispose();
                this.rightRows.Dispose();
                this.differentRows.Dispose();
                this.equalRows.Dispose();
            }
            this.compared = false;
            this.equalRowCount = 0;
            this.leftRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
            this.rightRows = new RowCollection(this.RightEntity, this.RightEntity.ComparisonIndex);
            this.differentRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
            this.equalRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
        }

        #endregion
    }

    /// <summary>
    /// A left and right table compared with each other.
    /// </summary>
    public class PairedTable : PairedTableViewBase<Table>
    {
        /// <summary>The pair of the two tables.</summary>
        public PairedTable(Table leftEntity, Table rightEntity) : base(leftEntity, rightEntity)
        {
        }
    }

    /// <summary>
    /// A left and right view compared with each other.
    /// </summary>
    public class PairedView : PairedTableViewBase<View>
    {
        /// <summary>The pair of the two views.</summary>
        public PairedView(View leftEntity, View rightEntity) : base(leftEntity, rightEntity)
        {
        }
    }

    /// <summary>
    /// Pairs of tables or views, looked up by their names.
    /// </summary>
    public class PairedCollectionBase<P, T> : IEnumerable<P> where P : PairedTableViewBase<T> where T : TableViewBase
    {
        #region Fields

        private readonly List<P> items = new List<P>();

        #endregion

        #region Properties

        /// <summary>The number of pairs.</summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>The pair at the index.</summary>
        public P this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>The pair of the named left and right objects, or null.</summary>
        public P this[string leftSchema, string leftName, string rightSchema, string rightName]
        {
            get
            {
                foreach (P pair in this.items)
                {
                    if (StringHelper.Compare(pair.LeftEntity.Schema, leftSchema) == 0
                        && StringHelper.Compare(pair.LeftEntity.Name, leftName) == 0
                        && StringHelper.Compare(pair.RightEntity.Schema, rightSchema) == 0
                        && StringHelper.Compare(pair.RightEntity.Name, rightName) == 0)
                    {
                        return pair;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>Adds the pair at the end.</summary>
        public void Add(P pair)
        {
            this.items.Add(pair);
        }

        /// <summary>Removes every pair.</summary>
        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>The pairs in order.</summary>
        public IEnumerator<P> GetEnumerator()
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
    /// Table pairs.
    /// </summary>
    public class PairedTableCollection : PairedCollectionBase<PairedTable, Table>
    {
    }

    /// <summary>
    /// View pairs.
    /// </summary>
    public class PairedViewCollection : PairedCollectionBase<PairedView, View>
    {
    }

    /// <summary>
    /// Two objects the user paired by hand; they are paired whatever the mapping rules say.
    /// </summary>
    public class PairedObject
    {
        #region Fields

        private readonly string leftSchema;
        private readonly string leftName;
        private readonly string rightSchema;
        private readonly string rightName;
        private readonly bool tableObjects;

        #endregion

        #region Constructors

        /// <summary>The pair of the named objects; tableObjects tells tables from views.</summary>
        public PairedObject(string leftSchema, string leftName, string rightSchema, string rightName, bool tableObjects)
        {
            this.leftSchema = leftSchema;
            this.leftName = leftName;
            this.rightSchema = rightSchema;
            this.rightName = rightName;
            this.tableObjects = tableObjects;
        }

        #endregion

        #region Properties

        /// <summary>The left object's schema.</summary>
        public string LeftSchema
        {
            get { return this.leftSchema; }
        }

        /// <summary>The left object's name.</summary>
        public string LeftName
        {
            get { return this.leftName; }
        }

        /// <summary>The right object's schema.</summary>
        public string RightSchema
        {
            get { return this.rightSchema; }
        }

        /// <summary>The right object's name.</summary>
        public string RightName
        {
            get { return this.rightName; }
        }

        /// <summary>True for two tables, false for two views.</summary>
        public bool TableObjects
        {
            get { return this.tableObjects; }
        }

        #endregion
    }

    /// <summary>
    /// Pairs made by hand.
    /// </summary>
    public class PairedObjectCollection : List<PairedObject>
    {
    }

    /// <summary>
    /// Carries a table pair.
    /// </summary>
    public class PairedTableEventArgs : EventArgs
    {
        private readonly PairedTable pairedTable;

        /// <summary>Arguments of the pair.</summary>
        public PairedTableEventArgs(PairedTable pairedTable)
        {
            this.pairedTable = pairedTable;
        }

        /// <summary>The table pair.</summary>
        public PairedTable PairedTable
        {
            get { return this.pairedTable; }
        }
    }

    /// <summary>
    /// Carries a view pair.
    /// </summary>
    public class PairedViewEventArgs : EventArgs
    {
        private readonly PairedView pairedView;

        /// <summary>Arguments of the pair.</summary>
        public PairedViewEventArgs(PairedView pairedView)
        {
            this.pairedView = pairedView;
        }

        /// <summary>The view pair.</summary>
        public PairedView PairedView
        {
            get { return this.pairedView; }
        }
    }
}
