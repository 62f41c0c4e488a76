using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("mibeDex Profiler")]
[assembly: AssemblyDescription("Defines SQL Server traces, their events, filters and schedules, and views and queries the trace data that the mibeDex Profiler Service collects.")]
[assembly: AssemblyCompany("mibeDex Software")]
[assembly: AssemblyProduct("mibeDex Profiler")]
[assembly: AssemblyCopyright("Copyright © mibeDex Software")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
