/*
 * Typed collection of PairedEntityStorage, adding nothing to CollectionBase.
 */
namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class PairedEntityStorageCollection : CollectionBase<PairedEntityStorage> {
        public PairedEntityStorageCollection() {
        }
    }
}
