/*
 * Flag set of what a generated script contains, tested bit by bit; its bit layout is not
 * ObjectType's (PrimaryKey is 0x4 here and 0x4000 there), so casting between the two changes
 * meaning.
 */
using System;

namespace mibeDex.telneLio
{
    [Flags()]
    public enum ScriptOption : long
    {
        DefaultScriptingOptions = 0x2D0A2BFE,
        DropObject = 0x1,
        MainScript = 0x2,
        PrimaryKey = 0x4,
        UniqueConstraint = 0x8,
        CheckConstraint = 0x10,
        DefaultConstraint = 0x20,
        Index = 0x40,
        ForeignKey = 0x80,
        Trigger = 0x100,
        Permission = 0x200,
        DefaultBindColumns = 0x800,
        DefaultUnbindColumns = 0x1000,
        DefaultBindUDDT = 0x2000,
        DefaultUnbindUDDT = 0x4000,
        DefaultFutureOnly = 0x8000,
        RuleBindColumns = 0x20000,
        RuleUnbindColumns = 0x40000,
        RuleBindUDDT = 0x80000,
        RuleUnbindUDDT = 0x100000,
        RuleFutureOnly = 0x200000,
        SchemaBinding = 0x800000,
        AddRoleMembers = 0x1000000,
        DropRoleMembers = 0x2000000,
        ExtendedProperty = 0x4000000,
        CheckIfExists = 0x8000000,
        ConstraintWithNoCheck = 0x10000000,
        DescriptiveHeader = 0x20000000,
        AssemblyFileAsBinary = 0x40000000,
        ChangeTracking = 0x80000000,
        /// <summary>
        /// FullTextIndexes lies at bit 32, so narrowing the options to int drops it, and
        /// ChangeTracking becomes the sign bit.
        /// </summary>
        FullTextIndexes = 0x100000000
    }
}
