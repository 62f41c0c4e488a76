using System;
using System.IO;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using Xunit;

namespace mibeDex.Tests.Schema
{
    public class DatabaseSnapshotTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "schema-" + Guid.NewGuid().ToString("N") + ".snp");

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }

        private static Column NewColumn(string name, string type, int length, bool allowNull)
        {
            Column column = new Column(name);
            column.DataType = new SqlDataType("", type);
            column.DataType.NativeType = type;
            column.DataType.Length = length;
            column.AllowNull = allowNull;
            return column;
        }

        private static Database Model()
        {
            Database db = new Database("Shop");
            Table item = new Table("dbo", "Item");
            Column id = NewColumn("Id", "int", 4, false);
            id.IsIdentity = true;
            item.AddObjectToCollection(id);
            item.AddObjectToCollection(NewColumn("Name", "nvarchar", 50, true));
            PrimaryKey pk = new PrimaryKey("PK_Item");
            pk.IsClustered = true;
            pk.KeyColumns.Add(new KeyColumn(id, SortOrderType.ASC));
            item.AddObjectToCollection(pk);
            DefaultConstraint df = new DefaultConstraint("DF_Item_Name");
            df.Text = "(N'x')";
            df.ConstraintColumn = "Name";
            item.AddObjectToCollection(df);
            item.Parent = db;
            db.Tables.Add(item);

            View view = new View("dbo", "ItemNames");
            view.Text = "CREATE VIEW dbo.ItemNames AS SELECT Name FROM dbo.Item";
            view.Parent = db;
            db.Views.Add(view);

            Rule rule = new Rule("dbo", "Positive");
            rule.Text = "CREATE RULE dbo.Positive AS @v > 0";
            rule.Parent = db;
            db.Rules.Add(rule);
            return db;
        }

        [Fact]
        public void SavedSnapshotLoadsBackEqualAndScriptsItself()
        {
            Database db = Model();
            db.SaveSnapshot(file);

            using (Snapshot header = new Snapshot(file))
            {
                Assert.True(header.IsValid);
                Assert.Equal("Shop", header.DatabaseName);
            }

            Database loaded = Database.LoadSnapshot(file);
            Assert.True(loaded.IsLoadedFromSnapshot);
            Assert.Equal(db.DatabaseKey, loaded.DatabaseKey);
            Table table = loaded.Tables.GetItem("Item");
            Assert.Equal(2, table.Columns.Count);
            Assert.True(table.Columns.GetItem("Id").IsIdentity);
            Assert.Equal("Id", table.PrimaryKey.KeyColumns[0].Name);

            long options = (long)(ScriptOption.DropObject | ScriptOption.MainScript);
            string script = table.ScriptObject(options);
            Assert.Equal(db.Tables.GetItem("Item").ScriptObject(options), script);
            Assert.Contains("DROP TABLE [dbo].[Item]", script);
            Assert.Contains("[Id] [int] IDENTITY(1,1) NOT NULL", script);
            Assert.Contains("[Name] [nvarchar](50) NULL CONSTRAINT [DF_Item_Name] DEFAULT (N'x')", script);
            Assert.Contains("CONSTRAINT [PK_Item] PRIMARY KEY CLUSTERED ([Id])", script);

            Assert.Contains("CREATE VIEW dbo.ItemNames", loaded.Views.GetItem("dbo", "ItemNames").ScriptObject(options));
            Assert.Contains("DROP RULE [dbo].[Positive]", loaded.Rules.GetItem("dbo", "Positive").ScriptObject(options));
        }

        [Fact]
        public void SnapshotOfAnotherFileIsNotValid()
        {
            File.WriteAllText(file, "not a snapshot");
            using (Snapshot header = new Snapshot(file))
                Assert.False(header.IsValid);
        }
    }
}
