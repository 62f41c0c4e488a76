// Stand-in for TD.SandDock (not the vendor's code): docked windows with a caption that collapses them,
// tabbed documents in a document container (a WinForms tab control with a close button) and a tab
// control, written from what the profiler UI calls. Layout systems are kept as given and not used.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock.Rendering
{
    public enum BorderStyle { None, Flat, RaisedThin, Fixed3D }
    public abstract class RendererBase { }
    public class Office2003Renderer : RendererBase { }
    public class MilborneRenderer : RendererBase { }
}

namespace TD.SandDock
{
    using TD.SandDock.Rendering;

    public enum WindowOpenMethod { OnScreen, OnScreenSelect, OnScreenActivate }
    public enum DockControlCloseAction { HideOnly, Dispose }

    public class DockControlClosingEventArgs : CancelEventArgs
    {
        public DockControlClosingEventArgs(DockControl dockControl) { DockControl = dockControl; }
        public DockControl DockControl { get; private set; }
    }

    public abstract class LayoutSystemBase
    {
        protected LayoutSystemBase(int width, int height) { Size = new Size(width, height); }
        public Size Size { get; private set; }
    }

    public class SplitLayoutSystem : LayoutSystemBase
    {
        public SplitLayoutSystem(int width, int height, Orientation orientation, LayoutSystemBase[] children) : base(width, height) { }
    }

