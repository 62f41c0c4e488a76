using System;

namespace mibeDex.Builder.UI
{
	public sealed class ConsoleHelper
	{
		private const string consoleTitle = "mibeDex Builder";
		private ConsoleHelper()
		{
		}

		/// <summary>
		/// Reuses a console window titled consoleTitle if one exists; otherwise opens one and gives
		/// it that title so a later call finds it.
		/// </summary>
		public static void AttachConsole()
		{
			//attempt to get the handle for our console
			IntPtr windowHandle = WindowsApi.FindWindow(
				null, consoleTitle);

			if(windowHandle == (IntPtr)0)
			{
			ConsoleApi.AllocConsole();
			Console.Title = consoleTitle;
			} 
			else
			{
			int procId = 0;
			//get the process that created the window
			WindowsApi.GetWindowThreadProcessId(windowHandle, ref procId);
			//attach to the console that is already created
			ConsoleApi.AttachConsole(procId); 
			}
		
			// Ctrl+C then arrives as input instead of ending the process.
			Console.TreatControlCAsInput = true;
		}




		public static void FreeConsole() 
		{
			ConsoleApi.FreeConsole(); 
		}

	}
}
