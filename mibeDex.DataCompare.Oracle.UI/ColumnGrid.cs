/*
 * Shows a read-only, sortable grid listing database columns with their name and condensed data
 * type. Assigning DatabaseColumns wraps each column in a ColumnGridEntity, and PerformDataBinding
 * hands that list to the grid as its DataSource. The list's ITypedList implementation exposes only
 * the Column and ColumnDataType properties, whose names match the field constants used to set up
 * both unbound and bound grid columns.
 */
using System.ComponentModel;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public class ColumnGrid : XceedGridBase
	{
		#region Constants

		private const int COLUMNS_MIN_WIDTH = 30;

		private const int COLUMN_WIDTH = 150;
		/// <summary>
		/// Must equal the ColumnGridEntity property name, because binding and GetItemProperties
		/// look properties up by this string.
		/// </summary>
		private const string COLUMN_FIELD = "Column";

		private const int COLUMN_DATA_TYPE_WIDTH = 130;
		private const string COLUMN_DATA_TYPE_FIELD = "ColumnDataType";

		#endregion

		#region Fields

		private ColumnGridEntityCollection columnGridEntities;

		#endregion

		public ColumnGrid()
		{
		}

		protected override void InitMembers()
		{
			base.InitMembers();

			this.columnGridEntities = null;

			// Each resizable column keeps its default width and cannot shrink below 30 pixels.
			this.resizeColumns = true;
			this.minColumnsWidth = COLUMNS_MIN_WIDTH;

			this.resizableColumns.Add(new ResizableColumn(
				COLUMN_FIELD,
				COLUMN_WIDTH,
				false)
			);

			this.resizableColumns.Add(new ResizableColumn(
				COLUMN_DATA_TYPE_FIELD,
				COLUMN_DATA_TYPE_WIDTH,
				false)
			);
		}

		protected override void InitCustomAppearance(bool issueBeginInit)
		{
			// Callers already inside an init block pass false, so BeginInit/EndInit are not
			// nested.
			if (issueBeginInit) {
				BeginInit();
			}

			this.columnManager.AllowSort = true;
			this.FixedColumnSplitter.Visible = false;

			this.DataRowTemplateStyles.Clear();

			this.RowSelectorPane.Visible = false;
			this.ReadOnly = true;

			if (issueBeginInit) {
				EndInit();
			}
		}

		protected override void CreateUnboundColumns()
		{
			Xceed.Grid.Column column = new Xceed.Grid.Column(COLUMN_FIELD, typeof(string));

			InitColumnNameColumn(column);

			this.Columns.Add(column);

			column = new Xceed.Grid.Column(COLUMN_DATA_TYPE_FIELD, typeof(string));

			InitDataTypeColumn(column);

			this.Columns.Add(column);

		}

		/// <summary>
		/// Binding created columns named after the entity properties, so they are fetched by field
		/// name and given the same title, width and alignment as the unbound ones.
		/// </summary>
		protected override void FinalizeBoundColumns()
		{
			Xceed.Grid.Column column = this.Columns[COLUMN_FIELD];

			InitColumnNameColumn(column);

			column = this.Columns[COLUMN_DATA_TYPE_FIELD];

			InitDataTypeColumn(column);
		}

		protected override void PerformDataBinding()
		{
			// Nothing is bound until DatabaseColumns has received a non-null value.
			if (this.columnGridEntities == null) {
				return;
			}

			this.DataSource = this.columnGridEntities;
		}

		private void InitColumnNameColumn(Xceed.Grid.Column column)
		{
			column.Title = Resources.Text.UILabelResource.GRID_COLUMN;
			column.Width = COLUMN_WIDTH;
			column.MinWidth = COLUMNS_MIN_WIDTH;
			column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
		}

		private void InitDataTypeColumn(Xceed.Grid.Column column)
		{
			column.Title = Resources.Text.UILabelResource.GRID_DATA_TYPE;
			column.Width = COLUMN_DATA_TYPE_WIDTH;
			column.MinWidth = COLUMNS_MIN_WIDTH;
			column.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
		}

		#region Public Properties

		public mibeDex.DataCompare.Core.ColumnCollection DatabaseColumns
		{
			set
			{
				// Assigning null is ignored, so the previously set list stays bound.
				if (value != null) {
					this.columnGridEntities = new ColumnGridEntityCollection(value);
				}
			}
		}

		#endregion

		private class ColumnGridEntity
		{
			#region Fields

			private OracleColumn column;

			#endregion

			public ColumnGridEntity(mibeDex.DataCompare.Core.Column column)
			{
				// The getters assume an OracleColumn, since the as-cast yields null for any other
				// Column type.
				this.column = column as OracleColumn;
			}

			#region Properties

			public string Column {
				get { return this.column.Name; }
			}

			public string ColumnDataType {
				get {
					if (this.column.PlatformDataType != null) {
						return this.column.PlatformDataType.GetCondensedName();
					} else {
						// Shown when the column has no platform data type.
						return "unknown";
					}
				}
			}

			#endregion
		}

		private class ColumnGridEntityCollection : System.Collections.ObjectModel.Collection<ColumnGridEntity>, ITypedList
		{
			public ColumnGridEntityCollection()
			{
			}

			public ColumnGridEntityCollection(mibeDex.DataCompare.Core.ColumnCollection columns)
			{
				foreach (mibeDex.DataCompare.Core.Column c in columns) {
					this.Items.Add(new ColumnGridEntity(c));
				}
			}

			#region ITypedList Members

			/// <summary>
			/// Returns only the two displayed properties, in grid order, so binding produces
			/// exactly the Column and ColumnDataType columns.
			/// </summary>
			public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
			{
				PropertyDescriptorCollection source = TypeDescriptor.GetProperties(typeof(ColumnGridEntity));

				PropertyDescriptorCollection itemProperties = new PropertyDescriptorCollection(null);

				itemProperties.Add(source[COLUMN_FIELD]);
				itemProperties.Add(source[COLUMN_DATA_TYPE_FIELD]);

				return itemProperties;
			}

			public string GetListName(PropertyDescriptor[] listAccessors)
			{
				// Yields "ColumnGridEntityCollection".
				return this.GetType().Name;
			}

			#endregion
		}

	}

}
