using System;
using System.Collections.Generic;
using mibeDex.DataCompare.Core.Storage;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// One row read from an object: its values in the order of the entity's mapped columns, and
    /// whether synchronization acts on it.
    /// </summary>
    public class Row
    {
        #region Fields

        private readonly object[] values;
        private bool included = true;

        #endregion

        #region Constructors

        /// <summary>A row of the values, included.</summary>
        public Row(object[] values)
        {
            this.values = values;
        }

        #endregion

        #region Properties

        /// <summary>The row's values.</summary>
        public object[] Values
        {
            get { return this.values; }
        }

        /// <summary>False leaves the row out of the script.</summary>
        public bool Included
        {
            get { return this.included; }
            set { this.included = value; }
        }

        #endregion
    }

    /// <summary>
    /// The left and right value of one column of a different row.
    /// </summary>
    public class PairedValue
    {
        #region Fields

        private readonly object leftValue;
        private readonly object rightValue;

        #endregion

        #region Constructors

        /// <summary>The pair of the two values.</summary>
        public PairedValue(object leftValue, object rightValue)
        {
            this.leftValue = leftValue;
            this.rightValue = rightValue;
        }

        #endregion

        #region Properties

        /// <summary>The left value.</summary>
        public object LeftValue
        {
            get { return this.leftValue; }
        }

        /// <summary>The right value.</summary>
        public object RightValue
        {
            get { return this.rightValue; }
        }

        #endregion
    }

    /// <summary>
    /// A row found on both sides with the same key but other values. Values holds the left side's.
    /// </summary>
    public class DifferentRow : Row
    {
        #region Fields

        private readonly object[] rightValues;
        private readonly PairedValue[] pairedValues;

        #endregion

        #region Constructors

        /// <summary>A row of the left and the right values.</summary>
        public DifferentRow(object[] leftValues, object[] rightValues) : base(leftValues)
        {
            this.rightValues = rightValues;
            this.pairedValues = new PairedValue[leftValues.Length];
            for (int i = 0; i < leftValues.Length; i++)
            {
                this.pairedValues[i] = new PairedValue(leftValues[i], rightValues[i]);
            }
        }

        #endregion

        #region Properties

        /// <summary>The right side's values.</summary>
        public object[] RightValues
        {
            get { return this.rightValues; }
        }

        /// <summary>The values of each column, left and right.</summary>
        public PairedValue[] PairedValues
        {
            get { return this.pairedValues; }
        }

        #endregion
    }

    /// <summary>
    /// The rows of one kind (left only, right only, different or equal) found for a pair. With row
    /// serialization on, rows past the threshold are kept in a RowStore and read back when asked for.
    /// </summary>
    public class RowCollection : IEnumerable<Row>, IDisposable
    {
        #region Fields

        private readonly List<Row> rows = new List<Row>();
        private readonly RowStore store = new RowStore();
        private readonly List<bool> storedIncluded = new List<bool>();
        private readonly Dictionary<int, Row> readRows = new Dictionary<int, Row>();
        private readonly TableViewBase entity;
        private readonly DataIndex selectedIndex;

        #endregion

        #region Constructors

        /// <summary>An empty collection of the object's rows, matched by the key.</summary>
        public RowCollection(TableViewBase entity, DataIndex selectedIndex)
        {
            this.entity = entity;
            this.selectedIndex = selectedIndex;
        }

        #endregion

        #region Properties

        /// <summary>The object the rows were read from.</summary>
        public TableViewBase Entity
        {
            get { return this.entity; }
        }

        /// <summary>The key the rows were matched by.</summary>
        public DataIndex SelectedIndex
        {
            get { return this.selectedIndex; }
        }

        /// <summary>The number of rows, in memory and stored.</summary>
        public int Count
        {
            get { return this.rows.Count + this.store.Count; }
        }

        /// <summary>The row at the index; a stored row is read back once and then kept with its include flag.</summary>
        public Row this[int index]
        {
            get
            {
                if (index < this.rows.Count)
                {
                    return this.rows[index];
                }
                int stored = index - this.rows.Count;
                Row row;
                if (!this.readRows.TryGetValue(stored, out row))
                {
                    object[][] values = this.store.Read(stored);
                    row = values[1] == null ? new Row(values[0]) : new DifferentRow(values[0], values[1]);
                    row.Included = this.storedIncluded[stored];
                    this.readRows[stored] = row;
                }
                return row;
            }
        }

        #endregion

        #region Methods

        /// <summary>Adds the row; past the threshold it goes to the store.</summary>
        public void Add(Row row)
        {
            if (!InternalSettings.RowSerialization || this.rows.Count < InternalSettings.RowSerializationThreshold)
            {
                this.rows.Add(row);
                return;
            }
            DifferentRow different = row as DifferentRow;
            this.store.Add(row.Values, different == null ? null : different.RightValues);
            this.storedIncluded.Add(row.Included);
        }

        /// <summary>Includes or leaves out every row.</summary>
        public void ToggleIncludedFlag(bool included)
        {
            foreach (Row row in this.rows)
            {
                row.Included = included;
            }
            for (int i = 0; i < this.storedIncluded.Count; i++)
            {
                this.storedIncluded[i] = included;
            }
            foreach (Row row in this.readRows.Values)
            {
                row.Included = included;
            }
        }

        /// <summary>
        /// Called after a row's include flag was set. The flag lives on the row itself (a stored row
        /// read back stays kept with its flag), so nothing more is recorded.
        /// </summary>
        public void MarkAsChanged()
        {
        }

        /// <summary>The rows in order.</summary>
        public IEnumerator<Row> GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
            {
                yield return this[i];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>Deletes the store's temporary file.</summary>
        public void Dispose()
        {
            this.store.Dispose();
        }

        #endregion
    }
}
