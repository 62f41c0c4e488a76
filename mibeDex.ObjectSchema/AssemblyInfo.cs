using System;
using System.Reflection;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// Retrieves information regarding a mibeDex assembly.
    /// </summary>
    public sealed class AssemblyInfo : AssemblyInfoHelper
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public AssemblyInfo() : base(typeof(Database)) { }
    }


	/// <summary>
	/// Retrieves information regarding a mibeDex assembly.
	/// </summary>
	/// <remarks>This class has been deprecated and will be retired in future versions. Please use the
	/// <see cref="AssemblyInfo">AssemblyInfo</see> class instead.</remarks>
    public class asmInfo
    {
        /// <summary>
        /// Type of the associated class
        /// </summary>
        private Type asmType;

        /// <summary>
        /// Public constructor
        /// </summary>
        public asmInfo()
        {
            asmType = typeof(Database);
        }

        /// <summary>
        /// Returns the name of the assembly
        /// </summary>
        public string asmName
        {
            get { return asmType.Assembly.GetName().Name; }
        }

        /// <summary>
        /// Returns the fully qualified name of the assembly
        /// </summary>
        public string asmFQName
        {
            get { return asmType.Assembly.FullName; }
        }

        /// <summary>
        /// Returns the version of the assembly
        /// </summary>
        public string asmVersion
        {
            get { return asmType.Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// Returns the company that created the assembly
        /// </summary>
        public string asmCompany
        {
            get
            {
                Type thisType = typeof(AssemblyCompanyAttribute);
                // Get all the AssemblyCompany attributes assigned to this assembly
                object[] attrs = asmType.Assembly.GetCustomAttributes(thisType, false);
                // The assembly should only have (and it should really have)
                // one AssemblyCompany attribute
                AssemblyCompanyAttribute acAttr = (AssemblyCompanyAttribute)attrs[0];
                return acAttr.Company;
            }
        }

        /// <summary>
        /// Returns the assembly description
        /// </summary>
        public string asmDescription
        {
            get
            {
                Type thisType = typeof(AssemblyDescriptionAttribute);
                // Get all the AssemblyDescription attributes assigned to this assembly
                object[] attrs = asmType.Assembly.GetCustomAttributes(thisType, false);
                // The assembly should only have (and it should really have)
                // one AssemblyDescription attribute
                AssemblyDescriptionAttribute adAttr = (AssemblyDescriptionAttribute)attrs[0];
                return adAttr.Description;
            }
        }

        /// <summary>
        /// Returns the Copyright attributes of the assembly
        /// </summary>
        public string asmCopyright
        {
            get
            {
                Type thisType = typeof(AssemblyCopyrightAttribute);
                // Get all the AssemblyCopyright attributes assigned to this assembly
                object[] attrs = asmType.Assembly.GetCustomAttributes(thisType, false);
                // The assembly should only have (and it should really have)
                // one AssemblyCopyright attribute
                AssemblyCopyrightAttribute aCrAttr = (AssemblyCopyrightAttribute)attrs[0];
                return aCrAttr.Copyright;
            }
        }

        /// <summary>
        /// Returns the Product attribute of the assembly
        /// </summary>
        public string asmProduct
        {
            get
            {
                Type thisType = typeof(AssemblyProductAttribute);
                // Get all the AssemblyProduct attributes assigned to this assembly
                object[] attrs = asmType.Assembly.GetCustomAttributes(thisType, false);
                // The assembly should only have (and it should really have)
                // one AssemblyProduct attribute
                AssemblyProductAttribute apAttr = (AssemblyProductAttribute)attrs[0];
                return apAttr.Product;
            }
        }

        /// <summary>
        /// Returns the Title attribute of the assembly
        /// </summary>
        public string asmTitle
        {
            get
            {
                Type thisType = typeof(AssemblyTitleAttribute);
                // Get all the AssemblyTitle attributes assigned to this assembly
                object[] attrs = asmType.Assembly.GetCustomAttributes(thisType, false);
                // The assembly should only have (and it should really have)
                // one AssemblyTitle attribute
                AssemblyTitleAttribute atAttr = (AssemblyTitleAttribute)attrs[0];
                return atAttr.Title;
            }
        }
    }
}
