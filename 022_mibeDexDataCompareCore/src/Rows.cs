using System;
using System.Collections.Generic;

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
    /// The rows of one kind (left only, right only, different or equal) found for a pair.
    /// </summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly List<Row> rows = new List<Row>();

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
            get { return this.rows.Count; }
        }

        public Row this[int index]
        {
            get { return this.rows[index]; }
        }

        public void Add(Row row)
        {
            this.rows.Add(row);
        }

        public void ToggleIncludedFlag(bool included)
        {
            foreach (Row row in this.rows)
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
            return this.rows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.rows.GetEnumerator();
        }
    }
}
