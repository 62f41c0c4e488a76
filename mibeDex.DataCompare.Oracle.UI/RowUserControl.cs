using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The rows of the pair chosen in the results grid, one tab a kind: rows that differ, rows
    /// only on the left, rows only on the right, and equal rows (kept only when the options ask
    /// for them). The check boxes choose the rows the synchronization script acts on.
    /// </summary>
    public class RowUserControl : UserControl
    {
        #region Constants

        private const int EQUAL_IMAGE_INDEX = 0;
        private const int LEFT_IMAGE_INDEX = 1;
        private const int RIGHT_IMAGE_INDEX = 2;
        private const int DIFFERENT_IMAGE_INDEX = 3;

        #endregion

        #region Fields

        private IContainer components;
        private TabControl tabControl;
        private TabPage differentPage;
        private TabPage leftPage;
        private TabPage rightPage;
        private TabPage equalPage;
        private DifferentRowGrid differentGrid;
        private MissingRowGrid leftGrid;
        private MissingRowGrid rightGrid;
        private EqualRowGrid equalGrid;

        #endregion

        #region Constructor

        public RowUserControl()
        {
            this.InitializeComponent();
            this.SetCounts(0, 0, 0, 0);
        }

        #endregion

        #region Public Methods

        public void LoadRows(PairedTable pair)
        {
            if (pair == null)
            {
                return;
            }
            this.LoadRows(pair.LeftEntity, pair.RightEntity, pair.PairedColumns, pair.DifferentRows, pair.LeftRows, pair.RightRows, pair.EqualRows);
        }

        public void LoadRows(PairedView pair)
        {
            if (pair == null)
            {
                return;
            }
            this.LoadRows(pair.LeftEntity, pair.RightEntity, pair.PairedColumns, pair.DifferentRows, pair.LeftRows, pair.RightRows, pair.EqualRows);
        }

        /// <summary>
        /// Exports the rows of the tab shown.
        /// </summary>
        public void ExportRows()
        {
            if (this.tabControl.SelectedTab == this.differentPage)
            {
                this.differentGrid.Export();
            }
            else if (this.tabControl.SelectedTab == this.leftPage)
            {
                this.leftGrid.Export();
            }
            else if (this.tabControl.SelectedTab == this.rightPage)
            {
                this.rightGrid.Export();
            }
            else
            {
                this.equalGrid.Export();
            }
        }

        #endregion

        #region Private Methods

        private void LoadRows(TableViewBase xEntity, TableViewBase yEntity, PairedColumnCollection pairedColumns,
            RowCollection differentRows, RowCollection leftRows, RowCollection rightRows, RowCollection equalRows)
        {
            this.SuspendLayout();
            this.differentGrid.LoadRows(xEntity, yEntity, pairedColumns, differentRows);
            this.leftGrid.LoadRows(xEntity, yEntity, pairedColumns, leftRows);
            this.rightGrid.LoadRows(xEntity, yEntity, pairedColumns, rightRows);
            this.equalGrid.LoadRows(xEntity, yEntity, pairedColumns, equalRows);
            this.SetCounts(differentRows.Count, leftRows.Count, rightRows.Count, equalRows.Count);
            this.ResumeLayout(true);
        }

        private void SetCounts(int different, int left, int right, int equal)
        {
            this.differentPage.Text = string.Format("{0} ({1})", UILabelResource.ROW_CONTROL_TAB_DIFFERENT, different);
            this.leftPage.Text = string.Format("{0} ({1})", UILabelResource.ROW_CONTROL_TAB_LEFT, left);
            this.rightPage.Text = string.Format("{0} ({1})", UILabelResource.ROW_CONTROL_TAB_RIGHT, right);
            this.equalPage.Text = string.Format("{0} ({1})", UILabelResource.ROW_CONTROL_TAB_EQUAL, equal);
        }

        private static TabPage CreatePage(Control grid, int imageIndex)
        {
            TabPage page = new TabPage();
            page.ImageIndex = imageIndex;
            page.Padding = new Padding(3);
            page.BackColor = Color.White;
            page.Controls.Add(grid);
            grid.Dock = DockStyle.Fill;
            return page;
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
            this.tabControl = new TabControl();
            this.differentGrid = new DifferentRowGrid();
            this.leftGrid = new MissingRowGrid(MissingRowGrid.GridTypeEnum.Left);
            this.rightGrid = new MissingRowGrid(MissingRowGrid.GridTypeEnum.Right);
            this.equalGrid = new EqualRowGrid();
            this.SuspendLayout();

            this.tabControl.ImageList = OracleImageManager.Instance.RowTabImageList;
            this.differentPage = CreatePage(this.differentGrid, DIFFERENT_IMAGE_INDEX);
            this.leftPage = CreatePage(this.leftGrid, LEFT_IMAGE_INDEX);
            this.rightPage = CreatePage(this.rightGrid, RIGHT_IMAGE_INDEX);
            this.equalPage = CreatePage(this.equalGrid, EQUAL_IMAGE_INDEX);
            this.tabControl.TabPages.AddRange(new TabPage[] { this.differentPage, this.leftPage, this.rightPage, this.equalPage });
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "RowUserControl";
            this.Padding = new Padding(3);
            this.Size = new Size(800, 270);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
