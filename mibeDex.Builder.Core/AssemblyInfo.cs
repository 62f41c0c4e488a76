using System.Reflection;
using mibeDex.Utils;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The builder core's title, version and copyright; the licence activation sends its version.
    /// </summary>
    public class AssemblyInfo : AssemblyInfoBase
    {
        #region Constructors

        public AssemblyInfo()
            : base(typeof(BuilderContext).Assembly)
        {
        }

        #endregion Constructors
    }
}
