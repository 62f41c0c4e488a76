// Stand-in for TD.SandBar (not the vendor's code): menu bars, tool bars, status bars and context menus
// on WinForms tool strips, written from what the profiler UI calls. Each item owns one ToolStripItem
// (and a separator shown before it when BeginGroup is set); Activate and Click are raised on a click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    /// <summary>The look of the bars; the stand-in draws with the system tool-strip renderer.</summary>
    public abstract class OfficeRendererBase { }
    public class Office2003Renderer : OfficeRendererBase { }
    public class WhidbeyRenderer : OfficeRendererBase { }

    public class SandBarManager : Component
    {
        public SandBarManager() { }
        public SandBarManager(IContainer container) { if (container != null) container.Add(this); }
        public Form OwnerForm { get; set; }
        public OfficeRendererBase Renderer { get; set; }
    }

    /// <summary>A docking edge of the form that holds menu and tool bars.</summary>
    public class ToolBarContainer : Panel
    {
        public Guid Guid { get; set; }
        public SandBarManager Manager { get; set; }
    }

    public abstract class ToolbarItemBase : Component
    {
        private bool beginGroup;

        protected ToolbarItemBase(ToolStripItem item)
        {
            Item = item;
            Separator = new ToolStripSeparator();
            Separator.Available = false;
            item.Click += delegate { OnActivate(EventArgs.Empty); };
        }

        internal ToolStripItem Item { get; private set; }
        internal ToolStripSeparator Separator { get; private set; }

        public event EventHandler Activate;
        public event EventHandler Click;

        public string Text { get { return Item.Text; } set { Item.Text = value; } }
        public Image Image { get { return Item.Image; } set { Item.Image = value; } }
        public int ImageIndex { get { return Item.ImageIndex; } set { Item.ImageIndex = value; } }
        public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
        public Font Font { get { return Item.Font; } set { Item.Font = value; } }
        public string ToolTipText { get { return Item.ToolTipText; } set { Item.ToolTipText = value; } }

        public bool Visible
        {
            get { return Item.Available; }
            set
            {
                Item.Available = value;
                Separator.Available = value && beginGroup;
            }
        }

        /// <summary>Shows a separator before the item.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                Separator.Available = value && Item.Available;
            }
        }

        /// <summary>Clicks the item from code, as the user would.</summary>
        public void PerformClick() { Item.PerformClick(); }

        protected virtual void OnActivate(EventArgs e)
        {
            if (Click != null) Click(this, e);
            if (Activate != null) Activate(this, e);
        }
    }

    /// <summary>The items of a bar or a menu; each added item puts its tool-strip item into the owner's list.</summary>
    public class ToolbarItemCollection : IEnumerable
    {
        private readonly List<ToolbarItemBase> items = new List<ToolbarItemBase>();
        private readonly ToolStripItemCollection target;

        internal ToolbarItemCollection(ToolStripItemCollection target) { this.target = target; }

        public int Count { get { return items.Count; } }
        public ToolbarItemBase this[int index] { get { return items[index]; } }

        public void Add(ToolbarItemBase item)
        {
            items.Add(item);
            if (item is ContextMenuBarItem) return;
            target.Add(item.Separator);
            target.Add(item.Item);
        }

        public void AddRange(ToolbarItemBase[] range)
        {
            foreach (ToolbarItemBase item in range) Add(item);
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class MenuButtonItem : ToolbarItemBase
    {
        public MenuButtonItem() : base(new ToolStripMenuItem()) { }
        public MenuButtonItem(string text) : this() { Text = text; }

        public Shortcut Shortcut
        {
            get { return (Shortcut)((ToolStripMenuItem)Item).ShortcutKeys; }
            set { ((ToolStripMenuItem)Item).ShortcutKeys = (Keys)value; }
        }
    }

    /// <summary>A top-level menu of a menu bar.</summary>
    public class MenuBarItem : ToolbarItemBase
    {
        public MenuBarItem() : base(new ToolStripMenuItem())
        {
            Items = new ToolbarItemCollection(((ToolStripMenuItem)Item).DropDownItems);
        }

        public ToolbarItemCollection Items { get; private set; }
        public bool MdiWindowList { get; set; }
    }

    /// <summary>A menu shown on demand at a point of a control.</summary>
    public class ContextMenuBarItem : ToolbarItemBase
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public ContextMenuBarItem() : base(new ToolStripMenuItem())
        {
            Items = new ToolbarItemCollection(menu.Items);
        }

        public ToolbarItemCollection Items { get; private set; }
        internal ImageList ImageList { set { menu.ImageList = value; } }
        public void Show(Control control, Point point)
        {
            menu.Show(control, point);
        }
    }

    public class MenuBar : MenuStrip
    {
        public MenuBar()
        {
            Items = new ToolbarItemCollection(base.Items);
        }

        public new ToolbarItemCollection Items { get; private set; }
        public Guid Guid { get; set; }
        public Form OwnerForm { get; set; }
        public OfficeRendererBase Renderer { get; set; }

        /// <summary>Images of the items by ImageIndex, for the bar and its context menus.</summary>
        public new ImageList ImageList
        {
            get { return base.ImageList; }
            set
            {
                base.ImageList = value;
                foreach (ToolbarItemBase i in Items)
                    if (i is ContextMenuBarItem) ((ContextMenuBarItem)i).ImageList = value;
            }
        }
    }

    public class ToolBar : ToolStrip
    {
        public ToolBar()
        {
            Items = new ToolbarItemCollection(base.Items);
            ImageScalingSize = new Size(24, 24);
        }

        public new ToolbarItemCollection Items { get; private set; }
        public Guid Guid { get; set; }
    }

    public class ButtonItem : ToolbarItemBase
    {
        public ButtonItem() : base(new ToolStripButton()) { Item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; }

        /// <summary>The tip, also shown as the button's text beside its image.</summary>
        public new string ToolTipText
        {
            get { return Item.ToolTipText; }
            set { Item.ToolTipText = value; Item.Text = value; }
        }

        public Size IconSize { get; set; }
    }

    public class StatusBar : StatusStrip
    {
        public StatusBar()
        {
            Items = new ToolbarItemCollection(base.Items);
        }

        public new ToolbarItemCollection Items { get; private set; }
        public Guid Guid { get; set; }
        public Form OwnerForm { get; set; }
    }

    public class StatusBarItem : ToolbarItemBase
    {
        public StatusBarItem() : base(new Label()) { Item.TextAlign = ContentAlignment.MiddleLeft; }

        /// <summary>Least width in pixels; the item grows with its text.</summary>
        public int MinimumSize
        {
            get { return ((Label)Item).MinimumWidth; }
            set { ((Label)Item).MinimumWidth = value; }
        }

        public bool ShowBorder
        {
            get { return ((ToolStripStatusLabel)Item).BorderSides != ToolStripStatusLabelBorderSides.None; }
            set { ((ToolStripStatusLabel)Item).BorderSides = value ? ToolStripStatusLabelBorderSides.All : ToolStripStatusLabelBorderSides.None; }
        }

        public bool Stretch
        {
            get { return ((ToolStripStatusLabel)Item).Spring; }
            set { ((ToolStripStatusLabel)Item).Spring = value; }
        }

        private class Label : ToolStripStatusLabel
        {
            public int MinimumWidth { get; set; }

            public override Size GetPreferredSize(Size constrainingSize)
            {
                Size size = base.GetPreferredSize(constrainingSize);
                return new Size(Math.Max(size.Width, MinimumWidth), size.Height);
            }
        }
    }
}
