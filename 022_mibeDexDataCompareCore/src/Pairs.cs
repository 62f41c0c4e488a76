using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// A left and right column compared with each other.
    /// </summary>
    public class PairedColumn
    {
        public PairedColumn(Column leftEntity, Column rightEntity)
        {
            this.LeftEntity = leftEntity;
            this.RightEntity = rightEntity;
            this.Included = true;
        }

        public Column LeftEntity { get; private set; }

        public Column RightEntity { get; private set; }

        public bool Included { get; set; }
    }

    public class PairedColumnCollection : IEnumerable<PairedColumn>
    {
        private readonly List<PairedColumn> items = new List<PairedColumn>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public PairedColumn this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>The pair of the named left and right columns, or null.</summary>
        public PairedColumn this[string leftColumn, string rightColumn]
        {
            get
            {
                return this.items.Find(pc => StringHelper.Compare(pc.LeftEntity.Name, leftColumn) == 0
                    && StringHelper.Compare(pc.RightEntity.Name, rightColumn) == 0);
            }
        }

        public void Add(PairedColumn pairedColumn)
        {
            this.items.Add(pairedColumn);
        }

        public IEnumerator<PairedColumn> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    /// <summary>
    /// A left and right table (or view) compared with each other, and the result of their last
    /// comparison: rows only on the left, only on the right, different and equal.
    /// </summary>
    public abstract class PairedTableViewBase<T> where T : TableViewBase
    {
        private readonly PairedColumnCollection pairedColumns = new PairedColumnCollection();

        protected PairedTableViewBase(T leftEntity, T rightEntity)
        {
            this.LeftEntity = leftEntity;
            this.RightEntity = rightEntity;
            this.Included = true;
            this.Reason = string.Empty;
            this.ClearResults();
        }

        public T LeftEntity { get; private set; }

        public T RightEntity { get; private set; }

        public bool Included { get; set; }

        /// <summary>False when the pair cannot be compared (no common column, or no usable key); Reason says why.</summary>
        public bool Valid { get; set; }

        public string Reason { get; set; }

        /// <summary>True once compared, until the next comparison starts.</summary>
        public bool Compared { get; set; }

        public PairedColumnCollection PairedColumns
        {
            get { return this.pairedColumns; }
        }

        public RowCollection LeftRows { get; private set; }

        public RowCollection RightRows { get; private set; }

        public RowCollection DifferentRows { get; private set; }

        public RowCollection EqualRows { get; private set; }

        public int LeftRowCount
        {
            get { return this.LeftRows.Count; }
        }

        public int RightRowCount
        {
            get { return this.RightRows.Count; }
        }

        public int DifferentRowCount
        {
            get { return this.DifferentRows.Count; }
        }

        /// <summary>Counted even when equal rows are not kept (ReportEqualRows off).</summary>
        public int EqualRowCount { get; set; }

        public bool IsDataEqual
        {
            get { return this.Compared && this.LeftRowCount == 0 && this.RightRowCount == 0 && this.DifferentRowCount == 0; }
        }

        /// <summary>The key rows are matched by on each side.</summary>
        public DataIndex LeftIndex
        {
            get { return this.LeftEntity.ComparisonIndex; }
        }

        public DataIndex RightIndex
        {
            get { return this.RightEntity.ComparisonIndex; }
        }

        public void ClearResults()
        {
            if (this.LeftRows != null)
            {
                this.LeftRows.Dispose();
                this.RightRows.Dispose();
                this.DifferentRows.Dispose();
                this.EqualRows.Dispose();
            }
            this.Compared = false;
            this.EqualRowCount = 0;
            this.LeftRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
            this.RightRows = new RowCollection(this.RightEntity, this.RightEntity.ComparisonIndex);
            this.DifferentRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
            this.EqualRows = new RowCollection(this.LeftEntity, this.LeftEntity.ComparisonIndex);
        }
    }

    public class PairedTable : PairedTableViewBase<Table>
    {
        public PairedTable(Table leftEntity, Table rightEntity) : base(leftEntity, rightEntity)
        {
        }
    }

    public class PairedView : PairedTableViewBase<View>
    {
        public PairedView(View leftEntity, View rightEntity) : base(leftEntity, rightEntity)
        {
        }
    }

    public class PairedCollectionBase<P, T> : IEnumerable<P> where P : PairedTableViewBase<T> where T : TableViewBase
    {
        private readonly List<P> items = new List<P>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public P this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>The pair of the named left and right objects, or null.</summary>
        public P this[string leftSchema, string leftName, string rightSchema, string rightName]
        {
            get
            {
                return this.items.Find(p => StringHelper.Compare(p.LeftEntity.Schema, leftSchema) == 0
                    && StringHelper.Compare(p.LeftEntity.Name, leftName) == 0
                    && StringHelper.Compare(p.RightEntity.Schema, rightSchema) == 0
                    && StringHelper.Compare(p.RightEntity.Name, rightName) == 0);
            }
        }

        public void Add(P pair)
        {
            this.items.Add(pair);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public IEnumerator<P> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public class PairedTableCollection : PairedCollectionBase<PairedTable, Table>
    {
    }

    public class PairedViewCollection : PairedCollectionBase<PairedView, View>
    {
    }

    /// <summary>
    /// Two objects the user paired by hand; they are paired whatever the mapping rules say.
    /// </summary>
    public class PairedObject
    {
        public PairedObject(string leftSchema, string leftName, string rightSchema, string rightName, bool tableObjects)
        {
            this.LeftSchema = leftSchema;
            this.LeftName = leftName;
            this.RightSchema = rightSchema;
            this.RightName = rightName;
            this.TableObjects = tableObjects;
        }

        public string LeftSchema { get; private set; }

        public string LeftName { get; private set; }

        public string RightSchema { get; private set; }

        public string RightName { get; private set; }

        /// <summary>True for two tables, false for two views.</summary>
        public bool TableObjects { get; private set; }
    }

    public class PairedObjectCollection : List<PairedObject>
    {
    }

    public class PairedTableEventArgs : EventArgs
    {
        public PairedTableEventArgs(PairedTable pairedTable)
        {
            this.PairedTable = pairedTable;
        }

        public PairedTable PairedTable { get; private set; }
    }

    public class PairedViewEventArgs : EventArgs
    {
        public PairedViewEventArgs(PairedView pairedView)
        {
            this.PairedView = pairedView;
        }

        public PairedView PairedView { get; private set; }
    }
}
