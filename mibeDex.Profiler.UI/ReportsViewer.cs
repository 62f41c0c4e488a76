using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// The tab that shows a printable report; ReportsFactory loads the report and its data into
    /// rptViewer.
    /// </summary>
    public class ReportsViewer : UserControl
    {
        #region Fields

        internal Microsoft.Reporting.WinForms.ReportViewer rptViewer;

        #endregion

        #region Constructor

        public ReportsViewer()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.rptViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptViewer
            // 
            this.rptViewer.Dock = DockStyle.Fill;
            this.rptViewer.Name = "rptViewer";
            // 
            // ReportsViewer
            // 
            this.Controls.Add(this.rptViewer);
            this.Name = "ReportsViewer";
            this.Size = new System.Drawing.Size(816, 451);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
