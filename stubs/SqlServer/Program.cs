// Stand-in for SQL Server: starts the TDS server of StandInServer and runs until killed.
// Usage: mono SqlServerStandIn.exe [port] [dataFolder]   (defaults from App.config: Port, DataFolder)
using System;
using System.Configuration;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "14330");
            string folder = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFolder"] ?? "data";
            using (StandInServer server = new StandInServer(port, folder))
            {
                // "Logins": name=password pairs separated by ';' whose passwords are checked.
                foreach (string login in (ConfigurationManager.AppSettings["Logins"] ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = login.Split(new char[] { '=' }, 2);
                    server.Logins[pair[0]] = pair.Length > 1 ? pair[1] : "";
                }
                server.Start();
                Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + server.Port + ", data in " + server.DataFolder);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
