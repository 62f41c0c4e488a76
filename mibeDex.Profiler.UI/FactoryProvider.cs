/*
 * Builds a remoting proxy for the profiler factory from the configured server address plus an
 * object name, and caches it in a static field so later calls reuse it.
 */
using mibeDex.Profiler.Interfaces;
using System.Runtime.Remoting;
using System;
using mibeDex.Profiler.UI.Properties;

namespace mibeDex.Profiler.UI
{
	public sealed class FactoryProvider
	{
		public static IProfilerFactory GetProfilerFactory()
		{
			if (profilerFactory == null)
			{
				profilerFactory = Activator.GetObject(typeof(IProfilerFactory), GetFullUrl(@"ProfilerFactory.rem")) as IProfilerFactory;
			}

			return profilerFactory;
		}

		private static string GetFullUrl(string factoryName)
		{
			// Plain concatenation, so ServerAddress must already end with the path separator.
			return Settings.Default.ServerAddress + factoryName;
		}

		private static IProfilerFactory profilerFactory;
	}
}
