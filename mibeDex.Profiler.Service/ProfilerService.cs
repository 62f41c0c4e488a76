/*
 * Windows service that, on start, configures .NET Remoting from its own config file, initializes
 * SessionManager and then runs two timers. The 10-second data timer loads and commits data for
 * each eligible TraceSqlServer of each started trace. The one-minute schedule timer starts or
 * stops traces as their schedules' conditions change. Both handlers lock Mutex.Locking, so a
 * scheduled start or stop cannot run during a data load. The data handler also skips work while
 * Mutex.Loading is set, since System.Timers.Timer can raise overlapping Elapsed events on pool
 * threads.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Timers;
using Ixrovia.Business;
using Ixrovia.Common;
using mibeDex.Profiler.SDK;

namespace mibeDex.Profiler.Service
{
	public class ProfilerService : System.ServiceProcess.ServiceBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Fires every 10000 ms into tGetData_Elapsed, once OnStart has started it.
		/// </summary>
		private System.Timers.Timer tGetData;
		private System.Timers.Timer tScheduleManager;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tGetData = new System.Timers.Timer();
			this.tScheduleManager = new System.Timers.Timer();

			((System.ComponentModel.ISupportInitialize)(this.tGetData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tScheduleManager)).BeginInit();

			// 
			// tGetData
			// 
			this.tGetData.Interval = 10000;
			this.tGetData.Elapsed += new ElapsedEventHandler(this.tGetData_Elapsed);
			// 
			// tScheduleManager
			// 
			this.tScheduleManager.Interval = 60000;
			this.tScheduleManager.Elapsed += new ElapsedEventHandler(this.tScheduleManager_Elapsed);
			
			// 
			// ProfilerService
			// 
			this.ServiceName = "Service1";

			((System.ComponentModel.ISupportInitialize)(this.tGetData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tScheduleManager)).EndInit();
		}

		public ProfilerService()
		{
			InitializeComponent();
		}

		protected override void OnStart(string[] args)
		{
			try
			{
				LogUtils.Write(TraceLevel.Verbose, StringUtils.Format("Base Directory: {0}", AppDomain.CurrentDomain.BaseDirectory));
				// The remoting configuration is read from the executable's config file in the
				// application base directory, not from the working directory.
				string assemblyConfig = "mibeDex.Profiler.Service.exe.config";
				string pathConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyConfig);
				LogUtils.Write(TraceLevel.Verbose, StringUtils.Format("Path of configuration file: {0}", pathConfig));

				LogUtils.Write(TraceLevel.Info, StringUtils.Format("Initializing remoting using configuration file: {0}.", pathConfig));
				RemotingConfiguration.Configure(pathConfig, false);
				
				LogUtils.Write(TraceLevel.Info, "Initializing session manager...");
				// SessionManager has to be initialized before any timer runs, because both
				// handlers create sessions. That is why the timers are started last.
				SessionManager.Initialize(new mibeDex.Profiler.SDK.SessionManagerProvider(), null, new mibeDex.Profiler.SDK.TransactionProvider());

				LogUtils.Write(TraceLevel.Info, "Service started successfully.");

				//Start Timers
				this.tGetData.Start();
				this.tScheduleManager.Start();
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so a failed start leaves both timers
				// stopped while OnStart still returns normally.
				LogUtils.Write("Service failed to start!", ex);
			}
		}
 
		protected override void OnStop()
		{

		}

		private void tGetData_Elapsed(object sender, ElapsedEventArgs e)
		{
			SessionManager session = new SessionManager();
			EntityCollection<mibeDex.Profiler.SDK.Trace> traces = mibeDex.Profiler.SDK.Trace.GetStartedTraces();

			for (int i = 0; i < traces.Count; i++) // para cada trace iniciada
			{
                // Loading is checked before the lock is taken, so a tick that finds a load already
                // running skips this trace instead of waiting for it.
                if (!Mutex.Loading) {

                    lock (Mutex.Locking)
                    {
                        Mutex.Loading = true;
                        try
                        {
                            foreach (TraceSqlServer traceSqlServer in
                                traces[i].TraceSqlServers)
                            {
                                try
                                {
                                    // Servers whose interval has not elapsed, or whose status is
                                    // WithErrors or Error, are skipped on this tick.
                                    if (traceSqlServer.IntervalElapsed() &&
                                        traceSqlServer.TraceSqlServerStatus !=
                                            TraceSqlServerStatus.WithErrors &&
                                        traceSqlServer.TraceSqlServerStatus !=
                                            TraceSqlServerStatus.Error)
                                    {
                                        LogUtils.Write(TraceLevel.Info, "Starting to load data.");
                                        traceSqlServer.IncorrectSqlTraceStatus = false;
                                        traceSqlServer.LoadData(session);
                                        LogUtils.Write(TraceLevel.Info, "Load data finished successfully.");

                                        // The load time is stamped only after LoadData returns
                                        // without throwing.
                                        traceSqlServer.LastLoadDataTime = DateTime.Now;

                                        LogUtils.Write(TraceLevel.Info, "Committing trace data...");
                                        session.Commit();
                                        LogUtils.Write(TraceLevel.Info, "Trace data commited successfully.");
                                    }
                                }
                                catch (System.Exception er)
                                {
                                    // This catch is per server: a failing server is logged and the
                                    // loop moves on to the next one.
                                    LogUtils.Write(TraceLevel.Error, string.Format("ProcessError {0}", er.Message));
                                }
                            }
                        }
                        catch (System.Exception er)
                        {
                            LogUtils.Write(TraceLevel.Error, string.Format("ProcessError {0}", er.Message));
                        }

                        // The flag is cleared after the try block, so an exception inside the
                        // block still releases it for later ticks.
                        Mutex.Loading = false;
                    }
                }
			}

			traces = null;
			session = null;

			GC.Collect();
		}

		private void tScheduleManager_Elapsed(object sender, ElapsedEventArgs e)
		{
			SessionManager session = new SessionManager();
			EntityCollection<TraceSchedule> schedules = TraceSchedule.GetData();

			foreach (TraceSchedule schedule in schedules) 
			{
				if (schedule.ConditionsCompleted()) 
				{
					// Only active traces that are not already started are started, and they are
					// marked as schedule-started so the else branch may stop them later.
					if (schedule.Trace.TraceStatus != TraceStatus.Started && schedule.Trace.Active) 
					{
						lock (Mutex.Locking) 
						{
							schedule.Trace.StartedFromSchedule = true;
							schedule.Trace.Start(session);
						}
					}
				}
				else
				{
					// A trace stops only if a schedule started it and no other schedule for it
					// still has its conditions met. For example, with schedule A met and schedule
					// B unmet, B's pass leaves the trace running. Traces started manually, with
					// StartedFromSchedule false, are never stopped here.
					if (schedule.Trace.TraceStatus == TraceStatus.Started && schedule.Trace.StartedFromSchedule && !schedule.Trace.ExistsScheduleWithConditionCompleted())
					{
						lock (Mutex.Locking) 
						{
							schedule.Trace.StartedFromSchedule = false;
							schedule.Trace.Stop(session, true);
						}
					}
				}
			}
		}
	}
}
