/*
 * Parts of a sync script; FullScript is 7, all three parts together, but without [Flags] any other
 * mix prints as a number.
 */
using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum mibeDexSynchronizeScriptType
    {
        DropScript = 1,
        AlterScript = 2,
        AddScript = 4,
        ChangeTracking = 8,
        Drop = DropScript, Alter = AlterScript, Add = AddScript, Create = AddScript,
        FullScript = DropScript | AlterScript | AddScript
    }
}
