/*
 * Holds a shared lock object and a loading flag for process-wide use.
 */
namespace mibeDex.Profiler.Service
{
    public static class Mutex
    {
        public static object Locking = new object();
        public static bool Loading = false;
    }
}
