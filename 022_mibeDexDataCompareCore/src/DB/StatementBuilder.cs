using System;
using System.Collections.Generic;
using System.Text;

namespace mibeDex.DataCompare.Core.DB
{
    /// <summary>
    /// Writes the INSERT, UPDATE and DELETE statements of a synchronization script; the platform
    /// gives the literal form of each value.
    /// </summary>
    public sealed class StatementBuilder
    {
        private readonly Func<object, Column, string> literal;
        private readonly string terminator;

        public StatementBuilder(Func<object, Column, string> literal, string terminator)
        {
            this.literal = literal;
            this.terminator = terminator;
        }

        public string Insert(TableViewBase target, IList<Column> columns, object[] values)
        {
            StringBuilder names = new StringBuilder(), list = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                string sep = i == 0 ? string.Empty : ", ";
                names.Append(sep).Append(columns[i].FullNameDelimited);
                list.Append(sep).Append(this.literal(values[i], columns[i]));
            }
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2}){3}", target.FullNameDelimited, names, list, this.terminator);
        }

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
    }
}
