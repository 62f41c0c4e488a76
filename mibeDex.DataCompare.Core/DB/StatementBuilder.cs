using System;
using System.Collections.Generic;
using System.Text;

namespace mibeDex.DataCompare.Core.DB
{
    /// <summary>The literal form of a value of the column, as the platform's SQL writes it.</summary>
    public delegate string LiteralHandler(object value, Column column);

    /// <summary>
    /// Writes the INSERT, UPDATE and DELETE statements of a synchronization script; the platform
    /// gives the literal form of each value.
    /// </summary>
    public sealed class StatementBuilder
    {
        #region Fields

        private readonly LiteralHandler literal;
        private readonly string terminator;

        #endregion

        #region Constructors

        /// <summary>A builder writing values through literal and ending each statement with terminator.</summary>
        public StatementBuilder(LiteralHandler literal, string terminator)
        {
            this.literal = literal;
            this.terminator = terminator;
        }

        #endregion

        #region Methods

        /// <summary>The INSERT of the values into the columns of the target.</summary>
        public string Insert(TableViewBase target, IList<Column> columns, object[] values)
        {
            StringBuilder names = new StringBuilder();
            StringBuilder list = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                string sep = i == 0 ? string.Empty : ", ";
                names.Append(sep).Append(columns[i].FullNameDelimited);
                list.Append(sep).Append(this.literal(values[i], columns[i]));
            }
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2}){3}", target.FullNameDelimited, names, list, this.terminator);
        }

        /// <summary>The UPDATE of the target's row of the key values to the values (key columns left out), or null when only key columns are compared.</summary>
        public string Update(TableViewBase target, IList<Column> columns, object[] values, int[] keyPositions, object[] keyValues)
        {
            StringBuilder set = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                if (Array.IndexOf(keyPositions, i) >= 0)
                {
                    continue;
                }
                set.Append(set.Length == 0 ? string.Empty : ", ").Append(columns[i].FullNameDelimited).Append(" = ").Append(this.literal(values[i], columns[i]));
            }
            if (set.Length == 0)
            {
                return null;
            }
            return string.Format("UPDATE {0} SET {1} WHERE {2}{3}", target.FullNameDelimited, set, this.Where(columns, keyPositions, keyValues), this.terminator);
        }

        /// <summary>The DELETE of the target's row of the key values.</summary>
        public string Delete(TableViewBase target, IList<Column> columns, int[] keyPositions, object[] keyValues)
        {
            return string.Format("DELETE FROM {0} WHERE {1}{2}", target.FullNameDelimited, this.Where(columns, keyPositions, keyValues), this.terminator);
        }

        private string Where(IList<Column> columns, int[] keyPositions, object[] values)
        {
            StringBuilder where = new StringBuilder();
            foreach (int position in keyPositions)
            {
                where.Append(where.Length == 0 ? string.Empty : " AND ").Append(columns[position].FullNameDelimited);
                object value = values[position];
                if (value == null || value is DBNull)
                {
                    where.Append(" IS NULL");
                }
                else
                {
                    where.Append(" = ").Append(this.literal(value, columns[position]));
                }
            }
            return where.ToString();
        }

        #endregion
    }
}
