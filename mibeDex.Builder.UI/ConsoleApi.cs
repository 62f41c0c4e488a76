using System.Runtime.InteropServices;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// The Win32 console entry points ConsoleHelper uses.
    /// </summary>
    internal sealed class ConsoleApi
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AllocConsole();

        /// <summary>
        /// Attaches to the console of the process with that id.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool AttachConsole(int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeConsole();

        private ConsoleApi()
        {
        }
    }
}
