namespace mibeDex.Builder.UI
{
    using System.Reflection;
    using mibeDex.Utils;

    public class AssemblyInfo : AssemblyInfoBase
    {
        public AssemblyInfo() : base(Assembly.GetExecutingAssembly())
        {
        }
    }
}
