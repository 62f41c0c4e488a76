using System;
using System.IO;
using mibeDex.Builder.Core;
using mibeDex.Utils;
using Xunit;

namespace mibeDex.Tests.Builder
{
    public class BuilderContextTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "builder-ctx-" + Guid.NewGuid().ToString("N"));

        public BuilderContextTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void HandWrittenConfigLoads()
        {
            string file = Path.Combine(folder, "config.xml");
            File.WriteAllText(file,
                "<BuilderConfiguration>" +
                "<SourceServer name='src,1433' authentication='SqlServer' username='sa' password='p' connectionTimeout='5'><Database name='Shop'/></SourceServer>" +
                "<DestinationServer name='dst' reachable='false'><Database name='ShopNew' action='DestinationCreateBackup'>" +
                "<NewDatabase backupFile='/b/shop.bak' backupSets='1,3' embeddedBackupFile='true'/></Database></DestinationServer>" +
                "<CustomScripts><Script name='/s/post' executionOrder='PostSync' sourceType='Folder' transactional='true'/></CustomScripts>" +
                "<Logs overwrite='false' encoding='Unicode'><Log type='Sync' name='$TempFolder$sync.log'/></Logs>" +
                "<Preferences outputName='/out/pkg.exe' deleteFilesOutputFolder='true'/>" +
                "</BuilderConfiguration>");

            BuilderContext context = BuilderContext.CreateFromXml(file);

            Assert.Equal("src,1433", context.SourceServer.Name);
            Assert.Equal(SqlAuthenticationTypeEnum.SqlServer, context.SourceServer.SqlAuthenticationType);
            Assert.Equal(5, context.SourceServer.ConnectionTimeout);
            Assert.Equal(1200, context.SourceServer.ExecutionTimeout);
            Assert.Equal("Shop", context.SourceServer.Database.Name);
            Assert.Equal(SqlAuthenticationTypeEnum.Windows, context.DestinationServer.SqlAuthenticationType);
            Assert.False(context.DestinationServer.Reachable);
            Assert.Equal(DatabaseActionType.DestinationCreateBackup, context.DestinationServer.Database.ActionType);
            Assert.Equal("1,3", context.DestinationServer.Database.NewDatabaseSettings.BackupSets);
            Assert.True(context.DestinationServer.Database.NewDatabaseSettings.EmbeddedBackupFile);
            Assert.Equal(ScriptSourceType.Folder, context.CustomScripts.Scripts[0].SourceType);
            Assert.Equal(ScriptExecutionType.PostSync, context.CustomScripts.Scripts[0].ExecutionOrder);
            Assert.True(context.CustomScripts.Scripts[0].Transactional);
            Assert.False(context.LogSettings.OverwriteLogs);
            Assert.Equal(EncodingType.Unicode, context.LogSettings.LogEncoding);
            Assert.Equal("$TempFolder$sync.log", context.LogSettings.GetLogName(LogType.Sync));
            Assert.Equal(string.Empty, context.LogSettings.GetLogName(LogType.Error));
            Assert.False(context.EmailSettings.SendEmail);
            Assert.Equal("/out/pkg.exe", context.Preferences.OutputName);
            Assert.True(context.Preferences.DeleteFilesOutputFolder);
        }

        [Fact]
        public void SavedConfigReadsBackAsItWasWritten()
        {
            // Filled the way the wizard's pages fill it.
            BuilderContext context = new BuilderContext();
            context.SourceServer = new SourceServer("src", SqlAuthenticationTypeEnum.SqlServer, "sa", "p&<'\"", new SourceDatabase("Shop"));
            context.SourceServer.Pooled = false;
            context.DestinationServer = new DestinationServer("dst", SqlAuthenticationTypeEnum.Windows, "", "",
                new DestinationDatabase("Shop", BackupType.Differential, "/b/before.bak", false));
            context.CustomScripts = new CustomScriptSettings();
            context.CustomScripts.Scripts.Add(new CustomScriptItem(ScriptExecutionType.PreSync, ScriptSourceType.File, "/s/pre.sql", true, false));
            context.LogSettings = new LogSettings(true, EncodingType.Ascii);
            context.LogSettings.Logs.Add(new LogItem("/l/op.log", LogType.Operation));
            context.EmailSettings.SendEmail = true;
            context.EmailSettings.To = "a@b.c, d@e.f";
            context.Preferences.OutputName = "/out/pkg.exe";
            string first = Path.Combine(folder, "first.xml"), second = Path.Combine(folder, "second.xml");
            context.SaveToXml(first);

            BuilderContext read = BuilderContext.CreateFromXml(first);
            read.SaveToXml(second);

            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
            Assert.Equal("p&<'\"", read.SourceServer.Password);
            Assert.False(read.SourceServer.Pooled);
            Assert.True(read.DestinationServer.Database.BackupExistingDatabase);
            Assert.Equal(BackupType.Differential, read.DestinationServer.Database.BackupSettings.BackupType);
            Assert.False(read.DestinationServer.Database.BackupSettings.OverwriteBackup);
            Assert.Equal("/s/pre.sql", read.CustomScripts.Scripts[0].Name);
            Assert.True(read.CustomScripts.Scripts[0].Embedded);
            Assert.Equal("a@b.c, d@e.f", read.EmailSettings.To);
        }

        [Fact]
        public void UnreadableConfigsAreSerializationErrors()
        {
            string notBuilder = Path.Combine(folder, "other.xml"), badValue = Path.Combine(folder, "bad.xml");
            File.WriteAllText(notBuilder, "<configuration/>");
            File.WriteAllText(badValue, "<BuilderConfiguration><SourceServer authentication='Kerberos'/></BuilderConfiguration>");

            Assert.Throws<BuilderSerializationException>(delegate { BuilderContext.CreateFromXml(notBuilder); });
            Assert.Throws<BuilderSerializationException>(delegate { BuilderContext.CreateFromXml(badValue); });
            Assert.Throws<BuilderSerializationException>(delegate { BuilderContext.CreateFromXml(Path.Combine(folder, "none.xml")); });
            Assert.Throws<BuilderSerializationException>(delegate { new BuilderContext().SaveToXml(Path.Combine(folder, "no", "such", "dir.xml")); });
        }
    }
}
