/*
 * A read-only, single-column grid that lists the schemas of one database, one row per schema. Its
 * base class drives setup through the overrides: InitMembers registers the column as resizable,
 * CreateUnboundColumns adds it, and InitCustomAppearance sets sorting, read-only mode and borders.
 * Nothing is data-bound, because LoadData and the binding hooks are empty, so rows come only from
 * AddSchema calls. Each row's Tag holds its Schema object, so GetSelectedSchema returns the object
 * itself rather than its displayed name.
 */
namespace mibeDex.DataCompare.UI.Common
{
	using System.Windows.Forms;

	using Xceed.Grid;
	using Column = Xceed.Grid.Column;

	using mibeDex.DataCompare.Core;
	using mibeDex.DataCompare.UI.Common.Resources.Text;

	/// <summary>
	/// Represents the a grid for displaying a database schemas, contactnated with their owners.
	/// </summary>
	public sealed class SchemaGrid : XceedGridBase
	{
		private const int COLUMNS_MIN_WIDTH = 50;

		private const int SCHEMA_NAME_COLUMN_WIDTH = 250;

		private const string SCHEMA_NAME_COLUMN_FIELD = "Schema";

		private Database database;
		private bool isLeftDatabase;

		private void InitSchemaNameColumn()
		{
			Column column = new Column(SCHEMA_NAME_COLUMN_FIELD, typeof(string));
			column.Title = UILabelResource.GRID_ENTITY_SCHEMA;
			column.Width = SCHEMA_NAME_COLUMN_WIDTH;
			// Grids for the left database right-align the schema name, and all others left-align
			// it.
			column.HorizontalAlignment = this.isLeftDatabase ? Xceed.Grid.HorizontalAlignment.Right : Xceed.Grid.HorizontalAlignment.Left;
			base.Columns.Add(column);
		}
		
		protected override void InitMembers()
		{
			base.InitMembers();

			resizeColumns = true;
			resizableColumns.Add(new ResizableColumn(SCHEMA_NAME_COLUMN_FIELD, SCHEMA_NAME_COLUMN_WIDTH, false));
		}

		protected override void InitCustomAppearance(bool beginInit)
		{
			// BeginInit and EndInit wrap the changes only when beginInit is true, so a caller that
			// passes false must handle the init block itself.
			if (beginInit)
				BeginInit();

            columnManager.AllowSort = true;
			FixedColumnSplitter.Visible = false;     
			DataRowTemplateStyles.Clear();
			ReadOnly = true;
			ShowFocusRectangle = false;
			RowSelectorPane.Visible = false;
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			if (beginInit)
				EndInit();
		}
		#region Overrides of XceedGridBase

		/// <summary>
		/// Initializes the unbound columns used by control to display data on the grid.
		/// </summary>
		protected override void CreateUnboundColumns()
		{
			InitSchemaNameColumn();
		}

		/// <summary>
		/// Binds data object to control.
		/// </summary>
		protected override void PerformDataBinding()
		{
		}

		/// <summary>
		/// Set visual attributes of the columns.
		/// </summary>
		protected override void FinalizeBoundColumns()
		{
		}

		#endregion

		public SchemaGrid(Database database, bool isLeftDatabase)
		{
			this.database = database;
			this.isLeftDatabase = isLeftDatabase;
		}

		#region Overrides of BindableGrid


		public override void LoadData(bool clearContent)
		{
		}
		#endregion


		public void AddSchema(Schema schema)
		{
			// The Schema object goes in Tag so that GetSelectedSchema can recover it later, and
			// EndEdit commits the new row to the grid.
			DataRow newChildRow = this.DataRows.AddNew();
			newChildRow.Cells[SCHEMA_NAME_COLUMN_FIELD].Value = schema.Name;
			newChildRow.Tag = schema;
			newChildRow.EndEdit();
		}

		public Schema GetSelectedSchema()
		{
			// This returns null when the grid is empty or has no current row, and the as casts
			// below also give null if the current row is not a DataRow or its Tag is not a Schema.
			if (this.DataRows.Count == 0 || this.CurrentRow == null)
				return null;

			DataRow currentRow = this.CurrentRow as DataRow;
			return currentRow.Tag as Schema;
		}
		
		public void RemoveCurrentSchema()
		{
		   // This removes the same row whose schema GetSelectedSchema would return.
		   base.RemoveCurrentRow();
		}
	}
}
