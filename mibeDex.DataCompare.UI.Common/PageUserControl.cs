using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// The PageUserControl type.
    /// </summary>
    public partial class PageUserControl : UserControl
    {
        #region Constants
        // Defines caption text font
        private static readonly Font PAGE_CAPTION_FONT = new Font("Arial", 9, FontStyle.Bold);
        // Defines line label color when the page is active
        private static readonly Color ACTIVE_PAGE_HEADER_LINE_COLOR = Color.Gray;
        // Defines line label color when the page is not active
        private static readonly Color INACTIVE_PAGE_HEADER_LINE_COLOR = Color.FromArgb(224, 224, 224);
        // Defines caption label back color when being mouse hovered
        private static readonly Color PAGE_CAPTION_FOCUS_BACK_COLOR = Color.FromArgb(224, 224, 224);
        // Defines minimum page header width - 180
        private const int DEFAULT_MIN_PAGE_HEADER_WIDTH = 180;
        // Defines maximum page header width - 400
        private const int DEFAULT_MAX_PAGE_HEADER_WIDTH = 400;
        #endregion

        #region Custom internal event args type defines
        /// <summary>
        /// This carries the key of the page that was selected to PageSelected listeners.
        /// </summary>
        public class PageEventArgs : EventArgs
        {
            private string pageKey;

            public PageEventArgs(string pageKey)
            {
                this.pageKey = pageKey;
            }

            public string PageKey
            {
                get { return this.pageKey; }
            }
        }
        #endregion

        #region Class member fields defines
        private PageControlCollection pages;
        private PageControl activePage;
        private Label[] lineLabels;
        private Panel[] captionPanels;
        private ToolTip toolTip;
        private int minPageWidth;
        private int maxPageWidth;
        #endregion

        #region Class constructors
        public PageUserControl()
        {
            // InitializeComponent must run first, because CompleteLayout reads the
            // designer-created labels and panels.
            InitializeComponent();

            InitMembers();

            CompleteLayout();
        }
        #endregion

        #region Helpers
        // Initialize members
        private void InitMembers()
        {
            activePage = null;

            pages = new PageControlCollection();

            toolTip = new ToolTip();

            minPageWidth = DEFAULT_MIN_PAGE_HEADER_WIDTH;

            maxPageWidth = DEFAULT_MAX_PAGE_HEADER_WIDTH;
        }

        // Gets the specified text width on the page
        private float GetTextWidth(string text, Font font)
        {
            // A fresh Graphics is created and disposed for each measurement.
            using (Graphics g = CreateGraphics())
            {
                return g.MeasureString(text, font).Width;
            }
        }

        // Toggle the specified page to be visible
        private void ToggleView(PageControl pageToActive)
        {
            // A page counts as already active when its Index matches, and then nothing changes and
            // PageSelected is not raised. Selecting the current page again is therefore silent.
            if (null != activePage)
            {
                if (activePage.Index == pageToActive.Index)
                {
                    //
                    // Nothing to do because the specified page is already active
                    //
                    return;
                }
            }

            this.SuspendLayout();

            // Every content panel is docked Fill in bottomPanel, so they overlap. Hiding the
            // previous one before showing the next keeps only the selected page visible.
            if (null != activePage)
            {
                //
                // Toggle the destination control to be invisible
                //
                activePage.ContentPanel.Visible = false;

                //
                // Toggle the line label color
                //
                activePage.LineLabel.BackColor = INACTIVE_PAGE_HEADER_LINE_COLOR;
            }

            //
            // Show the destination page to be visible
            //
            if (!pageToActive.ContentPanel.Visible)
            {
                pageToActive.ContentPanel.Visible = true;
            }

            //
            // Toggle the line label color
            //
            pageToActive.LineLabel.BackColor = ACTIVE_PAGE_HEADER_LINE_COLOR;

            //
            // Update the active page
            //
            activePage = pageToActive;

            // Passing false does not force an immediate layout pass. The visibility and color
            // changes show on the next normal layout.
            this.ResumeLayout(false);

            //
            // Fire event
            //
            OnPageSelected(pageToActive.Key);
        }

        // Do the completion of layout such as getting the line labels collection
        private void CompleteLayout()
        {
            // Get the line labels collection
            this.lineLabels = new Label[] {
                page1LineLabel,
                page2LineLabel,
                page3LineLabel,
                page4LineLabel
            };

            // Get the caption panels collection
            this.captionPanels = new Panel[] {
                page1CaptionPanel, 
                page2CaptionPanel, 
                page3CaptionPanel, 
                page4CaptionPanel
            };
        }

        // Creates the new display label with the specified parameters assigned
        private Label CreateCaptionLabel(string key, string caption, Panel panel)
        {
            Label label = new Label();

            // pageHeaderLabel_Click reads the page key back from Tag, so Tag must hold the key
            // string.
            label.Tag = key;

            label.Cursor = System.Windows.Forms.Cursors.Hand;

            // Add the label onto the specified panel
            panel.Controls.Add(label);
            label.Dock = DockStyle.Fill;

            label.Font = PAGE_CAPTION_FONT;
            label.Text = caption;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label.AutoEllipsis = true;

            // Hook the click event to provide switch behavior
            label.Click += new EventHandler(pageHeaderLabel_Click);

            return label;
        }

        // Create a new panel control as the specified control's container
        // Note: If the control is not null, it is added to the panel as its child
        // 
        private Panel CreateContentPanel(Control control)
        {
            // Add a container panel to the client area panel
            Panel panel = new Panel();
            this.bottomPanel.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;

            // Add the control to the container panel
            if (null != control)
            {
                // The control is docked to fill its page's content panel.
                panel.Controls.Add(control);
                control.Dock = DockStyle.Fill;
            }

            return panel;
        }

        // Do the adding a new page
        // Note: The active page switch logic is contained in the method
        private void AddPageInternal(string key, string caption, Control control)
        {
            //
            // Update captions panel width size if expanding is needed
            //
            float width = Math.Min(Math.Max(GetTextWidth(caption, PAGE_CAPTION_FONT) + 10,
                this.minPageWidth), this.maxPageWidth);
           
            this.SuspendLayout();

            // Get the page index
            int index = this.pages.Count;

            // Set caption column width
            this.headerTableLayoutPanel.ColumnStyles[index] = new ColumnStyle(SizeType.Absolute, width);

            // Create the caption label to display the caption on the header
            Label captionLabel = CreateCaptionLabel(key, caption, this.captionPanels[index]);

           // Create the content panel to hold the specified content
            Panel panel = CreateContentPanel(control);

            // Add the page control collection
            this.pages.Add(new PageControl(
                key, 
                index, 
                panel,
                captionLabel,
                this.lineLabels[index]));

            //
            // Change layout
            //
            this.ResumeLayout(false);

            //
            // At last toggle control visibility to active the specified page
            //
            ToggleView(this.pages[key]);
        }

        // Raise the event
        private void OnPageSelected(string key)
        {
            if (null != PageSelected)
            {
                PageSelected(this, new PageEventArgs(key));
            }
        }
        #endregion

        #region Event handlers define
        
        // Label mouse click event
        private void pageHeaderLabel_Click(object sender, EventArgs e)
        {
            string key = (sender as Label).Tag as string;

            bool wasActive = IsPageSelected(key);

            ToggleView(this.pages[key]);

            if (wasActive)
            {
                OnPageSelected(key);
            }
        }

        // Mouse enter event, back highlight the label background
        private void pageHeaderLabel_MouseEntered(object sender, EventArgs e)
        {
            Label label = sender as Label;
            label.BackColor = PAGE_CAPTION_FOCUS_BACK_COLOR;
        }

        // Mouse leave event, back highlight the label background
        private void pageHeaderLabel_MouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            label.BackColor = Color.Transparent;
        }
        #endregion

        #region APIs for public
        /// <summary>
        /// Add a new page
        /// </summary>
        /// <param name="key"></param>
        /// <param name="caption"></param>
        public void AddPage(string key, string caption, Control control)
        {
            // Once four pages exist, a new key is ignored without an error.
            if (!this.pages.Contains(key))
            {
                if (this.pages.Count == this.captionPanels.Length)
                {
                    return;
                }

                AddPageInternal(key, caption, control);
            }
            else
            {
                // For a key that already exists, caption and control are ignored and that page is
                // only selected.
                ToggleView(this.pages.TryGetValue(key));
            }
        }

        /// <summary>
        /// Add a new page with default content control - null
        /// </summary>
        /// <param name="key"></param>
        /// <param name="caption"></param>
        public void AddPage(string key, string caption)
        {
            this.AddPage(key, caption, null);
        }

        /// <summary>
        /// Add content 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="control"></param>
        public void AddContentControl(string key, Control control)
        {
            // The key must already be a page, because the KeyedCollection indexer throws for an
            // unknown key.
            PageControl pageControl = this.pages[key];
            if (null != pageControl)
            {
                // Unlike CreateContentPanel, this adds the control without changing its Dock
                // setting.
                pageControl.ContentPanel.Controls.Add(control);
            }
        }

        /// <summary>
        /// Select a page to be active and visible
        /// </summary>
        /// <param name="key"></param>
        public void SelectPage(string key)
        {
            if (this.pages.Contains(key))
            {
                ToggleView(this.pages.TryGetValue(key));
            }
        }

        /// <summary>
        /// Check whether the page exists
        /// </summary>
        /// <param name="key"></param>
        public bool ContainsPage(string key)
        {
            return this.pages.Contains(key);
        }

        /// <summary>
        /// Check whether the specified page is activated
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsPageSelected(string key)
        {
            if (null == this.activePage)
            {
                return false;
            }
            
            // string.Compare here is case-sensitive and culture-sensitive.
            return 0 == string.Compare(activePage.Key, key);
        }

        /// <summary>
        /// Set page header forecolor
        /// </summary>
        /// <param name="key"></param>
        /// <param name="color"></param>
        public void SetPageHeaderColor(string key, Color color)
        {
            PageControl pageControl = this.pages.TryGetValue(key);
            if (null == pageControl)
            {
                return;
            }

            // The color is assigned only when it differs from the current one.
            if (!pageControl.CaptionLabel.ForeColor.Equals(color))
            {
                pageControl.CaptionLabel.ForeColor = color;
            }
        }

        /// <summary>
        /// Reset page header color to standard ControlText color
        /// </summary>
        /// <param name="key"></param>
        public void ResetPageHeaderColor(string key)
        {
            PageControl pageControl = this.pages.TryGetValue(key);
            if (null == pageControl)
            {
                return;
            }

            if (!pageControl.CaptionLabel.ForeColor.Equals(SystemColors.ControlText))
            {
                pageControl.CaptionLabel.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Set page caption
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        public void SetPageCaption(string key, string text)
        {
            PageControl pageControl = this.pages.TryGetValue(key);

            if (null == pageControl)
            {
                return;
            }

            // The column width is not recalculated here. A longer caption is cut with an ellipsis
            // at the width chosen when the page was added.
            pageControl.CaptionLabel.Text = text;
        }

        /// <summary>
        /// Occurs when page is selected
        /// </summary>
        public event EventHandler<PageEventArgs> PageSelected;

        /// <summary>
        /// Gets and sets minimum page header width
        /// </summary>
        public int MinPageWidth
        {
            get { return minPageWidth; }
            // Only pages added after this is set use the new minimum.
            set { minPageWidth = value; }
        }

        /// <summary>
        /// Gets and sets maximum page header width
        /// </summary>
        public int MaxPageWidth
        {
            get { return maxPageWidth; }
            // Only pages added after this is set use the new maximum.
            set { maxPageWidth = value; }
        }
        #endregion

        #region Class nested types defines
        // The page control type defines
        private sealed class PageControl
        {
            private string key;
            private int index;
            private Panel contentPanel;
            private Label captionLabel;
            private Label lineLabel;

            public PageControl(string key, int index, Panel contentPanel, Label captionLabel, Label lineLabel)
            {
                this.key = key;
                this.index = index;
                this.contentPanel = contentPanel;
                this.captionLabel = captionLabel;
                this.lineLabel = lineLabel;
            }

            public string Key
            {
                get { return key; }
            }

            public int Index
            {
                get { return index; }
            }

            public Panel ContentPanel
            {
                get { return contentPanel; }
            }

            public Label CaptionLabel
            {
                get { return captionLabel; }
            }
            
            public Label LineLabel
            {
                get { return lineLabel; }
            }
        }

        // A keyed page control collection
        private sealed class PageControlCollection : KeyedCollection<string, PageControl>
        {
            public PageControlCollection() : base() 
            {
            }

            protected override string GetKeyForItem(PageControl item)
            {
                return item.Key;
            }

            /// <summary>
            /// Unlike the indexer, this returns null instead of throwing when the key is absent.
            /// </summary>
            public PageControl TryGetValue(string key)
            {
                PageControl pageControl;
                if (null != Dictionary && Dictionary.TryGetValue(key, out pageControl))
                {
                    return pageControl;
                }

                return null;
            }
        }
        #endregion
    }
}
