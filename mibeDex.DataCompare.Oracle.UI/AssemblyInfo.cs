using System.Reflection;
using System.Runtime.CompilerServices;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public sealed class AssemblyInfo: AssemblyInfoBase
	{
		#region Constructors

		/// <summary>
		/// Prevents a default instance of the <see cref="AssemblyInfo"/> class from being created.
		/// </summary>
		private AssemblyInfo(): base(Assembly.GetExecutingAssembly())
		{
		}
		#endregion

		private static AssemblyInfo instance;

		public static AssemblyInfo Instance
		{
			get
			{
				if(instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}
	}
}
