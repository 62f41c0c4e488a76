/*
 * Flag set of schema comparison switches in a 64-bit value; a setting is a bitwise OR, such as
 * IgnoreSpaces | IgnoreCharCase = 0x3, and each switch is tested with &.
 */
using System;

namespace mibeDex.telneLio
{
    [Flags()]
    public enum SchemaCompareOption : long
    {
        /// <summary>
        /// A decimal literal of combined switches; HasFlag(DefaultOptions) needs every one of its
        /// bits, and turning one switch off is DefaultOptions &amp; ~X.
        /// </summary>
        DefaultOptions = 620958809971,
        IgnoreSpaces = 0x1,
        IgnoreCharCase = 0x2,
        IncludeIndexFillFactor = 0x10,
        IncludeIndexPadding = 0x20,
        IncludeIndexRecompute = 0x40,
        BindRulesColumns = 0x100,
        BindRulesDataTypes = 0x200,
        CreateRulesFutureOnly = 0x400,
        IncludeObjectsFileGroup = 0x800,
        BindDefaultsColumns = 0x1000,
        BindDefaultsDataTypes = 0x2000,
        CreateDefaultsFutureOnly = 0x4000,
        OrderViewsByDependency = 0x10000,
        OrderProceduresByDependency = 0x20000,
        OrderFunctionsByDependency = 0x40000,
        IgnoreViewsComments = 0x100000,
        IgnoreProcedureComments = 0x200000,
        IgnoreFunctionsComments = 0x400000,
        IgnoreTriggersComments = 0x800000,
        GenerateTransaction = 0x4000000,
        RaiseObjectsEvents = 0x10000000,
        IncludeInvalidDependenies = 0x40000000,
        IncludeEncryptedObjects = 0x80000000,
        /// <summary>
        /// Switches from here up sit above bit 31, so they survive only while the options stay
        /// long.
        /// </summary>
        IgnoreANSINulls = 0x100000000,
        IgnoreQuotedIdentifier = 0x200000000,
        CompareDefaultConstName = 0x400000000,
        CompareColumnsOrdinal = 0x800000000,
        AlterAssemblyWithDropCreate = 0x1000000000,
        IgnoreCollation = 0x2000000000,
        PerformFileGroupTranslation = 0x4000000000,
        CompareDataCompression = 0x8000000000,
        CompareChangeTracking = 0x10000000000
    }
}
