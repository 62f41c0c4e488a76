/*
 * Shows script log text in a resizable dialog: LoadLayout sets the titles, icon and buttons, and
 * LoadLogs puts the given text into the viewer that fills the center panel.
 */
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    public partial class ScriptLogForm : DialogBaseForm
    {
        public ScriptLogForm() 
        {
            InitializeComponent();
        }

        protected override void LoadLayout()
        {
            Title = UILabelResource.SCRIPT_LOG_FORM_TITLE;
            Caption = UILabelResource.SCRIPT_LOG_FORM_CAPTION;

            FormBorderStyle = FormBorderStyle.Sizable;
            Icon = OracleImageManager.Instance.Icon;

            UIOkButton.Visible = false;

            UICancelButton.Text = "&Close";
            // With OK hidden, the relabelled cancel button serves as both accept and cancel
            // button, so Enter and Esc both close the dialog.
            AcceptButton = UICancelButton;
            CancelButton = UICancelButton;

            logViewerUserControl.Header = UILabelResource.SCRIPT_LOG_HEADER;
        }

        public void LoadLogs(string logs) 
        {
            logViewerUserControl.Text = logs;
        }
    }
}
