// Stand-in for Syncfusion WinForms (not the vendor's code): brushes, the split container and the
// docking manager, written from what the Data Compare code calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal }

    /// <summary>A solid colour or a two-colour gradient.</summary>
    public class BrushInfo
    {
        public BrushInfo(Color color) : this(GradientStyle.None, color, color) { }

        public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
        {
            Style = style;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public GradientStyle Style { get; private set; }
        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }

        public void Fill(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0 || ForeColor.A == 0 && BackColor.A == 0) return;
            if (Style == GradientStyle.None)
            {
                using (SolidBrush b = new SolidBrush(ForeColor)) g.FillRectangle(b, r);
                return;
            }
            float angle = Style == GradientStyle.Horizontal ? 0f : Style == GradientStyle.Vertical ? 90f : Style == GradientStyle.ForwardDiagonal ? 45f : 135f;
            using (LinearGradientBrush b = new LinearGradientBrush(r, ForeColor, BackColor, angle))
                g.FillRectangle(b, r);
        }
    }
}

namespace Syncfusion.Windows.Forms
{
    public enum VisualStyle { Default, Office2003, OfficeXP, VS2005, Office2007 }
}

namespace Syncfusion.Windows.Forms.Tools.Enums
{
    public enum FixedPanel { None, Panel1, Panel2 }
    public enum Style { Office2007Blue = 1, Office2007Black = 2 }
}

namespace Syncfusion.Windows.Forms.Tools
{
    using Syncfusion.Drawing;

    /// <summary>A panel of SplitContainerAdv that paints its BackgroundColor brush.</summary>
    public class SplitterPanelAdv : Panel
    {
        private BrushInfo backgroundColor;

