// Namespace that ISessionManagerProvider.cs imports; nothing is used from it.
namespace Ixrovia.Common.Util
{
}
