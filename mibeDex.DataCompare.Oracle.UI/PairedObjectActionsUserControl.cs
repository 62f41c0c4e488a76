/*
 * Turns clicks on three action panels and four link labels into the control's own events, so a
 * host form subscribes here and never touches the child controls. The constructor runs
 * InitializeComponent before Init, and that order is needed because Init sets text, images and
 * click handlers on child controls that only exist once the designer code has created them. Each
 * click handler calls a matching On method, which raises a public event with this control as
 * sender. DisableComparison and EnableComparison switch the same actions and links off and on
 * together, so one host call sets the whole control's state.
 */
using System;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Declare related object comparison actions for control both individual and all object pairs comparison.
    /// </summary>
    public partial class PairedObjectActionsUserControl
    {
        /// <summary>
        /// Occurs when comparing required.
        /// </summary>
        public event EventHandler CompareRequested;

        /// <summary>
        /// Occurs when comparing options requested.
        /// </summary>
        public event EventHandler CompareOptionsRequested;

        /// <summary>
        /// Occurs when action to go to the mapping rules requested.
        /// </summary>
        public event EventHandler MappingRulesRequested;

        /// <summary>
        /// Occurs when grid refresh requested.
        /// </summary>
        public event EventHandler GridRefreshRequested;

        /// <summary>
        /// Occurs when data grid report generation is required.
        /// </summary>
        public event EventHandler GridReportRequested;

        /// <summary>
        /// Occurs when font size increment is required.
        /// </summary>
        public event EventHandler GridFontIncreaseRequested;

        /// <summary>
        /// Occurs  when a font size decrement is required.
        /// </summary>
        public event EventHandler GridFontDecreaseRequested;

        /// <summary>
        /// Initializes components according to predefined layout.
        /// </summary>
        private void Init()
        {
            // InitAction gets a localized title, a localized description and an image from the
            // shared OracleImageManager instance, which replaces the placeholder layout from the
            // designer with the shown content.
            compareDataAction.InitAction(
                UILabelResource.ACTION_COMPARE_NAME,
                UILabelResource.ACTION_COMPARE_DESCR,
                OracleImageManager.Instance.ActionCompareImage);
            // Subscribes once per Init call; because the constructor calls Init only once, each
            // click raises CompareRequested a single time.
            compareDataAction.ActionLinkClicked += compareAction_ActionLinkClicked;
            compareOptionsAction.InitAction(
                UILabelResource.COMPARISON_OPTIONS,
                UILabelResource.ACTION_OPTIONS_DESCR,
                OracleImageManager.Instance.ActionComparisonOptionsImage);
            compareOptionsAction.ActionLinkClicked += compareOptionsAction_ActionLinkClicked;
            mappingRulesAction.InitAction(
                UILabelResource.ACTION_MAPPING_RULES_NAME,
                UILabelResource.ACTION_MAPPING_RULES_DESCR,
                OracleImageManager.Instance.ActionPairingRulesImage);
            mappingRulesAction.ActionLinkClicked += objectPairingAction_ActionLinkClicked;
            // The four grid links share one arrow image and take their text and tooltips from
            // resources, overwriting the fixed English text and empty tooltips set in the
            // designer.
            refreshPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
            refreshLinkLabel.Text = UILabelResource.ACTION_REFRESH_TEXT;
            refreshLinkLabel.ToolTipText = UILabelResource.ACTION_REFRESH_TOOLTIP;
            refreshLinkLabel.LinkClicked += refreshLinkLabel_LinkClicked;
            reportPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
            reportLinkLabel.Text = UILabelResource.ACTION_REPORT_TEXT;
            reportLinkLabel.ToolTipText = UILabelResource.ACTION_REPORT_TOOLTIP;
            reportLinkLabel.LinkClicked += reportLinkLabel_LinkClicked;
            increaseFontPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
            increaseFontLinkLabel.Text = UILabelResource.ACTION_INCREASE_FONT_TEXT;
            increaseFontLinkLabel.ToolTipText = UILabelResource.ACTION_INCREASE_FONT_TOOLTIP;
            increaseFontLinkLabel.LinkClicked += increaseFontLinkLabel_LinkClicked;
            decreaseFontPictureBox.BackgroundImage = OracleImageManager.Instance.LinkArrowImage;
            decreaseFontLinkLabel.Text = UILabelResource.ACTION_DECREASE_FONT_TEXT;
            decreaseFontLinkLabel.ToolTipText = UILabelResource.ACTION_DECREASE_FONT_TOOLTIP;
            decreaseFontLinkLabel.LinkClicked += decreaseFontLinkLabel_LinkClicked;
        }

        /// <summary>
        /// Raises the <see cref="E:CompareRequested"/> event.
        /// </summary>
        private void OnCompareRequested()
        {
            // The null check skips raising when nobody has subscribed, because invoking a null
            // delegate throws NullReferenceException.
            if (CompareRequested != null)
            {
                // Subscribers receive this control as sender and an empty EventArgs, not the inner
                // action control or its arguments, so a handler cannot tell which child was
                // clicked from the event alone.
                CompareRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:CompareOptionsRequested"/> event.
        /// </summary>
        private void OnCompareOptionsRequested()
        {
            if (CompareOptionsRequested != null)
            {
                CompareOptionsRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:MappingRulesRequested"/> event.
        /// </summary>
        private void OnMappingRulesRequested()
        {
            if (MappingRulesRequested != null)
            {
                MappingRulesRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:GridRefreshRequested"/> event.
        /// </summary>
        private void OnGridRefreshRequested()
        {
            if (GridRefreshRequested != null)
            {
                GridRefreshRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:GridReportRequested"/> event.
        /// </summary>
        private void OnGridReportRequested()
        {
            if (GridReportRequested != null)
            {
                GridReportRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:GridFontIncreaseRequested"/> event.
        /// </summary>
        private void OnGridFontIncreaseRequested()
        {
            if (GridFontIncreaseRequested != null)
            {
                GridFontIncreaseRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the <see cref="E:GridFontDecreaseRequested"/> event.
        /// </summary>
        private void OnGridFontDecreaseRequested()
        {
            if (GridFontDecreaseRequested != null)
            {
                GridFontDecreaseRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// The action panel handlers and the link label handlers forward to the On methods and drop
        /// the original sender and arguments, so every public event looks the same to its
        /// subscribers whatever raised it.
        /// </summary>
        private void compareAction_ActionLinkClicked(object sender, EventArgs e)
        {
            OnCompareRequested();
        }

        private void compareOptionsAction_ActionLinkClicked(object sender, EventArgs e)
        {
            OnCompareOptionsRequested();
        }

        private void objectPairingAction_ActionLinkClicked(object sender, EventArgs e)
        {
            OnMappingRulesRequested();
        }

        /// <summary>
        /// Link label handlers take LinkLabelLinkClickedEventArgs, unlike the action handlers
        /// above, but ignore which link was clicked, so any click on the label counts.
        /// </summary>
        private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGridRefreshRequested();
        }

        private void reportLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGridReportRequested();
        }

        private void increaseFontLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGridFontIncreaseRequested();
        }

        private void decreaseFontLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGridFontDecreaseRequested();
        }

        /// <summary>
        /// Disables comparisons.
        /// </summary>
        /// <param name="disableAll">If set to <c>true</c> disable all.</param>
        public void DisableComparison(bool disableAll)
        {
            // Compare is always turned off, whichever value disableAll has.
            compareDataAction.ToggleStatus(false);
            // With disableAll false, options and mapping rules keep whatever state they already
            // had and are not enabled here. For example, after EnableComparison, a call to
            // DisableComparison(false) leaves compare off, options and mapping rules on, and all
            // four links off.
            if (disableAll)
            {
                compareOptionsAction.ToggleStatus(false);
                mappingRulesAction.ToggleStatus(false);
            }
            // The four grid links are disabled in both cases, so the refresh, report and font size
            // events cannot be raised from the UI until EnableComparison runs.
            refreshLinkLabel.Enabled = false;
            reportLinkLabel.Enabled = false;
            increaseFontLinkLabel.Enabled = false;
            decreaseFontLinkLabel.Enabled = false;
        }

        /// <summary>
        /// Enables comparisons.
        /// </summary>
        public void EnableComparison()
        {
            // Turns every action and link back on without conditions, so one call undoes either
            // form of DisableComparison, including disableAll true.
            compareDataAction.ToggleStatus(true);
            compareOptionsAction.ToggleStatus(true);
            mappingRulesAction.ToggleStatus(true);
            refreshLinkLabel.Enabled = true;
            reportLinkLabel.Enabled = true;
            increaseFontLinkLabel.Enabled = true;
            decreaseFontLinkLabel.Enabled = true;
        }
    }
}
