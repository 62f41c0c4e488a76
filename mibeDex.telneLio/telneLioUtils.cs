/*
 * Provides event arguments that carry a text plus two optional objects, and a helper that reads
 * the name, version and descriptive attributes of the assembly that defines a given type;
 * AssemblyInfo fixes that type to SqlDataTypeHelper, so it reports on this library.
 */
using System;
using System.Reflection;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for HelperClasses.
	/// </summary>
	
	public class ObjectEventArgs: System.EventArgs
	{
		
		private string text;
		private object property1;
		private object property2;

		public ObjectEventArgs(string text)
		{
			this.text = text;
			property1 = null;
			property2 = null;
		}

		public ObjectEventArgs(string text, object property1)
		{
			// Message and Text both read and write the single text field, so setting either one
			// changes the other.
			this.Message = text;
			this.property1 = property1;
			property2 = null;
		}
		
		public ObjectEventArgs(string text, object property1, object property2)
		{
			this.Message = text;
			this.property1 = property1;
			this.property2 = property2;
		}

		/// <summary>Standard Message interface</summary>
		public string Message
		{
			get {return text;}
			set {text = value;}
		}

		/// <summary>Standard Text interface</summary>
		public string Text
		{
			get {return text;}
			set {text = value;}
		}
	
		public override string ToString()
		{
			return text;
		}
	}

	public class AssemblyInfoHelper
	{
		/// <summary>
		/// Only the type's Assembly is used, so any type from the same assembly gives the same
		/// results.
		/// </summary>
		Type asmType;

		public AssemblyInfoHelper(Type assemblyType)
		{
			asmType = assemblyType;
		}

		public string Name
		{
			// Name is the simple assembly name, while FullyQualifiedName also includes the
			// version, culture and public key token.
			get { return asmType.Assembly.GetName().Name; }
		}

		public string FullyQualifiedName
		{
			get { return asmType.Assembly.FullName; }
		}

		public string Version
		{
			get { return asmType.Assembly.GetName().Version.ToString(); }
		}
		
		public string Company
		{
			get { 
				Type myType = typeof(AssemblyCompanyAttribute);	
				// Takes the first matching attribute; if the assembly declares none, the array is
				// empty and indexing it throws IndexOutOfRangeException, and the attribute
				// properties below follow the same pattern.
				Object[] myObjectArray = asmType.Assembly.GetCustomAttributes(myType,false);
				AssemblyCompanyAttribute myAssemblyCompanyAttribute = 
					(AssemblyCompanyAttribute)myObjectArray[0];
				return myAssemblyCompanyAttribute.Company;
			}
		}

		public string Description
		{
			get { 
				Type myType = typeof(AssemblyDescriptionAttribute);	
				Object[] myObjectArray = asmType.Assembly.GetCustomAttributes(myType,false);
				AssemblyDescriptionAttribute myAssemblyDescriptionAttribute = 
					(AssemblyDescriptionAttribute)myObjectArray[0];
				return myAssemblyDescriptionAttribute.Description;
			}
		}

		public string Copyright
		{
			get { 
				Type myType = typeof(AssemblyCopyrightAttribute);	
				Object[] myObjectArray = asmType.Assembly.GetCustomAttributes(myType,false);
				AssemblyCopyrightAttribute myAssemblyCopyrightAttribute = (AssemblyCopyrightAttribute)myObjectArray[0];
				return myAssemblyCopyrightAttribute.Copyright;
			}
		}

		public string Product
		{
			get { 
				Type myType = typeof(AssemblyProductAttribute);	
				Object[] myObjectArray = asmType.Assembly.GetCustomAttributes(myType,false);
				AssemblyProductAttribute myAssemblyProductAttribute = (AssemblyProductAttribute)myObjectArray[0];
				return myAssemblyProductAttribute.Product;
			}
		}

		public string Title
		{
			get { 
				Type myType = typeof(AssemblyTitleAttribute);	
				Object[] myObjectArray = asmType.Assembly.GetCustomAttributes(myType,false);
				AssemblyTitleAttribute myAssemblyTitleAttribute = (AssemblyTitleAttribute)myObjectArray[0];
				return myAssemblyTitleAttribute.Title;
			}
		}
	}

	public sealed class AssemblyInfo: AssemblyInfoHelper
	{
		public AssemblyInfo() : base(typeof(SqlDataTypeHelper))
		{
		}
	}

}
