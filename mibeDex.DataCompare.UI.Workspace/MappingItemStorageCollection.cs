/*
 * Typed collection of MappingItemStorage; MappingRuleStorage saves each item as a schema mapping.
 */
namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class MappingItemStorageCollection : CollectionBase<MappingItemStorage> {
        public MappingItemStorageCollection() {
        }
    }
}
