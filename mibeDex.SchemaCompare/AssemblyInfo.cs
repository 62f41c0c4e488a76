using System;
using System.Data.SqlClient;
using System.Reflection;


using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	public sealed class AssemblyInfo : AssemblyInfoHelper
	{
		public AssemblyInfo() : base(typeof(SchemaCompare)){}
	}

	public class asmInfo
	{
		private Type asmType;

		public asmInfo()
		{
			asmType = typeof(SchemaCompare);
		}

		public string asmName
		{
			get
			{
				return asmType.Assembly.GetName().Name;				
			}
		}

		public string asmFQName
		{
			get
			{
				return asmType.Assembly.FullName;				
			}
		}

		public string asmVersion
		{
			get
			{
				return asmType.Assembly.GetName().Version.ToString();				
			}
		}

		public string asmCompany
		{
			get
			{				
				Type attType = typeof(AssemblyCompanyAttribute);

				object[] Attributes = asmType.Assembly.GetCustomAttributes(attType, false);
				AssemblyCompanyAttribute Attribute;

				Attribute = (AssemblyCompanyAttribute)Attributes[0];
				return Attribute.Company;
			}
		}

		public string asmDescription
		{
			get
			{				
				Type attType = typeof(AssemblyDescriptionAttribute);

				object[] Attributes = asmType.Assembly.GetCustomAttributes(attType, false);
				AssemblyDescriptionAttribute Attribute;

				Attribute = (AssemblyDescriptionAttribute)Attributes[0];
				return Attribute.Description;
			}
		}

		public string asmCopyright
		{
			get
			{				
				Type attType = typeof(AssemblyCopyrightAttribute);

				object[] Attributes = asmType.Assembly.GetCustomAttributes(attType, false);
				AssemblyCopyrightAttribute Attribute;

				Attribute = (AssemblyCopyrightAttribute)Attributes[0];
				return Attribute.Copyright;
			}
		}

		public string asmProduct
		{
			get
			{				
				Type attType = typeof(AssemblyProductAttribute);

				object[] Attributes = asmType.Assembly.GetCustomAttributes(attType, false);
				AssemblyProductAttribute Attribute;

				Attribute = (AssemblyProductAttribute)Attributes[0];
				return Attribute.Product;
			}
		}

		public string asmTitle
		{
			get
			{								
				Type attType = typeof(AssemblyTitleAttribute);

				object[] Attributes = asmType.Assembly.GetCustomAttributes(attType, false);
				AssemblyTitleAttribute Attribute;

				Attribute = (AssemblyTitleAttribute)Attributes[0];
				return Attribute.Title;
			}
		}

		public string asmLocation
		{
			get
			{				
				return asmType.Assembly.Location;				
			}
		}
	}
}
