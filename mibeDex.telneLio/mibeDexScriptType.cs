using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum mibeDexScriptType
    {
        /// <summary>
        /// Implicit values are 0 and 1, unlike ColumnActionEnum, which starts at 1.
        /// </summary>
        Add,
        Alter,
        // Script modes: a plain create script under its other names, and an alter.
        Create = Add, CreateObject = Add, Default = Add, Object = Add, None = Add, NONE = Add, Drop = Add,
        AlterObject = Alter,
        NoCreate = 2, OnlySecurityStatements = 3,
        // Option bits, tested against the long options; the same values as ScriptOption.
        DROP = 0x1, CREATE = 0x2, ROLES = 0x1000000, MEMBERS = 0x2000000, ExtProps = 0x4000000,
        CheckExistence = 0x8000000, ObjectHeader = 0x20000000
    }
}
