/*
 * Casting kinds between data types; the values are powers of two but lack [Flags], so combinations
 * print as numbers.
 */
using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum SqlDataTypeCastingEnum
    {
        NotAllowed = 1,
        Explicit = 2,
        Implicit = 4,
        RequiredExplicit = 8,
        None = NotAllowed, IMPLICIT = Implicit, Full = Implicit, DataLoss = Explicit
    }
}
