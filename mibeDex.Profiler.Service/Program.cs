using System.ServiceProcess;
namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// Entry point that runs the profiler as a Windows service.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] { new ProfilerService() };

            ServiceBase.Run(ServicesToRun);
        }
    }
}
