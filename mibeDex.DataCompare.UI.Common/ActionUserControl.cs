/*
 * Shows one action as a row: an icon, a clickable title in a link label, and an optional read-only
 * rich-text description below it. A caller fills the row with InitAction first. It may then mark
 * link areas with InitUrl and bold or color parts of the description, since all of these work on
 * the text InitAction has set. Clicks on a link area of the title go through the handler hooked up
 * in Init to OnActionLinkClicked, which raises ActionLinkClicked with this control as sender.
 * ToggleStatus enables or disables only the title link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    public partial class ActionUserControl : UserControl
    {       
        #region 颜色
        static readonly Color MOUSE_ENTER_COLOR = Color.FromArgb(209, 225, 250);
        /// <summary>
        /// Applied by every ColorDescriptionPortion and ColorDescriptionPortions overload to the
        /// selected description text.
        /// </summary>
        static readonly Color WARNING_COLOR = Color.OrangeRed;
        #endregion

        public ActionUserControl()
        {
            InitializeComponent();

            // Init must run after InitializeComponent because it subscribes to actionLinkLabel,
            // which exists only once the designer code has created it.
            Init();
        }

        #region 事件
        /// <summary>
        /// Raised with plain EventArgs, so subscribers tell which row was clicked from the sender,
        /// not from the link that was hit.
        /// </summary>
        public event EventHandler ActionLinkClicked;
        #endregion

        private void Init()
        {
            actionLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(actionLinkLabel_LinkClicked);
        }

        #region Private Method
        private void OnActionLinkClicked()
        {
            // With no subscribers the event is null and the click is simply dropped.
            if (ActionLinkClicked != null)
            {
                ActionLinkClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only the first match of boldText is bolded, and text that is not found is ignored. The
        /// last Select collapses the selection to the end of the text so the bold range is not left
        /// highlighted.
        /// </summary>
        private void BoldDescriptionPortion(string boldText)
        {
            int startIndex = this.actionDescrTextBox.Text.IndexOf(boldText);
            if (startIndex >= 0)
            {
                this.actionDescrTextBox.Select(startIndex, boldText.Length);
                this.actionDescrTextBox.SelectionFont = new Font(this.actionDescrTextBox.Font, FontStyle.Bold);
                this.actionDescrTextBox.Select(this.actionDescrTextBox.Text.Length, 0);
            }
        }
        /// <summary>
        /// Uses the same search as BoldDescriptionPortion, but recolors the first match with
        /// WARNING_COLOR instead of bolding it.
        /// </summary>
        private void ColorDescriptionPortion(string colorText)
        {
            int startIndex = this.actionDescrTextBox.Text.IndexOf(colorText);
            if (startIndex >= 0)
            {
                this.actionDescrTextBox.Select(startIndex, colorText.Length);
                this.actionDescrTextBox.SelectionColor = WARNING_COLOR;
                this.actionDescrTextBox.Select(this.actionDescrTextBox.Text.Length, 0);
            }
        }
        #endregion


        #region Control Event
        private void actionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnActionLinkClicked();
        }

        private void actionDescrTextBox_MouseEnter(object sender, EventArgs e)
        {
            if (this.actionDescrTextBox.BackColor != MOUSE_ENTER_COLOR)
                this.actionDescrTextBox.BackColor = MOUSE_ENTER_COLOR;
        }

        private void actionDescrTextBox_MouseLeave(object sender, EventArgs e)
        {
            if (this.actionDescrTextBox.BackColor != Color.White)
                this.actionDescrTextBox.BackColor = Color.White;
        }

        private void LinkPanel_MouseEnter(object sender, EventArgs e)
        {
            if (this.linkPanel.BackColor != MOUSE_ENTER_COLOR)
                this.linkPanel.BackColor = MOUSE_ENTER_COLOR;
        }

        private void LinkPanel_MouseLeave(object sender, EventArgs e)
        {
            if (this.linkPanel.BackColor != Color.White)
                this.linkPanel.BackColor = Color.White;
        }

        private void DescriptionPanel_MouseEnter(object sender, EventArgs e)
        {
            if (this.contentPanel.BackColor != MOUSE_ENTER_COLOR)
                this.contentPanel.BackColor = MOUSE_ENTER_COLOR;
        }

        private void DescriptionPanel_MouseLeave(object sender, EventArgs e)
        {
            if (this.contentPanel.BackColor != Color.White)
                this.contentPanel.BackColor = Color.White;
        }
        #endregion


        #region Methods        
        /// <summary>
        /// An empty description hides the description panel and lets the link row fill the content
        /// area. Nothing here shows the panel again, so a later call with text leaves it hidden. A
        /// null description is not equal to string.Empty, so the panel stays visible.
        /// </summary>
        public void InitAction(string actionName, string actionDescr, Image actionImage)
        {
            this.pictureBox.BackgroundImage = actionImage;

            this.actionLinkLabel.Text = actionName;
            this.actionLinkLabel.ToolTipText = actionName;
            this.actionDescrTextBox.Text = actionDescr;
            if (actionDescr == string.Empty)
            {
                this.descriptionPanel.Visible = false;
                this.linkPanel.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Searches the title set by InitAction. For example, title "Open report" with urlText
        /// "report" gives startIndex 5 and length 6. If the text is not found, no link is added.
        /// </summary>
        public void InitUrl(string urlText)
        {
            int startIndex = this.actionLinkLabel.Text.IndexOf(urlText);
            if (startIndex >= 0)
            {
                InitUrl(startIndex, urlText.Length);
            }
        }
        /// <summary>
        /// Adds a link area by position; clicks inside the link areas raise LinkClicked and so
        /// ActionLinkClicked.
        /// </summary>
        public void InitUrl(int startIndex, int length)
        {
            this.actionLinkLabel.Links.Add(startIndex, length);
        }

        /// <summary>
        /// Each part is bolded only at its first occurrence, so a word that appears twice gets a
        /// single bold span.
        /// </summary>
        public void BoldDescriptionPortions(string[] parts)
        {
            foreach (string part in parts)
            {
                BoldDescriptionPortion(part);
            }
        }
        /// <summary>
        /// Unlike the string overload, this does not check that the range lies inside the text; it
        /// passes the range straight to Select.
        /// </summary>
        public void BoldDescriptionPortions(int startIndex, int length)
        {
            this.actionDescrTextBox.Select(startIndex, length);
            this.actionDescrTextBox.SelectionFont = new Font(this.actionDescrTextBox.Font, FontStyle.Bold);
            this.actionDescrTextBox.Select(this.actionDescrTextBox.Text.Length, 0);
        }

        public void ColorDescriptionPortions(string[] parts)
        {
            foreach (string part in parts)
            {
                ColorDescriptionPortion(part);
            }
        }
        public void ColorDescriptionPortions(int startIndex, int length)
        {
            this.actionDescrTextBox.Select(startIndex, length);
            this.actionDescrTextBox.SelectionColor = WARNING_COLOR;
            this.actionDescrTextBox.Select(this.actionDescrTextBox.Text.Length, 0);
        }
        /// <summary>
        /// For example, with a 40-character description and startIndex 25, the length is 40 - 25 =
        /// 15 characters.
        /// </summary>
        public void ColorDescriptionPortions(int startIndex)
        {
            //这里是从指定索引开始的全部颜色设置
            this.actionDescrTextBox.Select(startIndex, this.actionDescrTextBox.Text.Length - startIndex);
            this.actionDescrTextBox.SelectionColor = WARNING_COLOR;
            this.actionDescrTextBox.Select(this.actionDescrTextBox.Text.Length, 0);
        }

        /// <summary>
        /// A disabled link label takes no clicks, so ActionLinkClicked is not raised while enabled
        /// is false.
        /// </summary>
        public void ToggleStatus(bool enabled)
        {
            if (this.actionLinkLabel.Enabled != enabled)
            {
                this.actionLinkLabel.Enabled = enabled;
            }
        }
        #endregion
    }
}
