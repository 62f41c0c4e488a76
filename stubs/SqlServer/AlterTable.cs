// Stand-in for SQL Server: ALTER TABLE. SQLite changes little of a table in place, so the table is built again from
// the CREATE TABLE text SQLite keeps, with the column or constraint added, dropped or altered, its rows copied and its
// indexes made again; the catalog (Catalog.cs) reads the constraints back from that text. CHECK/NOCHECK CONSTRAINT
// changes nothing (constraints are always checked here); what else ALTER TABLE can do is answered as an error.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        private static readonly string[] ColumnConstraintWords = { "CONSTRAINT", "PRIMARY", "UNIQUE", "DEFAULT", "CHECK", "REFERENCES", "NOT", "NULL", "COLLATE" };

        private void AlterTable(List<Tok> t, Scope sc)
        {
            int at = 2;
            string table = NameOf(t, at);
            at += NameParts(t, at) * 2 - 1;
            string sql = Rows("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", table).Select(r => r[0] as string).FirstOrDefault();
            if (sql == null) throw new SqlError(4902, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
            if (at < t.Count && t[at].Is("WITH") && at + 1 < t.Count && (t[at + 1].Is("CHECK") || t[at + 1].Is("NOCHECK"))) at += 2;
            if (at + 1 < t.Count && (t[at].Is("CHECK") || t[at].Is("NOCHECK")) && t[at + 1].Is("CONSTRAINT")) return;
            List<Tok> head = Tok.Split(sql);
            int open = head.FindIndex(k => k.Is("("));
            List<List<Tok>> items = Arguments(head.GetRange(open, Close(head, open) - open + 1), 0);
            string verb = at < t.Count ? t[at].Upper : "";
            List<Tok> rest = t.Skip(at + 1).ToList();
            if (verb == "ADD")
                foreach (List<Tok> item in Arguments(rest, 0)) AddItem(items, Definition(item, sc));
            else if (verb == "DROP" && rest.Count > 1 && rest[0].Is("CONSTRAINT"))
                foreach (List<Tok> name in Arguments(rest.Skip(1).ToList(), 0)) DropConstraint(items, name[name.Count - 1].Text);
            else if (verb == "DROP")
                foreach (List<Tok> name in Arguments(rest.Skip(rest.Count > 0 && rest[0].Is("COLUMN") ? 1 : 0).ToList(), 0))
                {
                    if (items.RemoveAll(i => IsColumn(i, name[name.Count - 1].Text)) == 0)
                        throw new SqlError(4924, "ALTER TABLE DROP COLUMN failed because column '" + name[name.Count - 1].Text + "' does not exist in table '" + table + "'.");
                }
            else if (verb == "ALTER" && rest.Count > 2 && rest[0].Is("COLUMN"))
                AlterColumn(items, Definition(rest.Skip(1).ToList(), sc), table);
            else
                throw new SqlError(50000, "ALTER TABLE ... " + (at < t.Count ? t[at].Text : "") + " is not supported by the SQL Server stand-in.");
            Rebuild(table, items);
        }

        /// <summary>A column definition or table constraint of T-SQL as SQLite keeps it in CREATE TABLE.</summary>
        private List<Tok> Definition(List<Tok> item, Scope sc)
        {
            List<TdsColumn> hints;
            List<Tok> create = Tok.Split("CREATE TABLE __alter (").Concat(item).Concat(new[] { new Tok('p', ")") }).ToList();
            List<Tok> rewritten = Tok.Split(Rewrite(create, sc, out hints));
            int open = rewritten.FindIndex(k => k.Is("("));
            return rewritten.GetRange(open + 1, Close(rewritten, open) - open - 1);
        }

        private static bool IsColumn(List<Tok> item, string name)
        {
            return item.Count > 0 && item[0].IsName && !new[] { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK" }.Any(w => item[0].Is(w))
                && string.Equals(item[0].Text, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A column (before the table constraints) or a table constraint; DEFAULT ... FOR column goes to its column.</summary>
        private static void AddItem(List<List<Tok>> items, List<Tok> item)
        {
            int def = item.FindIndex(k => k.Is("DEFAULT"));
            int forAt = item.FindLastIndex(k => k.Is("FOR"));
            if (def >= 0 && forAt > def && forAt + 1 < item.Count && (item[0].Is("CONSTRAINT") || item[0].Is("DEFAULT")))
            {
                List<Tok> column = items.FirstOrDefault(i => IsColumn(i, item[forAt + 1].Text));
                if (column == null) throw new SqlError(1752, "Column '" + item[forAt + 1].Text + "' in table is invalid for creating a default constraint.");
                column.AddRange(item.Take(forAt));
                return;
            }
            // SQLite's one primary key is the IDENTITY (AUTOINCREMENT) column's: a key on that column alone names it,
            // another key stays a unique key, as in CREATE TABLE
            int primary = item.FindIndex(k => k.Is("PRIMARY"));
            List<Tok> identity = items.FirstOrDefault(i => i.Any(k => k.Is("AUTOINCREMENT")));
            if (primary >= 0 && identity != null)
            {
                List<string> keys = new List<string>();
                int open = item.FindIndex(primary, k => k.Is("("));
                if (open > 0) KeyColumns(item, open, keys, null);
                if (keys.Count == 1 && IsColumn(identity, keys[0]))
                {
                    if (item[0].Is("CONSTRAINT")) identity.InsertRange(identity.FindIndex(k => k.Is("PRIMARY")), item.GetRange(0, 2));
                    return;
                }
                item[primary] = new Tok('w', "UNIQUE");
                item.RemoveAt(primary + 1);
            }
            // SQLite takes the columns before the table's constraints
            int constraint = items.FindIndex(i => !IsColumn(i, i[0].Text));
            if (IsColumn(item, item[0].Text) && constraint >= 0) items.Insert(constraint, item);
            else items.Add(item);
        }

        private static void DropConstraint(List<List<Tok>> items, string name)
        {
            for (int n = 0; n < items.Count; n++)
            {
                List<Tok> item = items[n];
                int at = item.FindIndex(k => k.Is("CONSTRAINT"));
                while (at >= 0 && !(at + 1 < item.Count && string.Equals(item[at + 1].Text, name, StringComparison.OrdinalIgnoreCase)))
                    at = item.FindIndex(at + 1, k => k.Is("CONSTRAINT"));
                if (at < 0) continue;
                if (at == 0) { items.RemoveAt(n); return; }
                // a constraint inside a column's definition: up to the column's next constraint; the primary key of an
                // IDENTITY column only loses its name (SQLite keeps AUTOINCREMENT on the primary key)
                int end = at + 3;
                while (end < item.Count && !ColumnConstraintWords.Any(w => item[end].Is(w)))
                    end = item[end].Is("(") ? Close(item, end) + 1 : end + 1;
                if (item.Skip(at).Take(end - at).Any(k => k.Is("AUTOINCREMENT"))) end = at + 2;
                item.RemoveRange(at, end - at);
                return;
            }
            throw new SqlError(3728, "'" + name + "' is not a constraint.");
        }

        /// <summary>The column gets the new type and nullability and keeps its constraints.</summary>
        private static void AlterColumn(List<List<Tok>> items, List<Tok> definition, string table)
        {
            List<Tok> column = items.FirstOrDefault(i => IsColumn(i, definition[0].Text));
            if (column == null) throw new SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + definition[0].Text + "' does not exist in table '" + table + "'.");
            int first = column.FindIndex(1, k => k.Is("CONSTRAINT") || k.Is("PRIMARY") || k.Is("UNIQUE") || k.Is("DEFAULT") || k.Is("CHECK") || k.Is("REFERENCES"));
            List<Tok> kept = first < 0 ? new List<Tok>() : column.Skip(first).ToList();
            for (int i = 0; i < kept.Count; i++)
            {
                if (kept[i].Is("NOT") && i + 1 < kept.Count && kept[i + 1].Is("NULL")) { kept.RemoveRange(i, 2); i--; }
                else if (kept[i].Is("NULL") && !(i > 0 && kept[i - 1].Is("DEFAULT"))) { kept.RemoveAt(i); i--; }
            }
            column.Clear();
            column.AddRange(definition);
            column.AddRange(kept);
        }

        /// <summary>Builds the table again with the new items, copying the rows of the columns it keeps and its indexes. The rows
        /// wait in a copy while the table is dropped and made again under its own name, so that the foreign keys that point at it
        /// keep pointing at it (SQLite, checking foreign keys, would rename them with the table); their checks wait meanwhile.</summary>
        private void Rebuild(string table, List<List<Tok>> items)
        {
            string temp = new Tok('i', "__rebuild_" + table).ToString(), name = new Tok('i', table).ToString();
            List<string> old = Rows("SELECT name FROM pragma_table_info(@p0, 'main')", table).Select(r => (string)r[0]).ToList();
            string columns = string.Join(", ", items.Where(i => old.Any(o => IsColumn(i, o))).Select(i => new Tok('i', i[0].Text).ToString()));
            List<string> indexes = Rows("SELECT sql FROM main.sqlite_master WHERE type = 'index' AND tbl_name = @p0 COLLATE NOCASE AND sql IS NOT NULL", table)
                .Select(r => (string)r[0]).ToList();
            Run(db, "SAVEPOINT __alter; PRAGMA defer_foreign_keys = ON;");
            try
            {
                Run(db, "CREATE TABLE main." + temp + " AS SELECT * FROM main." + name);
                Run(db, "DROP TABLE main." + name);
                Run(db, "CREATE TABLE main." + name + " (" + string.Join(", ", items.Select(Tok.Join)) + ")");
                if (columns.Length > 0) Run(db, "INSERT INTO main." + name + " (" + columns + ") SELECT " + columns + " FROM main." + temp);
                Run(db, "DROP TABLE main." + temp);
                foreach (string index in indexes) Run(db, index);
                Run(db, "PRAGMA defer_foreign_keys = OFF; RELEASE __alter;");
            }
            catch (SqliteException e)
            {
                Run(db, "ROLLBACK TO __alter; RELEASE __alter; PRAGMA defer_foreign_keys = OFF;");
                throw Translate(e, "ALTER TABLE " + table);
            }
        }

        /// <summary>DROP INDEX name ON table, or table.name: SQLite names the index alone.</summary>
        private void DropIndex(List<Tok> t, Scope sc)
        {
            int on = t.FindIndex(k => k.Is("ON"));
            List<Tok> name = on > 0 ? t.GetRange(2, on - 2) : t.Skip(2).ToList();
            Query(Tok.Split("DROP INDEX").Concat(new[] { new Tok('i', name[name.Count - 1].Text) }).ToList(), sc, false);
        }
    }
}
