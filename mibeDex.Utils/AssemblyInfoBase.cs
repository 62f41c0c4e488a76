using System;
using System.IO;
using System.Reflection;

namespace mibeDex.Utils
{
	/// <summary>
	/// Base class providing information about an assembly. This class is inherited by a class
	/// holding the actual information about the product.
	/// </summary>
	public class AssemblyInfoBase
	{
		Assembly assembly;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="assembly">The assembly to get the product information from</param>
		public AssemblyInfoBase(Assembly assembly)
		{
			this.assembly = assembly;
		}

		/// <summary>
		/// Get title.
		/// </summary>
		/// <returns>The title if non-empty or if empty the name of the assembly file.</returns>
		public string Title
		{
			get 
			{ 
				// Only attributes declared directly on the assembly are read; inherited ones are
				// not searched.
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false); 
				if(attributes.Length > 0)
				{ 
					AssemblyTitleAttribute result = (AssemblyTitleAttribute)attributes[0]; 
					// An empty title counts as absent and falls through to the file name.
					if(result.Title != "") 
					{ 
						return result.Title; 
					} 
				} 
				// CodeBase is a URI, so the file name is taken from its last segment without
				// extension, e.g. a path ending in Reporter.dll gives "Reporter".
				return Path.GetFileNameWithoutExtension(assembly.CodeBase); 
			} 
		}

		/// <summary>
		/// Get version.
		/// </summary>
		/// <returns>Returns the version number of the assembly.</returns>
		public string Version
		{
			get { return assembly.GetName().Version.ToString(); }
		}
 
		/// <summary>
		/// Get description.
		/// </summary>
		/// <returns>Returns a description string.</returns>
		public string Description
		{
			get { 
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false); 
				if(attributes.Length == 0) 
				{ 
					return string.Empty;
				} 
				return ((AssemblyDescriptionAttribute)attributes[0]).Description; 
			} 
		}

		/// <summary>
		/// Get product name.
		/// </summary>
		/// <returns>Returns the product name of the product to which the file belongs.</returns>
		public string Product
		{
			get 
			{ 
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false); 
				if(attributes.Length == 0) 
				{ 
					return string.Empty;
				} 
				return ((AssemblyProductAttribute)attributes[0]).Product; 
			} 
		}
		
		/// <summary>
		/// Get copyright text.
		/// </summary>
		/// <returns>Returns the copyright text of the file.</returns>
		public string Copyright
		{
			get 
			{ 
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false); 
				if(attributes.Length == 0) 
				{ 
					return string.Empty;
				} 
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright; 
			} 
		}
		
		/// <summary>
		/// Get company name.
		/// </summary>
		/// <returns>Returns the company name of the company to whose product the file belongs.</returns>
		public string Company
		{
			get 
			{ 
				object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false); 
				if(attributes.Length == 0) 
				{ 
					return string.Empty;
				} 
				return ((AssemblyCompanyAttribute)attributes[0]).Company; 
			} 
		}
	}
}
