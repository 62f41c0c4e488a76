/*
 * Configures a Syncfusion StyledDockingManager hosted by either a form or a user control,
 * depending on which protected constructor a subclass calls; the other host field stays null.
 * Initialize hands the host to the manager and applies fixed settings: auto-hide on, floating and
 * context menu off, tabs on top, no state persistence, the given image list and a visual style
 * mapped from the stored byte. BeginDocking and EndDocking bracket docking work, starting init and
 * locking host updates, then undoing both in reverse order. UnDockControl drops the manager's
 * reference to one control.
 */
using System.Windows.Forms;
using System.Drawing;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    public class DockManager
    {
        protected StyledDockingManager dockManager;
        protected Form dockingForm;
        protected UserControl dockingControl;

        /// <summary>
        /// Raw style code that GetDockingStyle casts to DockingStyleEnum when Initialize runs.
        /// </summary>
        protected byte dockingStyle;

        protected ImageList dockingImages;

        #region Event Handlers

        /// <summary>
        /// Maps the stored byte to a VisualStyle: the four named enum cases map one to one, and any
        /// other value, inside 0 to 4 or not, yields Office2003.
        /// </summary>
        private VisualStyle GetDockingStyle()
        {
            if (dockingStyle >= 0 &&
                dockingStyle <= 4)
            {
                switch ((DockingStyleEnum)dockingStyle)
                {
                    case DockingStyleEnum.Default:
                        return VisualStyle.Default;
                    case DockingStyleEnum.Office2007:
                        return VisualStyle.Office2007;
                    case DockingStyleEnum.OfficeXP:
                        return VisualStyle.OfficeXP;
                    case DockingStyleEnum.VS2005:
                        return VisualStyle.VS2005;
                    default:
                        return VisualStyle.Office2003;
                }
            }
            else
            {
                return VisualStyle.Office2003;
            }
        }

        private void ContextMenuItem_BeforePopup(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;    //not allow popup menu
        }

        #endregion

        #region Constructors and Finalizer

        protected DockManager(
            Form dockingForm,
            byte dockingStyle,
            ImageList dockingImages)
        {
            this.dockingForm = dockingForm;
            this.dockingControl = null;

            this.dockingStyle = dockingStyle;

            this.dockingImages = dockingImages;

            this.dockManager = new StyledDockingManager();
        }

        protected DockManager(
            UserControl dockingControl,
            byte dockingStyle,
            ImageList dockingImages)
        {
            this.dockingForm = null;
            this.dockingControl = dockingControl;

            this.dockingStyle = dockingStyle;

            this.dockingImages = dockingImages;

            this.dockManager = new StyledDockingManager();
        }

        #endregion

        #region Methods

        public void BeginDocking()
        {
            dockManager.BeginInit();
            // Locking the host keeps it from repainting while panels are added; EndDocking unlocks
            // first and only then calls EndInit.
            dockManager.LockHostFormUpdate();
        }

        public void EndDocking()
        {
            dockManager.UnlockHostFormUpdate();
            dockManager.EndInit();
        }

        public void Initialize()
        {
            // The constructor used sets exactly one of these two fields, so only one branch runs.
            if (dockingForm != null)
            {
                dockManager.HostForm = dockingForm;
            }
            if (dockingControl != null)
            {
                dockManager.HostControl = dockingControl;
            }
            dockManager.ThemesEnabled = true;

            dockManager.AutoHideEnabled = true;
            dockManager.AutoHideInterval = 3;

            dockManager.AutoHideSelectionStyle = AutoHideSelectionStyle.Default;

            dockManager.VisualStyle = GetDockingStyle();

            // With persistence off, the manager neither saves nor restores a dock layout between
            // runs.
            dockManager.PersistState = false;

            dockManager.DockTabAlignment = DockTabAlignmentStyle.Top;
            dockManager.DockLabelAlignment = DockLabelAlignmentStyle.Right;

            dockManager.DisallowFloating = true;
            dockManager.ShowCaptionImages = true;
            dockManager.ImageList = dockingImages;

            dockManager.EnableContextMenu = false;


            dockManager.FullCaptionsInAutoHideMode = true;

            // A single font instance is shared by the tab, auto-hide and both caption font
            // settings.
            Font font = new Font("Arial", 9, System.Drawing.FontStyle.Regular);

            dockManager.DockTabFont = font;
            dockManager.AutoHideTabFont = font;
            dockManager.ActiveCaptionFont = font;
            dockManager.InActiveCaptionFont = font;
        }

        public void UnDockControl(Control control)
        {
            dockManager.PurgeControlReference(control);
        }

        #endregion
    }
}
