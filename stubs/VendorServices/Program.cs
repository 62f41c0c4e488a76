// Stand-in for the vendor's web services: starts VendorServiceStandIn on the port and data folder
// from its config (Port, DataFolder) and serves until Enter or end of input.
using System;
using System.Configuration;
using System.Threading;

namespace VendorServices
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8733");
            string dataFolder = ConfigurationManager.AppSettings["DataFolder"] ?? "VendorServicesData";
            using (VendorServiceStandIn server = new VendorServiceStandIn(port, dataFolder))
            {
                server.Start();
                Console.WriteLine("Vendor services stand-in on http://127.0.0.1:{0}/ (data in {1})", server.Port, dataFolder);
                if (Console.ReadLine() == null)
                {
                    // No console input (started in the background): serve until killed.
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
    }
}
