/*
 * Batching modes for a sync script; WrapWithTransaction, WrapWithEachDDL and UseGO alias the three
 * base values.
 */
using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum mibeDexSyncScriptBatch
    {
        NoBatch = 1,
        SingleStatementBatch = 2,
        MultipleStatementBatch = 4,
        WrapWithTransaction = NoBatch, WrapWithEachDDL = SingleStatementBatch, UseGO = MultipleStatementBatch
    }
}
