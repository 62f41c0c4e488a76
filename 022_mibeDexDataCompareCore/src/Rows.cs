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
        public Row(object[] values)
        {
            this.Values = values;
            this.Included = true;
        }

        public object[] Values { get; private set; }

        public bool Included { get; set; }
    }

    public class PairedValue
    {
        public PairedValue(object leftValue, object rightValue)
        {
            this.LeftValue = leftValue;
            this.RightValue = rightValue;
        }

        public object LeftValue { get; private set; }

        public object RightValue { get; private set; }
    }

    /// <summary>
    /// A row found on both sides with the same key but other values. Values holds the left side's.
    /// </summary>
    public class DifferentRow : Row
    {
        public DifferentRow(object[] leftValues, object[] rightValues) : base(leftValues)
        {
            this.RightValues = rightValues;
            this.PairedValues = new PairedValue[leftValues.Length];
            for (int i = 0; i < leftValues.Length; i++)
            {
                this.PairedValues[i] = new PairedValue(leftValues[i], rightValues[i]);
            }
        }

        public object[] RightValues { get; private set; }

        public PairedValue[] PairedValues { get; private set; }
    }

    /// <summary>
    /// The rows of one kind (left only, right only, different or equal) found for a pair. With row
    /// serialization on, rows past the threshold are kept in a RowStore and read back when asked for.
    /// </summary>
    public class RowCollection : IEnumerable<Row>, IDisposable
    {
        private readonly List<Row> rows = new List<Row>();
        private readonly RowStore store = new RowStore();
        private readonly List<bool> storedIncluded = new List<bool>();
        private readonly Dictionary<int, Row> readRows = new Dictionary<int, Row>();

        public RowCollection(TableViewBase entity, DataIndex selectedIndex)
        {
            this.Entity = entity;
            this.SelectedIndex = selectedIndex;
        }

        public TableViewBase Entity { get; private set; }

        /// <summary>The key the rows were matched by.</summary>
        public DataIndex SelectedIndex { get; private set; }

        /// <summary>True once a row's include flag was changed after the comparison.</summary>
        public bool Changed { get; private set; }

        public int Count
        {
            get { return this.rows.Count + this.store.Count; }
        }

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
            this.MarkAsChanged();
        }

        public void MarkAsChanged()
        {
            this.Changed = true;
        }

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

        public void Dispose()
        {
            this.store.Dispose();
        }
    }
}
