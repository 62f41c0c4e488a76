using System.Reflection;
using mibeDex.Utils;

namespace mibeDex.Builder.Cmd {

    public class AssemblyInfo : AssemblyInfoBase {

        #region Constructors

        public AssemblyInfo()
            : base( typeof( Param ).Assembly ) {
        }

        #endregion Constructors

    }

}
