using System;
using System.Collections.Generic;
using mibeDex.DataCompare.Core.Services;

namespace mibeDex.DataCompare.Core.Results
{
    /// <summary>
    /// Sorts the rows read from the two sides of a pair into rows only on the left, only on the
    /// right, different and equal, matching them by their key values.
    /// </summary>
    public sealed class RowMatcher
    {
        #region Fields

        private readonly RowComparer comparer;
        private readonly bool keepEqualRows;

        #endregion

        #region Constructors

        /// <summary>A matcher comparing under the options.</summary>
        public RowMatcher(DataCompareOptions options)
        {
            this.comparer = new RowComparer(options);
            this.keepEqualRows = options.ReportEqualRows;
        }

        #endregion

        #region Methods

        /// <summary>Sorts the two sides' rows into the pair's results and marks it compared.</summary>
        /// <param name="approximate">Per column: true where either side holds an approximate number.</param>
        public void Match<T>(PairedTableViewBase<T> pair, List<object[]> leftRows, List<object[]> rightRows,
            int[] leftKey, int[] rightKey, bool[] approximate) where T : TableViewBase
        {
            Dictionary<string, object[]> right = new Dictionary<string, object[]>();
            foreach (object[] values in rightRows)
            {
                right[this.comparer.GetKey(values, rightKey)] = values;
            }
            foreach (object[] values in leftRows)
            {
                string key = this.comparer.GetKey(values, leftKey);
                object[] other;
                if (!right.TryGetValue(key, out other))
                {
                    pair.LeftRows.Add(new Row(values));
                    continue;
                }
                right.Remove(key);
                if (this.comparer.AreEqual(values, other, approximate))
                {
                    pair.EqualRowCount++;
                    if (this.keepEqualRows)
                    {
                        pair.EqualRows.Add(new Row(values));
                    }
                }
                else
                {
                    pair.DifferentRows.Add(new DifferentRow(values, other));
                }
            }
            foreach (object[] values in rightRows)
            {
                if (right.ContainsKey(this.comparer.GetKey(values, rightKey)))
                {
                    pair.RightRows.Add(new Row(values));
                }
            }
            pair.Compared = true;
        }

        #endregion
    }
}