    public class ControlLayoutSystem : LayoutSystemBase
    {
        public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selected) : base(width, height) { }
    }

    public class DocumentLayoutSystem : LayoutSystemBase
    {
        public DocumentLayoutSystem(int width, int height, DockControl[] controls, DockControl selected) : base(width, height) { }
    }

    public class SandDockManager : Component
    {
        private DocumentContainer documents;
        private TabbedDocument active;

        public Control DockSystemContainer { get; set; }
        public Form OwnerForm { get; set; }
        public event EventHandler ActiveTabbedDocumentChanged;

        /// <summary>The document whose tab is selected.</summary>
        public TabbedDocument ActiveTabbedDocument { get { return active; } }

        public DockControl[] Documents
        {
            get { return documents == null ? new DockControl[0] : documents.Documents; }
        }

        internal DocumentContainer DocumentContainer
        {
            get { return documents; }
            set { documents = value; }
        }

        internal void SetActive(TabbedDocument doc)
        {
            if (doc == active) return;
            active = doc;
            if (ActiveTabbedDocumentChanged != null) ActiveTabbedDocumentChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A window that the manager docks; it hosts the controls added to it.</summary>
    public class DockControl : ContainerControl
    {
        public DockControl()
        {
            AllowClose = true;
            CloseAction = DockControlCloseAction.HideOnly;
        }

        public Guid Guid { get; set; }
        public virtual SandDockManager Manager { get; set; }
        public bool AllowClose { get; set; }
        public bool AllowFloat { get; set; }
        public bool AllowDockLeft { get; set; }
        public bool AllowDockRight { get; set; }
        public bool AllowDockTop { get; set; }
        public bool AllowDockBottom { get; set; }
        public Size FloatingSize { get; set; }
        public string ToolTipText { get; set; }
        public DockControlCloseAction CloseAction { get; set; }
    }

    public class DockableWindow : DockControl
    {
        private bool collapsed;

        /// <summary>Collapsed leaves only the caption of its container on screen.</summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                DockContainer c = Parent as DockContainer;
                if (c != null) c.UpdateCollapsed(this);
            }
        }
    }

    public class TabbedDocument : DockControl
    {
        /// <summary>The control the document hosts (its first child).</summary>
        public new Control ActiveControl { get { return Controls.Count > 0 ? Controls[0] : null; } }

        /// <summary>Puts the document into its manager's document container and selects its tab.</summary>
        public void Open(WindowOpenMethod method)
        {
            if (Manager == null || Manager.DocumentContainer == null) throw new InvalidOperationException("The document has no manager with a document container.");
            if (Parent == null) Manager.DocumentContainer.Controls.Add(this);
            Manager.DocumentContainer.Select(this);
        }
    }

    /// <summary>An edge of the form holding docked windows under a caption that collapses and expands them.</summary>
    public class DockContainer : Panel
    {
        private readonly Label caption = new Label();
        private int expandedSize;

        public DockContainer()
        {
            caption.Dock = DockStyle.Top;
            caption.Height = 18;
            caption.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.Click += delegate
            {
                DockableWindow w = Window;
                if (w != null) w.Collapsed = !w.Collapsed;
            };
        }

        public LayoutSystemBase LayoutSystem { get; set; }
        public virtual SandDockManager Manager { get; set; }

        private DockableWindow Window
        {
            get
            {
                foreach (Control c in Controls)
                    if (c is DockableWindow) return (DockableWindow)c;
                return null;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is DockableWindow)) return;
            caption.Text = e.Control.Text;
            e.Control.TextChanged += delegate { caption.Text = Window == null ? "" : Window.Text; };
            if (!Controls.Contains(caption)) Controls.Add(caption);
        }

        /// <summary>The window fills the container under its caption, whatever its own Dock or Anchor.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            DockableWindow w = Window;
            if (w != null && w.Visible) w.SetBounds(0, caption.Height, ClientSize.Width, Math.Max(0, ClientSize.Height - caption.Height));
        }

        internal void UpdateCollapsed(DockableWindow w)
        {
            bool vertical = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            if (w.Collapsed)
            {
                expandedSize = vertical ? Height : Width;
                w.Visible = false;
                if (vertical) Height = caption.Height;
                else Width = caption.Height;
                caption.Text = "+ " + w.Text;
            }
            else
            {
                w.Visible = true;
                if (vertical) Height = Math.Max(expandedSize, 60);
                else Width = Math.Max(expandedSize, 60);
                caption.Text = w.Text;
            }
        }
    }

    /// <summary>The area of tabbed documents: one tab per document and a button that closes the selected one.</summary>
    public class DocumentContainer : DockContainer
    {
        private readonly System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();
        private readonly Button close = new Button();
        private SandDockManager manager;

        public DocumentContainer()
        {
            Dock = DockStyle.Fill;
            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += delegate { if (manager != null) manager.SetActive(SelectedDocument); };
            close.Text = "x";
            close.Size = new Size(20, 20);
            close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            close.FlatStyle = FlatStyle.Flat;
            close.Click += delegate { if (SelectedDocument != null) CloseDocument(SelectedDocument); };
            Controls.Add(close);
            Controls.Add(tabs);
        }

        public override SandDockManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (manager != null)
                {
                    manager.DocumentContainer = this;
                    manager.SetActive(SelectedDocument);
                }
            }
        }

        internal DockControl[] Documents
        {
            get
            {
                List<DockControl> list = new List<DockControl>();
                foreach (System.Windows.Forms.TabPage p in tabs.TabPages)
                    if (p.Controls.Count > 0) list.Add((DockControl)p.Controls[0]);
                return list.ToArray();
            }
        }

        private TabbedDocument SelectedDocument
        {
            get
            {
                System.Windows.Forms.TabPage p = tabs.SelectedTab;
                return p == null || p.Controls.Count == 0 ? null : p.Controls[0] as TabbedDocument;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            TabbedDocument doc = e.Control as TabbedDocument;
            if (doc == null)
            {
                base.OnControlAdded(e);
                return;
            }
            Controls.Remove(doc);
            System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(doc.Text);
            page.ToolTipText = doc.ToolTipText;
            doc.Dock = DockStyle.Fill;
            doc.TextChanged += delegate { page.Text = doc.Text; };
            page.Controls.Add(doc);
            tabs.TabPages.Add(page);
            close.Location = new Point(Width - close.Width - 2, 1);
            close.BringToFront();
            if (manager != null && tabs.TabPages.Count == 1) manager.SetActive(doc);
        }

        internal void Select(TabbedDocument doc)
        {
            tabs.SelectedTab = (System.Windows.Forms.TabPage)doc.Parent;
            if (manager != null) manager.SetActive(SelectedDocument);
            doc.Focus();
        }

        internal void CloseDocument(TabbedDocument doc)
        {
            if (!doc.AllowClose) return;
            System.Windows.Forms.TabPage page = (System.Windows.Forms.TabPage)doc.Parent;
            tabs.TabPages.Remove(page);
            if (doc.CloseAction == DockControlCloseAction.Dispose) page.Dispose();
            if (manager != null) manager.SetActive(SelectedDocument);
        }
    }

    /// <summary>A tab control whose pages are TD.SandDock.TabPage controls added to it.</summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        public TabControl()
        {
            SelectedIndexChanged += delegate { if (SelectedPageChanged != null) SelectedPageChanged(this, EventArgs.Empty); };
        }

        public new TD.SandDock.Rendering.BorderStyle BorderStyle { get; set; }
        public RendererBase Renderer { get; set; }
        public event EventHandler SelectedPageChanged;

        public TabPage SelectedPage
        {
            get { return SelectedTab as TabPage; }
            set { SelectedTab = value; }
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
    }
}
