/*
 * Shows one side's rows of a table comparison in a virtual grid, with an include flag column
 * followed by one column per mapped column of the rows' entity. Columns belonging to the row
 * collection's selected index are marked as keys. LoadRows must store the entities, paired columns
 * and rows before it calls Init, BeginDataMode and Refresh, because the base grid then reads them
 * back through the overrides here. Ticking the include checkbox writes Included on the row and
 * marks the collection as changed. The Left/Right grid type sets the export file suffix and the
 * side flag passed to the details form.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.DataTypes;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	internal sealed class MissingRowGrid : VirtualGrid
	{
		#region Types

		internal enum GridTypeEnum
		{
			Left,
			Right
		}

		#endregion

		#region Members

		private TableViewBase xEntity;
		private TableViewBase yEntity;
		private PairedColumnCollection pairedColumns;

		private RowCollection dataRows;
		private GridTypeEnum gridType;

		#endregion

		#region Initialization

		public MissingRowGrid(GridTypeEnum gridType)
		{
			this.gridType = gridType;
		}

		#endregion

		#region Implementation

		protected override void InitMembers()
		{
			base.InitMembers();
			// With no rows, GetColumnDescriptors returns an empty collection until LoadRows
			// supplies data.
			this.dataRows = null;
		}

		protected override void PerformCustomGridInit()
		{}

		protected override ColumnDescriptorCollection GetColumnDescriptors()
		{
			var columns = new ColumnDescriptorCollection();
			if (this.dataRows == null) return columns;

			columns.Add(ColumnDescriptor.CreateIncludeColumn());
			foreach (Column col in this.dataRows.Entity.MappedColumns)
			{
				var descriptor = OperationHelper.GetColumnDescriptor(col);

				// A column is flagged as a key if its name matches any column of the selected
				// index; the first match sets the key image and ends the inner search.
				if (this.dataRows.SelectedIndex != null)
				{
					foreach (DataIndexColumn idxCol in this.dataRows.SelectedIndex.Columns)
					{
						if (StringHelper.Compare(idxCol.Name, col.Name) == 0)
						{
							descriptor.IsKeyColumn = true;
							descriptor.ImageIndex = 0;
							break;
						}
					}
				}

				columns.Add(descriptor);
			}
			return columns;
		}

		protected override object GetCellData(int rowIndex, int colIndex, out bool colored)
		{
			colored = false;
			try
			{
				// Column 0 is the include flag, so data columns are offset by one: colIndex 3
				// reads pairedColumns[2] and Values[2].
				if (colIndex == 0)
				{
					return (this.dataRows[rowIndex].Included ? "true" : "false");
				}

				// The cell's type is taken from the left entity of the column pair.
				OracleDataType dataType = this.pairedColumns[colIndex-1].LeftEntity.PlatformDataType as OracleDataType;
				if (dataType.DataType == OracleDataTypeEnum.Collection)
				{
					return "Collection data";
				}
				else if (dataType.DataType == OracleDataTypeEnum.Object)
				{
					return "Object data";
				}

				return this.dataRows[rowIndex].Values[colIndex-1];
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
				// Here grid coordinates are 1-based, with row 0 as the header and column 1 as the
				// include checkbox, so RowIndex 1 updates dataRows[0].
				if (this.dataMode && (e.RowIndex > 0) && (e.RowIndex <= this.dataRows.Count) && (e.ColIndex == 1) && (e.Style.CellValue != null))
				{
					this.dataRows[e.RowIndex - 1].Included = (bool)e.Style.CellValue;
					// Records the edit on the collection after the flag is set.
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
			RowDetailsForm frm = new RowDetailsForm();
			// The final argument is true only for the Left grid.
			frm.LoadData(this.xEntity, this.yEntity, this.dataRows[itemIndex], (this.gridType == GridTypeEnum.Left));
			frm.ShowDialog();
		}

		#endregion

		#region Commands

		public void LoadRows(TableViewBase xEntity, TableViewBase yEntity, PairedColumnCollection pairedColumns, RowCollection dataRows)
		{
			this.xEntity = xEntity;
			this.yEntity = yEntity;
			this.pairedColumns = pairedColumns;
			this.dataRows = dataRows;

			// The fields must already be assigned here because the overrides called during setup
			// read them.
			Init();
			BeginDataMode();
			Refresh();
		}

		public override void Export()
		{
			try
			{
				// Nothing is exported when there are no rows.
				if (dataRows == null || dataRows.Count == 0) return;
				// For an entity named ORDERS on the left grid, the suggested name is
				// ORDERS_LeftRows.
				string defaultFileName = FileHelper.RemoveInvalidChars(this.dataRows.Entity.Name) + ((this.gridType == GridTypeEnum.Left) ? "_LeftRows" : "_RightRows");
				SaveFileDialog frm = new SaveFileDialog();
				frm.Filter = "csv file (*.csv)|*.csv|All files (*.*)|*.*";
				frm.FilterIndex = 0;
				frm.RestoreDirectory = true;
				frm.Title = "Comma-separated values file";
				frm.FileName = defaultFileName;
		
				if (frm.ShowDialog() == DialogResult.OK)
				{
					RowExporter exporter = new RowExporter();
					exporter.Export(this.dataRows, frm.FileName);
					DialogHelper.ShowInfoDialog(TextResource.ROW_EXPORT_SUCCEEDED);
				}
			}
			catch (OperationException ex)
			{
				DialogHelper.ShowWarningDialog(ex.ToString());
			}
		}

		#endregion
	}
}
