/*
 * Builds a side panel for the data comparison view. It holds two script actions, one for each
 * compared database, five link commands and a legend of status icons. The constructor lays out the
 * child controls, then Init fills in texts, images and tooltips and connects every child click to
 * a private method. Each such method raises one of this control's own events with empty EventArgs,
 * and the host subscribes to those events to do the actual work. This control keeps no state
 * besides its child controls, and DisableScripting and EnableScripting switch all seven commands
 * together while leaving the legend untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI 
{
  /// <summary>
  /// Defines a UserControl containing commands and legend info for the compare utility.
  /// </summary>
  public class CompareActionsUserControl : UserControl 
  {
    #region Designer Fields

    private IContainer components = null;
    /// <summary>
    /// Single-column grid with four rows: row 0 holds panel1 with the right target action and row 1
    /// holds panel2 with the left target action. Row 2 holds the link commands, and row 3 holds the
    /// legend, which fills the remaining height.
    /// </summary>
    private TableLayoutPanel tableLayoutPanel;
    private Panel legendPanel;
    private Label notComparedLabel;
    /// <summary>
    /// The labels named with "ImageLabel" show only an icon through their Image property, which
    /// Init sets. The plain label beside each one carries the legend text.
    /// </summary>
    private Label notComparedImageLabel;
    private Label excludedLabel;
    private Label excludedImagelabel;
    private Label invalidLabel;
    private Label invalidImageLabel;
    private Label legendLabel;
    private Label viewLabel;
    private Label viewImageLabel;
    private Label tableLabel;
    private Label tableImageLabel;
    private Panel linkPanel;
    /// <summary>
    /// The link commands sit in linkPanel, each with a 16x16 arrow picture box to its left. The
    /// picture boxes are decoration and are never disabled.
    /// </summary>
    private StyledLinkLabel invalidObjectLinkLabel;
    private StyledLinkLabel equalObjectLinkLabel;
    private StyledLinkLabel refreshLinkLabel;
    private PictureBox refreshPictureBox;
    private StyledLinkLabel previousDifferenceLinkLabel;
    private StyledLinkLabel nextDifferenceLinkLabel;
    private Panel panel1;
    /// <summary>
    /// Placed in the top row, above leftTargetAction, so the right database appears first.
    /// </summary>
    private ActionUserControl rightTargetAction;
    private SeparatorLableComponent separatorLableComponent1;
    private SeparatorLableComponent separatorLableComponent3;
    private Panel panel2;
    private ActionUserControl leftTargetAction;
    private SeparatorLableComponent separatorLableComponent2;
    private PictureBox previousDifferencePictureBox;
    private PictureBox nextDifferencePictureBox;
    private PictureBox invalidObjectsPictureBox;
    private PictureBox equalObjectsPictureBox;

    #endregion

    #region Events Implementation

    /// <summary>
    /// Fires when a script from the left database was requested for save to disk.
    /// </summary>
    public event EventHandler LeftDatabaseScriptRequested;

    /// <summary>
    /// Fires when a script from the right database was requested for save to disk.
    /// </summary>
    public event EventHandler RightDatabaseScriptRequested;

    /// <summary>
    /// Fires when a refresh action has been requested.
    /// </summary>
    public event EventHandler RefreshRequested;

    /// <summary>
    /// Fires when a cursor movement to the next difference has been requested.
    /// </summary>
    public event EventHandler NextDifferenceRequested;

    /// <summary>
    /// Fires when a cursor movement to the previous difference has been requested.
    /// </summary>
    public event EventHandler PreviousDifferenceRequested;

    /// <summary>
    /// Fires when a toggle object status has been requested.
    /// </summary>
    public event EventHandler ToggleEqualObjectsRequested;

    /// <summary>
    /// Fires when a toggle object status has been requested.
    /// </summary>
    public event EventHandler ToggleInvalidObjectsRequested;

    /// <summary>
    /// Fires the LeftDatabaseScriptRequested event.
    /// </summary>
    private void OnLeftDatabaseScriptRequested() 
    {
      // The method checks for subscribers before raising, so a click with no handler attached is
      // ignored instead of throwing.
      if (LeftDatabaseScriptRequested != null) 
        LeftDatabaseScriptRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the RightDatabaseScriptRequested event.
    /// </summary>
    private void OnRightDatabaseScriptRequested()
    {
      if (RightDatabaseScriptRequested != null) 
        RightDatabaseScriptRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the RefreshRequested event.
    /// </summary>
    private void OnRefreshRequested() 
    {
      if (RefreshRequested != null) 
        RefreshRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the NextDifferenceRequested event.
    /// </summary>
    private void OnNextDifferenceRequested() 
    {
      if (NextDifferenceRequested != null) 
        NextDifferenceRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the PreviousDifferenceRequested event.
    /// </summary>
    private void OnPreviousDifferenceRequested() 
    {
      if (PreviousDifferenceRequested != null) 
        PreviousDifferenceRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the ToggleEqualObjectsRequested event.
    /// </summary>
    private void OnToggleEqualObjectsRequested() 
    {
      if (ToggleEqualObjectsRequested != null) 
        ToggleEqualObjectsRequested(this, new EventArgs());
    }

    /// <summary>
    /// Fires the ToggleInvalidObjectsRequested event.
    /// </summary>
    private void OnToggleInvalidObjectsRequested() 
    {
      if (ToggleInvalidObjectsRequested != null) 
        ToggleInvalidObjectsRequested(this, new EventArgs());
    }

    #endregion 

    /// <summary>
    /// Default constructor for the CompareActionsUserControl.
    /// </summary>
    public CompareActionsUserControl() : this(String.Empty, String.Empty, String.Empty, String.Empty) { }

    /// <summary>
    /// Overloaded constructor for the CompareActionsUserControl.
    /// </summary>
    public CompareActionsUserControl(string xDatabase, string xSchema, string yDatabase, string ySchema) 
    {
      // InitializeComponent must run before Init, because Init dereferences the child controls
      // created there. Swapping the two calls would throw a NullReferenceException.
      InitializeComponent();
      Init(xDatabase, xSchema, yDatabase, ySchema);
    }

    /// <summary>
    /// Initiates the actions panel with default text and links.
    /// </summary>
    private void Init(string xDatabase, string xSchema, string yDatabase, string ySchema) 
    {
      // An empty schema shows as "<default>": "HR" with "" gives "HR, schema: <default>", and the
      // default constructor's four empty strings give ", schema: <default>". Only String.Empty is
      // matched, so a null schema concatenates as nothing and yields "HR, schema: ".
      string leftLabel = xDatabase + ", schema: " + ((xSchema == String.Empty) ? "<default>" : xSchema);
      string rightLabel = yDatabase + ", schema: " + ((ySchema == String.Empty) ? "<default>" : ySchema);
      
      // Left target action.
      this.leftTargetAction.InitAction(string.Format(UILabelResource.ACTION_SCRIPT_TARGET_NAME, Environment.NewLine, leftLabel), String.Empty, OracleImageManager.Instance.ActionTargetLeftImage);
      // The composed label is used twice: as a format argument for the action caption, together
      // with a line break, and again here for InitUrl.
      this.leftTargetAction.InitUrl(leftLabel);
      // Init is called only from the constructor, so each handler is attached exactly once.
      // Calling Init a second time would raise every event twice per click.
      this.leftTargetAction.ActionLinkClicked += new EventHandler(leftTargetAction_ActionLinkClicked);

      // Right target action.
      this.rightTargetAction.InitAction(string.Format(UILabelResource.ACTION_SCRIPT_TARGET_NAME, Environment.NewLine, rightLabel), String.Empty, OracleImageManager.Instance.ActionTargetRightImage);
      // Mirrors the left setup, using the right-hand image and the label built from yDatabase and
      // ySchema.
      this.rightTargetAction.InitUrl(rightLabel);
      this.rightTargetAction.ActionLinkClicked += new EventHandler(rightTargetAction_ActionLinkClicked);
            
      // Refresh
      this.refreshPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
      // Resource texts replace the captions set in InitializeComponent. Tooltips are assigned only
      // here, because the designer leaves them empty.
      this.refreshLinkLabel.Text = UILabelResource.ACTION_REFRESH_TEXT;
      this.refreshLinkLabel.ToolTipText = UILabelResource.ACTION_REFRESH_TOOLTIP;
      // Each LinkClicked handler below only forwards to its matching On method, which raises the
      // public event.
      this.refreshLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(refreshLinkLabel_LinkClicked);

      // Next difference link.
      this.nextDifferencePictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
      this.nextDifferenceLinkLabel.Text = UILabelResource.ACTION_NEXT_DIFFERENCE_TEXT;
      this.nextDifferenceLinkLabel.ToolTipText = UILabelResource.ACTION_NEXT_DIFFERENCE_TOOLTIP;
      this.nextDifferenceLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(nextDifferenceLinkLabel_LinkClicked);

      // Previous difference link.
      this.previousDifferencePictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
      this.previousDifferenceLinkLabel.Text = UILabelResource.ACTION_PREVIOUS_DIFFERENCE_TEXT;
      this.previousDifferenceLinkLabel.ToolTipText = UILabelResource.ACTION_PREVIOUS_DIFFERENCE_TOOLTIP;
      this.previousDifferenceLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(previousDifferenceLinkLabel_LinkClicked);

      // Equal objects link.
      this.equalObjectsPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
      this.equalObjectLinkLabel.Text = UILabelResource.ACTION_TOGGLE_EQUAL_OBJECT_TEXT;
      this.equalObjectLinkLabel.ToolTipText = UILabelResource.ACTION_TOGGLE_EQUAL_OBJECT_TOOLTIP;
      this.equalObjectLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(equalObjectLinkLabel_LinkClicked);

      // Invalid objects link.
      this.invalidObjectsPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
      this.invalidObjectLinkLabel.Text = UILabelResource.ACTION_TOGGLE_INVALID_OBJECT_TEXT;
      this.invalidObjectLinkLabel.ToolTipText = UILabelResource.ACTION_TOGGLE_INVALID_OBJECT_TOOLTIP;
      this.invalidObjectLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(invalidObjectLinkLabel_LinkClicked);

      // Legend items.
      this.tableImageLabel.Image = OracleImageManager.Instance.TableImage;
      // Legend texts also come from resources and override the designer's defaults. The icons are
      // assigned only here.
      this.tableLabel.Text = UILabelResource.ACTION_LEGEND_TABLE;
      this.viewImageLabel.Image = OracleImageManager.Instance.ViewImage;
      this.viewLabel.Text = UILabelResource.ACTION_LEGEND_VIEW;
      this.invalidImageLabel.Image = OracleImageManager.Instance.InvalidImage;
      this.invalidLabel.Text = UILabelResource.ACTION_LEGEND_INVALID;
      this.excludedImagelabel.Image = OracleImageManager.Instance.ExcludedImage;
      this.excludedLabel.Text = UILabelResource.ACTION_LEGEND_EXCLUDED;
      this.notComparedImageLabel.Image = OracleImageManager.Instance.StatusUnknownImage;
      this.notComparedLabel.Text = UILabelResource.ACTION_LEGEND_NOT_COMPARED;
    }

    /// <summary>
    /// Handles the LinkClicked event for the refreshLinkLabel control.
    /// </summary>
    private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
      OnRefreshRequested();
    }

    /// <summary>
    /// Handles the LinkClicked event for the nextDifferenceLinkLabel control.
    /// </summary>
    private void nextDifferenceLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
      OnNextDifferenceRequested();
    }

    /// <summary>
    /// Handles the LinkClicked event for the previousDifferenceLinkLabel control.
    /// </summary>
    private void previousDifferenceLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
      OnPreviousDifferenceRequested();
    }

    /// <summary>
    /// Handles the LinkClicked event for the equalObjectLinkLabel control.
    /// </summary>
    private void equalObjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
      OnToggleEqualObjectsRequested();
    }

    /// <summary>
    /// Handles the LinkClicked event for the invalidObjectLinkLabel control.
    /// </summary>
    private void invalidObjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
    {
      OnToggleInvalidObjectsRequested();
    }

    /// <summary>
    /// Hanldes the AcionLinkClicked event for the leftTargetAction control.
    /// </summary>
    private void leftTargetAction_ActionLinkClicked(object sender, EventArgs e)
    {
      // The inner ActionLinkClicked is re-raised as LeftDatabaseScriptRequested with this control
      // as sender, so subscribers never see the inner ActionUserControl.
      OnLeftDatabaseScriptRequested();
    }

    /// <summary>
    /// Hanldes the AcionLinkClicked event for the rightTargetAction control.
    /// </summary>
    private void rightTargetAction_ActionLinkClicked(object sender, System.EventArgs e)
    {
      // Same relay for the right target, raised as RightDatabaseScriptRequested.
      OnRightDatabaseScriptRequested();
    }

    /// <summary>
    /// Disables striping actions.
    /// </summary>
    public void DisableScripting() 
    {
      // Turns off both target actions and all five links, so it affects refresh and navigation as
      // well as scripting. The legend and picture boxes stay as they are.
      this.leftTargetAction.ToggleStatus(false);
      this.rightTargetAction.ToggleStatus(false);
      this.refreshLinkLabel.Enabled = false;
      this.nextDifferenceLinkLabel.Enabled = false;
      this.previousDifferenceLinkLabel.Enabled = false;
      this.equalObjectLinkLabel.Enabled = false;
      this.invalidObjectLinkLabel.Enabled = false;
    }

    /// <summary>
    /// Enables striping actions.
    /// </summary>
    public void EnableScripting() 
    {
      // Counterpart of DisableScripting. No per-command state is kept, so this turns every command
      // on regardless of which ones were on before.
      this.leftTargetAction.ToggleStatus(true);
      this.rightTargetAction.ToggleStatus(true);
      this.refreshLinkLabel.Enabled = true;
      this.nextDifferenceLinkLabel.Enabled = true;
      this.previousDifferenceLinkLabel.Enabled = true;
      this.equalObjectLinkLabel.Enabled = true;
      this.invalidObjectLinkLabel.Enabled = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      // base.Dispose also disposes the child controls in the Controls collection, including the
      // grid and everything nested inside it.
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.tableLayoutPanel = new TableLayoutPanel();
      this.legendPanel = new Panel();
      this.viewLabel = new Label();
      this.viewImageLabel = new Label();
      this.tableLabel = new Label();
      this.tableImageLabel = new Label();
      this.notComparedLabel = new Label();
      this.notComparedImageLabel = new Label();
      this.excludedLabel = new Label();
      this.excludedImagelabel = new Label();
      this.invalidLabel = new Label();
      this.invalidImageLabel = new Label();
      this.legendLabel = new Label();
      this.linkPanel = new Panel();
      this.invalidObjectsPictureBox = new PictureBox();
      this.equalObjectsPictureBox = new PictureBox();
      this.previousDifferencePictureBox = new PictureBox();
      this.nextDifferencePictureBox = new PictureBox();
      this.separatorLableComponent3 = new SeparatorLableComponent();
      this.invalidObjectLinkLabel = new StyledLinkLabel();
      this.equalObjectLinkLabel = new StyledLinkLabel();
      this.refreshLinkLabel = new StyledLinkLabel();
      this.refreshPictureBox = new PictureBox();
      this.previousDifferenceLinkLabel = new StyledLinkLabel();
      this.nextDifferenceLinkLabel = new StyledLinkLabel();
      this.panel1 = new Panel();
      this.rightTargetAction = new ActionUserControl();
      this.separatorLableComponent1 = new SeparatorLableComponent();
      this.panel2 = new Panel();
      this.leftTargetAction = new ActionUserControl();
      this.separatorLableComponent2 = new SeparatorLableComponent();
      this.tableLayoutPanel.SuspendLayout();
      this.legendPanel.SuspendLayout();
      this.linkPanel.SuspendLayout();
      ((ISupportInitialize)(this.invalidObjectsPictureBox)).BeginInit();
      ((ISupportInitialize)(this.equalObjectsPictureBox)).BeginInit();
      ((ISupportInitialize)(this.previousDifferencePictureBox)).BeginInit();
      ((ISupportInitialize)(this.nextDifferencePictureBox)).BeginInit();
      ((ISupportInitialize)(this.refreshPictureBox)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.BackColor = Color.Transparent;
      this.tableLayoutPanel.ColumnCount = 1;
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel.Controls.Add(this.legendPanel, 0, 3);
      this.tableLayoutPanel.Controls.Add(this.linkPanel, 0, 2);
      this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.panel2, 0, 1);
      this.tableLayoutPanel.Dock = DockStyle.Fill;
      this.tableLayoutPanel.Location = new Point(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 4;
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 108F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel.Size = new Size(400, 423);
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // legendPanel
      // 
      this.legendPanel.AutoScroll = true;
      this.legendPanel.Controls.Add(this.viewLabel);
      this.legendPanel.Controls.Add(this.viewImageLabel);
      this.legendPanel.Controls.Add(this.tableLabel);
      this.legendPanel.Controls.Add(this.tableImageLabel);
      this.legendPanel.Controls.Add(this.notComparedLabel);
      this.legendPanel.Controls.Add(this.notComparedImageLabel);
      this.legendPanel.Controls.Add(this.excludedLabel);
      this.legendPanel.Controls.Add(this.excludedImagelabel);
      this.legendPanel.Controls.Add(this.invalidLabel);
      this.legendPanel.Controls.Add(this.invalidImageLabel);
      this.legendPanel.Controls.Add(this.legendLabel);
      this.legendPanel.Dock = DockStyle.Fill;
      this.legendPanel.Location = new Point(3, 228);
      this.legendPanel.Margin = new Padding(3, 0, 3, 0);
      this.legendPanel.Name = "legendPanel";
      this.legendPanel.Size = new Size(394, 195);
      this.legendPanel.TabIndex = 8;
      // 
      // viewLabel
      // 
      this.viewLabel.AutoSize = true;
      this.viewLabel.Location = new Point(76, 42);
      this.viewLabel.Name = "viewLabel";
      this.viewLabel.Size = new Size(78, 13);
      this.viewLabel.TabIndex = 11;
      this.viewLabel.Text = "Database view";
      // 
      // viewImageLabel
      // 
      this.viewImageLabel.Location = new Point(55, 40);
      this.viewImageLabel.Name = "viewImageLabel";
      this.viewImageLabel.Size = new Size(18, 18);
      this.viewImageLabel.TabIndex = 10;
      // 
      // tableLabel
      // 
      this.tableLabel.AutoSize = true;
      this.tableLabel.Location = new Point(76, 21);
      this.tableLabel.Name = "tableLabel";
      this.tableLabel.Size = new Size(79, 13);
      this.tableLabel.TabIndex = 9;
      this.tableLabel.Text = "Database table";
      // 
      // tableImageLabel
      // 
      this.tableImageLabel.Location = new Point(55, 19);
      this.tableImageLabel.Name = "tableImageLabel";
      this.tableImageLabel.Size = new Size(18, 18);
      this.tableImageLabel.TabIndex = 8;
      // 
      // notComparedLabel
      // 
      this.notComparedLabel.AutoSize = true;
      this.notComparedLabel.Location = new Point(76, 105);
      this.notComparedLabel.Name = "notComparedLabel";
      this.notComparedLabel.Size = new Size(130, 13);
      this.notComparedLabel.TabIndex = 7;
      this.notComparedLabel.Text = "Comparison not performed";
      // 
      // notComparedImageLabel
      // 
      this.notComparedImageLabel.Location = new Point(55, 103);
      this.notComparedImageLabel.Name = "notComparedImageLabel";
      this.notComparedImageLabel.Size = new Size(18, 18);
      this.notComparedImageLabel.TabIndex = 6;
      // 
      // excludedLabel
      // 
      this.excludedLabel.AutoSize = true;
      this.excludedLabel.Location = new Point(76, 84);
      this.excludedLabel.Name = "excludedLabel";
      this.excludedLabel.Size = new Size(131, 13);
      this.excludedLabel.TabIndex = 5;
      this.excludedLabel.Text = "Excluded from comparison";
      // 
      // excludedImagelabel
      // 
      this.excludedImagelabel.Location = new Point(55, 82);
      this.excludedImagelabel.Name = "excludedImagelabel";
      this.excludedImagelabel.Size = new Size(18, 18);
      this.excludedImagelabel.TabIndex = 4;
      // 
      // invalidLabel
      // 
      this.invalidLabel.AutoSize = true;
      this.invalidLabel.Location = new Point(76, 63);
      this.invalidLabel.Name = "invalidLabel";
      this.invalidLabel.Size = new Size(97, 13);
      this.invalidLabel.TabIndex = 3;
      this.invalidLabel.Text = "Missing unique key";
      // 
      // invalidImageLabel
      // 
      this.invalidImageLabel.Location = new Point(55, 61);
      this.invalidImageLabel.Name = "invalidImageLabel";
      this.invalidImageLabel.Size = new Size(18, 18);
      this.invalidImageLabel.TabIndex = 1;
      // 
      // legendLabel
      // 
      this.legendLabel.AutoSize = true;
      this.legendLabel.Location = new Point(14, 3);
      this.legendLabel.Name = "legendLabel";
      this.legendLabel.Size = new Size(46, 13);
      this.legendLabel.TabIndex = 0;
      this.legendLabel.Text = "Legend:";
      // 
      // linkPanel
      // 
      this.linkPanel.AutoScroll = true;
      this.linkPanel.Controls.Add(this.invalidObjectsPictureBox);
      this.linkPanel.Controls.Add(this.equalObjectsPictureBox);
      this.linkPanel.Controls.Add(this.previousDifferencePictureBox);
      this.linkPanel.Controls.Add(this.nextDifferencePictureBox);
      this.linkPanel.Controls.Add(this.separatorLableComponent3);
      this.linkPanel.Controls.Add(this.invalidObjectLinkLabel);
      this.linkPanel.Controls.Add(this.equalObjectLinkLabel);
      this.linkPanel.Controls.Add(this.refreshLinkLabel);
      this.linkPanel.Controls.Add(this.refreshPictureBox);
      this.linkPanel.Controls.Add(this.previousDifferenceLinkLabel);
      this.linkPanel.Controls.Add(this.nextDifferenceLinkLabel);
      this.linkPanel.Dock = DockStyle.Fill;
      this.linkPanel.Location = new Point(3, 120);
      this.linkPanel.Margin = new Padding(3, 0, 3, 0);
      this.linkPanel.Name = "linkPanel";
      this.linkPanel.Size = new Size(394, 108);
      this.linkPanel.TabIndex = 9;
      // 
      // invalidObjectsPictureBox
      // 
      this.invalidObjectsPictureBox.BackgroundImageLayout = ImageLayout.Center;
      this.invalidObjectsPictureBox.Location = new Point(54, 87);
      this.invalidObjectsPictureBox.Name = "invalidObjectsPictureBox";
      this.invalidObjectsPictureBox.Size = new Size(16, 16);
      this.invalidObjectsPictureBox.TabIndex = 34;
      this.invalidObjectsPictureBox.TabStop = false;
      // 
      // equalObjectsPictureBox
      // 
      this.equalObjectsPictureBox.BackgroundImageLayout = ImageLayout.Center;
      this.equalObjectsPictureBox.Location = new Point(54, 66);
      this.equalObjectsPictureBox.Name = "equalObjectsPictureBox";
      this.equalObjectsPictureBox.Size = new Size(16, 16);
      this.equalObjectsPictureBox.TabIndex = 33;
      this.equalObjectsPictureBox.TabStop = false;
      // 
      // previousDifferencePictureBox
      // 
      this.previousDifferencePictureBox.BackgroundImageLayout = ImageLayout.Center;
      this.previousDifferencePictureBox.Location = new Point(54, 45);
      this.previousDifferencePictureBox.Name = "previousDifferencePictureBox";
      this.previousDifferencePictureBox.Size = new Size(16, 16);
      this.previousDifferencePictureBox.TabIndex = 32;
      this.previousDifferencePictureBox.TabStop = false;
      // 
      // nextDifferencePictureBox
      // 
      this.nextDifferencePictureBox.BackgroundImageLayout = ImageLayout.Center;
      this.nextDifferencePictureBox.Location = new Point(54, 24);
      this.nextDifferencePictureBox.Name = "nextDifferencePictureBox";
      this.nextDifferencePictureBox.Size = new Size(16, 16);
      this.nextDifferencePictureBox.TabIndex = 31;
      this.nextDifferencePictureBox.TabStop = false;
      // 
      // separatorLableComponent3
      // 
      this.separatorLableComponent3.BackColor = Color.Silver;
      this.separatorLableComponent3.Dock = DockStyle.Bottom;
      this.separatorLableComponent3.Location = new Point(0, 107);
      this.separatorLableComponent3.Name = "separatorLableComponent3";
      this.separatorLableComponent3.Size = new Size(394, 1);
      this.separatorLableComponent3.TabIndex = 29;
      // 
      // invalidObjectLinkLabel
      // 
      this.invalidObjectLinkLabel.AutoSize = true;
      this.invalidObjectLinkLabel.Font = new Font("Segoe UI", 9F);
      this.invalidObjectLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
      this.invalidObjectLinkLabel.Location = new Point(74, 88);
      this.invalidObjectLinkLabel.Name = "invalidObjectLinkLabel";
      this.invalidObjectLinkLabel.Size = new Size(123, 15);
      this.invalidObjectLinkLabel.TabIndex = 28;
      this.invalidObjectLinkLabel.TabStop = true;
      this.invalidObjectLinkLabel.Text = "Toggle invalid objects";
      this.invalidObjectLinkLabel.ToolTipText = "";
      // 
      // equalObjectLinkLabel
      // 
      this.equalObjectLinkLabel.AutoSize = true;
      this.equalObjectLinkLabel.Font = new Font("Segoe UI", 9F);
      this.equalObjectLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
      this.equalObjectLinkLabel.Location = new Point(74, 67);
      this.equalObjectLinkLabel.Name = "equalObjectLinkLabel";
      this.equalObjectLinkLabel.Size = new Size(117, 15);
      this.equalObjectLinkLabel.TabIndex = 27;
      this.equalObjectLinkLabel.TabStop = true;
      this.equalObjectLinkLabel.Text = "Toggle equal objects";
      this.equalObjectLinkLabel.ToolTipText = "";
      // 
      // refreshLinkLabel
      // 
      this.refreshLinkLabel.AutoSize = true;
      this.refreshLinkLabel.Font = new Font("Segoe UI", 9F);
      this.refreshLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
      this.refreshLinkLabel.Location = new Point(74, 4);
      this.refreshLinkLabel.Name = "refreshLinkLabel";
      this.refreshLinkLabel.Size = new Size(78, 15);
      this.refreshLinkLabel.TabIndex = 24;
      this.refreshLinkLabel.TabStop = true;
      this.refreshLinkLabel.Text = "Refresh result";
      this.refreshLinkLabel.ToolTipText = "";
      // 
      // refreshPictureBox
      // 
      this.refreshPictureBox.BackgroundImageLayout = ImageLayout.Center;
      this.refreshPictureBox.Location = new Point(54, 3);
      this.refreshPictureBox.Name = "refreshPictureBox";
      this.refreshPictureBox.Size = new Size(16, 16);
      this.refreshPictureBox.TabIndex = 23;
      this.refreshPictureBox.TabStop = false;
      // 
      // previousDifferenceLinkLabel
      // 
      this.previousDifferenceLinkLabel.AutoSize = true;
      this.previousDifferenceLinkLabel.Font = new Font("Segoe UI", 9F);
      this.previousDifferenceLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
      this.previousDifferenceLinkLabel.Location = new Point(74, 46);
      this.previousDifferenceLinkLabel.Name = "previousDifferenceLinkLabel";
      this.previousDifferenceLinkLabel.Size = new Size(140, 15);
      this.previousDifferenceLinkLabel.TabIndex = 26;
      this.previousDifferenceLinkLabel.TabStop = true;
      this.previousDifferenceLinkLabel.Text = "Go to previous difference";
      this.previousDifferenceLinkLabel.ToolTipText = "";
      // 
      // nextDifferenceLinkLabel
      // 
      this.nextDifferenceLinkLabel.AutoSize = true;
      this.nextDifferenceLinkLabel.Font = new Font("Segoe UI", 9F);
      this.nextDifferenceLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
      this.nextDifferenceLinkLabel.Location = new Point(74, 25);
      this.nextDifferenceLinkLabel.Name = "nextDifferenceLinkLabel";
      this.nextDifferenceLinkLabel.Size = new Size(117, 15);
      this.nextDifferenceLinkLabel.TabIndex = 25;
      this.nextDifferenceLinkLabel.TabStop = true;
      this.nextDifferenceLinkLabel.Text = "Go to next difference";
      this.nextDifferenceLinkLabel.ToolTipText = "";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.rightTargetAction);
      this.panel1.Controls.Add(this.separatorLableComponent1);
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(394, 54);
      this.panel1.TabIndex = 10;
      // 
      // rightTargetAction
      // 
      this.rightTargetAction.Dock = DockStyle.Fill;
      this.rightTargetAction.Location = new Point(0, 0);
      this.rightTargetAction.Name = "rightTargetAction";
      this.rightTargetAction.Size = new Size(394, 53);
      this.rightTargetAction.TabIndex = 1;
      // 
      // separatorLableComponent1
      // 
      this.separatorLableComponent1.BackColor = Color.Silver;
      this.separatorLableComponent1.Dock = DockStyle.Bottom;
      this.separatorLableComponent1.Location = new Point(0, 53);
      this.separatorLableComponent1.Name = "separatorLableComponent1";
      this.separatorLableComponent1.Size = new Size(394, 1);
      this.separatorLableComponent1.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.leftTargetAction);
      this.panel2.Controls.Add(this.separatorLableComponent2);
      this.panel2.Dock = DockStyle.Fill;
      this.panel2.Location = new Point(3, 63);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(394, 54);
      this.panel2.TabIndex = 11;
      // 
      // leftTargetAction
      // 
      this.leftTargetAction.Dock = DockStyle.Fill;
      this.leftTargetAction.Location = new Point(0, 0);
      this.leftTargetAction.Name = "leftTargetAction";
      this.leftTargetAction.Size = new Size(394, 53);
      this.leftTargetAction.TabIndex = 2;
      // 
      // separatorLableComponent2
      // 
      this.separatorLableComponent2.BackColor = Color.Silver;
      this.separatorLableComponent2.Dock = DockStyle.Bottom;
      this.separatorLableComponent2.Location = new Point(0, 53);
      this.separatorLableComponent2.Name = "separatorLableComponent2";
      this.separatorLableComponent2.Size = new Size(394, 1);
      this.separatorLableComponent2.TabIndex = 0;
      // 
      // CompareActionsUserControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.Controls.Add(this.tableLayoutPanel);
      this.Name = "CompareActionsUserControl";
      this.Size = new Size(400, 423);
      this.tableLayoutPanel.ResumeLayout(false);
      this.legendPanel.ResumeLayout(false);
      this.legendPanel.PerformLayout();
      this.linkPanel.ResumeLayout(false);
      this.linkPanel.PerformLayout();
      ((ISupportInitialize)(this.invalidObjectsPictureBox)).EndInit();
      ((ISupportInitialize)(this.equalObjectsPictureBox)).EndInit();
      ((ISupportInitialize)(this.previousDifferencePictureBox)).EndInit();
      ((ISupportInitialize)(this.nextDifferencePictureBox)).EndInit();
      ((ISupportInitialize)(this.refreshPictureBox)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }

}
