/*
 * Shows a single borderless splash window with a background image and bottom-right version text,
 * and keeps it on screen for a minimum time. The static methods work on one shared instance:
 * CreateInstance builds and shows it, and the others do nothing while it is null. Showing the form
 * starts a one-shot timer. A close request that arrives before the timer fires is cancelled and
 * repeated from the tick handler. Only the close that gets through disposes the timer and raises
 * SplashScreenFormClosed.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
#endregion

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Provides a splash screen shown while the application starts
    /// </summary>
    public partial class SplashScreenForm : DropShadowForm
    {
        #region Variables
        /// <summary>
        /// Shared by every static method; it is set back to null by CloseInstance.
        /// </summary>
        private static SplashScreenForm Instance = null;
        private TimeSpan minDuration;
        private Timer timer = null;
        /// <summary>
        /// Set only by the timer tick; OnFormClosing checks it to decide whether a close may go
        /// ahead.
        /// </summary>
        private bool minDurationCompleted;
        /// <summary>
        /// Records that a close was cancelled early, so the tick handler knows to close the form
        /// once the minimum time has passed.
        /// </summary>
        private bool waitForTimer;
        string splashText;
        #endregion

        #region Constructors
        private SplashScreenForm()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize
        /// </summary>
        private void Init()
        {
            minDuration = TimeSpan.FromSeconds(2);
            BackColor = Color.White;
            // Setting the image triggers OnBackgroundImageChanged, which sizes the window to fit
            // the image.
            BackgroundImage = OracleImageManager.Instance.SplashImage;
            BackgroundImageLayout = ImageLayout.None;

            AssemblyInfoBase ai = AssemblyInfo.Instance;
            AssemblyInfoBase aiOracle = Oracle.AssemblyInfo.Instance;
            // Gives the description followed by two version lines, which the Paint handler draws.
            StringBuilder sbSplash = new StringBuilder(Resources.Text.TextResource.APPLICATION_DESCRIPTION);
            sbSplash.AppendFormat("\nUI Version: {0}\nOracle API Version: {1}",ai.Version,aiOracle.Version);
            splashText = sbSplash.ToString();
        }

        /// <summary>
        /// Raises SplashScreenFormClosed event
        /// </summary>
        private void OnSplashScreenFormClosed()
        {
            if(SplashScreenFormClosed != null)
            {
                SplashScreenFormClosed(this, new EventArgs());
            }
        }

        /// <summary>
        /// On background image changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            if (BackgroundImage != null)
            {
                // The extra 5 pixels of height leave a strip under the image; a 400x300 image
                // gives a 400x305 client area.
                ClientSize = new Size(
                    BackgroundImage.Size.Width,
                    BackgroundImage.Size.Height + 5);
            }
            else
            {
                ClientSize = Size.Empty;
            }
        }

        /// <summary>
        /// OnVisibleChanged
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The timer starts each time the form becomes visible, so showing it again after
            // hiding restarts the minimum duration.
            if (Visible && minDuration.TotalMilliseconds > 0)
            {
                minDurationCompleted = false;
                waitForTimer = false;
                timer = new Timer();
                timer.Interval = (int)minDuration.TotalMilliseconds;
                // A WinForms timer, so the tick runs on the UI thread together with the closing
                // logic.
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
            }
        }

        /// <summary>
        /// Handles form closing event
        /// </summary>
        /// <param name="e">FormClosingEventArgs</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling here keeps the form open; timer_Tick later calls Close again, and by then
            // minDurationCompleted is true.
            if (!minDurationCompleted && minDuration > TimeSpan.Zero)
            {
                waitForTimer = true;
                e.Cancel = true;
            }
            else
            {
                // Any exception while releasing the timer, such as one from a null timer, is
                // ignored so the close still completes.
                try
                {
                    timer.Tick -= new EventHandler(timer_Tick);
                    timer.Dispose();
                    timer = null;
                }
                catch (Exception) { }
                // Subscribers are told about the close before the base closing handling runs.
                OnSplashScreenFormClosed();
                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Handles timer event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire only once.
            timer.Stop();
            minDurationCompleted = true;
            if (waitForTimer)
            {
                // Re-enters OnFormClosing, which now lets the close through.
                Close();
            }
        }
        #endregion

        #region Event Handlers

        private void SplashScreenForm_Paint(object sender, PaintEventArgs e)
        {
            if (string.IsNullOrEmpty(splashText))
            {
                return;
            }
            Rectangle trect = ClientRectangle;
            // Shrinks the text area by 42 px on each side and 5 px at top and bottom; a 400x305
            // client gives a 316x295 rectangle starting at (42, 5).
            trect.Inflate(-42, -5);
            using (Font font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                using (StringFormat sformat = new StringFormat())
                {
                    // Far alignment on both axes puts the text in the bottom-right corner of that
                    // rectangle.
                    sformat.Alignment = StringAlignment.Far;
                    sformat.LineAlignment = StringAlignment.Far;
                    e.Graphics.DrawString(this.splashText, font, SystemBrushes.WindowText, trect, sformat);
                }
            }
        }

        private void AttachPaintEventHandler()
        {
            Paint += new PaintEventHandler(SplashScreenForm_Paint);
        }

        private void DetachPaintEventHandler()
        {
            Paint -= new PaintEventHandler(SplashScreenForm_Paint);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the given owner to the splash instance
        /// </summary>
        /// <param name="owner">Form</param>
        public static void SetOwner(Form owner)
        {
            if (Instance != null)
            {
                Instance.Owner = owner;
            }
        }

        /// <summary>
        /// Attaches splash screen closed event handler
        /// </summary>
        /// <param name="closedEventHandler">EventHandler</param>
        public static void AttachedClosedEventHandler(EventHandler closedEventHandler)
        {
            if(Instance != null)
            {
                // Removal with a new wrapper still works because delegates compare equal when
                // their target and method match.
                Instance.SplashScreenFormClosed += new EventHandler(closedEventHandler);
            }
        }

        /// <summary>
        /// Dettaches splash screen closed event handler
        /// </summary>
        /// <param name="closedEventHandler">EventHandler</param>
        public static void DettachClosedEventHandler(EventHandler closedEventHandler)
        {
            if (Instance != null)
            {
                Instance.SplashScreenFormClosed -= new EventHandler(closedEventHandler);
            }
        }
        /// <summary>
        /// Creates the single instance of the SplashScreenForm
        /// </summary>
        public static void CreateInstance()
        {
            if(Instance == null)
            {
                Instance = new SplashScreenForm();
            }
            // The Paint handler is attached here rather than in the constructor, so CloseInstance
            // can detach it.
            Instance.AttachPaintEventHandler();
            Instance.Show();
            // Processes pending messages so the splash is painted right away, before startup work
            // blocks the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the SplashScreenForm if the form instance is not null
        /// </summary>
        public static void CloseInstance()
        {
            if (Instance != null)
            {
                Instance.DetachPaintEventHandler();
                Instance.Close();
                // Cleared even when the close was cancelled; the form then closes itself on the
                // timer tick without its Paint handler.
                Instance = null;
            }
        }

        /// <summary>
        /// Hides the instance
        /// </summary>
        public static void HideInstance()
        {
            if(Instance != null)
            {
                Instance.Hide();
            }
        }
        #endregion

        #region Custom Events

        /// <summary>
        /// SplashScreenFormClosed
        /// </summary>
        public event EventHandler SplashScreenFormClosed;
        #endregion
    }
}
