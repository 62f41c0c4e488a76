/*
 * Holds the result of a synchronization: a drop chunk and an add chunk of script for each of the
 * two numbered sides, plus warning and log text.
 */
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Sql Script for synchronization between server1 and server 2
    /// </summary>
    internal sealed class mibeDexSyncResult
    {
        /// <summary>
        /// Chunks start null and may stay null when a side has nothing to script.
        /// </summary>
        internal mibeDexScriptChunk ScriptDrop1, ScriptAdd1, ScriptDrop2, ScriptAdd2;
        internal string Warning1, Warning2,
                        LogDrop1, LogAdd1, LogDrop2, LogAdd2;

        public mibeDexSyncResult()
        {
            ScriptDrop1 = null; ScriptAdd1 = null; ScriptDrop2 = null; ScriptAdd2 = null;
            Warning1 = string.Empty; Warning2 = string.Empty;
            LogDrop1 = string.Empty; LogAdd1 = string.Empty;
            LogDrop2 = string.Empty; LogAdd2 = string.Empty;
        }

        internal bool IsEmpty
        {
            get
            {
                // Empty only when all four chunks are null or blank; warnings and logs are not
                // checked, so a result with only a warning still counts as empty.
                if (ScriptDrop1 == null || ScriptDrop1.IsBlank)
                    if (ScriptDrop2 == null || ScriptDrop2.IsBlank)
                        if (ScriptAdd1 == null || ScriptAdd1.IsBlank)
                            if (ScriptAdd2 == null || ScriptAdd2.IsBlank)
                                return true;

                return false;
            }
        }
    }
}
