/*
 * Lets the user pick a server and schema for a left and a right side, lists each side's database
 * objects in two unmapped grids, and pairs one left object with one right object of the same type
 * into a mapped grid. LoadServers binds one server collection to both database combo boxes, and a
 * server selection passes that server to the matching schema combo box and re-initialises it. The
 * schema combo boxes' read events and the refresh link are re-raised as this control's own events.
 * LoadObjects takes two Database values and rebuilds all three grids. MapObjects and DeleteMapping
 * keep pairedGridEntities and the mapped grid in step, and GetPairedObjects turns that list into
 * PairedObject values; ToggleStatus enables or disables the inputs from any thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    public class TableCompareUserControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Tab positions for the grids built at runtime; left and right share 11, but the right
        /// grid is given RIGHT_UNMAPPED_GRID_TAB_INDEX + 1, so the grids end up at 11 and 12.
        /// </summary>
        private const Int32 LEFT_UNMAPPED_GRID_TAB_INDEX = 11;
        private const Int32 RIGHT_UNMAPPED_GRID_TAB_INDEX = 11;
        /// <summary>
        /// Places the mapped grid after the map button (13) and the remove button (14) set in the
        /// designer.
        /// </summary>
        private const Int32 MAPPED_GRID_TAB_INDEX = 15;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the refresh link through OnRefreshRequested; it carries plain EventArgs, so
        /// the current choices are read through LeftServer, RightServer, LeftSchema and
        /// RightSchema.
        /// </summary>
        public event EventHandler RefreshRequested;

        /// <summary>
        /// Raised with this control as sender when either schema combo box starts a read, so one
        /// handler covers both sides.
        /// </summary>
        public event EventHandler SchemaReadStarting;

        /// <summary>
        /// Counterpart of SchemaReadStarting, raised when either schema combo box finishes a read.
        /// </summary>
        public event EventHandler SchemaReadEnded;

        #endregion

        #region Private members

        /// <summary>
        /// The three grids stay null until LoadObjects runs; MapObjects and the search handlers
        /// test for null first.
        /// </summary>
        private EntityGrid leftObjectsGrid;
        private EntityGrid rightObjectsGrid;
        private ManuallyPairedEntityGrid mappedObjectsGrid;
        /// <summary>
        /// The pairs the user has made; it is the list checked for duplicates, removed from by
        /// DeleteMapping and read by GetPairedObjects, and it is kept in step with the mapped
        /// grid's rows.
        /// </summary>
        private ManuallyPairedEntityGrid.GridItemCollection pairedGridEntities;

        /// <summary>
        /// Databases whose objects fill the unmapped grids; assigned only in LoadObjects.
        /// </summary>
        private Database leftDatabase;
        private Database rightDatabase;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because CompleteLayout sets texts on the controls it
        /// creates and subscribes to their events.
        /// </summary>
        public TableCompareUserControl()
        {
            InitializeComponent();
            InitMembers();

            CompleteLayout();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initialize members
        /// </summary>
        private void InitMembers()
        {

            // No grid or database exists before LoadObjects; the empty pair list means
            // GetPairedObjects returns an empty collection until pairs are made.
            leftObjectsGrid = null;
            rightObjectsGrid = null;
            mappedObjectsGrid = null;

            leftDatabase = null;
            rightDatabase = null;

            pairedGridEntities = new ManuallyPairedEntityGrid.GridItemCollection();
        }

        /// <summary>
        /// Complete layout
        /// </summary>
        private void CompleteLayout()
        {
            // Resource texts replace the literal captions set in the designer.
            groupBox1.Text = UILabelResource.TABLE_COMPARE_CONTROL_LEFT_GROUPBOX;
            groupBox2.Text = UILabelResource.TABLE_COMPARE_CONTROL_RIGHT_GROUPBOX;

            database1Label.Text = UILabelResource.DATABASE;
            database2Label.Text = UILabelResource.DATABASE;

            schema1Label.Text = UILabelResource.SCHEMA;
            schema2Label.Text = UILabelResource.SCHEMA;

            filter1Label.Text = UILabelResource.TABLE_COMPARE_CONTROL_NAME_FILTER;
            filter2Label.Text = UILabelResource.TABLE_COMPARE_CONTROL_NAME_FILTER;

            mappedLabel.Text = UILabelResource.TABLE_COMPARE_CONTROL_MAPPED;

            mapButton.Image = SharedImageManager.Instance.MapEntitiesImage;
            mapButton.ImageAlign = ContentAlignment.MiddleCenter;
            removeMappingButton.Image = SharedImageManager.Instance.RemoveMappingImage;
            removeMappingButton.ImageAlign = ContentAlignment.MiddleCenter;

            refreshLinkLabel.Text = UILabelResource.TABLE_COMPARE_CONTROL_REFRESH_LINK;
            refreshLinkLabel.LinkClicked += refreshLinkLabel_LinkClicked;

            database1ComboBox.Image = mibeDex.DataCompare.Oracle.UI.OracleImageManager.Instance.DatabaseImage;
            // The designer sets FirstItemExcluded to true on both database combo boxes; it is
            // turned off here for them only, while the schema combo boxes keep true.
            database1ComboBox.FirstItemExcluded = false;

            database2ComboBox.Image = mibeDex.DataCompare.Oracle.UI.OracleImageManager.Instance.DatabaseImage;
            database2ComboBox.FirstItemExcluded = false;

            // A change of server on either side drives a reload of that side's schema combo box.
            database1ComboBox.SelectedIndexChanged += new EventHandler(database1ComboBox_SelectedIndexChanged);
            database2ComboBox.SelectedIndexChanged += new EventHandler(database2ComboBox_SelectedIndexChanged);

            // Both schema combo boxes share the same two handlers, which forward to this control's
            // events.
            oracleSchema1ComboBox.SchemaReadStarting += new EventHandler(oracleSchemaComboBox_SchemaReadStarting);
            oracleSchema1ComboBox.SchemaReadEnded += new EventHandler(oracleSchemaComboBox_SchemaReadEnded);

            oracleSchema2ComboBox.SchemaReadStarting += new EventHandler(oracleSchemaComboBox_SchemaReadStarting);
            oracleSchema2ComboBox.SchemaReadEnded += new EventHandler(oracleSchemaComboBox_SchemaReadEnded);

            unmappedSearch1.Search += new EventHandler<SearchTextEventArgs>(unmappedSearch1_Search);
            unmappedSearch2.Search += new EventHandler<SearchTextEventArgs>(unmappedSearch2_Search);
        }

        /// <summary>
        /// Initialize unmapped objects grid
        /// </summary>
        private void InitUnmappedObjectsGrids()
        {
            // The filter text is trimmed first, so "  AB " is passed as "AB"; the third argument
            // is true for the left grid and false for the right.
            leftObjectsGrid = new EntityGrid(leftDatabase, filter1TextBox.Text.Trim(), true);

            unmappedPanel21.SuspendLayout();
            // Clearing the panel drops the grid from any earlier LoadObjects, so each load
            // replaces the grid rather than adding a second one.
            unmappedPanel21.Controls.Clear();
            unmappedPanel21.Controls.Add(leftObjectsGrid);
            leftObjectsGrid.TabIndex = LEFT_UNMAPPED_GRID_TAB_INDEX;
            leftObjectsGrid.Dock = DockStyle.Fill;
            // ResizeColumns runs after LoadData, so it works on the loaded rows.
            leftObjectsGrid.LoadData(false);
            leftObjectsGrid.ResizeColumns();
            leftObjectsGrid.TabIndex = LEFT_UNMAPPED_GRID_TAB_INDEX;
            // Layout stays suspended while the grid is added, docked and filled; PerformLayout
            // then applies one layout pass.
            unmappedPanel21.ResumeLayout(false);
            unmappedPanel21.PerformLayout();

            rightObjectsGrid = new EntityGrid(rightDatabase, filter2TextBox.Text.Trim(), false);

            unmappedPanel22.SuspendLayout();
            unmappedPanel22.Controls.Clear();
            unmappedPanel22.Controls.Add(rightObjectsGrid);
            rightObjectsGrid.TabIndex = RIGHT_UNMAPPED_GRID_TAB_INDEX;
            rightObjectsGrid.Dock = DockStyle.Fill;
            rightObjectsGrid.LoadData(false);
            rightObjectsGrid.ResizeColumns();
            // The right grid ends at 12, one after the left grid.
            rightObjectsGrid.TabIndex = RIGHT_UNMAPPED_GRID_TAB_INDEX + 1;
            unmappedPanel22.ResumeLayout(false);
            unmappedPanel22.PerformLayout();
        }

        /// <summary>
        /// Initialize mapped objects grid
        /// </summary>
        private void InitMappedObjectsGrid()
        {
            // A new mapped grid replaces the old one on every load, so earlier pairs disappear
            // from view.
            mappedPanel2.SuspendLayout();

            mappedObjectsGrid = new ManuallyPairedEntityGrid();
            mappedPanel2.Controls.Clear();
            mappedPanel2.Controls.Add(mappedObjectsGrid);
            mappedObjectsGrid.TabIndex = MAPPED_GRID_TAB_INDEX;
            mappedObjectsGrid.Dock = DockStyle.Fill;
            mappedObjectsGrid.LoadData(false);
            mappedObjectsGrid.ResizeColumns();
            mappedObjectsGrid.TabIndex = MAPPED_GRID_TAB_INDEX;
            mappedPanel2.ResumeLayout(false);
            mappedPanel2.PerformLayout();
        }

        /// <summary>
        /// Toggle state
        /// </summary>
        /// <param name="enabled">Status</param>
        private void ToggleStatus(Boolean enabled)
        {
            // When called off the UI thread, the call is re-sent through Invoke with the same
            // argument and waits for it; the return keeps the body running only on the UI thread.
            if (this.InvokeRequired)
            {
                ToggleStatusDelegate method = new ToggleStatusDelegate(ToggleStatus);
                Object[] args = { enabled };
                this.Invoke(method, args);
                return;
            }

            // The group boxes hold both sides' server, schema and filter inputs, so disabling them
            // blocks any change of selection during busy work.
            groupBox1.Enabled = enabled;
            groupBox2.Enabled = enabled;
            refreshLinkLabel.Enabled = enabled;

            unmappedPanel12.Enabled = enabled;
            unmappedPanel11.Enabled = enabled;
            unmappedPanel22.Enabled = enabled;
            unmappedPanel21.Enabled = enabled;

            mappedPanel2.Enabled = enabled;

            // This panel holds the map and remove buttons; their own Enabled values are kept and
            // take effect again when the panel is re-enabled.
            bottomBottomMiddlePanel.Enabled = enabled;

            unmappedSearch1.Enabled = enabled;
            unmappedSearch2.Enabled = enabled;
        }

        /// <summary>
        /// Map objects
        /// </summary>
        private void MapObjects()
        {
            try
            {
                // Checks run in order: left grid, left selection, right grid, right selection,
                // type match, duplicate; the first failure shows one warning and stops, and a
                // missing selection puts focus on that grid.
                if (leftObjectsGrid == null)
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_MISSING_LEFT_OBJECT);
                    return;
                }

                EntityGrid.GridItem leftObject = leftObjectsGrid.GetSelectedRow();

                if (leftObject == null)
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_MISSING_LEFT_OBJECT);
                    leftObjectsGrid.Select();
                    return;
                }

                if (rightObjectsGrid == null)
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_MISSING_RIGHT_OBJECT);
                    return;
                }

                EntityGrid.GridItem rightObject = rightObjectsGrid.GetSelectedRow();

                if (rightObject == null)
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_MISSING_RIGHT_OBJECT);
                    rightObjectsGrid.Select();
                    return;
                }

                // For example, a left row and a right row with different EntityType values give
                // the mismatch warning and focus returns to the left grid.
                if (leftObject.EntityType != rightObject.EntityType)
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_TYPE_MISMATCH);
                    leftObjectsGrid.Select();
                    return; 
                }

                // The pair stores both sides' schema, name and full name with the left entity
                // type, which equals the right one after the check above.
                ManuallyPairedEntityGrid.GridItem item = new ManuallyPairedEntityGrid.GridItem(leftObject.Schema, leftObject.Name, leftObject.FullName,
                    rightObject.Schema, rightObject.Name, rightObject.FullName, leftObject.EntityType);

                // The duplicate test uses the collection's own Contains, so a pair it considers
                // equal to an existing one is refused with a warning.
                if (pairedGridEntities.Contains(item))
                {
                    DialogHelper.ShowWarningDialog(TextResource.MANUAL_PAIR_EXISTS);
                    return;
                }

                // The item goes into both the list and the grid, so DeleteMapping and
                // GetPairedObjects work on the same pairs the user sees.
                pairedGridEntities.Add(item);
                mappedObjectsGrid.AddItem(item);

                // enable or disable map button depending on whether there are any items left
                mapButton.Enabled = (leftObjectsGrid.DataRows.Count > 0 && rightObjectsGrid.DataRows.Count > 0);

                // At least one pair now exists, so removal is allowed.
                removeMappingButton.Enabled = true;

                // Mapping does not remove rows from the unmapped grids; each grid's current row
                // moves on so the next pair can be chosen.
                leftObjectsGrid.AdvanceCurrentRow();
                rightObjectsGrid.AdvanceCurrentRow();
            }
            catch (Exception ex)
            {
                // Any failure while pairing is shown as a warning built from the resource text, a
                // line break and the exception message, and the control stays usable.
                DialogHelper.ShowWarningDialog(String.Format(TextResource.MANUAL_PAIR_FAILED_ADDING, Environment.NewLine, ex.Message));
            }
        }
        
        /// <summary>
        /// Delete mapping
        /// </summary>
        private void DeleteMapping()
        {
            try
            {
                // Nothing selected, or a selection not found in the pair list, leaves everything
                // unchanged without a message.
                ManuallyPairedEntityGrid.GridItem item = mappedObjectsGrid.GetSelectedMappedEntities();

                if (item == null)
                {
                    return;
                }

                if (!pairedGridEntities.Contains(item))
                {
                    return;
                }

                pairedGridEntities.Remove(item);
                // The list loses the matching item and the grid loses its current row, the row
                // GetSelectedMappedEntities reported.
                mappedObjectsGrid.RemoveCurrentMappedEntities();

                // For example, with two pairs, deleting one leaves the button on; deleting the
                // last turns it off.
                removeMappingButton.Enabled = (pairedGridEntities.Count > 0);
            }
            catch (Exception ex)
            {
                // Failures while deleting are reported the same way as in MapObjects.
                DialogHelper.ShowWarningDialog(String.Format(TextResource.MANUAL_PAIR_FAILED_DELETING, Environment.NewLine, ex.Message));
            }
        }

        /// <summary>
        /// Called when the refresh link label is clicked.
        /// </summary>
        private void OnRefreshRequested()
        {
            // With no subscriber the event is simply not raised.
            if (RefreshRequested != null)
            {
                RefreshRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when a control that derives from the SchemaComboBox finds that a new
        /// read of the schemas has to take place
        /// </summary>
        private void OnSchemaReadStarting()
        {
            if (SchemaReadStarting != null)
            {
                SchemaReadStarting(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when a control that derives from the SchemaComboBox has completed a 
        /// read of the schemas
        /// </summary>
        private void OnSchemaReadEnded()
        {
            if (SchemaReadEnded != null)
            {
                SchemaReadEnded(this, new EventArgs());
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Start busy state
        /// </summary>
        public void StartBusyState()
        {
            // Routed through ToggleStatus, so it can be called from a worker thread.
            ToggleStatus(false);
        }

        /// <summary>
        /// End busy state
        /// </summary>
        public void EndBusyState()
        {
            ToggleStatus(true);
        }

        /// <summary>
        /// Load Servers
        /// </summary>
        /// <param name="servers">Servers</param>
        public void LoadServers(ServerStorageCollection servers)
        {
            // With no servers every input is disabled and the combo boxes are left unbound.
            if (servers.Count == 0)
            {
                ToggleStatus(false);
            }
            else
            {
                ToggleStatus(true);

                database1ComboBox.BeginUpdate();
                database1ComboBox.DataSource = servers;
                database1ComboBox.EndUpdate();

                database2ComboBox.BeginUpdate();
                // A separate BindingContext gives the second combo box its own currency manager;
                // both bind the same list, and with a shared context choosing a server on one side
                // would move the other side too.
                database2ComboBox.BindingContext = new BindingContext();
                database2ComboBox.DataSource = servers;
                database2ComboBox.EndUpdate();

                // Choosing the first server on each side raises SelectedIndexChanged, whose
                // handlers set up the schema combo boxes; the count check above makes index 0
                // valid.
                database1ComboBox.SelectedIndex = 0;
                database2ComboBox.SelectedIndex = 0;

                database1ComboBox.Select();
            }
        }

        /// <summary>
        /// Load Databases
        /// </summary>
        /// <param name="leftDatabase">Left database</param>
        /// <param name="rightDatabase">Right database</param>
        public void LoadObjects(Database leftDatabase, Database rightDatabase)
        {
            // Any earlier grids and pairs are discarded; the databases are stored first because
            // InitUnmappedObjectsGrids reads them.
            this.leftDatabase = leftDatabase;
            this.rightDatabase = rightDatabase;

            InitUnmappedObjectsGrids();
            InitMappedObjectsGrid();

            // A new pair list goes with the new mapped grid, so pairs from a previous load are not
            // returned by GetPairedObjects.
            pairedGridEntities = new ManuallyPairedEntityGrid.GridItemCollection();

            // enable or disable map button depending on whether there are any items left
            mapButton.Enabled = (leftObjectsGrid.DataRows.Count > 0 && rightObjectsGrid.DataRows.Count > 0);

            // The remove button follows the row count of the newly loaded mapped grid.
            removeMappingButton.Enabled = (mappedObjectsGrid.DataRows.Count > 0);
        }

        /// <summary>
        /// Get paired objects
        /// </summary>
        /// <returns>PairedObjectCollection</returns>
        public PairedObjectCollection GetPairedObjects()
        {
            // One PairedObject is built per stored pair, in the order pairs were added; an empty
            // list gives an empty collection.
            PairedObjectCollection collection = new PairedObjectCollection();
            PairedObject po;

            foreach (ManuallyPairedEntityGrid.GridItem current in pairedGridEntities)
            {
                // The last argument is true only for GridEntityTypeEnum.Table and false for every
                // other entity type.
                po = new PairedObject(current.LeftSchema, current.LeftName,
                                      current.RightSchema, current.RightName,
                                      current.EntityType == GridEntityTypeEnum.Table);

                collection.Add(po);
            }

            return collection;
        }

        #endregion

        #region Properties

        public ServerStorage LeftServer
        {
            get
            {
                // The as cast yields null when nothing is selected or the item is not a
                // ServerStorage.
                return database1ComboBox.SelectedItem as ServerStorage;
            }
        }

        public ServerStorage RightServer
        {
            get
            {
                return database2ComboBox.SelectedItem as ServerStorage;
            }
        }

        public string LeftSchema
        {
            get
            {
                // Returns whatever the left schema combo box reports as its selection.
                return oracleSchema1ComboBox.SelectedSchema;
            }
        }

        public string RightSchema
        {
            get
            {
                return oracleSchema2ComboBox.SelectedSchema;
            }
        }

        #endregion

        #region Delegate

        /// <summary>
        /// Matches ToggleStatus so it can be passed to Invoke.
        /// </summary>
        private delegate void ToggleStatusDelegate(Boolean enabled);

        #endregion

        #region Event handler

        /// <summary>
        /// Refresh link label LinkClicked event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Link Label Link Clicked Event Args</param>
        private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnRefreshRequested();
        }

        /// <summary>
        /// Database 1 ComboBox SelectedIndexChanged event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void database1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index below zero means no server is selected, so the schema combo box is left as
            // it is.
            if (database1ComboBox.SelectedIndex < 0)
            {
                return;
            }

            ServerStorage ss = database1ComboBox.SelectedItem as ServerStorage;
            // Server is assigned before InitCombo, so the re-initialised combo works against the
            // newly chosen server.
            this.oracleSchema1ComboBox.Server = ss;
            this.oracleSchema1ComboBox.InitCombo();
        }

        /// <summary>
        /// Database 2 ComboBox SelectedIndexChanged event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void database2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (database2ComboBox.SelectedIndex < 0)
            {
                return;
            }

            // Same steps as the left side, for the right schema combo box.
            ServerStorage ss = database2ComboBox.SelectedItem as ServerStorage;
            this.oracleSchema2ComboBox.Server = ss;
            this.oracleSchema2ComboBox.InitCombo();
        }

        /// <summary>
        /// Map button Click event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void mapButton_Click(object sender, EventArgs e)
        {
            MapObjects();
        }

        /// <summary>
        /// Remove Mapping button Click event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void removeMappingButton_Click(object sender, EventArgs e)
        {
            DeleteMapping();
        }
        /// <summary>
        /// Search 1 Search event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">SearchTextEventArgs</param>
        private void unmappedSearch1_Search(object sender, SearchTextEventArgs e)
        {
            // Searches are ignored before LoadObjects has built the grid and for empty text; other
            // text is passed on untrimmed.
            if (leftObjectsGrid == null)
            {
                return;
            }

            if (e.Text == String.Empty)
            {
                return;
            }

            leftObjectsGrid.Search(e.Text);
        }

        /// <summary>
        /// Search 2 Search event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">SearchTextEventArgs</param>
        private void unmappedSearch2_Search(object sender, SearchTextEventArgs e)
        {
            // Same rules as the left search, applied to the right grid.
            if (rightObjectsGrid == null)
            {
                return;
            }

            if (e.Text == String.Empty)
            {
                return;
            }

            rightObjectsGrid.Search(e.Text);
        }

        /// <summary>
        /// Both schema combo boxes are wired here in CompleteLayout.
        /// </summary>
        private void oracleSchemaComboBox_SchemaReadStarting(object sender, EventArgs e)
        {
            OnSchemaReadStarting();
        }

        private void oracleSchemaComboBox_SchemaReadEnded(object sender, EventArgs e)
        {
            OnSchemaReadEnded();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Panel1 holds the server and schema inputs, Panel2 the unmapped and mapped grids; the top
        /// panel is fixed in size.
        /// </summary>
        private StyledSplitContainerAdv splitContainer;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
        private System.Windows.Forms.Panel bottomBottomMiddlePanel;
        private ImageTextButton removeMappingButton;
        private ImageTextButton mapButton;
        private System.Windows.Forms.Panel unmappedPanel22;
        private System.Windows.Forms.Panel unmappedPanel21;
        private System.Windows.Forms.Panel mappedPanel1;
        private System.Windows.Forms.Label mappedLabel;
        private System.Windows.Forms.TableLayoutPanel topTableLayoutPanel;
        private System.Windows.Forms.Panel topTopLeftPanel;
        public System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label filter1Label;
        private System.Windows.Forms.TextBox filter1TextBox;
        private System.Windows.Forms.Label database1Label;
        public ImageComboBox database1ComboBox;
        private System.Windows.Forms.Panel topTopRightPanel;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label filter2Label;
        private System.Windows.Forms.TextBox filter2TextBox;
        private System.Windows.Forms.Label schema2Label;
        private System.Windows.Forms.Label database2Label;
        public ImageComboBox database2ComboBox;
        private StyledLinkLabel refreshLinkLabel;
        /// <summary>
        /// Row 0 of the bottom layout holds the two search boxes (panels 11 and 12), and row 1
        /// holds the unmapped grids (panels 21 and 22).
        /// </summary>
        private System.Windows.Forms.Panel unmappedPanel12;
        private SearchUserControl unmappedSearch2;
        private System.Windows.Forms.Panel unmappedPanel11;
        private SearchUserControl unmappedSearch1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel mappedPanel2;
        private System.Windows.Forms.Label schema1Label;
        /// <summary>
        /// LeftSchema and RightSchema read SelectedSchema from these two combo boxes.
        /// </summary>
        private OracleSchemaComboBox oracleSchema1ComboBox;
        private OracleSchemaComboBox oracleSchema2ComboBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true; the base call then disposes
            // child controls, including the grids added at runtime.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new StyledSplitContainerAdv();
            this.topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.topTopLeftPanel = new System.Windows.Forms.Panel();
            this.refreshLinkLabel = new StyledLinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.oracleSchema1ComboBox = new OracleSchemaComboBox();
            this.schema1Label = new System.Windows.Forms.Label();
            this.filter1Label = new System.Windows.Forms.Label();
            this.filter1TextBox = new System.Windows.Forms.TextBox();
            this.database1Label = new System.Windows.Forms.Label();
            this.database1ComboBox = new ImageComboBox();
            this.topTopRightPanel = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.oracleSchema2ComboBox = new OracleSchemaComboBox();
            this.filter2Label = new System.Windows.Forms.Label();
            this.filter2TextBox = new System.Windows.Forms.TextBox();
            this.schema2Label = new System.Windows.Forms.Label();
            this.database2Label = new System.Windows.Forms.Label();
            this.database2ComboBox = new ImageComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mappedPanel2 = new System.Windows.Forms.Panel();
            this.unmappedPanel11 = new System.Windows.Forms.Panel();
            this.unmappedSearch1 = new SearchUserControl();
            this.unmappedPanel12 = new System.Windows.Forms.Panel();
            this.unmappedSearch2 = new SearchUserControl();
            this.unmappedPanel21 = new System.Windows.Forms.Panel();
            this.unmappedPanel22 = new System.Windows.Forms.Panel();
            this.bottomBottomMiddlePanel = new System.Windows.Forms.Panel();
            this.removeMappingButton = new ImageTextButton();
            this.mapButton = new ImageTextButton();
            this.mappedPanel1 = new System.Windows.Forms.Panel();
            this.mappedLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.topTableLayoutPanel.SuspendLayout();
            this.topTopLeftPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.topTopRightPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.bottomTableLayoutPanel.SuspendLayout();
            this.unmappedPanel11.SuspendLayout();
            this.unmappedPanel12.SuspendLayout();
            this.bottomBottomMiddlePanel.SuspendLayout();
            this.mappedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(227, 239, 255), System.Drawing.Color.FromArgb(101, 147, 207));
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel1;
            this.splitContainer.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(252, 151, 61), System.Drawing.Color.FromArgb(255, 184, 94));
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
            this.splitContainer.Panel1.Controls.Add(this.topTableLayoutPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
            this.splitContainer.Panel2.Controls.Add(this.bottomPanel);
            this.splitContainer.Size = new System.Drawing.Size(1033, 688);
            this.splitContainer.SplitterDistance = 161;
            this.splitContainer.SplitterIncrement = 2;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
            this.splitContainer.TabIndex = 120;
            this.splitContainer.Text = "splitContainerAdvComponent1";
            // 
            // topTableLayoutPanel
            // 
            this.topTableLayoutPanel.ColumnCount = 3;
            this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.topTableLayoutPanel.Controls.Add(this.topTopLeftPanel, 0, 0);
            this.topTableLayoutPanel.Controls.Add(this.topTopRightPanel, 2, 0);
            this.topTableLayoutPanel.Controls.Add(this.panel1, 1, 0);
            this.topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.topTableLayoutPanel.Name = "topTableLayoutPanel";
            this.topTableLayoutPanel.RowCount = 1;
            this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.topTableLayoutPanel.Size = new System.Drawing.Size(1033, 161);
            this.topTableLayoutPanel.TabIndex = 116;
            // 
            // topTopLeftPanel
            // 
            this.topTopLeftPanel.Controls.Add(this.refreshLinkLabel);
            this.topTopLeftPanel.Controls.Add(this.groupBox1);
            this.topTopLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topTopLeftPanel.Location = new System.Drawing.Point(3, 3);
            this.topTopLeftPanel.Name = "topTopLeftPanel";
            this.topTopLeftPanel.Size = new System.Drawing.Size(507, 155);
            this.topTopLeftPanel.TabIndex = 100;
            // 
            // refreshLinkLabel
            // 
            this.refreshLinkLabel.AutoSize = true;
            this.refreshLinkLabel.Enabled = false;
            this.refreshLinkLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.refreshLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.refreshLinkLabel.Location = new System.Drawing.Point(7, 130);
            this.refreshLinkLabel.Name = "refreshLinkLabel";
            this.refreshLinkLabel.Size = new System.Drawing.Size(127, 15);
            this.refreshLinkLabel.TabIndex = 8;
            this.refreshLinkLabel.TabStop = true;
            this.refreshLinkLabel.Text = "Read Database Objects";
            this.refreshLinkLabel.ToolTipText = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.oracleSchema1ComboBox);
            this.groupBox1.Controls.Add(this.schema1Label);
            this.groupBox1.Controls.Add(this.filter1Label);
            this.groupBox1.Controls.Add(this.filter1TextBox);
            this.groupBox1.Controls.Add(this.database1Label);
            this.groupBox1.Controls.Add(this.database1ComboBox);
            this.groupBox1.Location = new System.Drawing.Point(107, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 114);
            this.groupBox1.TabIndex = 111;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Left Database";
            // 
            // oracleSchema1ComboBox
            // 
            this.oracleSchema1ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.oracleSchema1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oracleSchema1ComboBox.FirstItemExcluded = true;
            this.oracleSchema1ComboBox.Font = new System.Drawing.Font("Arial", 9F);
            this.oracleSchema1ComboBox.FormattingEnabled = true;
            this.oracleSchema1ComboBox.ItemHeight = 17;
            this.oracleSchema1ComboBox.Items.AddRange(new object[] {
            "<refresh>",
            "<default>"});
            this.oracleSchema1ComboBox.Location = new System.Drawing.Point(99, 54);
            this.oracleSchema1ComboBox.Name = "oracleSchema1ComboBox";
            this.oracleSchema1ComboBox.Server = null;
            this.oracleSchema1ComboBox.Size = new System.Drawing.Size(180, 23);
            this.oracleSchema1ComboBox.TabIndex = 1;
            // 
            // schema1Label
            // 
            this.schema1Label.AutoSize = true;
            this.schema1Label.Location = new System.Drawing.Point(10, 58);
            this.schema1Label.Name = "schema1Label";
            this.schema1Label.Size = new System.Drawing.Size(46, 13);
            this.schema1Label.TabIndex = 7;
            this.schema1Label.Text = "Schema";
            // 
            // filter1Label
            // 
            this.filter1Label.AutoSize = true;
            this.filter1Label.Location = new System.Drawing.Point(10, 89);
            this.filter1Label.Name = "filter1Label";
            this.filter1Label.Size = new System.Drawing.Size(88, 13);
            this.filter1Label.TabIndex = 5;
            this.filter1Label.Text = "Name starts with:";
            // 
            // filter1TextBox
            // 
            this.filter1TextBox.Location = new System.Drawing.Point(99, 86);
            this.filter1TextBox.MaxLength = 250;
            this.filter1TextBox.Name = "filter1TextBox";
            this.filter1TextBox.Size = new System.Drawing.Size(180, 20);
            this.filter1TextBox.TabIndex = 2;
            // 
            // database1Label
            // 
            this.database1Label.AutoSize = true;
            this.database1Label.Location = new System.Drawing.Point(10, 26);
            this.database1Label.Name = "database1Label";
            this.database1Label.Size = new System.Drawing.Size(53, 13);
            this.database1Label.TabIndex = 3;
            this.database1Label.Text = "Database";
            // 
            // database1ComboBox
            // 
            this.database1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.database1ComboBox.FirstItemExcluded = true;
            this.database1ComboBox.Font = new System.Drawing.Font("Arial", 9F);
            this.database1ComboBox.FormattingEnabled = true;
            this.database1ComboBox.Location = new System.Drawing.Point(99, 22);
            this.database1ComboBox.Name = "database1ComboBox";
            this.database1ComboBox.Size = new System.Drawing.Size(286, 23);
            this.database1ComboBox.TabIndex = 0;
            // 
            // topTopRightPanel
            // 
            this.topTopRightPanel.Controls.Add(this.groupBox2);
            this.topTopRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topTopRightPanel.Location = new System.Drawing.Point(522, 3);
            this.topTopRightPanel.Name = "topTopRightPanel";
            this.topTopRightPanel.Size = new System.Drawing.Size(508, 155);
            this.topTopRightPanel.TabIndex = 101;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.oracleSchema2ComboBox);
            this.groupBox2.Controls.Add(this.filter2Label);
            this.groupBox2.Controls.Add(this.filter2TextBox);
            this.groupBox2.Controls.Add(this.schema2Label);
            this.groupBox2.Controls.Add(this.database2Label);
            this.groupBox2.Controls.Add(this.database2ComboBox);
            this.groupBox2.Location = new System.Drawing.Point(5, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(394, 114);
            this.groupBox2.TabIndex = 112;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Right Database";
            // 
            // oracleSchema2ComboBox
            // 
            this.oracleSchema2ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.oracleSchema2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oracleSchema2ComboBox.FirstItemExcluded = true;
            this.oracleSchema2ComboBox.Font = new System.Drawing.Font("Arial", 9F);
            this.oracleSchema2ComboBox.FormattingEnabled = true;
            this.oracleSchema2ComboBox.ItemHeight = 17;
            this.oracleSchema2ComboBox.Items.AddRange(new object[] {
            "<refresh>",
            "<default>"});
            this.oracleSchema2ComboBox.Location = new System.Drawing.Point(104, 54);
            this.oracleSchema2ComboBox.Name = "oracleSchema2ComboBox";
            this.oracleSchema2ComboBox.Server = null;
            this.oracleSchema2ComboBox.Size = new System.Drawing.Size(180, 23);
            this.oracleSchema2ComboBox.TabIndex = 4;
            // 
            // filter2Label
            // 
            this.filter2Label.AutoSize = true;
            this.filter2Label.Location = new System.Drawing.Point(15, 89);
            this.filter2Label.Name = "filter2Label";
            this.filter2Label.Size = new System.Drawing.Size(88, 13);
            this.filter2Label.TabIndex = 7;
            this.filter2Label.Text = "Name starts with:";
            // 
            // filter2TextBox
            // 
            this.filter2TextBox.Location = new System.Drawing.Point(104, 86);
            this.filter2TextBox.MaxLength = 250;
            this.filter2TextBox.Name = "filter2TextBox";
            this.filter2TextBox.Size = new System.Drawing.Size(180, 20);
            this.filter2TextBox.TabIndex = 5;
            // 
            // schema2Label
            // 
            this.schema2Label.AutoSize = true;
            this.schema2Label.Location = new System.Drawing.Point(15, 58);
            this.schema2Label.Name = "schema2Label";
            this.schema2Label.Size = new System.Drawing.Size(46, 13);
            this.schema2Label.TabIndex = 5;
            this.schema2Label.Text = "Schema";
            // 
            // database2Label
            // 
            this.database2Label.AutoSize = true;
            this.database2Label.Location = new System.Drawing.Point(15, 26);
            this.database2Label.Name = "database2Label";
            this.database2Label.Size = new System.Drawing.Size(53, 13);
            this.database2Label.TabIndex = 4;
            this.database2Label.Text = "Database";
            // 
            // database2ComboBox
            // 
            this.database2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.database2ComboBox.FirstItemExcluded = true;
            this.database2ComboBox.Font = new System.Drawing.Font("Arial", 9F);
            this.database2ComboBox.FormattingEnabled = true;
            this.database2ComboBox.Location = new System.Drawing.Point(104, 22);
            this.database2ComboBox.Name = "database2ComboBox";
            this.database2ComboBox.Size = new System.Drawing.Size(284, 23);
            this.database2ComboBox.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(516, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 155);
            this.panel1.TabIndex = 102;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.bottomTableLayoutPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1033, 522);
            this.bottomPanel.TabIndex = 0;
            // 
            // bottomTableLayoutPanel
            // 
            this.bottomTableLayoutPanel.ColumnCount = 4;
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bottomTableLayoutPanel.Controls.Add(this.mappedPanel2, 3, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.unmappedPanel11, 0, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.unmappedPanel12, 1, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.unmappedPanel21, 0, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.unmappedPanel22, 1, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.bottomBottomMiddlePanel, 2, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.mappedPanel1, 3, 0);
            this.bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomTableLayoutPanel.Name = "bottomTableLayoutPanel";
            this.bottomTableLayoutPanel.RowCount = 2;
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bottomTableLayoutPanel.Size = new System.Drawing.Size(1033, 522);
            this.bottomTableLayoutPanel.TabIndex = 115;
            // 
            // mappedPanel2
            // 
            this.mappedPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mappedPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappedPanel2.Location = new System.Drawing.Point(543, 35);
            this.mappedPanel2.Name = "mappedPanel2";
            this.mappedPanel2.Size = new System.Drawing.Size(487, 484);
            this.mappedPanel2.TabIndex = 112;
            // 
            // unmappedPanel11
            // 
            this.unmappedPanel11.Controls.Add(this.unmappedSearch1);
            this.unmappedPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unmappedPanel11.Location = new System.Drawing.Point(3, 3);
            this.unmappedPanel11.Name = "unmappedPanel11";
            this.unmappedPanel11.Size = new System.Drawing.Size(240, 26);
            this.unmappedPanel11.TabIndex = 111;
            // 
            // unmappedSearch1
            // 
            this.unmappedSearch1.BackColor = System.Drawing.Color.Transparent;
            this.unmappedSearch1.Dock = System.Windows.Forms.DockStyle.Right;
            this.unmappedSearch1.Location = new System.Drawing.Point(56, 0);
            this.unmappedSearch1.Name = "unmappedSearch1";
            this.unmappedSearch1.Size = new System.Drawing.Size(184, 26);
            this.unmappedSearch1.TabIndex = 10;
            // 
            // unmappedPanel12
            // 
            this.unmappedPanel12.Controls.Add(this.unmappedSearch2);
            this.unmappedPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unmappedPanel12.Location = new System.Drawing.Point(249, 3);
            this.unmappedPanel12.Name = "unmappedPanel12";
            this.unmappedPanel12.Size = new System.Drawing.Size(240, 26);
            this.unmappedPanel12.TabIndex = 110;
            // 
            // unmappedSearch2
            // 
            this.unmappedSearch2.BackColor = System.Drawing.Color.Transparent;
            this.unmappedSearch2.Dock = System.Windows.Forms.DockStyle.Right;
            this.unmappedSearch2.Location = new System.Drawing.Point(56, 0);
            this.unmappedSearch2.Name = "unmappedSearch2";
            this.unmappedSearch2.Size = new System.Drawing.Size(184, 26);
            this.unmappedSearch2.TabIndex = 11;
            // 
            // unmappedPanel21
            // 
            this.unmappedPanel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.unmappedPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unmappedPanel21.Location = new System.Drawing.Point(3, 35);
            this.unmappedPanel21.Name = "unmappedPanel21";
            this.unmappedPanel21.Size = new System.Drawing.Size(240, 484);
            this.unmappedPanel21.TabIndex = 107;
            // 
            // unmappedPanel22
            // 
            this.unmappedPanel22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.unmappedPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unmappedPanel22.Location = new System.Drawing.Point(249, 35);
            this.unmappedPanel22.Name = "unmappedPanel22";
            this.unmappedPanel22.Size = new System.Drawing.Size(240, 484);
            this.unmappedPanel22.TabIndex = 108;
            // 
            // bottomBottomMiddlePanel
            // 
            this.bottomBottomMiddlePanel.Controls.Add(this.removeMappingButton);
            this.bottomBottomMiddlePanel.Controls.Add(this.mapButton);
            this.bottomBottomMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomBottomMiddlePanel.Location = new System.Drawing.Point(495, 35);
            this.bottomBottomMiddlePanel.Name = "bottomBottomMiddlePanel";
            this.bottomBottomMiddlePanel.Size = new System.Drawing.Size(42, 484);
            this.bottomBottomMiddlePanel.TabIndex = 109;
            // 
            // removeMappingButton
            // 
            this.removeMappingButton.Enabled = false;
            this.removeMappingButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.removeMappingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeMappingButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeMappingButton.Location = new System.Drawing.Point(4, 151);
            this.removeMappingButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeMappingButton.Name = "removeMappingButton";
            this.removeMappingButton.Size = new System.Drawing.Size(35, 23);
            this.removeMappingButton.TabIndex = 14;
            this.removeMappingButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeMappingButton.UseVisualStyleBackColor = true;
            this.removeMappingButton.Click += new System.EventHandler(this.removeMappingButton_Click);
            // 
            // mapButton
            // 
            this.mapButton.Enabled = false;
            this.mapButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.mapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mapButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mapButton.Location = new System.Drawing.Point(4, 122);
            this.mapButton.Margin = new System.Windows.Forms.Padding(0);
            this.mapButton.Name = "mapButton";
            this.mapButton.Size = new System.Drawing.Size(35, 23);
            this.mapButton.TabIndex = 13;
            this.mapButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mapButton.UseVisualStyleBackColor = true;
            this.mapButton.Click += new System.EventHandler(this.mapButton_Click);
            // 
            // mappedPanel1
            // 
            this.mappedPanel1.Controls.Add(this.mappedLabel);
            this.mappedPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappedPanel1.Location = new System.Drawing.Point(543, 3);
            this.mappedPanel1.Name = "mappedPanel1";
            this.mappedPanel1.Size = new System.Drawing.Size(487, 26);
            this.mappedPanel1.TabIndex = 106;
            // 
            // mappedLabel
            // 
            this.mappedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappedLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mappedLabel.Location = new System.Drawing.Point(0, 0);
            this.mappedLabel.Name = "mappedLabel";
            this.mappedLabel.Size = new System.Drawing.Size(487, 26);
            this.mappedLabel.TabIndex = 115;
            this.mappedLabel.Text = "Mapped Objects";
            this.mappedLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // TableCompareUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "TableCompareUserControl";
            this.Size = new System.Drawing.Size(1033, 688);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.topTableLayoutPanel.ResumeLayout(false);
            this.topTopLeftPanel.ResumeLayout(false);
            this.topTopLeftPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.topTopRightPanel.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomTableLayoutPanel.ResumeLayout(false);
            this.unmappedPanel11.ResumeLayout(false);
            this.unmappedPanel12.ResumeLayout(false);
            this.bottomBottomMiddlePanel.ResumeLayout(false);
            this.mappedPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
