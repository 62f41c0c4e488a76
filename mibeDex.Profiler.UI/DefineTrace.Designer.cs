namespace mibeDex.Profiler.UI
{
    partial class DefineTrace
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefineTrace));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout7 = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout8 = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout9 = new Janus.Windows.GridEX.GridEXLayout();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabTrace = new TD.SandDock.TabControl();
            this.tabGeneral = new TD.SandDock.TabPage();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txTraceName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.chkIsServerLevel = new System.Windows.Forms.CheckBox();
            this.chkLoadDataDirectlyToDb = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabProviders = new TD.SandDock.TabPage();
            this.lblSelectedProviders = new System.Windows.Forms.Label();
            this.chkIncludeNulls = new System.Windows.Forms.CheckBox();
            this.treeTraceServers = new mibeDex.Profiler.UI.ObjectTree.ObjectTree();
            this.btnRemoveTrace = new System.Windows.Forms.Button();
            this.btnAddTrace = new System.Windows.Forms.Button();
            this.treeAllServers = new mibeDex.Profiler.UI.ObjectTree.ObjectTree();
            this.lblProviders = new System.Windows.Forms.Label();
            this.tabEvents = new TD.SandDock.TabPage();
            this.dgEvents = new Janus.Windows.GridEX.GridEX();
            this.tabSchedule = new TD.SandDock.TabPage();
            this.lblAction = new System.Windows.Forms.Label();
            this.btnDays = new System.Windows.Forms.Button();
            this.chkStatus = new System.Windows.Forms.CheckBox();
            this.cmbScheduleInterval = new System.Windows.Forms.ComboBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgSchedule = new Janus.Windows.GridEX.GridEX();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblToTime = new System.Windows.Forms.Label();
            this.dtpToTime = new System.Windows.Forms.DateTimePicker();
            this.lblFromTime = new System.Windows.Forms.Label();
            this.dtpFromTime = new System.Windows.Forms.DateTimePicker();
            this.tabFilters = new TD.SandDock.TabPage();
            this.btnFilters = new System.Windows.Forms.Button();
            this.dgFilters = new Janus.Windows.GridEX.GridEX();
            this.tabSettings = new TD.SandDock.TabPage();
            this.chkAutomaticallyDeleteTraceFiles = new System.Windows.Forms.CheckBox();
            this.txtLoadInterval = new System.Windows.Forms.TextBox();
            this.lblLoadInterval = new System.Windows.Forms.Label();
            this.txtMaxFileCount = new System.Windows.Forms.TextBox();
            this.lblMaxFileCount = new System.Windows.Forms.Label();
            this.txtMaxFileSize = new System.Windows.Forms.TextBox();
            this.lblMaxFileSize = new System.Windows.Forms.Label();
            this.chkAllColumn = new System.Windows.Forms.CheckBox();
            this.lblInvisibleColumns = new System.Windows.Forms.Label();
            this.btnSetLoadInterval = new System.Windows.Forms.Button();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.tabTrace.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabProviders.SuspendLayout();
            this.tabEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).BeginInit();
            this.tabSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSchedule)).BeginInit();
            this.tabFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilters)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(743, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(49, 16);
            this.lblHeaderTitle.Text = "Trace";
            // 
            // pbObject
            // 
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.toolbar_add_trace32x32;
            this.pbObject.Location = new System.Drawing.Point(701, 9);
            this.pbObject.Size = new System.Drawing.Size(30, 26);
            // 
            // lblObject
            // 
            this.lblObject.Text = "Setup trace properties";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-6, 48);
            this.gbHeaderLine.Size = new System.Drawing.Size(800, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContent.Location = new System.Drawing.Point(-6, 455);
            this.gbContent.Size = new System.Drawing.Size(800, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(575, 465);
            this.btnOk.TabIndex = 0;
            this.tltExtra.SetToolTip(this.btnOk, "Save the trace");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(656, 465);
            this.btnCancel.TabIndex = 1;
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Controls.Add(this.tabTrace);
            this.pnlContent.Location = new System.Drawing.Point(1, 51);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(739, 405);
            this.pnlContent.TabIndex = 21;
            // 
            // tabTrace
            // 
            this.tabTrace.BorderStyle = TD.SandDock.Rendering.BorderStyle.None;
            this.tabTrace.Controls.Add(this.tabGeneral);
            this.tabTrace.Controls.Add(this.tabProviders);
            this.tabTrace.Controls.Add(this.tabEvents);
            this.tabTrace.Controls.Add(this.tabSchedule);
            this.tabTrace.Controls.Add(this.tabFilters);
            this.tabTrace.Controls.Add(this.tabSettings);
            this.tabTrace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTrace.Location = new System.Drawing.Point(0, 0);
            this.tabTrace.Name = "tabTrace";
            this.tabTrace.Renderer = new TD.SandDock.Rendering.MilborneRenderer();
            this.tabTrace.Size = new System.Drawing.Size(739, 405);
            this.tabTrace.TabIndex = 0;
            this.tabTrace.SelectedPageChanged += new System.EventHandler(this.tabTrace_SelectedPageChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblNotes);
            this.tabGeneral.Controls.Add(this.txTraceName);
            this.tabGeneral.Controls.Add(this.lblName);
            this.tabGeneral.Controls.Add(this.chkIsServerLevel);
            this.tabGeneral.Controls.Add(this.chkLoadDataDirectlyToDb);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Enabled = true;
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(731, 376);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.Visible = true;
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(16, 347);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(710, 31);
            this.lblNotes.TabIndex = 2;
            this.lblNotes.Text = "Notes";
            // 
            // txTraceName
            // 
            this.txTraceName.Location = new System.Drawing.Point(119, 8);
            this.txTraceName.Name = "txTraceName";
            this.txTraceName.Size = new System.Drawing.Size(349, 20);
            this.txTraceName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(16, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(97, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Trace Name";
            // 
            // chkIsServerLevel
            // 
            this.chkIsServerLevel.Location = new System.Drawing.Point(120, 64);
            this.chkIsServerLevel.Name = "chkIsServerLevel";
            this.chkIsServerLevel.Size = new System.Drawing.Size(312, 24);
            this.chkIsServerLevel.TabIndex = 1;
            this.chkIsServerLevel.Text = "Server Level Trace?";
            this.chkIsServerLevel.UseVisualStyleBackColor = true;
            // 
            // chkLoadDataDirectlyToDb
            // 
            this.chkLoadDataDirectlyToDb.Location = new System.Drawing.Point(120, 152);
            this.chkLoadDataDirectlyToDb.Name = "chkLoadDataDirectlyToDb";
            this.chkLoadDataDirectlyToDb.Size = new System.Drawing.Size(312, 24);
            this.chkLoadDataDirectlyToDb.TabIndex = 2;
            this.chkLoadDataDirectlyToDb.Text = "Load Data from Shared Folder?";
            this.chkLoadDataDirectlyToDb.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(120, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(608, 56);
            this.label1.TabIndex = 2;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(120, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(608, 56);
            this.label2.TabIndex = 4;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // tabProviders
            // 
            this.tabProviders.Controls.Add(this.lblSelectedProviders);
            this.tabProviders.Controls.Add(this.chkIncludeNulls);
            this.tabProviders.Controls.Add(this.treeTraceServers);
            this.tabProviders.Controls.Add(this.btnRemoveTrace);
            this.tabProviders.Controls.Add(this.btnAddTrace);
            this.tabProviders.Controls.Add(this.treeAllServers);
            this.tabProviders.Controls.Add(this.lblProviders);
            this.tabProviders.Controls.Add(this.btnSetLoadInterval);
            this.tabProviders.Enabled = true;
            this.tabProviders.Location = new System.Drawing.Point(4, 25);
            this.tabProviders.Name = "tabProviders";
            this.tabProviders.Size = new System.Drawing.Size(731, 376);
            this.tabProviders.TabIndex = 2;
            this.tabProviders.Text = "Trace Providers";
            this.tabProviders.Visible = false;
            // 
            // lblSelectedProviders
            // 
            this.lblSelectedProviders.AutoSize = true;
            this.lblSelectedProviders.BackColor = System.Drawing.SystemColors.Window;
            this.lblSelectedProviders.Location = new System.Drawing.Point(373, 8);
            this.lblSelectedProviders.Name = "lblSelectedProviders";
            this.lblSelectedProviders.Size = new System.Drawing.Size(161, 15);
            this.lblSelectedProviders.TabIndex = 26;
            this.lblSelectedProviders.Text = "Selected Servers/Databases";
            // 
            // chkIncludeNulls
            // 
            this.chkIncludeNulls.AutoSize = true;
            this.chkIncludeNulls.Location = new System.Drawing.Point(85, 356);
            this.chkIncludeNulls.Name = "chkIncludeNulls";
            this.chkIncludeNulls.Size = new System.Drawing.Size(368, 19);
            this.chkIncludeNulls.TabIndex = 25;
            this.chkIncludeNulls.Text = "Include rows that do not contain values in DatabaseName field.";
            this.chkIncludeNulls.UseVisualStyleBackColor = true;
            // 
            // treeTraceServers
            // 
            this.treeTraceServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeTraceServers.FinishedLoading = null;
            this.treeTraceServers.ImageIndex = 0;
            this.treeTraceServers.LoadObjectsOnCreate = false;
            this.treeTraceServers.Location = new System.Drawing.Point(376, 28);
            this.treeTraceServers.Name = "treeTraceServers";
            this.treeTraceServers.SelectedImageIndex = 0;
            this.treeTraceServers.ShowContextMenu = false;
            this.treeTraceServers.Size = new System.Drawing.Size(201, 325);
            this.treeTraceServers.TabIndex = 4;
            // 
            // btnRemoveTrace
            // 
            this.btnRemoveTrace.Location = new System.Drawing.Point(292, 57);
            this.btnRemoveTrace.Name = "btnRemoveTrace";
            this.btnRemoveTrace.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveTrace.TabIndex = 3;
            this.btnRemoveTrace.Text = "<<";
            this.btnRemoveTrace.UseVisualStyleBackColor = true;
            this.btnRemoveTrace.Click += new System.EventHandler(this.btnRemoveTrace_Click);
            // 
            // btnAddTrace
            // 
            this.btnAddTrace.Location = new System.Drawing.Point(292, 28);
            this.btnAddTrace.Name = "btnAddTrace";
            this.btnAddTrace.Size = new System.Drawing.Size(75, 23);
            this.btnAddTrace.TabIndex = 2;
            this.btnAddTrace.Text = ">>";
            this.btnAddTrace.UseVisualStyleBackColor = true;
            this.btnAddTrace.Click += new System.EventHandler(this.btnAddTrace_Click);
            // 
            // btnSetLoadInterval
            // 
            this.btnSetLoadInterval.Location = new System.Drawing.Point(585, 28);
            this.btnSetLoadInterval.Name = "btnSetLoadInterval";
            this.btnSetLoadInterval.Size = new System.Drawing.Size(125, 23);
            this.btnSetLoadInterval.TabIndex = 3;
            this.btnSetLoadInterval.Text = "Set Load Frequency";
            this.btnSetLoadInterval.UseVisualStyleBackColor = true;
            this.btnSetLoadInterval.Click += new System.EventHandler(this.btnSetLoadInterval_Click);
            // 
            // treeAllServers
            // 
            this.treeAllServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeAllServers.FinishedLoading = null;
            this.treeAllServers.ImageIndex = 0;
            this.treeAllServers.LoadObjectsOnCreate = true;
            this.treeAllServers.Location = new System.Drawing.Point(85, 28);
            this.treeAllServers.Name = "treeAllServers";
            this.treeAllServers.SelectedImageIndex = 0;
            this.treeAllServers.ShowContextMenu = false;
            this.treeAllServers.Size = new System.Drawing.Size(201, 325);
            this.treeAllServers.TabIndex = 1;
            // 
            // lblProviders
            // 
            this.lblProviders.AutoSize = true;
            this.lblProviders.BackColor = System.Drawing.SystemColors.Window;
            this.lblProviders.Location = new System.Drawing.Point(82, 8);
            this.lblProviders.Name = "lblProviders";
            this.lblProviders.Size = new System.Drawing.Size(162, 15);
            this.lblProviders.TabIndex = 0;
            this.lblProviders.Text = "Available Servers/Databases";
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.dgEvents);
            this.tabEvents.Enabled = true;
            this.tabEvents.Location = new System.Drawing.Point(4, 25);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Size = new System.Drawing.Size(731, 376);
            this.tabEvents.TabIndex = 1;
            this.tabEvents.Text = "Events Selection";
            this.tabEvents.Visible = false;
            // 
            // dgEvents
            // 
            gridEXLayout7.LayoutString = resources.GetString("gridEXLayout7.LayoutString");
            this.dgEvents.DesignTimeLayout = gridEXLayout7;
            this.dgEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEvents.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgEvents.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgEvents.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgEvents.FrozenColumns = 4;
            this.dgEvents.GroupByBoxVisible = false;
            this.dgEvents.Location = new System.Drawing.Point(0, 0);
            this.dgEvents.Name = "dgEvents";
            this.dgEvents.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgEvents.Size = new System.Drawing.Size(731, 376);
            this.dgEvents.TabIndex = 1;
            this.dgEvents.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgEvents_CellValueChanged);
            this.dgEvents.RecordUpdated += new System.EventHandler(this.dgEvents_RecordUpdated);
            this.dgEvents.EditingCell += new Janus.Windows.GridEX.EditingCellEventHandler(this.dgEvents_EditingCell);
            this.dgEvents.ParseEditValue += new Janus.Windows.GridEX.ParseEditValueEventHandler(this.dgEvents_ParseEditValue);
            // 
            // tabSchedule
            // 
            this.tabSchedule.Controls.Add(this.lblAction);
            this.tabSchedule.Controls.Add(this.btnDays);
            this.tabSchedule.Controls.Add(this.chkStatus);
            this.tabSchedule.Controls.Add(this.cmbScheduleInterval);
            this.tabSchedule.Controls.Add(this.lblFrequency);
            this.tabSchedule.Controls.Add(this.btnAdd);
            this.tabSchedule.Controls.Add(this.dgSchedule);
            this.tabSchedule.Controls.Add(this.lblEndDate);
            this.tabSchedule.Controls.Add(this.dtpEndDate);
            this.tabSchedule.Controls.Add(this.lblStartDate);
            this.tabSchedule.Controls.Add(this.dtpStartDate);
            this.tabSchedule.Controls.Add(this.lblToTime);
            this.tabSchedule.Controls.Add(this.dtpToTime);
            this.tabSchedule.Controls.Add(this.lblFromTime);
            this.tabSchedule.Controls.Add(this.dtpFromTime);
            this.tabSchedule.Enabled = true;
            this.tabSchedule.Location = new System.Drawing.Point(4, 25);
            this.tabSchedule.Name = "tabSchedule";
            this.tabSchedule.Size = new System.Drawing.Size(731, 376);
            this.tabSchedule.TabIndex = 3;
            this.tabSchedule.Text = "Schedules";
            this.tabSchedule.Visible = false;
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(82, 9);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(107, 15);
            this.lblAction.TabIndex = 14;
            this.lblAction.Text = "Add new schedule";
            // 
            // btnDays
            // 
            this.btnDays.Enabled = false;
            this.btnDays.Location = new System.Drawing.Point(198, 35);
            this.btnDays.Name = "btnDays";
            this.btnDays.Size = new System.Drawing.Size(25, 21);
            this.btnDays.TabIndex = 13;
            this.btnDays.Text = "...";
            this.btnDays.UseVisualStyleBackColor = true;
            this.btnDays.Click += new System.EventHandler(this.btnDays_Click);
            // 
            // chkStatus
            // 
            this.chkStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkStatus.Checked = true;
            this.chkStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStatus.Location = new System.Drawing.Point(270, 35);
            this.chkStatus.Name = "chkStatus";
            this.chkStatus.Size = new System.Drawing.Size(94, 24);
            this.chkStatus.TabIndex = 12;
            this.chkStatus.Text = "Enabled";
            this.chkStatus.UseVisualStyleBackColor = true;
            // 
            // cmbScheduleInterval
            // 
            this.cmbScheduleInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheduleInterval.FormattingEnabled = true;
            this.cmbScheduleInterval.Location = new System.Drawing.Point(85, 35);
            this.cmbScheduleInterval.Name = "cmbScheduleInterval";
            this.cmbScheduleInterval.Size = new System.Drawing.Size(110, 21);
            this.cmbScheduleInterval.TabIndex = 11;
            this.cmbScheduleInterval.SelectedIndexChanged += new System.EventHandler(this.cmbScheduleInterval_SelectedIndexChanged);
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(7, 39);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(64, 15);
            this.lblFrequency.TabIndex = 10;
            this.lblFrequency.Text = "Frequency";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(466, 94);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(59, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "Add";
            this.tltExtra.SetToolTip(this.btnAdd, "Add to list");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgSchedule
            // 
            gridEXLayout8.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column6.ButtonImage", ((object)(resources.GetObject("gridEXLayout8.LayoutReferences")))),
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column7.ButtonImage", ((object)(resources.GetObject("gridEXLayout8.LayoutReferences1"))))});
            gridEXLayout8.LayoutString = resources.GetString("gridEXLayout8.LayoutString");
            this.dgSchedule.DesignTimeLayout = gridEXLayout8;
            this.dgSchedule.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgSchedule.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgSchedule.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgSchedule.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSchedule.GroupByBoxVisible = false;
            this.dgSchedule.Location = new System.Drawing.Point(0, 121);
            this.dgSchedule.Name = "dgSchedule";
            this.dgSchedule.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgSchedule.Size = new System.Drawing.Size(731, 255);
            this.dgSchedule.TabIndex = 8;
            this.dgSchedule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgSchedule_MouseUp);
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(272, 68);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(58, 15);
            this.lblEndDate.TabIndex = 7;
            this.lblEndDate.Text = "End Date";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(350, 64);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(110, 20);
            this.dtpEndDate.TabIndex = 6;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(7, 68);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(61, 15);
            this.lblStartDate.TabIndex = 5;
            this.lblStartDate.Text = "Start Date";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(85, 64);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(110, 20);
            this.dtpStartDate.TabIndex = 4;
            // 
            // lblToTime
            // 
            this.lblToTime.AutoSize = true;
            this.lblToTime.Location = new System.Drawing.Point(272, 100);
            this.lblToTime.Name = "lblToTime";
            this.lblToTime.Size = new System.Drawing.Size(52, 15);
            this.lblToTime.TabIndex = 3;
            this.lblToTime.Text = "To Time";
            // 
            // dtpToTime
            // 
            this.dtpToTime.CustomFormat = "HH:mm:ss";
            this.dtpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToTime.Location = new System.Drawing.Point(350, 96);
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.ShowUpDown = true;
            this.dtpToTime.Size = new System.Drawing.Size(110, 20);
            this.dtpToTime.TabIndex = 2;
            // 
            // lblFromTime
            // 
            this.lblFromTime.AutoSize = true;
            this.lblFromTime.Location = new System.Drawing.Point(7, 100);
            this.lblFromTime.Name = "lblFromTime";
            this.lblFromTime.Size = new System.Drawing.Size(67, 15);
            this.lblFromTime.TabIndex = 1;
            this.lblFromTime.Text = "From Time";
            // 
            // dtpFromTime
            // 
            this.dtpFromTime.CustomFormat = "HH:mm:ss";
            this.dtpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromTime.Location = new System.Drawing.Point(85, 96);
            this.dtpFromTime.Name = "dtpFromTime";
            this.dtpFromTime.ShowUpDown = true;
            this.dtpFromTime.Size = new System.Drawing.Size(110, 20);
            this.dtpFromTime.TabIndex = 0;
            // 
            // tabFilters
            // 
            this.tabFilters.Controls.Add(this.btnFilters);
            this.tabFilters.Controls.Add(this.dgFilters);
            this.tabFilters.Enabled = true;
            this.tabFilters.Location = new System.Drawing.Point(4, 25);
            this.tabFilters.Name = "tabFilters";
            this.tabFilters.Size = new System.Drawing.Size(731, 376);
            this.tabFilters.TabIndex = 4;
            this.tabFilters.Text = "Filters";
            this.tabFilters.Visible = false;
            // 
            // btnFilters
            // 
            this.btnFilters.Location = new System.Drawing.Point(544, 6);
            this.btnFilters.Name = "btnFilters";
            this.btnFilters.Size = new System.Drawing.Size(75, 23);
            this.btnFilters.TabIndex = 3;
            this.btnFilters.Text = "Add Filters";
            this.tltExtra.SetToolTip(this.btnFilters, "Show columns");
            this.btnFilters.UseVisualStyleBackColor = true;
            this.btnFilters.Click += new System.EventHandler(this.btnFilters_Click);
            // 
            // dgFilters
            // 
            this.dgFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            gridEXLayout9.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column4.ButtonImage", ((object)(resources.GetObject("gridEXLayout9.LayoutReferences"))))});
            gridEXLayout9.LayoutString = resources.GetString("gridEXLayout9.LayoutString");
            this.dgFilters.DesignTimeLayout = gridEXLayout9;
            this.dgFilters.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgFilters.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgFilters.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgFilters.GroupByBoxVisible = false;
            this.dgFilters.Location = new System.Drawing.Point(7, 6);
            this.dgFilters.Name = "dgFilters";
            this.dgFilters.Size = new System.Drawing.Size(531, 367);
            this.dgFilters.TabIndex = 2;
            this.dgFilters.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.dgFilters_DeletingRecords);
            this.dgFilters.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgFilters_MouseUp);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.chkAutomaticallyDeleteTraceFiles);
            this.tabSettings.Controls.Add(this.txtLoadInterval);
            this.tabSettings.Controls.Add(this.lblLoadInterval);
            this.tabSettings.Controls.Add(this.txtMaxFileCount);
            this.tabSettings.Controls.Add(this.lblMaxFileCount);
            this.tabSettings.Controls.Add(this.txtMaxFileSize);
            this.tabSettings.Controls.Add(this.lblMaxFileSize);
            this.tabSettings.Enabled = true;
            this.tabSettings.Location = new System.Drawing.Point(4, 25);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(731, 376);
            this.tabSettings.TabIndex = 5;
            this.tabSettings.Text = "Settings";
            this.tabSettings.Visible = false;
            // 
            // chkAutomaticallyDeleteTraceFiles
            // 
            this.chkAutomaticallyDeleteTraceFiles.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutomaticallyDeleteTraceFiles.Location = new System.Drawing.Point(18, 68);
            this.chkAutomaticallyDeleteTraceFiles.Name = "chkAutomaticallyDeleteTraceFiles";
            this.chkAutomaticallyDeleteTraceFiles.Size = new System.Drawing.Size(186, 24);
            this.chkAutomaticallyDeleteTraceFiles.TabIndex = 28;
            this.chkAutomaticallyDeleteTraceFiles.Text = "Automatically delete trace files";
            this.chkAutomaticallyDeleteTraceFiles.UseVisualStyleBackColor = true;
            // 
            // txtLoadInterval
            // 
            this.txtLoadInterval.Location = new System.Drawing.Point(189, 41);
            this.txtLoadInterval.Name = "txtLoadInterval";
            this.txtLoadInterval.Size = new System.Drawing.Size(100, 20);
            this.txtLoadInterval.TabIndex = 5;
            this.txtLoadInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLoadInterval
            // 
            this.lblLoadInterval.AutoSize = true;
            this.lblLoadInterval.Location = new System.Drawing.Point(18, 44);
            this.lblLoadInterval.Name = "lblLoadInterval";
            this.lblLoadInterval.Size = new System.Drawing.Size(135, 15);
            this.lblLoadInterval.TabIndex = 4;
            this.lblLoadInterval.Text = "Load data frequency (s)";
            // 
            // txtMaxFileCount
            // 
            this.txtMaxFileCount.Location = new System.Drawing.Point(189, 112);
            this.txtMaxFileCount.Name = "txtMaxFileCount";
            this.txtMaxFileCount.Size = new System.Drawing.Size(100, 20);
            this.txtMaxFileCount.TabIndex = 3;
            this.txtMaxFileCount.Text = "5";
            this.txtMaxFileCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxFileCount.Visible = false;
            // 
            // lblMaxFileCount
            // 
            this.lblMaxFileCount.AutoSize = true;
            this.lblMaxFileCount.Location = new System.Drawing.Point(18, 115);
            this.lblMaxFileCount.Name = "lblMaxFileCount";
            this.lblMaxFileCount.Size = new System.Drawing.Size(115, 15);
            this.lblMaxFileCount.TabIndex = 2;
            this.lblMaxFileCount.Text = "Maximum file count";
            this.lblMaxFileCount.Visible = false;
            // 
            // txtMaxFileSize
            // 
            this.txtMaxFileSize.Location = new System.Drawing.Point(189, 11);
            this.txtMaxFileSize.Name = "txtMaxFileSize";
            this.txtMaxFileSize.Size = new System.Drawing.Size(100, 20);
            this.txtMaxFileSize.TabIndex = 1;
            this.txtMaxFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMaxFileSize
            // 
            this.lblMaxFileSize.AutoSize = true;
            this.lblMaxFileSize.Location = new System.Drawing.Point(18, 14);
            this.lblMaxFileSize.Name = "lblMaxFileSize";
            this.lblMaxFileSize.Size = new System.Drawing.Size(137, 15);
            this.lblMaxFileSize.TabIndex = 0;
            this.lblMaxFileSize.Text = "Maximum file size (MB)";
            // 
            // chkAllColumn
            // 
            this.chkAllColumn.AutoSize = true;
            this.chkAllColumn.Location = new System.Drawing.Point(12, 463);
            this.chkAllColumn.Name = "chkAllColumn";
            this.chkAllColumn.Size = new System.Drawing.Size(125, 19);
            this.chkAllColumn.TabIndex = 2;
            this.chkAllColumn.Text = "Show all Columns";
            this.chkAllColumn.UseVisualStyleBackColor = true;
            this.chkAllColumn.Visible = false;
            this.chkAllColumn.CheckedChanged += new System.EventHandler(this.chkAllColumn_CheckedChanged);
            // 
            // lblInvisibleColumns
            // 
            this.lblInvisibleColumns.AutoSize = true;
            this.lblInvisibleColumns.Location = new System.Drawing.Point(9, 481);
            this.lblInvisibleColumns.Name = "lblInvisibleColumns";
            this.lblInvisibleColumns.Size = new System.Drawing.Size(456, 15);
            this.lblInvisibleColumns.TabIndex = 23;
            this.lblInvisibleColumns.Text = "Some invisible columns are selected. Check Show all Columns option to see them.";
            this.lblInvisibleColumns.Visible = false;
            // 
            // DefineTrace
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(743, 498);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.chkAllColumn);
            this.Controls.Add(this.lblInvisibleColumns);
            this.MinimizeBox = false;
            this.Name = "DefineTrace";
            this.Text = "Add Trace";
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblInvisibleColumns, 0);
            this.Controls.SetChildIndex(this.chkAllColumn, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.tabTrace.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabProviders.ResumeLayout(false);
            this.tabProviders.PerformLayout();
            this.tabEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEvents)).EndInit();
            this.tabSchedule.ResumeLayout(false);
            this.tabSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSchedule)).EndInit();
            this.tabFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFilters)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tabSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private TD.SandDock.TabControl tabTrace;
        private TD.SandDock.TabPage tabGeneral;
        private TD.SandDock.TabPage tabEvents;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txTraceName;
        private TD.SandDock.TabPage tabProviders;
        private System.Windows.Forms.Button btnRemoveTrace;
        private System.Windows.Forms.Button btnAddTrace;
        private mibeDex.Profiler.UI.ObjectTree.ObjectTree treeAllServers;
        private System.Windows.Forms.Label lblProviders;
        private mibeDex.Profiler.UI.ObjectTree.ObjectTree treeTraceServers;
        private Janus.Windows.GridEX.GridEX dgEvents;
        private TD.SandDock.TabPage tabSchedule;
        private System.Windows.Forms.Label lblFromTime;
        private System.Windows.Forms.DateTimePicker dtpFromTime;
        private System.Windows.Forms.Label lblToTime;
        private System.Windows.Forms.DateTimePicker dtpToTime;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private Janus.Windows.GridEX.GridEX dgSchedule;
        private System.Windows.Forms.Button btnAdd;
        private TD.SandDock.TabPage tabFilters;
        private Janus.Windows.GridEX.GridEX dgFilters;
        private System.Windows.Forms.Button btnFilters;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.ComboBox cmbScheduleInterval;
        private System.Windows.Forms.CheckBox chkStatus;
        private System.Windows.Forms.Button btnDays;
        private TD.SandDock.TabPage tabSettings;
        private System.Windows.Forms.TextBox txtMaxFileSize;
        private System.Windows.Forms.Label lblMaxFileSize;
        private System.Windows.Forms.TextBox txtMaxFileCount;
        private System.Windows.Forms.Label lblMaxFileCount;
        private System.Windows.Forms.TextBox txtLoadInterval;
        private System.Windows.Forms.Label lblLoadInterval;
        private System.Windows.Forms.CheckBox chkAllColumn;
        private System.Windows.Forms.Label lblInvisibleColumns;
        private System.Windows.Forms.ToolTip tltExtra;
        private System.Windows.Forms.CheckBox chkIncludeNulls;
        private System.Windows.Forms.Label lblSelectedProviders;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.CheckBox chkAutomaticallyDeleteTraceFiles;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkIsServerLevel;
        private System.Windows.Forms.CheckBox chkLoadDataDirectlyToDb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSetLoadInterval;
    }
}
