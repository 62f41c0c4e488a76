/*
 * License states stored in one byte: Licensed 1, InTrial 2, Expired 3.
 */
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.UI.Common
{
    public enum LicenseIndicatorEnum : byte
    {
        Licensed = 1,
        InTrial,
        Expired,
    }
}
