using Xceed.Grid;
using Xceed.Utils.Collections;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Row that creates a button cell for columns holding mapped schema entities.
    /// The other cells are created by the base row.
    /// </summary>
    public class MappedSchemaRow : DataRow
    {
        public MappedSchemaRow() : base() { }
        public MappedSchemaRow(RowSelector rowSelector) : base(rowSelector) { }
        protected MappedSchemaRow(MappedSchemaRow dataRow) : base(dataRow) { }

        /// <summary>
        /// Decides cell type from the column's DataType, so a column must be typed
        /// MappedSchemaGridEntity to get a button.
        /// </summary>
        protected override Cell CreateCell(Column parentColumn)
        {
            if (parentColumn.DataType == typeof(MappedSchemaGridEntity))
            {
                return new MappedSchemaButtonDataCell(parentColumn);
            }
            else
            {
                return base.CreateCell(parentColumn);
            }
        }

        /// <summary>
        /// Templates are cloned through this, so clones stay MappedSchemaRow and keep the button
        /// cells.
        /// </summary>
        protected override Row CreateInstance()
        {
            return new MappedSchemaRow(this);
        }
    }
}
