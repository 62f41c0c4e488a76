using mibeDex.ObjectSchema;
using mibeDex.SchemaCompare;
using mibeDex.telneLio;

namespace mibeDex.Builder.Core
{
    public sealed partial class PackageRunner
    {
        /// <summary>
        /// The compare options of the synchronization: the defaults; the script's own transaction is left
        /// out, since ExecuteScript runs the script's main part in one.
        /// </summary>
        private const long SYNC_OPTIONS = ((long)SchemaCompareOption.DefaultOptions & ~(long)SchemaCompareOption.GenerateTransaction)
            | (long)SchemaCompareOption.RaiseObjectsEvents;

        /// <summary>
        /// Compares the destination database with the package's snapshot of the source and runs the
        /// script that makes the destination like the source; the script goes to the sync log. The
        /// compare runs as the builder's runtime, which needs no licence on the target.
        /// </summary>
        private void Synchronize()
        {
            DestinationServer destination = this.context.DestinationServer;
            Database source = Database.LoadSnapshot(this.ExtractResource(SNAPSHOT_RESOURCE));
            SQLServer server = new SQLServer(Utils.CreateConnection(destination, "master"));
            Database target = server.GetDatabase(destination.Database.Name, Utils.CreateConnection(destination, "master"));
            if (target == null)
            {
                throw new BuilderOperationException(string.Format("The database {0} was not found on {1}.", destination.Database.Name, destination.Name));
            }
            this.Write(string.Format("Comparing {0} with the schema of {1} taken on {2}", destination.Database.Name, source.Name, source.SnapshotCreationDate));
            mibeDex.SchemaCompare.SchemaCompare compare = new mibeDex.SchemaCompare.SchemaCompare(target, source);
            compare.InterfaceId = ProductSettings.builRntClassID;
            compare.SchemaObjects = (long)ObjectType.DefaultObjects;
            compare.SchemaOptions = SYNC_OPTIONS;
            compare.SchemaCompareEvent = new ObjectEventHandler(this.OnCompareEvent);
            compare.ReadSchema();
            compare.PairObjects();
            compare.CompareSchema();
            compare.SynchronizeSchema();
            SchemaScript script = compare.LeftAsRightSchemaScript;
            if (script.IsEmpty)
            {
                this.Write("The destination's schema is already in line with the source.");
                return;
            }
            if (this.syncLog != null)
            {
                this.syncLog.WriteLine(script.GetScript());
            }
            this.Write("Running the synchronization script");
            script.ExecuteScript(target);
        }

        private void OnCompareEvent(object sender, ObjectEventArgs e)
        {
            this.Write(e.Message);
        }
    }
}
