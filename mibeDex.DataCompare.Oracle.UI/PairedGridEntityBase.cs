using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
    public sealed partial class PairingResultGrid
    {
        /// <summary>
        /// The values the pairing grid shows for one pair; the include flag is the pair's own.
        /// </summary>
        private partial class PairedGridEntityBase<TPair, TEntity>
        {
            #region IPairedGridEntity Members

            public bool Included
            {
                get { return this.pair.Included; }
                set { this.pair.Included = value; }
            }

            /// <summary>
            /// "Partial" when a column of either object is not compared: it has no partner on the
            /// other side, or the user excluded it.
            /// </summary>
            public string MappingsStatus
            {
                get
                {
                    int included = 0;
                    foreach (PairedColumn column in this.pair.PairedColumns)
                    {
                        if (column.Included)
                        {
                            included++;
                        }
                    }
                    if (included < this.pair.LeftEntity.Columns.Count || included < this.pair.RightEntity.Columns.Count)
                    {
                        return PARTIALLY_MAPPED_LABEL;
                    }
                    return FULLY_MAPPED_LABEL;
                }
            }

            public string LeftOwner
            {
                get { return this.pair.LeftEntity.Schema; }
            }

            public string LeftName
            {
                get { return this.pair.LeftEntity.Name; }
            }

            public string RightName
            {
                get { return this.pair.RightEntity.Name; }
            }

            public string RightOwner
            {
                get { return this.pair.RightEntity.Schema; }
            }

            /// <summary>
            /// The key the rows are matched by: the one the user chose, else the candidate key.
            /// </summary>
            public string LeftKey
            {
                get { return GetKeyName(this.pair.LeftIndex); }
            }

            public string RightKey
            {
                get { return GetKeyName(this.pair.RightIndex); }
            }

            public string LeftWhereClause
            {
                get { return this.pair.LeftEntity.WhereClause ?? string.Empty; }
            }

            public string RightWhereClause
            {
                get { return this.pair.RightEntity.WhereClause ?? string.Empty; }
            }

            #endregion

            #region IEquatable Members

            /// <summary>
            /// Two entities are equal when they stand for the same pair.
            /// </summary>
            public bool Equals(PairedGridEntityBase<TPair, TEntity> other)
            {
                return other != null && object.ReferenceEquals(this.pair, other.pair);
            }

            #endregion

            #region Private Methods

            private static string GetKeyName(DataIndex index)
            {
                if (index == null)
                {
                    return string.Empty;
                }
                return index.Name;
            }

            #endregion
        }
    }
}
