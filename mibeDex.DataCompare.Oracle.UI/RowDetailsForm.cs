using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Shows the values of one row column by column: a row found on one side only, or both values
    /// of a row that differs.
    /// </summary>
    public class RowDetailsForm : DialogBaseForm
    {
        #region Fields

        private RowDetailsUserControl rowDetailsUserControl;

        #endregion

        #region Constructor

        public RowDetailsForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads a row of the compared objects. A row that differs shows both sides' values;
        /// another row shows its own side's, the left one's when leftRow is true.
        /// </summary>
        public void LoadData(TableViewBase xEntity, TableViewBase yEntity, Row row, bool leftRow)
        {
            DifferentRow differentRow = row as DifferentRow;
            if (differentRow != null)
            {
                this.rowDetailsUserControl.LoadData(xEntity.MappedColumns, yEntity.MappedColumns, differentRow);
            }
            else
            {
                this.rowDetailsUserControl.LoadData(xEntity.MappedColumns, yEntity.MappedColumns, row, leftRow);
            }
            this.Title = string.Format("{0} - {1}", UILabelResource.ROW_DETAIL_FORM_TITLE,
                differentRow != null ? xEntity.FullNameDelimited + " / " + yEntity.FullNameDelimited : (leftRow ? xEntity : yEntity).FullNameDelimited);
        }

        #endregion

        #region Overrides

        protected override void LoadLayout()
        {
            this.Caption = UILabelResource.ROW_DETAIL_FORM_CAPTION;
            this.Icon = OracleImageManager.Instance.Icon;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            // Nothing to confirm: Close is the only button.
            this.UIOkButton.Visible = false;
            this.UICancelButton.Text = "&Close";
            this.AcceptButton = this.UICancelButton;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.rowDetailsUserControl = new RowDetailsUserControl();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            this.rowDetailsUserControl.Dock = DockStyle.Fill;
            this.rowDetailsUserControl.Name = "rowDetailsUserControl";
            this.centerPanel.Controls.Add(this.rowDetailsUserControl);
            this.centerPanel.Padding = new Padding(5);
            this.ClientSize = new Size(780, 500);
            this.Name = "RowDetailsForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
