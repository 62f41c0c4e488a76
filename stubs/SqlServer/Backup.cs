// Stand-in for SQL Server: BACKUP DATABASE and RESTORE HEADERONLY / FILELISTONLY / DATABASE. A backup file is a
// SQLite file of its own whose table backup_sets holds one row per backup set: its header and a copy of the
// database's SQLite file (a differential set is a full copy too). MOVE is accepted and ignored: a restored
// database is always <name>.sqlite in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        private void BackupOrRestore(List<Tok> t, Scope sc)
        {
            int disk = t.FindIndex(k => k.Is("DISK"));
            if (disk < 0 || disk + 2 >= t.Count || !t[disk + 1].Is("="))
                throw new SqlError(3201, "The stand-in takes BACKUP and RESTORE only FROM/TO DISK = 'file'.");
            string file = Convert.ToString(ValueOf(t[disk + 2], sc));
            Dictionary<string, object> with = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int w = t.FindIndex(k => k.Is("WITH"));
            if (w > 0)
                foreach (List<Tok> option in Arguments(t, w + 1))
                    with[option[0].Text] = option.Count > 2 && option[1].Is("=") ? ValueOf(option[2], sc) : null;
            string verb = t[0].Upper, what = t[1].Upper;
            if (verb == "BACKUP" && what == "DATABASE") Backup(Convert.ToString(ValueOf(t[2], sc)), file, with);
            else if (verb == "RESTORE" && what == "HEADERONLY") Send(sc, BackupSets(file, 0, "position, name, type, server, database, started, finished"),
                "Position int", "BackupName nvarchar(128)", "BackupType int", "BackupTypeDescription nvarchar(60)", "ServerName nvarchar(128)",
                "DatabaseName nvarchar(128)", "BackupStartDate datetime", "BackupFinishDate datetime", "ExpirationDate datetime");
            else if (verb == "RESTORE" && what == "FILELISTONLY") Send(sc, BackupSets(file, SetOf(with), "database, file"),
                "LogicalName nvarchar(128)", "PhysicalName nvarchar(260)", "Type char(1)");
            else if (verb == "RESTORE" && what == "DATABASE") Restore(Convert.ToString(ValueOf(t[2], sc)), file, SetOf(with), with.ContainsKey("REPLACE"));
            else throw new SqlError(155, "'" + t[1].Text + "' is not a recognized BACKUP or RESTORE option of the stand-in.");
        }

        private object ValueOf(Tok k, Scope sc)
        {
            return k.Kind == 'v' ? Var(sc, k.Text).Value : k.Kind == 'n' ? (object)Convert.ToInt32(k.Text) : k.Text;
        }

        private static int SetOf(Dictionary<string, object> with)
        {
            object position;
            return with.TryGetValue("FILE", out position) ? Convert.ToInt32(position) : 1;
        }

        private void Backup(string name, string file, Dictionary<string, object> with)
        {
            string source = FileOf(name);
            if (source == null || !File.Exists(source)) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            DateTime started = DateTime.Now;
            byte[] data = File.ReadAllBytes(source);
            using (SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Version=3"))
            {
                c.Open();
                Run(c, "CREATE TABLE IF NOT EXISTS backup_sets (position INTEGER PRIMARY KEY, name TEXT, type INTEGER, server TEXT, database TEXT, file TEXT, started TEXT, finished TEXT, data BLOB)");
                if (with.ContainsKey("INIT") || with.ContainsKey("FORMAT")) Run(c, "DELETE FROM backup_sets");
                using (SqliteCommand cmd = new SqliteCommand("INSERT INTO backup_sets (position, name, type, server, database, file, started, finished, data) "
                    + "VALUES ((SELECT ifnull(max(position), 0) + 1 FROM backup_sets), @n, @t, @s, @d, @f, @b, @e, @data)", c))
                {
                    cmd.Parameters.AddWithValue("@n", with.ContainsKey("NAME") ? Convert.ToString(with["NAME"]) : name + (with.ContainsKey("DIFFERENTIAL") ? "-Differential Database Backup" : "-Full Database Backup"));
                    cmd.Parameters.AddWithValue("@t", with.ContainsKey("DIFFERENTIAL") ? 5 : 1);
                    cmd.Parameters.AddWithValue("@s", Environment.MachineName);
                    cmd.Parameters.AddWithValue("@d", Path.GetFileNameWithoutExtension(source));
                    cmd.Parameters.AddWithValue("@f", source);
                    cmd.Parameters.AddWithValue("@b", DateText(started));
                    cmd.Parameters.AddWithValue("@e", DateText(DateTime.Now));
                    cmd.Parameters.AddWithValue("@data", data);
                    cmd.ExecuteNonQuery();
                }
            }
            SqliteConnection.ClearAllPools();
        }

        /// <summary>The columns of the backup sets (all, or the one at position), as rows.</summary>
        private List<object[]> BackupSets(string file, int position, string columns)
        {
            if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
            List<object[]> rows = new List<object[]>();
            try
            {
                using (SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Version=3;Read Only=True"))
                {
                    c.Open();
                    using (SqliteCommand cmd = new SqliteCommand("SELECT " + columns + " FROM backup_sets WHERE @p = 0 OR position = @p ORDER BY position", c))
                    {
                        cmd.Parameters.AddWithValue("@p", position);
                        using (SqliteDataReader r = cmd.ExecuteReader())
                            while (r.Read())
                            {
                                object[] row = new object[r.FieldCount];
                                r.GetValues(row);
                                rows.Add(row);
                            }
                    }
                }
            }
            catch (SqliteException)
            {
                throw new SqlError(3241, "The media family on device '" + file + "' is incorrectly formed. SQL Server cannot process this media family.");
            }
            finally { SqliteConnection.ClearAllPools(); }
            if (rows.Count == 0 && position > 0) throw new SqlError(3206, "No entry in sysdevices for backup device '" + file + "' at position " + position + ".");
            // HEADERONLY: the type's description and no expiration; FILELISTONLY: the data file's type
            for (int i = 0; i < rows.Count; i++)
            {
                object[] row = rows[i];
                if (row.Length == 7)
                    rows[i] = new object[] { row[0], row[1], row[2], Convert.ToInt32(row[2]) == 5 ? "Database Differential" : "Database", row[3], row[4], row[5], row[6], DBNull.Value };
                else if (row.Length == 2)
                    rows[i] = new object[] { row[0], row[1], "D" };
            }
            return rows;
        }

        private void Restore(string name, string file, int position, bool replace)
        {
            string target = FileOf(name);
            if (target != null && File.Exists(target) && !replace)
                throw new SqlError(3154, "The backup set holds a backup of a database other than the existing '" + name + "' database.");
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Length == 0) throw new SqlError(102, "Incorrect syntax near '" + name + "'.");
            List<object[]> set = BackupSets(file, position, "data");
            SqliteConnection.ClearAllPools();
            File.WriteAllBytes(target != null ? target : Path.Combine(folder, name + ".sqlite"), (byte[])set[0][0]);
            ListDatabases();
        }

        private void Send(Scope sc, List<object[]> rows, params string[] columns)
        {
            List<TdsColumn> tds = new List<TdsColumn>();
            for (int c = 0; c < columns.Length; c++)
            {
                string[] parts = columns[c].Split(new[] { ' ' }, 2);
                tds.Add(TdsColumn.FromType(parts[0], parts[1]));
            }
            foreach (object[] row in rows)
                for (int c = 0; c < row.Length; c++) row[c] = TdsColumn.Convert(tds[c].Kind, row[c]);
            session.ColMetadata(tds);
            foreach (object[] row in rows) session.Row(tds, row);
            session.Done(sc.DoneToken, 0x01 | (noCount ? 0 : 0x10), 0xC1, rows.Count);
        }
    }
}
