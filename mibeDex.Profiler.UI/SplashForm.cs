using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// The "please wait" window shown while a trace starts or stops; the caller sets lblTitle and
    /// closes it when the work is done.
    /// </summary>
    public class SplashForm : Form
    {
        #region Fields

        internal Label lblTitle;
        private PictureBox pbLogo;

        #endregion

        #region Constructor

        public SplashForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.pbLogo = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::mibeDex.Profiler.UI.Properties.Resources.mibeDex_SplashScreenNew;
            this.pbLogo.Location = new Point(12, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(48, 48);
            this.pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblTitle.Location = new Point(70, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(300, 48);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SplashForm
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(384, 72);
            this.ControlBox = false;
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "mibeDex Profiler";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
