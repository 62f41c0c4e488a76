using System;

namespace mibeDex.Licensing.SqlServer
{
    /// <summary>
    /// The builder (command line, wizard and the licence activator).
    /// </summary>
    public class SqlBuilderProduct : ProductBase
    {
        /// <summary>
        /// The product of code 300.
        /// </summary>
        public SqlBuilderProduct()
            : base("300", @"mibeDex Software\mibeDex Builder\License\")
        {
        }
    }

    /// <summary>
    /// The RSS Reporter web sites.
    /// </summary>
    public class RssReporterProduct : ProductBase
    {
        /// <summary>
        /// The product of code 400.
        /// </summary>
        public RssReporterProduct()
            : base("400", @"mibeDex Software\RSS Reporter\License\")
        {
        }
    }
}
