namespace mibeDex.Profiler.UI
{
	partial class Traces
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Traces));
            this.dgTraces = new Janus.Windows.GridEX.GridEX();
            this.mnuTraces = new TD.SandBar.MenuBar();
            this.mnuChangeTraceStatus = new TD.SandBar.ContextMenuBarItem();
            this.mniEditTrace = new TD.SandBar.MenuButtonItem();
            this.mniStart = new TD.SandBar.MenuButtonItem();
            this.mniStop = new TD.SandBar.MenuButtonItem();
            this.mniEnable = new TD.SandBar.MenuButtonItem();
            this.mniDisable = new TD.SandBar.MenuButtonItem();
            this.mniViewTraceData = new TD.SandBar.MenuButtonItem();
            this.mniAddTrace = new TD.SandBar.MenuButtonItem();
            this.mniDeleteTraceData = new TD.SandBar.MenuButtonItem();
            this.mniRefresh = new TD.SandBar.MenuButtonItem();
            this.mniLoadTraceData = new TD.SandBar.MenuButtonItem();
            this.mniDelete = new TD.SandBar.MenuButtonItem();
            this.mniAddTraceDefinition = new TD.SandBar.MenuButtonItem();
            this.bwSplash = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgTraces)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTraces
            // 
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.dgTraces.DesignTimeLayout = gridEXLayout1;
            this.dgTraces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTraces.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgTraces.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgTraces.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgTraces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgTraces.FrozenColumns = 3;
            this.dgTraces.GroupByBoxVisible = false;
            this.dgTraces.Hierarchical = true;
            this.dgTraces.Location = new System.Drawing.Point(0, 0);
            this.dgTraces.Name = "dgTraces";
            this.dgTraces.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgTraces.Size = new System.Drawing.Size(816, 451);
            this.dgTraces.TabIndex = 3;
            this.dgTraces.Click += new System.EventHandler(this.dgTraces_Click);
            this.dgTraces.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgTraces_MouseUp);
            this.dgTraces.DoubleClick += new System.EventHandler(this.dgTraces_DoubleClick);
            // 
            // mnuTraces
            // 
            this.mnuTraces.Dock = System.Windows.Forms.DockStyle.None;
            this.mnuTraces.Guid = new System.Guid("470c9af9-e58a-44bf-9b3e-55692973e379");
            this.mnuTraces.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuChangeTraceStatus});
            this.mnuTraces.Location = new System.Drawing.Point(-3, 94);
            this.mnuTraces.Name = "mnuTraces";
            this.mnuTraces.OwnerForm = null;
            this.mnuTraces.Size = new System.Drawing.Size(816, 21);
            this.mnuTraces.TabIndex = 4;
            this.mnuTraces.Text = "";
            this.mnuTraces.Visible = false;
            // 
            // mnuChangeTraceStatus
            // 
            this.mnuChangeTraceStatus.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mniEditTrace,
            this.mniStart,
            this.mniStop,
            this.mniEnable,
            this.mniDisable,
            this.mniViewTraceData,
            this.mniAddTrace,
            this.mniDeleteTraceData,
            this.mniRefresh,
            this.mniLoadTraceData,
            this.mniDelete,
            this.mniAddTraceDefinition});
            // 
            // mniEditTrace
            // 
            this.mniEditTrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mniEditTrace.Text = "Edit";
            this.mniEditTrace.Activate += new System.EventHandler(this.mniEditTrace_Activate);
            // 
            // mniStart
            // 
            this.mniStart.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_start_trace16x16;
            this.mniStart.Text = "Start";
            this.mniStart.Activate += new System.EventHandler(this.itmStartTrace_Click);
            // 
            // mniStop
            // 
            this.mniStop.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_stop_trace16x16;
            this.mniStop.Text = "Stop";
            this.mniStop.Activate += new System.EventHandler(this.itmStopTrace_Click);
            // 
            // mniEnable
            // 
            this.mniEnable.Text = "Enable";
            this.mniEnable.Activate += new System.EventHandler(this.itmEnableTrace_Click);
            // 
            // mniDisable
            // 
            this.mniDisable.Text = "Disable";
            this.mniDisable.Activate += new System.EventHandler(this.itmDisableTrace_Click);
            // 
            // mniViewTraceData
            // 
            this.mniViewTraceData.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_view_trace_data16x16;
            this.mniViewTraceData.Text = "View Trace Data";
            this.mniViewTraceData.Activate += new System.EventHandler(this.mniViewTraceData_Activate);
            // 
            // mniAddTrace
            // 
            this.mniAddTrace.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_trace16x16;
            this.mniAddTrace.Text = "Add Trace";
            this.mniAddTrace.Activate += new System.EventHandler(this.mniAddTrace_Activate);
            // 
            // mniDeleteTraceData
            // 
            this.mniDeleteTraceData.Text = "Delete data for this trace.";
            this.mniDeleteTraceData.Activate += new System.EventHandler(this.mniDeleteTraceData_Activate);
            // 
            // mniRefresh
            // 
            this.mniRefresh.BeginGroup = true;
            this.mniRefresh.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_refresh_trace_list16x16;
            this.mniRefresh.Text = "Refresh";
            this.mniRefresh.Activate += new System.EventHandler(this.mniRefresh_Activate);
            // 
            // mniLoadTraceData
            // 
            this.mniLoadTraceData.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_load_trace_data16x16;
            this.mniLoadTraceData.Text = "Load Data";
            this.mniLoadTraceData.Activate += new System.EventHandler(this.mniLoadTraceData_Activate);
            // 
            // mniDelete
            // 
            this.mniDelete.Text = "Delete";
            this.mniDelete.Activate += new System.EventHandler(this.mniDelete_Activate);
            // 
            // mniAddTraceDefinition
            // 
            this.mniAddTraceDefinition.BeginGroup = true;
            this.mniAddTraceDefinition.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_add_eventdefinition16x16;
            this.mniAddTraceDefinition.Text = "Add Event Definition";
            this.mniAddTraceDefinition.Activate += new System.EventHandler(this.mniAddTraceDefinition_Activate);
            // 
            // bwSplash
            // 
            this.bwSplash.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSplash_DoWork);
            this.bwSplash.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSplash_RunWorkerCompleted);
            // 
            // Traces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mnuTraces);
            this.Controls.Add(this.dgTraces);
            this.Name = "Traces";
            this.Size = new System.Drawing.Size(816, 451);
            ((System.ComponentModel.ISupportInitialize)(this.dgTraces)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private Janus.Windows.GridEX.GridEX dgTraces;
		private TD.SandBar.MenuBar mnuTraces;
		private TD.SandBar.ContextMenuBarItem mnuChangeTraceStatus;
		private TD.SandBar.MenuButtonItem mniStart;
        private TD.SandBar.MenuButtonItem mniStop;
		private TD.SandBar.MenuButtonItem mniEnable;
		private TD.SandBar.MenuButtonItem mniDisable;
		private TD.SandBar.MenuButtonItem mniRefresh;
		private TD.SandBar.MenuButtonItem mniLoadTraceData;
		private TD.SandBar.MenuButtonItem mniEditTrace;
		private TD.SandBar.MenuButtonItem mniDelete;
		private TD.SandBar.MenuButtonItem mniAddTrace;
		private TD.SandBar.MenuButtonItem mniAddTraceDefinition;
		private TD.SandBar.MenuButtonItem mniViewTraceData;
        private TD.SandBar.MenuButtonItem mniDeleteTraceData;
        private System.ComponentModel.BackgroundWorker bwSplash;
	}
}
