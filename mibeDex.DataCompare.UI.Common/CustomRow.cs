using Xceed.Grid;

namespace mibeDex.DataCompare.UI.Common
{
	/// <summary>
	/// Data row that picks a cell class by the column's data type.
	/// </summary>
	public class CustomRow : Xceed.Grid.DataRow
	{
		// Default constructor. The rowselector is not set by default.
		public CustomRow()
		{
		}

		public CustomRow(RowSelector rowSelector)
			: base(rowSelector)
		{
		}

		// Copy constructor.
		protected CustomRow(CustomRow dataRow) : base(dataRow)
		{
		}

		// Create a specific instance of Cell for this datarow.
		protected override Cell CreateCell(Column parentColumn)
		{
			// Types are matched exactly; any other column type falls back to the default cell.
			if (parentColumn.DataType == typeof(ButtonBoundGridObject))
			{
				return new EntityButtonDataCell(parentColumn);
			}
			else if (parentColumn.DataType == typeof(TableOrViewImageBoundGridObject))
			{
				return new TableOrViewImageDataCell(parentColumn);
			}
			else if (parentColumn.DataType == typeof(GridEntityTypeEnum))
			{
				return new EntityTypeImageDataCell(parentColumn);
			}
			else if (parentColumn.DataType == typeof(GridEntityComparisonStatusEnum))
			{
				return new EntityComparisonStatusImageDataCell(parentColumn);
			}
			else if (parentColumn.DataType == typeof(SpacerCell))
			{
				return new SpacerCell(parentColumn);
			}

			return base.CreateCell(parentColumn);
		}

		// This methods is to be overriden to let the datarow know what instance to clone.
		protected override Row CreateInstance()
		{
			return new CustomRow(this);
		}
	}
}
