// Namespaces that files of this project import but use nothing from.
namespace mibeDex.Profiler.SDK.Resources
{
}

namespace Ixrovia.Common.Security
{
}
