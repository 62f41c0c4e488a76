using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.DataTypes;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Grid of the rows found on both sides with other values: the include check box, then for
    /// each compared column its left and its right value side by side. The cells of a column whose
    /// values differ are highlighted.
    /// </summary>
    internal sealed class DifferentRowGrid : VirtualGrid
    {
        #region Constants

        private const int LEFT_COLUMN_IMAGE_INDEX = 1;
        private const int RIGHT_COLUMN_IMAGE_INDEX = 2;
        private const string LEFT_SUFFIX = " (left)";
        private const string RIGHT_SUFFIX = " (right)";

        #endregion

        #region Members

        private TableViewBase xEntity;
        private TableViewBase yEntity;
        private PairedColumnCollection pairedColumns;
        private RowCollection dataRows;

        #endregion

        #region Implementation

        protected override void InitMembers()
        {
            base.InitMembers();
            this.dataRows = null;
        }

        protected override void PerformCustomGridInit()
        {
        }

        protected override ColumnDescriptorCollection GetColumnDescriptors()
        {
            ColumnDescriptorCollection columns = new ColumnDescriptorCollection();
            if (this.dataRows == null)
            {
                return columns;
            }

            columns.Add(ColumnDescriptor.CreateIncludeColumn());
            ColumnCollection rightColumns = this.yEntity.MappedColumns;
            for (int i = 0; i < this.xEntity.MappedColumns.Count; i++)
            {
                ColumnDescriptor left = OperationHelper.GetColumnDescriptor(this.xEntity.MappedColumns[i]);
                ColumnDescriptor right = OperationHelper.GetColumnDescriptor(rightColumns[i]);
                left.Name = this.xEntity.MappedColumns[i].Name + LEFT_SUFFIX;
                right.Name = rightColumns[i].Name + RIGHT_SUFFIX;
                left.ImageIndex = LEFT_COLUMN_IMAGE_INDEX;
                right.ImageIndex = RIGHT_COLUMN_IMAGE_INDEX;
                right.DoColorBackground = true;
                if (this.IsKeyColumn(this.xEntity.MappedColumns[i]))
                {
                    left.IsKeyColumn = true;
                    right.IsKeyColumn = true;
                }
                columns.Add(left);
                columns.Add(right);
            }
            return columns;
        }

        /// <summary>
        /// Column 0 is the include flag; data column 2n is the left value of the n-th compared
        /// column, 2n + 1 its right value.
        /// </summary>
        protected override object GetCellData(int rowIndex, int colIndex, out bool colored)
        {
            colored = false;
            try
            {
                DifferentRow row = (DifferentRow)this.dataRows[rowIndex];
                if (colIndex == 0)
                {
                    return row.Included ? "true" : "false";
                }

                int column = (colIndex - 1) / 2;
                OracleDataType dataType = this.pairedColumns[column].LeftEntity.PlatformDataType as OracleDataType;
                if (dataType.DataType == OracleDataTypeEnum.Collection)
                {
                    return "Collection data";
                }
                else if (dataType.DataType == OracleDataTypeEnum.Object)
                {
                    return "Object data";
                }

                PairedValue value = row.PairedValues[column];
                colored = !object.Equals(value.LeftValue, value.RightValue);
                return ((colIndex - 1) % 2 == 0) ? value.LeftValue : value.RightValue;
            }
            catch (SerializationException ex)
            {
                UIMessageDispatcher.Instance.WriteLine(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                UIMessageDispatcher.Instance.WriteLine(string.Format(TextResource.ROW_LOAD_FAILED, ex.Message));
                return null;
            }
        }

        protected override int GetRowCount()
        {
            return this.dataRows.Count;
        }

        protected override void OnSaveCellInfo(GridSaveCellInfoEventArgs e)
        {
            base.OnSaveCellInfo(e);
            try
            {
                // Grid rows and columns count from 1; column 1 is the include check box.
                if (this.dataMode && (e.RowIndex > 0) && (e.RowIndex <= this.dataRows.Count) && (e.ColIndex == 1) && (e.Style.CellValue != null))
                {
                    this.dataRows[e.RowIndex - 1].Included = (bool)e.Style.CellValue;
                    this.dataRows.MarkAsChanged();
                }
            }
            catch (Exception ex)
            {
                UIMessageDispatcher.Instance.WriteLine(string.Format(TextResource.ROW_SET_FAILED, ex.Message));
                DialogHelper.ShowWarningDialog(string.Format(TextResource.ROW_SET_FAILED, ex.Message));
            }
        }

        protected override void ToggleIncludedFlag(bool included)
        {
            this.dataRows.ToggleIncludedFlag(included);
        }

        protected override void ShowRowDetails(int itemIndex)
        {
            RowDetailsForm form = new RowDetailsForm();
            form.LoadData(this.xEntity, this.yEntity, this.dataRows[itemIndex], true);
            form.ShowDialog();
        }

        #endregion

        #region Commands

        public void LoadRows(TableViewBase xEntity, TableViewBase yEntity, PairedColumnCollection pairedColumns, RowCollection dataRows)
        {
            this.xEntity = xEntity;
            this.yEntity = yEntity;
            this.pairedColumns = pairedColumns;
            this.dataRows = dataRows;

            this.Init();
            this.BeginDataMode();
            this.Refresh();
        }

        public override void Export()
        {
            try
            {
                if (this.dataRows == null || this.dataRows.Count == 0)
                {
                    return;
                }
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "csv file (*.csv)|*.csv|All files (*.*)|*.*";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.Title = "Comma-separated values file";
                dialog.FileName = FileHelper.RemoveInvalidChars(this.dataRows.Entity.Name) + "_DifferentRows";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    RowExporter exporter = new RowExporter();
                    exporter.Export(this.dataRows, dialog.FileName);
                    DialogHelper.ShowInfoDialog(TextResource.ROW_EXPORT_SUCCEEDED);
                }
            }
            catch (OperationException ex)
            {
                DialogHelper.ShowWarningDialog(ex.ToString());
            }
        }

        #endregion

        #region Private Methods

        private bool IsKeyColumn(Column column)
        {
            if (this.dataRows.SelectedIndex == null)
            {
                return false;
            }
            foreach (DataIndexColumn indexColumn in this.dataRows.SelectedIndex.Columns)
            {
                if (StringHelper.Compare(indexColumn.Name, column.Name) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
