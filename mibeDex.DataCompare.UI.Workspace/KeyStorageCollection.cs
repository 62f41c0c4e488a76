/*
 * Typed collection of KeyStorage; KeyColumnStorage finds its key here by id.
 */
namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class KeyStorageCollection : CollectionBase<KeyStorage> {
        public KeyStorageCollection() {
        }
    }
}
