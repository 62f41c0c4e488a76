/*
 * Displays a loaded row collection in a virtual grid, with one column per mapped column of the
 * collection's entity. LoadRows must run first: it stores both table views, the paired columns and
 * the rows, then starts the grid. The overrides here then supply the headers from
 * GetColumnDescriptors, the count from GetRowCount and each cell from GetCellData. ShowRowDetails
 * opens a modal form for one row, and Export writes the whole collection to a CSV file the user
 * picks.
 */
using System;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.DataTypes;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    internal sealed class EqualRowGrid : VirtualGrid
    {
        /// <summary>
        /// Both compared table views; this class only passes them on to the row details form.
        /// </summary>
        TableViewBase xEntity;
        TableViewBase yEntity;
        /// <summary>
        /// Gives GetCellData the left-side data type for a column index, so its order has to match
        /// the order of each row's Values.
        /// </summary>
        PairedColumnCollection pairedColumns;
        /// <summary>
        /// Rows on display; null until LoadRows runs, and while it is null GetColumnDescriptors
        /// returns an empty set.
        /// </summary>
        RowCollection dataRows;

        #region Constructor
        public EqualRowGrid()
        { }
        #endregion

        #region Overrides
        protected override void InitMembers()
        {
            base.InitMembers();

            // Resets the rows along with the base members, so GetColumnDescriptors yields no
            // columns until LoadRows sets new rows.
            dataRows = null;
        }

        /// <summary>
        /// Perform additional grid initialization
        /// </summary>
        protected override void PerformCustomGridInit()
        { }

        /// <summary>
        /// Get column descriptions for each column in dataset
        /// </summary>
        protected override ColumnDescriptorCollection GetColumnDescriptors()
        {
            ColumnDescriptor cd;
            ColumnDescriptorCollection columns =
                new ColumnDescriptorCollection();

            if (dataRows == null)
                return columns;

            // Headers follow the order of the entity's mapped columns.
            foreach (Column pc in dataRows.Entity.MappedColumns)
            {
                cd = OperationHelper.GetColumnDescriptor(pc);
                // Flag any included primary key columns as key columns
                if (dataRows.SelectedIndex != null)
                {
                    foreach (DataIndexColumn dc in dataRows.SelectedIndex.Columns)
                    {
                        // A name match is decided by StringHelper.Compare returning 0. The first
                        // matching index column marks this column as a key and gives it image 0,
                        // then the inner loop stops.
                        if (mibeDex.DataCompare.Core.StringHelper.Compare(dc.Name, pc.Name) == 0)
                        {
                            cd.IsKeyColumn = true;
                            cd.ImageIndex = 0;
                            break;
                        }
                    }
                }

                columns.Add(cd);
            }

            return columns;
        }

        /// <summary>
        /// Obtain the data for the cell at the location provided
        /// </summary>
        /// <param name="rowIndex">Row index</param>
        /// <param name="colIndex">Column index</param>
        /// <param name="colored">Color this cell or not</param>
        /// <returns>Object populating the cell</returns>
        protected override object GetCellData(int rowIndex, int colIndex,
            out bool colored)
        {
            colored = false;
            try
            {
                // The type is read from the left side only. Collection and object columns show a
                // fixed label instead of their value, so an OBJECT column shows "Object data" in
                // every row.
                OracleDataType type =
                    pairedColumns[colIndex].LeftEntity.PlatformDataType as OracleDataType;
                if (type.DataType == OracleDataTypeEnum.COLLECTION)
                    return "Collection data";
                else if (type.DataType == OracleDataTypeEnum.OBJECT)
                    return "Object data";
                else
                    return dataRows[rowIndex].Values[colIndex];
            }
            catch(SerializationException ex)
            {
                // A serialization failure logs only the exception message, while any other failure
                // is logged through the row-load text resource; both leave the cell empty by
                // returning null.
                UIMessageDispatcher.Instance.WriteLine(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                UIMessageDispatcher.Instance.WriteLine(string.Format(TextResource.ROW_LOAD_FAILED, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Return number of rows for this grid to display
        /// </summary>
        protected override int GetRowCount()
        {
            return dataRows.Count;
        }

        /// <summary>
        /// Toggle the grid rows between included and excluded
        /// </summary>
        /// <param name="included">Included or not</param>
        protected override void ToggleIncludedFlag(bool included)
        { }

        /// <summary>
        /// Init context menu
        /// </summary>
        protected override void InitContextMenu()
        {
            base.InitContextMenu();
            // Items are removed from the highest index down, because each removal shifts later
            // items up. Removing index 0 first would move the original item 1 to index 0, and the
            // next call would take the wrong item.
            contexMenu.Items.RemoveAt(2);
            contexMenu.Items.RemoveAt(1);
            contexMenu.Items.RemoveAt(0);
        }

        /// <summary>
        /// Show row detail for selected row
        /// </summary>
        protected override void ShowRowDetails(int itemIndex)
        {
            RowDetailsForm rdf = new RowDetailsForm();
            // ShowDialog blocks until the user closes the form.
            rdf.LoadData(xEntity, yEntity, dataRows[itemIndex], true);
            rdf.ShowDialog();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Load row list
        /// </summary>
        public void LoadRows(TableViewBase xEntity, TableViewBase yEntity,
            PairedColumnCollection pairedColumns, RowCollection dataRows)
        {
            // The overrides above read these fields, so they are assigned before Init,
            // BeginDataMode and Refresh run.
            this.xEntity = xEntity;
            this.yEntity = yEntity;
            this.pairedColumns = pairedColumns;
            this.dataRows = dataRows;

             Init();
             BeginDataMode();
             Refresh();
        }

        /// <summary>
        /// Export to external
        /// </summary>
        public override void Export()
        {
            try
            {
                // With no rows, the method returns without opening a dialog or telling the user.
                if (dataRows == null || dataRows.Count == 0)
                {
                    // Silent operation
                    return;
                }

                // The suggested name drops the characters FileHelper removes and appends a suffix:
                // an entity named EMP gives EMP_EqualRows.
                string exportName = FileHelper.RemoveInvalidChars(dataRows.Entity.Name) +
                    "_EqualRows";
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "csv file (*.csv)|*.csv|All files (*.*)|*.*";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                sfd.Title = "Comma-separated values file";
                sfd.FileName = exportName;

                // Nothing is written if the user cancels the dialog.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    RowExporter exporter = new RowExporter();
                    exporter.Export(this.dataRows, sfd.FileName);
                    DialogHelper.ShowInfoDialog(TextResource.ROW_EXPORT_SUCCEEDED);
                }
            }
            catch (OperationException ex)
            {
                // Only OperationException is turned into a warning dialog; other exceptions from
                // the dialog or the exporter propagate to the caller.
                DialogHelper.ShowWarningDialog(ex.ToString());
            }
        }
        #endregion
    }
}
