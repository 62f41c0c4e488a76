// Stand-in for the Syncfusion ribbon (not the vendor's code): a ribbon of tabs whose panels hold
// tool strips, with an application menu button, written from what the Data Compare code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockStyleEx { None, Top, Bottom, Left, Right, Fill }

    /// <summary>A ribbon group: a tool strip whose Text is shown as its caption.</summary>
    public class ToolStripEx : ToolStrip
    {
        public enum ColorScheme { Managed = 3 }

        public ToolStripEx()
        {
            Dock = DockStyle.Left;
            GripStyle = ToolStripGripStyle.Hidden;
            Padding = new Padding(2, 2, 2, 16);
        }

        /// <summary>Groups dock left in the order they are added to a tab, the first leftmost.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) BringToFront();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - 16, Width, 16), SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlLight, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>A column of small items inside a ribbon group.</summary>
    public class ToolStripPanelItem : ToolStripControlHost
    {
        public ToolStripPanelItem() : base(new ToolStrip { LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow, GripStyle = ToolStripGripStyle.Hidden, AutoSize = true, Dock = DockStyle.None, BackColor = Color.Transparent })
        {
            AutoSize = true;
        }

        private ToolStrip Strip { get { return (ToolStrip)Control; } }

        public ToolStripItemCollection Items { get { return Strip.Items; } }

        public bool ShowItemToolTips
        {
            get { return Strip.ShowItemToolTips; }
            set { Strip.ShowItemToolTips = value; }
        }
    }

    /// <summary>A ribbon tab; its Panel holds the tab's groups.</summary>
    public class ToolStripTabItem : ToolStripButton
    {
        public ToolStripTabItem()
        {
            Panel = new Panel { Dock = DockStyle.Fill, Visible = false };
            CheckOnClick = false;
        }

        public Panel Panel { get; private set; }

        internal RibbonControlAdv Ribbon { get; set; }

        /// <summary>Checking a tab (as the code selects one) shows it.</summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && Ribbon != null && Ribbon.SelectedTab != this) Ribbon.SelectTab(this);
        }
    }

    public class RibbonHeader
    {
        private readonly RibbonControlAdv ribbon;
        internal RibbonHeader(RibbonControlAdv ribbon) { this.ribbon = ribbon; }
        public void AddMainItem(ToolStripTabItem tab) { ribbon.AddTab(tab); }
    }

    public class OfficeMenuPanel
    {
        internal OfficeMenuPanel(ToolStripItemCollection items) { Items = items; }
        public ToolStripItemCollection Items { get; private set; }
    }

    /// <summary>The application menu: the main items, then a separator and the system items (exit).</summary>
    public class OfficeMenu : ContextMenuStrip
    {
        private readonly ToolStripMenuItem systemHolder = new ToolStripMenuItem();
        private ToolStripSeparator separator;

        public OfficeMenu()
        {
            MainPanel = new OfficeMenuPanel(Items);
            SystemPanel = new OfficeMenuPanel(systemHolder.DropDownItems);
        }

        public OfficeMenuPanel MainPanel { get; private set; }
        public OfficeMenuPanel SystemPanel { get; private set; }

        /// <summary>System items wait in their own list and are moved to the end of the menu when it opens.</summary>
        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            if (systemHolder.DropDownItems.Count > 0)
            {
                if (separator == null) Items.Add(separator = new ToolStripSeparator());
                while (systemHolder.DropDownItems.Count > 0) Items.Add(systemHolder.DropDownItems[0]);
            }
            base.OnOpening(e);
        }
    }

    public class RibbonSystemText
    {
        public string QuickAccessDialogDropDownName { get; set; }
    }

    /// <summary>
    /// A ribbon: a header strip with the application menu button and one button per tab, over
    /// the selected tab's panel.
    /// </summary>
    public class RibbonControlAdv : UserControl, System.ComponentModel.ISupportInitialize
    {
        private readonly ToolStrip headerStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, RenderMode = ToolStripRenderMode.System };
        private readonly ToolStripDropDownButton menuButton = new ToolStripDropDownButton { DisplayStyle = ToolStripItemDisplayStyle.Image, ShowDropDownArrow = false };
        private readonly Panel body = new Panel { Dock = DockStyle.Fill };
        private readonly List<ToolStripTabItem> tabs = new List<ToolStripTabItem>();
        private readonly List<ToolStripItem> quickAccess = new List<ToolStripItem>();
        private Image menuButtonImage;

        public RibbonControlAdv()
        {
            Header = new RibbonHeader(this);
            OfficeMenu = new OfficeMenu();
            SystemText = new RibbonSystemText();
            menuButton.DropDown = OfficeMenu;
            headerStrip.Items.Add(menuButton);
            Controls.Add(body);
            Controls.Add(headerStrip);
            Height = 150;
        }

        public RibbonHeader Header { get; private set; }
        public OfficeMenu OfficeMenu { get; private set; }
        public RibbonSystemText SystemText { get; private set; }
        public bool ShowLauncher { get; set; }
        public bool ShowCaption { get; set; }
        public bool QuickPanelVisible { get; set; }
        public ToolStripEx.ColorScheme OfficeColorScheme { get; set; }

        public Image MenuButtonImage
        {
            get { return menuButtonImage; }
            set { menuButtonImage = value; menuButton.Image = value; }
        }

        public new DockStyleEx Dock
        {
            get { return (DockStyleEx)(int)base.Dock; }
            set { base.Dock = (DockStyle)(int)value; }
        }

        /// <summary>The tab shown under the header.</summary>
        public ToolStripTabItem SelectedTab { get; private set; }

        /// <summary>Items marked here may be shown in a quick access bar; the stand-in keeps the list.</summary>
        public void SetUseInQuickAccessMenu(ToolStripItem item, bool use)
        {
            if (use && !quickAccess.Contains(item)) quickAccess.Add(item);
            else if (!use) quickAccess.Remove(item);
        }

        /// <summary>Layout waits until the designer code has set the ribbon up.</summary>
        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(true); }

        internal void AddTab(ToolStripTabItem tab)
        {
            tab.Ribbon = this;
            tabs.Add(tab);
            headerStrip.Items.Add(tab);
            body.Controls.Add(tab.Panel);
            tab.Click += delegate { SelectTab(tab); };
            if (SelectedTab == null) SelectTab(tab);
        }

        public void SelectTab(ToolStripTabItem tab)
        {
            foreach (ToolStripTabItem t in tabs)
            {
                t.Checked = t == tab;
                t.Panel.Visible = t == tab;
            }
            SelectedTab = tab;
        }
    }
}
