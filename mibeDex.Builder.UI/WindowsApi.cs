/*
 * Declares P/Invoke entry points in kernel32 and user32 for finding a window by its title and the
 * process that owns it; the private constructor keeps the class static-only.
 */
using System;
using System.Runtime.InteropServices;

namespace mibeDex.Builder.UI
{
    internal sealed class WindowsApi
    {
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Writes the owning process id into processId and returns the thread id.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int GetCurrentProcessId();

        private WindowsApi()
        {
        }
    }
}
