using System;
using System.IO;
using mibeDex.DataCompare.UI.Workspace;
using Xunit;

namespace mibeDex.Tests.DataCompareUI
{
    public class WorkspaceTests : IDisposable
    {
        // The program's workspace keeps its files under CommonApplicationData; this one keeps them
        // in a temporary folder, the rest is the library's own Workspace.
        private sealed class FolderWorkspace : Workspace
        {
            private readonly string folder;
            public FolderWorkspace(string folder) { this.folder = folder; }
            protected override string GetWorkspaceFile() { return Path.Combine(folder, "Workspace.xml"); }
            public override string GetSessionFile(string sessionGuid) { return Path.Combine(folder, "s_" + sessionGuid + ".xml"); }
            protected override void FinalizeLoad() { }
            protected override void PrepareSave() { }

            public SessionStorage RegisterSession(string name, ServerStorage left, string leftSchema, ServerStorage right, string rightSchema)
            {
                return RegisterSessionInternal(name, string.Empty, left.Databases[0], leftSchema, right.Databases[0], rightSchema, "options");
            }
        }

        private readonly string folder = Path.Combine(Path.GetTempPath(), "dcui-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        // Built as AddDatabaseForm builds a server.
        private static ServerStorage Server(string name, bool trusted, string host)
        {
            ConnectionStorage connection = new ConnectionStorage();
            connection.Trusted = trusted;
            connection.UserId = trusted ? string.Empty : "scott";
            connection.Password = trusted ? string.Empty : "tiger";
            ServerStorage server = new ServerStorage(name, connection);
            connection.Properties.Add(ConnectionPropertyStorage.CreateHostProperty(connection, host));
            connection.Properties.Add(ConnectionPropertyStorage.CreatePortProperty(connection, "1521"));
            connection.Properties.Add(ConnectionPropertyStorage.CreateConnectionTimeoutProperty(connection, "30"));
            server.Databases.Add(new DatabaseStorage(server.NativeName, server));
            return server;
        }

        [Fact]
        public void TwoConnectionsSaveAndLoadBack()
        {
            FolderWorkspace workspace = new FolderWorkspace(folder);
            workspace.Load();
            workspace.UpdateServer(Server("Sales", false, "db1"));
            workspace.UpdateServer(Server("Archive", true, "db2"));

            FolderWorkspace reloaded = new FolderWorkspace(folder);
            reloaded.Load();

            Assert.Equal(2, reloaded.Servers.Count);
            ServerStorage sales = reloaded.Servers.GetByName("Sales");
            Assert.False(sales.Connection.Trusted);
            Assert.Equal("scott", sales.Connection.UserId);
            Assert.Equal("tiger", sales.Connection.Password);
            Assert.Equal("db1", sales.Connection.Host.Value);
            Assert.Equal("1521", sales.Connection.Port.Value);
            Assert.Equal("30", sales.Connection.ConnectionTimeoutProperty.Value);
            Assert.Equal("Sales", sales.Databases[0].Name);
            ServerStorage archive = reloaded.Servers.GetByName("Archive");
            Assert.True(archive.Connection.Trusted);
            Assert.Equal("db2", archive.Connection.Host.Value);
            // Names and credentials are stored encrypted.
            string xml = File.ReadAllText(Path.Combine(folder, "Workspace.xml"));
            Assert.DoesNotContain("tiger", xml);

            // Editing keeps the guid, so the server is replaced, not added.
            ServerStorage edited = Server("Sales", true, "db3");
            edited.Guid = sales.Guid;
            reloaded.UpdateServer(edited);
            Assert.Equal(2, reloaded.Servers.Count);
            reloaded.RemoveServer(archive);
            FolderWorkspace third = new FolderWorkspace(folder);
            third.Load();
            Assert.Single(third.Servers);
            Assert.Equal("db3", third.Servers[0].Connection.Host.Value);
        }

        [Fact]
        public void SessionWithCustomizedPairSavesAndReopens()
        {
            FolderWorkspace workspace = new FolderWorkspace(folder);
            workspace.Load();
            ServerStorage left = Server("Left", false, "l"), right = Server("Right", true, "r");
            workspace.UpdateServer(left);
            workspace.UpdateServer(right);

            // As ComparisonForm.SaveSession fills a session.
            SessionStorage session = workspace.RegisterSession("nightly", left, "HR", right, "HR2");
            MappingRuleStorage rule = new MappingRuleStorage();
            rule.SchemaMappingType = 1;
            rule.NameMapping = new MappingItemStorage("T_", "", rule);
            session.MappingRules.Add(rule);
            PairedEntityStorage pair = new PairedEntityStorage();
            pair.LeftEntity = new EntityStorage("HR", "EMP", pair);
            pair.RightEntity = new EntityStorage("HR2", "EMP", pair) { WhereClause = "ID > 10" };
            KeyStorage key = new KeyStorage("EMP_PK", KeyTypeEnum.PrimaryKey, pair.LeftEntity);
            key.KeyColumns.Add(new KeyColumnStorage("ID", KeyColumnSortOrderEnum.Desc, key));
            pair.LeftEntity.Key = key;
            pair.Included = false;
            pair.ExcludedPairedColumns.Add(new PairedColumnStorage("NOTE", "NOTE", false, pair));
            session.CustomizedPairs.Add(pair);
            session.ManualPairs.Add(new ManualPairStorage("HR", "A", "HR2", "B", true));
            workspace.SaveSession(session);

            FolderWorkspace reloaded = new FolderWorkspace(folder);
            reloaded.Load();
            Assert.Single(reloaded.Sessions);
            Assert.Equal("nightly", reloaded.Sessions[0].Name);
            SessionStorage loaded = reloaded.LoadSession(reloaded.Sessions[0]);

            Assert.Equal("Left", loaded.LeftDatabase.Server.NativeName);
            Assert.Equal("HR2", loaded.RightSchema);
            Assert.Equal("T_", loaded.MappingRules[0].NameMapping.LeftPart);
            PairedEntityStorage loadedPair = loaded.CustomizedPairs[0];
            Assert.False(loadedPair.Included);
            Assert.Equal("ID > 10", loadedPair.RightEntity.WhereClause);
            Assert.Equal(KeyColumnSortOrderEnum.Desc, loadedPair.LeftEntity.Key.KeyColumns[0].SortOrder);
            Assert.Equal("NOTE", loadedPair.ExcludedPairedColumns[0].LeftColumn);
            Assert.Equal("B", loaded.ManualPairs[0].RightName);

            // Renaming edits the header in place; the flag makes the next save write it.
            reloaded.Sessions[0].Name = "weekly";
            reloaded.FlagWorkspaceAsModified();
            reloaded.Save();
            FolderWorkspace renamed = new FolderWorkspace(folder);
            renamed.Load();
            Assert.Equal("weekly", renamed.Sessions[0].Name);

            // A deleted session leaves the history, and reopening it fails with its own message.
            SessionHeaderStorage header = reloaded.Sessions[0];
            reloaded.DeleteSession(header);
            Assert.Empty(reloaded.Sessions);
            Assert.Throws<WorkspaceException>(() => reloaded.LoadSession(header));
        }
    }
}