        public SplitterPanelAdv()
        {
            Dock = DockStyle.Fill;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public BrushInfo BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (backgroundColor != null) backgroundColor.Fill(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>A SplitContainer whose panels take brushes; Panel1/Panel2 are filled inner panels.</summary>
    public class SplitContainerAdv : SplitContainer
    {
        private readonly SplitterPanelAdv panel1 = new SplitterPanelAdv();
        private readonly SplitterPanelAdv panel2 = new SplitterPanelAdv();
        private BrushInfo backgroundColor;

        public SplitContainerAdv()
        {
            base.Panel1.Controls.Add(panel1);
            base.Panel2.Controls.Add(panel2);
        }

        public new SplitterPanelAdv Panel1 { get { return panel1; } }
        public new SplitterPanelAdv Panel2 { get { return panel2; } }

        public new Enums.FixedPanel FixedPanel
        {
            get { return (Enums.FixedPanel)(int)base.FixedPanel; }
            set { base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; }
        }

        public Enums.Style Style { get; set; }
        public BrushInfo HotBackgroundColor { get; set; }

        /// <summary>The brush of the splitter bar.</summary>
        public BrushInfo BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (backgroundColor != null) backgroundColor.Fill(e.Graphics, SplitterRectangle);
        }
    }

    public enum DockingStyle { Top, Bottom, Left, Right, Fill, Tabbed }
    public enum DockTabAlignmentStyle { Top }
    public enum DockLabelAlignmentStyle { Right = 3 }
    public enum AutoHideSelectionStyle { Default }

    /// <summary>
    /// Docks controls to a side of the host form in a captioned panel with a splitter. A control in
    /// auto-hide mode shows only its caption bar until the caption is clicked.
    /// </summary>
    public class DockingManager : Component, ISupportInitialize
    {
        private class DockHost : Panel
        {
            internal readonly Label Caption = new Label();
            internal readonly Panel Body = new Panel();
            internal Splitter Splitter;
            internal bool AutoHide;
            internal int Extent;
        }

        private readonly Dictionary<Control, DockHost> hosts = new Dictionary<Control, DockHost>();

        public Form HostForm { get; set; }
        public Control HostControl { get; set; }
        public bool ThemesEnabled { get; set; }
        public bool AutoHideEnabled { get; set; }
        public int AutoHideInterval { get; set; }
        public AutoHideSelectionStyle AutoHideSelectionStyle { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool PersistState { get; set; }
        public DockTabAlignmentStyle DockTabAlignment { get; set; }
        public DockLabelAlignmentStyle DockLabelAlignment { get; set; }
        public bool DisallowFloating { get; set; }
        public bool ShowCaptionImages { get; set; }
        public ImageList ImageList { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool FullCaptionsInAutoHideMode { get; set; }
        public Font DockTabFont { get; set; }
        public Font AutoHideTabFont { get; set; }
        public Font ActiveCaptionFont { get; set; }
        public Font InActiveCaptionFont { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
        public void LockHostFormUpdate() { if (HostForm != null) HostForm.SuspendLayout(); }
        public void UnlockHostFormUpdate() { if (HostForm != null) HostForm.ResumeLayout(true); }

        /// <summary>Docks the control on a side of the host (a form or control), size wide or high.</summary>
        public void DockControl(Control control, Control host, DockingStyle style, int size)
        {
            DockHost panel = new DockHost();
            panel.Caption.Dock = DockStyle.Top;
            panel.Caption.Height = 20;
            panel.Caption.BackColor = SystemColors.ActiveCaption;
            panel.Caption.ForeColor = SystemColors.ActiveCaptionText;
            panel.Caption.Font = ActiveCaptionFont ?? panel.Caption.Font;
            panel.Caption.ImageAlign = ContentAlignment.MiddleLeft;
            panel.Caption.TextAlign = ContentAlignment.MiddleLeft;
            panel.Caption.Click += delegate { SetAutoHideMode(control, !panel.AutoHide); };
            panel.Body.Dock = DockStyle.Fill;
            control.Dock = DockStyle.Fill;
            panel.Body.Controls.Add(control);
            panel.Controls.Add(panel.Body);
            panel.Controls.Add(panel.Caption);
            panel.Extent = size;
            DockStyle dock = style == DockingStyle.Top ? DockStyle.Top : style == DockingStyle.Left ? DockStyle.Left :
                style == DockingStyle.Right ? DockStyle.Right : style == DockingStyle.Fill || style == DockingStyle.Tabbed ? DockStyle.Fill : DockStyle.Bottom;
            panel.Dock = dock;
            if (dock == DockStyle.Top || dock == DockStyle.Bottom) panel.Height = size; else panel.Width = size;
            Control target = host ?? (Control)HostForm ?? HostControl;
            if (dock != DockStyle.Fill)
            {
                panel.Splitter = new Splitter { Dock = dock };
                target.Controls.Add(panel.Splitter);
            }
            target.Controls.Add(panel);
            hosts[control] = panel;
        }

        private DockHost Find(Control control)
        {
            DockHost host;
            hosts.TryGetValue(control, out host);
            return host;
        }

        public void SetDockLabel(Control control, string label) { DockHost h = Find(control); if (h != null) h.Caption.Text = "    " + label; }

        public void SetDockIcon(Control control, int imageIndex)
        {
            DockHost h = Find(control);
            if (h != null && ImageList != null && imageIndex >= 0 && imageIndex < ImageList.Images.Count)
                h.Caption.Image = ImageList.Images[imageIndex];
        }

        public void SetCloseButtonVisibility(Control control, bool visible) { }
        public void SetMenuButtonVisibility(Control control, bool visible) { }

        /// <summary>In auto-hide mode only the caption bar of the docked control is shown.</summary>
        public void SetAutoHideMode(Control control, bool autoHide)
        {
            DockHost h = Find(control);
            if (h == null || h.AutoHide == autoHide) return;
            bool vertical = h.Dock == DockStyle.Top || h.Dock == DockStyle.Bottom;
            if (autoHide) h.Extent = vertical ? h.Height : h.Width;
            h.AutoHide = autoHide;
            h.Body.Visible = !autoHide;
            if (h.Splitter != null) h.Splitter.Visible = !autoHide;
            int extent = autoHide ? h.Caption.Height : h.Extent;
            if (vertical) h.Height = extent; else h.Width = extent;
        }

        public bool GetAutoHideMode(Control control) { DockHost h = Find(control); return h != null && h.AutoHide; }

        /// <summary>The docked size; in auto-hide mode the size it opens to.</summary>
        public Size GetControlSize(Control control)
        {
            DockHost h = Find(control);
            if (h == null) return control.Size;
            if (!h.AutoHide) return h.Size;
            return (h.Dock == DockStyle.Top || h.Dock == DockStyle.Bottom) ? new Size(h.Width, h.Extent) : new Size(h.Extent, h.Height);
        }

        public void PurgeControlReference(Control control)
        {
            DockHost h = Find(control);
            if (h == null) return;
            hosts.Remove(control);
            h.Body.Controls.Remove(control);
            if (h.Parent != null) h.Parent.Controls.Remove(h);
            if (h.Splitter != null && h.Splitter.Parent != null) h.Splitter.Parent.Controls.Remove(h.Splitter);
        }
    }
}
