// Stand-in for SQL Server: the system procedures that schema scripts call (sp_refreshview, sp_rename) and the
// dependencies of views and procedures (dbo.sysdepends), read from their texts: the tables, views and procedures that
// a module names after FROM, JOIN, INTO, UPDATE or EXEC.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        private static readonly string[] ReferenceWords = { "FROM", "JOIN", "INTO", "UPDATE", "EXEC", "EXECUTE" };

        /// <summary>Runs a system procedure; false when name is none of them.</summary>
        private bool SystemProcedure(string name, Dictionary<string, Variable> args, List<Variable> positional)
        {
            string[] names = name.Equals("sp_refreshview", StringComparison.OrdinalIgnoreCase) ? new[] { "@viewname" }
                : name.Equals("sp_rename", StringComparison.OrdinalIgnoreCase) ? new[] { "@objname", "@newname", "@objtype" } : null;
            if (names == null) return false;
            string[] values = new string[names.Length];
            for (int n = 0; n < names.Length; n++)
            {
                Variable v;
                if (!args.TryGetValue(names[n], out v) && n < positional.Count) v = positional[n];
                values[n] = v == null || v.Value == null || v.Value is DBNull ? null : Convert.ToString(v.Value);
            }
            if (names.Length == 1) RefreshView(LastPart(values[0]));
            else Rename(values[0], values[1], values[2]);
            return true;
        }

        private static string LastPart(string name)
        {
            List<Tok> t = Tok.Split(name ?? "");
            return t.Count == 0 ? "" : NameOf(t, 0);
        }

        /// <summary>A view is refreshed by reading it once; a view whose tables or columns are gone fails.</summary>
        private void RefreshView(string view)
        {
            if (Rows("SELECT 1 FROM main.sqlite_master WHERE type = 'view' AND name = @p0 COLLATE NOCASE", view).Count == 0)
                throw new SqlError(15165, "Could not find object '" + view + "' or you do not have permission.");
            try { Rows("SELECT * FROM main." + new Tok('i', view) + " LIMIT 0"); }
            catch (SqliteException e) { throw Translate(e, "sp_refreshview " + view); }
        }

        /// <summary>sp_rename of a table or view (OBJECT) or of a table's column (COLUMN, as table.column).</summary>
        private void Rename(string objectName, string newName, string type)
        {
            List<Tok> t = Tok.Split(objectName ?? "");
            List<string> parts = t.Where(k => k.IsName).Select(k => k.Text).ToList();
            bool column = string.Equals(type, "COLUMN", StringComparison.OrdinalIgnoreCase);
            if (parts.Count == 0 || string.IsNullOrEmpty(newName) || (column && parts.Count < 2)
                || !(type == null || column || string.Equals(type, "OBJECT", StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (" + type + ") is wrong.");
            string table = column ? parts[parts.Count - 2] : parts[parts.Count - 1];
            string kind = Rows("SELECT type FROM main.sqlite_master WHERE type IN ('table', 'view') AND name = @p0 COLLATE NOCASE", table)
                .Select(r => (string)r[0]).FirstOrDefault();
            if (kind == null || (column && kind != "table"))
                throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (" + type + ") is wrong.");
            try
            {
                if (column)
                    Run(db, "ALTER TABLE main." + new Tok('i', table) + " RENAME COLUMN " + new Tok('i', parts[parts.Count - 1]) + " TO " + new Tok('i', newName));
                else if (kind == "table")
                    Run(db, "PRAGMA legacy_alter_table = ON; ALTER TABLE main." + new Tok('i', table) + " RENAME TO " + new Tok('i', newName) + "; PRAGMA legacy_alter_table = OFF;");
                else
                {
                    // a view keeps its text under the new name
                    string sql = (string)Rows("SELECT sql FROM main.sqlite_master WHERE type = 'view' AND name = @p0 COLLATE NOCASE", table)[0][0];
                    List<Tok> v = Tok.Split(sql);
                    int at = v.FindIndex(k => k.Is("VIEW")) + 1;
                    Run(db, "DROP VIEW main." + new Tok('i', table) + "; CREATE VIEW " + new Tok('i', newName) + " " + Tok.Join(v.Skip(at + NameParts(v, at) * 2 - 1)));
                }
            }
            catch (SqliteException e)
            {
                Run(db, "PRAGMA legacy_alter_table = OFF");
                throw Translate(e, "sp_rename " + objectName);
            }
        }

        /// <summary>Fills dbo.sysdepends: for each view and procedure, the objects its text names.</summary>
        private void FillDepends()
        {
            Run(db, "DELETE FROM temp.sysdepends");
            Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (object[] o in Rows("SELECT object_id, name FROM temp.__objects WHERE type IN ('U', 'V', 'P')"))
                ids[(string)o[1]] = Convert.ToInt32(o[0]);
            foreach (object[] m in Rows("SELECT object_id, definition FROM temp.__objects WHERE type IN ('V', 'P') AND definition IS NOT NULL"))
            {
                int id = Convert.ToInt32(m[0]);
                List<Tok> t = Tok.Split((string)m[1]);
                HashSet<int> found = new HashSet<int>();
                for (int i = 1; i < t.Count; i++)
                {
                    bool list = t[i - 1].Is(",") && t.Take(i).Reverse().TakeWhile(k => !k.Is("WHERE") && !k.Is("SELECT")).Any(k => k.Is("FROM"));
                    if (!t[i].IsName || !(ReferenceWords.Any(w => t[i - 1].Is(w)) || list)) continue;
                    int dep;
                    if (ids.TryGetValue(NameOf(t, i), out dep) && dep != id && found.Add(dep))
                        Rows("INSERT INTO temp.sysdepends VALUES (@p0, @p1, 1, 0, 0)", id, dep);
                }
            }
        }
    }
}
