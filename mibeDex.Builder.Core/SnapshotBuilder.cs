using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using mibeDex.Licensing.SqlServer;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Builds the executable package of a configuration: it reads the schema of the source database
    /// into a snapshot and compiles a small program that carries the snapshot, the configuration and
    /// the embedded backup and scripts. Run on a target, the package creates or synchronizes the
    /// destination database (see PackageRunner). The libraries the package runs on are copied beside it.
    /// </summary>
    public class SnapshotBuilder
    {
        #region Constants

        /// <summary>
        /// The package's start: it hands its own assembly, which holds the resources, to PackageRunner of
        /// the mibeDex.Builder.Core beside it. It is reached by name, not by reference, so that a package
        /// signed with a strong name may run on the libraries that have none.
        /// </summary>
        private const string PACKAGE_SOURCE =
            "internal static class Program\r\n" +
            "{\r\n" +
            "    private static int Main()\r\n" +
            "    {\r\n" +
            "        return (int)System.Reflection.Assembly.Load(\"mibeDex.Builder.Core\").GetType(\"mibeDex.Builder.Core.PackageRunner\", true)\r\n" +
            "            .GetMethod(\"Run\").Invoke(null, new object[] { typeof(Program).Assembly });\r\n" +
            "    }\r\n" +
            "}\r\n";

        #endregion Constants

        #region Fields

        private BuilderContext context;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised with the progress of Build.
        /// </summary>
        public event SnapshotBuilderEventHandler SnapshotBuilderEvent;

        #endregion Events

        #region Constructors

        /// <summary>
        /// A builder of the configuration's package.
        /// </summary>
        public SnapshotBuilder(BuilderContext context)
        {
            this.context = context;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The configuration built.
        /// </summary>
        public BuilderContext Context
        {
            get { return this.context; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes the package to Preferences.OutputName. The product must be licensed or in its trial
        /// (BuilderValidationException); a missing setting gives BuilderValidationException, a failed
        /// step BuilderOperationException or the schema library's SchemaDataException.
        /// </summary>
        public void Build()
        {
            this.CheckLicense();
            this.Validate();
            string outputName = Path.GetFullPath(this.context.Preferences.OutputName);
            string outputFolder = Path.GetDirectoryName(outputName);
            string workFolder = Path.Combine(Path.GetTempPath(), "mibeDexBuilder." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workFolder);
            try
            {
                this.PrepareOutputFolder(outputFolder);
                List<string> resources = new List<string>();
                string configFile = Path.Combine(workFolder, PackageRunner.CONFIG_RESOURCE);
                // The package runs on the target alone: the source's password does not travel with it.
                BuilderContext packaged = BuilderContext.FromXml(this.context.ToXml());
                packaged.SourceServer.Password = string.Empty;
                File.WriteAllText(configFile, packaged.ToXml(), new UTF8Encoding(false));
                resources.Add(configFile);
                resources.Add(this.WriteSnapshot(workFolder));
                this.AddEmbeddedFiles(workFolder, resources);
                this.Compile(outputName, resources);
                this.CopyLibraries(outputFolder);
                this.OnMessage(string.Format("The package has been written to {0}.", outputName));
            }
            finally
            {
                try
                {
                    Directory.Delete(workFolder, true);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// The build needs a licence, or the trial, as the wizard's Build does.
        /// </summary>
        private void CheckLicense()
        {
            SqlLicenseStore store = SqlLicenseStore.Instance;
            if (store == null || (!store.IsProductLicensed(false) && !store.InTrial()))
            {
                throw new BuilderValidationException("mibeDex Builder is not licensed and its trial period has expired: the package cannot be built.");
            }
        }

        private void Validate()
        {
            if (string.IsNullOrEmpty(this.context.SourceServer.Name))
            {
                throw new BuilderValidationException("The source SQL Server is not set.");
            }
            if (string.IsNullOrEmpty(this.context.SourceServer.Database.Name))
            {
                throw new BuilderValidationException("The source database is not set.");
            }
            if (string.IsNullOrEmpty(this.context.DestinationServer.Database.Name))
            {
                throw new BuilderValidationException("The destination database is not set.");
            }
            if (string.IsNullOrEmpty(this.context.Preferences.OutputName))
            {
                throw new BuilderValidationException("The package file name is not set.");
            }
        }

        /// <summary>
        /// Creates the output folder, or empties its files when the preferences ask so.
        /// </summary>
        private void PrepareOutputFolder(string outputFolder)
        {
            if (!Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
                return;
            }
            if (this.context.Preferences.DeleteFilesOutputFolder)
            {
                this.OnMessage(string.Format("Deleting the files of {0}", outputFolder));
                foreach (string file in Directory.GetFiles(outputFolder))
                {
                    FileHelper.DeleteFile(file);
                }
            }
        }

        /// <summary>
        /// Reads the source database's schema and saves it as a snapshot file.
        /// </summary>
        private string WriteSnapshot(string workFolder)
        {
            SourceServer source = this.context.SourceServer;
            this.OnMessage(string.Format("Connecting to {0}", source.Name));
            SQLServer server = Utils.CreateSqlServer(source.Name, source.Database.Name, source.SqlAuthenticationType, source.Username, source.Password, source.ConnectionTimeout, source.Pooled);
            Database database = server.GetDatabase(source.Database.Name, Utils.CreateConnection(source, "master"));
            if (database == null)
            {
                throw new BuilderOperationException(string.Format("The database {0} was not found on {1}.", source.Database.Name, source.Name));
            }
            this.OnMessage(string.Format("Reading the schema of {0}", source.Database.Name));
            database.DBObjectEvent = new ObjectEventHandler(this.OnDatabaseEvent);
            database.ReadSchemaInformation((long)ObjectType.AllObjects,
                (long)(SchemaCompareOption.RaiseObjectsEvents | SchemaCompareOption.OrderViewsByDependency
                | SchemaCompareOption.OrderFunctionsByDependency | SchemaCompareOption.OrderProceduresByDependency));
            // The snapshot keeps the connections it was read with; their password stays behind.
            database.DBConnection.Password = string.Empty;
            server.ServerConnection.Password = string.Empty;
            string snapshotFile = Path.Combine(workFolder, PackageRunner.SNAPSHOT_RESOURCE);
            this.OnMessage("Saving the schema snapshot");
            database.SaveSnapshot(snapshotFile);
            return snapshotFile;
        }

        /// <summary>
        /// Copies the backup and the scripts marked as embedded under their resource names.
        /// </summary>
        private void AddEmbeddedFiles(string workFolder, List<string> resources)
        {
            NewDatabaseSettings create = this.context.DestinationServer.Database.NewDatabaseSettings;
            DatabaseActionType action = this.context.DestinationServer.Database.ActionType;
            if (action == DatabaseActionType.DestinationCreateBackup && create.EmbeddedBackupFile)
            {
                resources.Add(this.Embed(create.SourceBackupFile, workFolder, PackageRunner.BACKUP_RESOURCE));
            }
            if (action == DatabaseActionType.DestinationCreateScript && create.EmbeddedScriptFile)
            {
                resources.Add(this.Embed(create.ScriptFile, workFolder, PackageRunner.CREATION_SCRIPT_RESOURCE));
            }
            List<CustomScriptItem> scripts = this.context.CustomScripts.Scripts;
            for (int i = 0; i < scripts.Count; i++)
            {
                if (!scripts[i].Embedded)
                {
                    continue;
                }
                List<string> files = PackageRunner.GetScriptFiles(scripts[i]);
                for (int k = 0; k < files.Count; k++)
                {
                    resources.Add(this.Embed(files[k], workFolder, PackageRunner.GetScriptResource(i, k)));
                }
            }
        }

        private string Embed(string file, string workFolder, string resourceName)
        {
            if (!FileHelper.FileExists(file))
            {
                throw new BuilderOperationException(string.Format("The file {0} to embed into the package was not found.", file));
            }
            this.OnMessage(string.Format("Embedding {0}", file));
            string copy = Path.Combine(workFolder, resourceName);
            File.Copy(file, copy, true);
            return copy;
        }

        /// <summary>
        /// Compiles the package with its resources, signed with BuilderSettings.StrongNameFile when set.
        /// </summary>
        private void Compile(string outputName, List<string> resources)
        {
            this.OnMessage(string.Format("Compiling {0}", outputName));
            CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll" }, outputName);
            parameters.GenerateExecutable = true;
            parameters.GenerateInMemory = false;
            foreach (string resource in resources)
            {
                parameters.EmbeddedResources.Add(resource);
            }
            if (BuilderSettings.StrongNameFile.Length > 0)
            {
                if (!FileHelper.FileExists(BuilderSettings.StrongNameFile))
                {
                    throw new BuilderOperationException(string.Format("The key file {0} was not found.", BuilderSettings.StrongNameFile));
                }
                this.OnMessage(string.Format("Signing with {0}", BuilderSettings.StrongNameFile));
                parameters.CompilerOptions = string.Format("/keyfile:\"{0}\"", Path.GetFullPath(BuilderSettings.StrongNameFile));
            }
            CompilerResults results;
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromSource(parameters, PACKAGE_SOURCE);
            }
            if (results.Errors.HasErrors)
            {
                StringBuilder errors = new StringBuilder();
                foreach (CompilerError error in results.Errors)
                {
                    if (!error.IsWarning)
                    {
                        errors.AppendLine(error.ErrorText);
                    }
                }
                throw new BuilderOperationException("The package could not be compiled: " + errors.ToString());
            }
        }

        /// <summary>
        /// Copies this library and the libraries it needs from its own folder to the output folder.
        /// </summary>
        private void CopyLibraries(string outputFolder)
        {
            Dictionary<string, bool> copied = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            Queue<AssemblyName> pending = new Queue<AssemblyName>();
            pending.Enqueue(typeof(SnapshotBuilder).Assembly.GetName());
            while (pending.Count > 0)
            {
                string file = SnapshotBuilder.GetLibraryFile(pending.Dequeue());
                if (copied.ContainsKey(file) || !File.Exists(file))
                {
                    continue;
                }
                copied.Add(file, true);
                string target = Path.Combine(outputFolder, Path.GetFileName(file));
                if (string.Compare(Path.GetFullPath(target), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    File.Copy(file, target, true);
                }
                foreach (AssemblyName reference in Assembly.LoadFrom(file).GetReferencedAssemblies())
                {
                    pending.Enqueue(reference);
                }
            }
            this.OnMessage(string.Format("Copied {0} libraries to {1}", copied.Count, outputFolder));
        }

        /// <summary>
        /// The file of a library in this library's own folder (where it was loaded from, not a shadow copy).
        /// </summary>
        private static string GetLibraryFile(AssemblyName name)
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(SnapshotBuilder).Assembly.CodeBase).LocalPath);
            return Path.Combine(folder, name.Name + ".dll");
        }

        private void OnDatabaseEvent(object sender, ObjectEventArgs e)
        {
            this.OnMessage(e.Message);
        }

        private void OnMessage(string message)
        {
            SqlPublicSettings.Instance.Log(message);
            if (this.SnapshotBuilderEvent != null)
            {
                this.SnapshotBuilderEvent(this, new SnapshotBuilderEventArgs(message));
            }
        }

        #endregion Methods
    }
}
