using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The columns of a pair that take no part in the comparison because the engine cannot compare
    /// their data type, left and right side by side.
    /// </summary>
    public class ExcludedColumnsUserControl : UserControl
    {
        #region Fields

        private IContainer components = null;
        private SplitContainer splitContainer;
        private Label leftLabel;
        private Label rightLabel;
        private ColumnGrid leftGrid;
        private ColumnGrid rightGrid;

        #endregion

        #region Constructor

        public ExcludedColumnsUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public PairedTable PairedTable
        {
            set
            {
                if (value != null)
                {
                    this.SetEntities(value.LeftEntity, value.RightEntity);
                }
            }
        }

        public PairedView PairedView
        {
            set
            {
                if (value != null)
                {
                    this.SetEntities(value.LeftEntity, value.RightEntity);
                }
            }
        }

        #endregion

        #region Public Methods

        public void LoadData()
        {
            this.leftGrid.LoadData(true);
            this.rightGrid.LoadData(true);
        }

        #endregion

        #region Private Methods

        private void SetEntities(TableViewBase left, TableViewBase right)
        {
            this.leftLabel.Text = left.FullNameDelimited;
            this.rightLabel.Text = right.FullNameDelimited;
            this.leftGrid.DatabaseColumns = left.ExcludedColumns;
            this.rightGrid.DatabaseColumns = right.ExcludedColumns;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.leftLabel = new Label();
            this.rightLabel = new Label();
            this.leftGrid = new ColumnGrid();
            this.rightGrid = new ColumnGrid();
            this.SuspendLayout();

            this.leftLabel.Dock = DockStyle.Top;
            this.leftLabel.Height = 20;
            this.leftLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.rightLabel.Dock = DockStyle.Top;
            this.rightLabel.Height = 20;
            this.rightLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.leftGrid.Dock = DockStyle.Fill;
            this.rightGrid.Dock = DockStyle.Fill;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.leftGrid);
            this.splitContainer.Panel1.Controls.Add(this.leftLabel);
            this.splitContainer.Panel2.Controls.Add(this.rightGrid);
            this.splitContainer.Panel2.Controls.Add(this.rightLabel);

            this.Controls.Add(this.splitContainer);
            this.Name = "ExcludedColumnsUserControl";
            this.Size = new Size(700, 400);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
