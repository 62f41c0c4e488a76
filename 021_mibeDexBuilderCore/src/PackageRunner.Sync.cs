namespace mibeDex.Builder.Core
{
    public sealed partial class PackageRunner
    {
        /// <summary>
        /// Brings the destination's schema in line with the snapshot (on the schema compare engine).
        /// </summary>
        private void Synchronize()
        {
            throw new BuilderOperationException("The synchronization needs the schema compare engine (017), which is not joined yet.");
        }
    }
}
