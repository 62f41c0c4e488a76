using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Asks how often, in seconds, the trace data of one server of a trace is loaded.
    /// </summary>
    public class SetTraceSqlServerLoadInterval : BaseDialogForm
    {
        #region Fields

        private Label lblInterval;
        private NumericUpDown numInterval;

        #endregion

        #region Constructor

        public SetTraceSqlServerLoadInterval()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The load interval in seconds.
        /// </summary>
        public int Interval
        {
            get { return (int)this.numInterval.Value; }
            set { this.numInterval.Value = Math.Max(this.numInterval.Minimum, Math.Min(this.numInterval.Maximum, value)); }
        }

        /// <summary>
        /// The window's caption, e.g. the server the interval is for.
        /// </summary>
        public string WindowTitle
        {
            get { return this.Text; }
            set
            {
                this.Text = value;
                this.lblObject.Text = value;
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblInterval = new Label();
            this.numInterval = new NumericUpDown();
            ((ISupportInitialize)(this.numInterval)).BeginInit();
            this.SuspendLayout();
            this.pnlHeader.Size = new Size(320, 51);
            this.lblHeaderTitle.Text = "Load Frequency";
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.clock;
            this.pbObject.Location = new Point(280, 9);
            this.gbHeaderLine.Size = new Size(330, 3);
            this.gbContent.Location = new Point(-1, 100);
            this.gbContent.Size = new Size(330, 3);
            this.btnOk.Location = new Point(158, 112);
            this.btnCancel.Location = new Point(239, 112);
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new Point(16, 68);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new Size(160, 20);
            this.lblInterval.Text = "Load data every (seconds)";
            // 
            // numInterval
            // 
            this.numInterval.Location = new Point(180, 66);
            this.numInterval.Maximum = new decimal(new int[] { 2147483, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new Size(120, 20);
            this.numInterval.TabIndex = 0;
            this.numInterval.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // SetTraceSqlServerLoadInterval
            // 
            this.ClientSize = new Size(320, 145);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.numInterval);
            this.Name = "SetTraceSqlServerLoadInterval";
            ((ISupportInitialize)(this.numInterval)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
