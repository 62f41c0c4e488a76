/*
 * Holds one serializable settings record for IApplicationSettingsDto: a key, file size and file
 * count limits, a load interval and a flag for deleting trace files, each with a plain get and
 * set.
 */
using System;
using Ixrovia.Business;
using Ixrovia.Common;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
	[Serializable()]
	public class ApplicationSettingsDto : IApplicationSettingsDto
	{
		private Guid id;
		private int maximumFileSize;
		private int maximumFileCount;
		private int loadInterval;
		private bool automaticallyDeleteTraceFiles;
		
		public ApplicationSettingsDto()
		{
 			LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type ApplicationSettingsDto...");	
			// The key comes from PrimaryKey.NewKey and is cast to Guid. NewKey must return a boxed
			// Guid, or the cast throws InvalidCastException, and the Id setter can replace the key
			// later.
			this.id = (Guid)PrimaryKey.NewKey();
		}

		#region Properties

		public Guid Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		public int MaximumFileSize
		{
			get { return this.maximumFileSize; }
			set { this.maximumFileSize = value; }
		}

		public int MaximumFileCount
		{
			get { return this.maximumFileCount; }
			set { this.maximumFileCount = value; }
		}

		public int LoadInterval
		{
			get { return this.loadInterval; }
			set { this.loadInterval = value; }
		}

		public bool AutomaticallyDeleteTraceFiles
		{
			get { return this.automaticallyDeleteTraceFiles; }
			set { this.automaticallyDeleteTraceFiles = value; }
		}
		#endregion //Properties
	}
}
