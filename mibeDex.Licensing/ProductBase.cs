using System;

namespace mibeDex.Licensing
{
    /// <summary>
    /// A product that licences are issued for. The code is the first group of the product's licence
    /// numbers; the sub-folder is where its store lives when the caller names none.
    /// </summary>
    public abstract class ProductBase
    {
        /// <summary>
        /// Every product's trial runs this many days from its first use.
        /// </summary>
        public const int DEFAULT_TRIAL_DAYS = 14;

        private string code;
        private string defaultSubFolder;

        /// <summary>
        /// A product of the code and default store folder.
        /// </summary>
        protected ProductBase(string code, string defaultSubFolder)
        {
            this.code = code;
            this.defaultSubFolder = defaultSubFolder;
        }

        /// <summary>
        /// The product's code, the first group of its licence numbers.
        /// </summary>
        public string Code
        {
            get { return this.code; }
        }

        /// <summary>
        /// Where the product's store lives when the caller names no folder.
        /// </summary>
        public string DefaultSubFolder
        {
            get { return this.defaultSubFolder; }
        }

        /// <summary>
        /// The days the trial runs.
        /// </summary>
        public int TrialDays
        {
            get { return DEFAULT_TRIAL_DAYS; }
        }
    }

    /// <summary>
    /// The builder under the name the older wizard validates with; it is the same product as
    /// SqlBuilderProduct and shares its store.
    /// </summary>
    public class ProductBuilder : mibeDex.Licensing.SqlServer.SqlBuilderProduct
    {
    }

    /// <summary>
    /// The schema compare engine driven from the command line.
    /// </summary>
    public class ProductObjectCmd : ProductBase
    {
        /// <summary>
        /// The product of code 110.
        /// </summary>
        public ProductObjectCmd()
            : base("110", @"mibeDex Software\Object Compare\License\")
        {
        }
    }

    /// <summary>
    /// The schema compare engine driven from its user interface.
    /// </summary>
    public class ProductObjectGui : ProductBase
    {
        /// <summary>
        /// The product of code 100.
        /// </summary>
        public ProductObjectGui()
            : base("100", @"mibeDex Software\Object Compare\License\")
        {
        }
    }
}
