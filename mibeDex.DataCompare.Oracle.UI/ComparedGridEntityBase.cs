using System;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    public sealed partial class ComparisonResultGrid
    {
        /// <summary>
        /// The values the results grid shows for one compared pair. The include check box works on
        /// a copy of the pair's flag, which UpdatePairIncludedFlag hands back to the pair.
        /// </summary>
        private partial class ComparedGridEntityBase<TPair, TEntity>
        {
            #region Constructor

            protected ComparedGridEntityBase(TPair pair, GridEntityTypeEnum entityType)
            {
                this.pair = pair;
                this.corePair = new TableOrViewImageBoundGridObject(pair, entityType);
                this.included = pair.Included;
            }

            #endregion

            #region IComparedGridEntity Members

            public bool Valid
            {
                get { return this.pair.Valid; }
            }

            public bool Compared
            {
                get { return this.pair.Compared; }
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

            public string LeftWhereClause
            {
                get { return this.pair.LeftEntity.WhereClause ?? string.Empty; }
            }

            public string RightWhereClause
            {
                get { return this.pair.RightEntity.WhereClause ?? string.Empty; }
            }

            /// <summary>
            /// The rows read on each side, "left / right"; empty until the pair is compared.
            /// </summary>
            public string TotalRows
            {
                get
                {
                    if (!this.pair.Compared)
                    {
                        return string.Empty;
                    }
                    int common = this.pair.EqualRowCount + this.pair.DifferentRowCount;
                    return string.Format("{0} / {1}", common + this.pair.LeftRowCount, common + this.pair.RightRowCount);
                }
            }

            public void UpdatePairIncludedFlag()
            {
                this.pair.Included = this.included;
            }

            #endregion

            #region IEquatable Members

            public bool Equals(ComparedGridEntityBase<TPair, TEntity> other)
            {
                return other != null && object.ReferenceEquals(this.pair, other.pair);
            }

            #endregion
        }
    }
}
