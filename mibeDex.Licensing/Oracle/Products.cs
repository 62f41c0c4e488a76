using System;

namespace mibeDex.Licensing.Oracle
{
    /// <summary>
    /// Oracle Data Compare; its code is the one its updater reports.
    /// </summary>
    public class OracleDataUIProduct : ProductBase
    {
        /// <summary>
        /// The product of code 700.
        /// </summary>
        public OracleDataUIProduct()
            : base("700", @"mibeDex Software\Oracle Data Compare\License\")
        {
        }
    }
}
