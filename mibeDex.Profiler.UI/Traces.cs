/*
 * Lists the profiler's traces in a hierarchical grid, where each trace row expands into per-server
 * rows, and turns actions from a context menu, the main window's buttons and grid clicks into
 * profiler factory calls to start, stop, enable, disable, delete, load and view. The selected grid
 * row, read through CurrentTrace, is the state every handler shares. After each change the list is
 * rebound and the main window's buttons, menu items and status labels are recomputed from that
 * row's status. Start, stop and disable go through SetTraceStatus, which runs the factory call on
 * a background worker behind a modal splash form, then copies the returned state back into the row
 * and reports per-server warnings and errors.
 */
using System;
using System.Collections.Generic;
using Janus.Windows.GridEX;

using mibeDex.Profiler.Interfaces;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
	public partial class Traces: UserControl
	{
		/// <summary>
		/// List bound to the grid by OnLoad and mniDelete_Activate; RefreshTraceList binds a fresh
		/// list without assigning it here.
		/// </summary>
		private List<ITraceDto> traces;
        /// <summary>
        /// Written by bwSplash_DoWork on the worker thread, set to null by
        /// bwSplash_RunWorkerCompleted on error, and read by SetTraceStatus once the splash dialog
        /// has closed.
        /// </summary>
        private ITraceDto profilerSettraceStatusResult;
        /// <summary>
        /// Splash shown modally by SetTraceStatus; bwSplash_RunWorkerCompleted closes it, and that
        /// is what lets ShowDialog return.
        /// </summary>
        private SplashForm frmSplashForm;
        
        public Traces()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Loading and toggling run only at run time, not in the designer.
			if (!this.DesignMode)
			{
				try
				{
					dgTraces.Hierarchical = true;
					traces = GetTraces();
					dgTraces.DataSource = traces;
					// The child table is bound to each trace's TraceSqlServerDtos, so every trace
					// row expands into its per-server rows.
					dgTraces.Tables["TraceSqlServers"].DataMember = "TraceSqlServerDtos";
				}
				catch (Exception ex)
				{
					// A load failure is reported and logged but not rethrown, so the toggles below
					// still run against whatever the grid holds.
					Program.HandleUnhandledExceptions(ex);
					Ixrovia.Common.LogUtils.Write(ex);
				}

				ToggleToolbarButtons();
                ToggleMenuItems();
			}
		}

		#region Toggle buttons
		
		/// <summary>
		/// Every button starts disabled and is re-enabled from the selected trace's status: Started
		/// allows stop and load, Stoped allows start only for an active trace, and Intermediate
		/// allows all three. Any other status leaves only View Trace Data enabled. With no rows
		/// nothing is enabled.
		/// </summary>
		private void ToggleToolbarButtons()
		{
			Program.MainWindow.btnStartTrace.Enabled = false;
			Program.MainWindow.btnStopTrace.Enabled = false;
			Program.MainWindow.btnLoadData.Enabled = false;
			Program.MainWindow.btnViewTraceData.Enabled = false;

			// The row count check keeps CurrentTrace from being read on an empty grid.
			if (dgTraces.RowCount > 0)
			{
				Program.MainWindow.btnViewTraceData.Enabled = true;
				switch (CurrentTrace.Status)
				{
					case (int)TraceStatus.Started:
						Program.MainWindow.btnStopTrace.Enabled = true;
						Program.MainWindow.btnLoadData.Enabled = true;
						break;
					case (int)TraceStatus.Stoped:
						if (CurrentTrace.Active)
						{
							Program.MainWindow.btnStartTrace.Enabled = true;
						}
						break;
					case (int)TraceStatus.Intermediate:
						Program.MainWindow.btnStopTrace.Enabled = true;
						Program.MainWindow.btnLoadData.Enabled = true;
						Program.MainWindow.btnStartTrace.Enabled = true;
						break;
				}
			}
		}

		#endregion

		#region MenuItem

		/// <summary>
		/// Same pattern for the main window's menu: Edit only when Stoped, Load Data when Started
		/// or Intermediate, and View Trace Data whenever rows exist.
		/// </summary>
		public void ToggleMenuItems()
		{
			Program.MainWindow.mnuEditTrace.Enabled = false;
			Program.MainWindow.mnuLoadData.Enabled = false;
            Program.MainWindow.mnuViewTraceData.Enabled = false;
			
			if (dgTraces.RowCount > 0)
			{
				Program.MainWindow.mnuViewTraceData.Enabled = true;
				switch (CurrentTrace.Status)
				{
					case (int)TraceStatus.Started:
						Program.MainWindow.mnuLoadData.Enabled = true;
						break;
					case (int)TraceStatus.Stoped:
						Program.MainWindow.mnuEditTrace.Enabled = true;
						break;
					case (int)TraceStatus.Intermediate:
						Program.MainWindow.mnuLoadData.Enabled = true;
						break;
				}
			}
		}
		#endregion

		#region Start/Stop/Enable/Disable/Refresh/Load...

        internal void itmStartTrace_Click(object sender, System.EventArgs e)
		{
			// The stored copy of the trace is checked first; if it is already Started, only a
			// message is shown and the list is not refreshed.
			if (!TraceIsStartedFromSchedule())
			{
				Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.StartingTrace, CurrentTrace.Name);
				bool traceStarted = SetTraceStatus((int)TraceStatus.Started);
				if (traceStarted)
				{
					dgTraces.Refresh();
                    Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceStarted, CurrentTrace.Name);
					ShowTraceInfoInStatusBar();
					ToggleToolbarButtons();
				}
				else
				{
                    Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceNotStarted, CurrentTrace.Name);
				}
				// Runs after both success and failure, so the grid shows the state the factory now
				// reports.
				RefreshTraceList();
			}
		}

        internal void itmStopTrace_Click(object sender, System.EventArgs e)
		{
            // Unlike start, there is no check against the stored trace; the stop request is always
            // sent.
            Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.StoppingTrace, CurrentTrace.Name);
			bool traceStopped = SetTraceStatus((int)TraceStatus.Stoped);
			if (traceStopped)
			{
				dgTraces.Refresh();
                Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceStopped, CurrentTrace.Name);
				ShowTraceInfoInStatusBar();
				ToggleToolbarButtons();
			}
			else
			{
                Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceNotStopped, CurrentTrace.Name);
			}
			RefreshTraceList();
        }

        private void itmDisableTrace_Click(object sender, System.EventArgs e)
		{
            Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.DisablingTrace, CurrentTrace.Name);
			// DisableTrace clears Active and sends a stop through the splash path.
			DisableTrace();
        }

        private void itmEnableTrace_Click(object sender, System.EventArgs e)
		{
            Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.EnablingTrace, CurrentTrace.Name);
			// Enabling skips the splash and worker and checks no result, so the enabled message
			// follows whenever EnableTrace returns.
			CurrentTrace.Active = true;
			IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
			profilerFactory.EnableTrace(CurrentTrace);
			dgTraces.Refresh();
            Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceEnabled, CurrentTrace.Name);
			ShowTraceInfoInStatusBar();
			ToggleToolbarButtons();
        }

        internal void mniRefresh_Activate(object sender, System.EventArgs e)
        {
            RefreshTraceList();
        }

        internal void mniLoadTraceData_Activate(object sender, System.EventArgs e)
        {
            Program.MainWindow.statusBar.Text = Properties.Resources.LoadingTraceData;
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            ITraceDto loadTraceDataResult = profilerFactory.LoadTraceData(CurrentTrace);

            // Each server entry flagged with IncorrectSqlTraceStatus gets a warning, yet the
            // success text is still shown afterwards.
            foreach (ITraceSqlServerDto traceSqlServerDto in loadTraceDataResult.TraceSqlServerDtos)
            {
                if (traceSqlServerDto.IncorrectSqlTraceStatus)
                {
                    Program.MainWindow.OutputMessage(String.Format(Properties.Resources.TraceDataIsNotComplete, traceSqlServerDto.SqlServerDto.Name), SeverityLevel.Warning);
                }
            }

            Program.MainWindow.statusBar.Text = Properties.Resources.TraceDataLoadedSuccessfully;
            RefreshTraceList();
        }

        private void miFilterTraceData_Activate(object sender, System.EventArgs e)
        {
            Program.MainWindow.FilterTraceData(CurrentTrace);
        }

		private void mniEditTrace_Activate(object sender, System.EventArgs e)
		{
			DefineTrace traceDefinition = new DefineTrace(CurrentTrace);
			traceDefinition.ShowDialog();
		}

		private void dgTraces_DoubleClick(object sender, System.EventArgs e)
		{
			if (dgTraces.RowCount > 0)
			{
				// Only a double click that the grid reports as landing on a cell opens the edit
				// dialog; headers and empty space are ignored.
				GridArea gridArea = dgTraces.HitTest();

				if (gridArea == GridArea.Cell)
				{
					mniEditTrace_Activate(sender, e);
				}
			}
		}

		private void mniDelete_Activate(object sender, System.EventArgs e)
		{
            DialogResult dr = MessageBox.Show(Properties.Resources.AreYouSureToDelete, Properties.Resources.MessageBoxTitle, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (dr == DialogResult.Yes)
			{

			    // The name is captured now because after deletion and rebinding CurrentTrace
			    // refers to a different row.
			    string traceName = CurrentTrace.Name;
				// The trace is stopped and deactivated first; the delete proceeds whatever that
				// stop returned.
				DisableTrace();
				IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
				profilerFactory.DeleteTrace(CurrentTrace);
				traces = GetTraces();
				dgTraces.DataSource = traces;
				dgTraces.Refetch();
                Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceDeleted, traceName);
			}
		}

        private void mniDeleteTraceData_Activate(object sender, System.EventArgs e)
        {
            DialogResult dr = MessageBox.Show(String.Format(Properties.Resources.AreYouSureToDeleteTraceData, CurrentTrace.Name), 
                Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
                // Removes the collected data only; the trace itself stays in the list.
                profilerFactory.DeleteTraceData(CurrentTrace);
                RefreshTraceList();
            }
        }

		private void mniAddTrace_Activate(object sender, System.EventArgs e)
		{
            Program.MainWindow.AddTrace();
		}

        private void mniAddTraceDefinition_Activate(object sender, System.EventArgs e)
        {
            Program.MainWindow.AddTraceDefinition();
        }

		private void dgTraces_Click(object sender, System.EventArgs e)
		{
			if (dgTraces.RowCount > 0)
			{
				// Selecting a row with a click updates the last-run and status labels for that
				// row.
				ShowTraceInfoInStatusBar();
			}
		}

        private void mniViewTraceData_Activate(object sender, EventArgs e)
        {
            Program.MainWindow.OpenTraceData(CurrentTrace);
        }
		#endregion
		
        private void dgTraces_MouseUp(object sender, MouseEventArgs e)
        {
            // On right-click the context menu items are set by whether a cell or empty space was
            // hit, and the menu is then shown at the pointer.
            if (e.Button == MouseButtons.Right)
            {
                GridArea gridArea = dgTraces.HitTest(e.X, e.Y);

                if (gridArea == GridArea.Cell)
                {
                    ManageCellAreaMenuItems();
                }
                else
                {
                    ManageWhiteAreaMenuItems();
                }

                this.mnuChangeTraceStatus.Show(this.dgTraces, new System.Drawing.Point(e.X, e.Y));

            }
            // For any button the toolbar and menu are recomputed, and the main window's tab-change
            // handler is called so it syncs with the new selection.
            ToggleToolbarButtons();
            ToggleMenuItems();

            Program.MainWindow.sdockMainForm_ActiveTabbedDocumentChanged(sender, e);
        }

        /// <summary>
        /// Over empty space no trace is targeted, so only the two add actions remain; Refresh keeps
        /// whatever state it had.
        /// </summary>
        private void ManageWhiteAreaMenuItems()
        {
            mniViewTraceData.Enabled = false;
            mniEditTrace.Enabled = false;
            mniStart.Enabled = false;
            mniStop.Enabled = false;
            mniEnable.Enabled = false;
            mniDisable.Enabled = false;
            mniDelete.Enabled = false;
            mniLoadTraceData.Enabled = false;
            mniDeleteTraceData.Enabled = false;
            mniAddTrace.Enabled = true;
            mniAddTraceDefinition.Enabled = true;
        }

        /// <summary>
        /// Starts from everything enabled except adding, then narrows. An inactive trace loses
        /// start, stop, disable and load. For an active trace, Enable is off and the status removes
        /// the action that would repeat it: for example, an active Stoped row that is not a server
        /// entry keeps Start, Disable, Edit, Delete, Refresh, View and Delete data, but loses Stop
        /// and Load.
        /// </summary>
        private void ManageCellAreaMenuItems()
        {
            mniEditTrace.Enabled = true;
            mniStart.Enabled = true;
            mniStop.Enabled = true;
            mniEnable.Enabled = true;
            mniDisable.Enabled = true;
            mniRefresh.Enabled = true;
            mniDelete.Enabled = true;
            mniLoadTraceData.Enabled = true;
            mniViewTraceData.Enabled = true;
            mniDeleteTraceData.Enabled = true;
            mniAddTrace.Enabled = false;
            mniAddTraceDefinition.Enabled = false;
            if (CurrentTrace.Active)
            {
                mniEnable.Enabled = false;

                switch (CurrentTrace.Status)
                {
                    case (int)TraceStatus.Stoped:
                        mniStop.Enabled = false;
                        mniLoadTraceData.Enabled = false;
                        break;
                    case (int)TraceStatus.Started:
                        mniStart.Enabled = false;
                        break;
                    case (int)TraceStatus.Closed:
                        mniStop.Enabled = false;
                        break;
                }

                // A server child row keeps the parent trace's rules above, then loses every
                // trace-level action; its own status then turns off Start when Closed, or Stop and
                // Load when Intermediate.
                if (CurrentTraceObject is ITraceSqlServerDto)
                {
                    ITraceSqlServerDto trace = CurrentTraceObject as ITraceSqlServerDto;

                    mniDelete.Enabled = false;
                    mniDisable.Enabled = false;
                    mniEnable.Enabled = false;
                    mniRefresh.Enabled = false;
                    mniEditTrace.Enabled = false;
                    mniViewTraceData.Enabled = false;
                    mniDeleteTraceData.Enabled = false;

                    switch (trace.Status)
                    {
                        case (int)TraceStatus.Closed:
                            mniStart.Enabled = false;
                            break;
                        case (int)TraceStatus.Intermediate:
                            mniStop.Enabled = false;
                            mniLoadTraceData.Enabled = false;
                            break;
                    }
                }
            }
            else
            {
                mniStart.Enabled = false;
                mniStop.Enabled = false;
                mniDisable.Enabled = false;
                mniLoadTraceData.Enabled = false;
            }
        }

		#region Private Methods
		
		private bool TraceIsStartedFromSchedule()
		{
			IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
			// The status comes from the stored trace fetched by id, not from the grid row, which
			// may be out of date.
			ITraceDto dbTrace = profilerFactory.GetTraceById(CurrentTrace.Id);
			if (dbTrace.Status == (int)TraceStatus.Started)
			{
				MessageBox.Show(Properties.Resources.TraceAlreadyStartedFromSchedule, Properties.Resources.MessageBoxTitle, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}
			return false;
		}

		private List<ITraceDto> GetTraces()
		{
			List<ITraceDto> traces = new List<ITraceDto>();
			IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
			// The factory's list replaces the empty list created above.
			traces = profilerFactory.GetAllTraces();
			return traces;
		}

		internal void RefreshTraceList()
		{
			// Rebinding plus Refetch reloads the grid; the status labels and toolbar are then
			// recomputed for the resulting selection.
			dgTraces.DataSource = GetTraces();
			dgTraces.Refetch();
			ShowTraceInfoInStatusBar();
			ToggleToolbarButtons();
		}

		/// <summary>
		/// The requested status is written into the selected trace first, because the worker sends
		/// CurrentTrace to the factory as it stands. Success means the factory returned exactly
		/// that status. For example, asking to stop (0) and getting Intermediate (3) returns false
		/// and shows the not-stopped message plus the not-all-started line.
		/// </summary>
		private bool SetTraceStatus(int status)
		{
			CurrentTrace.Status = status;
			bool traceStatusSet;
			ITraceDto result = null;

            try
            {
                frmSplashForm = new SplashForm();
                if (status == (int)TraceStatus.Stoped)// stop trace
                {
                    frmSplashForm.lblTitle.Text = "Trace: " + CurrentTrace.Name + " is stopping.\nPlease wait...";
                }
                else// start trace
                {
                    frmSplashForm.lblTitle.Text = "Trace: " + CurrentTrace.Name + " is starting.\nPlease wait...";
                }
                // ShowDialog blocks here while the worker runs; the completed handler closes the
                // splash, so by the next line the shared result is final.
                bwSplash.RunWorkerAsync(frmSplashForm);
                frmSplashForm.ShowDialog();
                result = profilerSettraceStatusResult;
            }
            catch
            {
                // Errors while setting up or showing the splash, such as RunWorkerAsync throwing
                // while the worker is busy, leave result null, so false is returned.
                MessageBox.Show(String.Format(Properties.Resources.TraceStatusError, CurrentTrace.Name));
            }

			if (result == null)
			{
				return false;
			}

			// Status, last run and active flag are copied from the factory's reply, overwriting
			// the values set before the call.
			CurrentTrace.Status = result.Status;
			CurrentTrace.LastRun = result.LastRun;
			CurrentTrace.Active = result.Active;

			if (result.Status == status)
			{
				traceStatusSet = true;
				// print errors, warnings..
				CheckIfAllCompleted(status, result);
			}
			else
			{
				traceStatusSet = false;
				string message = "";
				if (status == (int)TraceStatus.Started)
				{
                    message = String.Format(Properties.Resources.TraceNotStarted, result.Name);
					if (result.Status == (int)TraceStatus.Intermediate)
					{
                        message = String.Format(Properties.Resources.TraceNotStarted, result.Name);
					}
					MessageBox.Show(message, Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (status == (int)TraceStatus.Stoped)
				{
                    message = String.Format(Properties.Resources.TraceNotStopped, result.Name);
					if (result.Status == (int)TraceStatus.Intermediate)
					{
                        message = String.Format(Properties.Resources.TraceNotStopped, result.Name) + Environment.NewLine + Properties.Resources.TraceNotAllStarted;
					}
                    MessageBox.Show(message, Properties.Resources.MessageBoxTitle, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

			return traceStatusSet;
		}

		/// <summary>
		/// Each server that did not complete gets a not-started or not-stopped warning, depending
		/// on the requested status. After a stop, completed servers are also checked for incomplete
		/// data. The trace-level error and warning lists may be null and are then skipped.
		/// </summary>
		private void CheckIfAllCompleted(int status, ITraceDto traceDto)
		{
			foreach (ITraceSqlServerDto traceSqlServer in traceDto.TraceSqlServerDtos)
			{
				if (!traceSqlServer.Completed)
				{
					if (status == (int)TraceStatus.Started)
					{
                        Program.MainWindow.OutputMessage(String.Format(Properties.Resources.TraceNotStartedForServer, traceSqlServer.SqlServerDto.Name), SeverityLevel.Warning);
					}
					else
					{
                        Program.MainWindow.OutputMessage(String.Format(Properties.Resources.TraceNotStopedForServer, traceSqlServer.SqlServerDto.Name), SeverityLevel.Warning);
					}
				}
				else
				{
					if (status == (int)TraceStatus.Stoped)
					{
						if (traceSqlServer.IncorrectSqlTraceStatus)
						{
                            Program.MainWindow.OutputMessage(String.Format(Properties.Resources.TraceDataIsNotComplete, traceSqlServer.SqlServerDto.Name), SeverityLevel.Warning);
						}
					}
				}
			}

            if (traceDto.TraceErrors != null)
            {
                foreach (string error in traceDto.TraceErrors)
                {
                    Program.MainWindow.OutputMessage(error, SeverityLevel.Error);
                }
            }
            if (traceDto.TraceWarnings != null)
            {
                foreach (string warning in traceDto.TraceWarnings)
                {
                    Program.MainWindow.OutputMessage(warning, SeverityLevel.Warning);
                }
            }
		}

		/// <summary>
		/// Returns true at the first completed server entry; an empty server list gives false.
		/// </summary>
		private bool IsAtLeastOneSucceded(ITraceDto traceDto)
		{
			for (int i = 0; i < traceDto.TraceSqlServerDtos.Count; i++)
			{
				if (traceDto.TraceSqlServerDtos[i].Completed)
				{
					return true;
				}
			}
			return false;
		}

		private void DisableTrace()
		{
			// Active is cleared before the stop so the factory receives an inactive trace;
			// SetTraceStatus then replaces it with the returned Active value.
			CurrentTrace.Active = false;
			bool disabled = SetTraceStatus((int)TraceStatus.Stoped);
			if (disabled)
			{
				dgTraces.Refresh();
                Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceDisabled, CurrentTrace.Name);
				ShowTraceInfoInStatusBar();
				ToggleToolbarButtons();
			}
			else
			{
                Program.MainWindow.statusBar.Text = String.Format(Properties.Resources.TraceNotDisabled, CurrentTrace.Name);
			}
		}

		private void ShowTraceInfoInStatusBar()
		{
			// Both labels are filled only when a row exists and the trace has run at least once;
			// otherwise both are cleared. For example, an active Started trace shows its
			// ActiveStatusName and StatusName joined by "/".
			if (dgTraces.RowCount > 0)
			{
				if (CurrentTrace.LastRun.HasValue)
				{
                    Program.MainWindow.lblTraceLastRunValue.Text = CurrentTrace.LastRun.ToString();
                    Program.MainWindow.lblTraceStatusValue.Text = CurrentTrace.ActiveStatusName + "/" + CurrentTrace.StatusName;
					return;
				}
			}

            Program.MainWindow.lblTraceLastRunValue.Text = "";
            Program.MainWindow.lblTraceStatusValue.Text = "";

		}
		#endregion

		#region Trace object properties
		
		public ITraceDto CurrentTrace
		{
			get
			{
				// When a server child row is selected, its data item is not a trace, so the parent
				// row's trace is returned. A selected row is assumed, which is why several callers
				// check RowCount first.
				GridEXRow gridRow = dgTraces.GetRow();
                ITraceDto traceDto = gridRow.DataRow as ITraceDto;

				if (traceDto != null)
				{
					return traceDto;
				}

				return gridRow.Parent.DataRow as ITraceDto; ;
			}
		}

        private ITracing CurrentTraceObject
        {
            get
            {
                // No fallback to the parent row here; ManageCellAreaMenuItems relies on this to
                // tell server rows from trace rows.
                GridEXRow gridRow = dgTraces.GetRow();
                ITracing tracingObject = gridRow.DataRow as ITracing;

                return tracingObject;
            }
        }

        /// <summary>
        /// These numbers are compared with the integer Status fields of the DTOs through casts, so
        /// the values must match the stored status codes.
        /// </summary>
        public enum TraceStatus
        {
            Stoped = 0,
            Started = 1,
            Closed = 2,
            Intermediate = 3
        }

        private void bwSplash_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            // Runs on the worker thread and sends CurrentTrace with the status SetTraceStatus
            // wrote just before starting the worker.
            profilerSettraceStatusResult = profilerFactory.SetTraceStatus(CurrentTrace);
        }

        private void bwSplash_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // On error the result is cleared so SetTraceStatus reports failure; the splash is
                // closed in every case, which ends the modal wait.
                profilerSettraceStatusResult = null;
                Ixrovia.Common.LogUtils.Write(e.Error);
            }
            frmSplashForm.Close();
        }
		#endregion
	}
}
