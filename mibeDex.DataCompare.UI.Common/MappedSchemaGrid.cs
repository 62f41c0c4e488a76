/*
 * Shows schema mappings in a read-only Xceed grid, one row per MappedSchema: the left schema name,
 * an unmap button cell, and the right schema name. Setup happens in overridden XceedGridBase
 * hooks, which register column widths, apply the appearance, create the three unbound columns, and
 * attach the click handler to the row template. AddMappedSchema adds a row that keeps the
 * MappedSchema in its Tag, and GetMappedSchemas rebuilds the collection from those tags in row
 * order. Clicking the button cell removes the current row and raises MappedSchemaRemoved with that
 * mapping.
 */
using System;
using Xceed.Grid;
using Column = Xceed.Grid.Column;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common.Resources.Image;
using mibeDex.DataCompare.UI.Common.Resources.Text;

namespace mibeDex.DataCompare.UI.Common
{
	public class MappedSchemaGrid : XceedGridBase
	{
		#region Fields (10) 

		// left column
		private const int COLUMNS_MIN_WIDTH = 50;
		private const int LEFT_SCHEMA_NAME_COLUMN_WIDTH = 200;
		private const string LEFT_SCHEMA_NAME_COLUMN_FIELD = "LeftSchema";

		// middle column
		private const int SCHEMA_UNMAP_BUTTON_COLUMN_WIDTH = 32;
		private const string SCHEMA_UNMAP_BUTTON_COLUMN_FIELD = "Unmap";
    
		// right column
		private const int RIGHT_SCHEMA_NAME_COLUMN_WIDTH = 200;
		private const string RIGHT_SCHEMA_NAME_COLUMN_FIELD = "RightSchema";

		#endregion Fields

		public event EventHandler<MappedSchemaEventArgs> MappedSchemaRemoved;

		#region Protected Methods (6) 

		protected override void InitMembers()
		{
			base.InitMembers();

			// These inherited settings list each column's field name and starting width. Only the
			// 32-pixel button column passes true as the third argument.
			this.resizeColumns = true;
			this.resizableColumns.Add(new ResizableColumn(LEFT_SCHEMA_NAME_COLUMN_FIELD, LEFT_SCHEMA_NAME_COLUMN_WIDTH, false));
			this.resizableColumns.Add(new ResizableColumn(SCHEMA_UNMAP_BUTTON_COLUMN_FIELD, SCHEMA_UNMAP_BUTTON_COLUMN_WIDTH, true));
			this.resizableColumns.Add(new ResizableColumn(RIGHT_SCHEMA_NAME_COLUMN_FIELD, RIGHT_SCHEMA_NAME_COLUMN_WIDTH, false));
		}

		protected override void InitCustomAppearance(bool beginInit)
		{
			if (beginInit)
			{
				BeginInit();
			}

			// Grid Settings
            this.columnManager.AllowSort = true;
            // Every data row is created from this template. SubscribeToEvents reads the template's
            // cells, so the template and the Unmap column must exist before it runs.
            this.DataRowTemplate = new MappedSchemaRow();
            this.FixedColumnSplitter.Visible = false;

            //
            // DataRowTemplateStyles
            //
            this.DataRowTemplateStyles.Clear();

            this.ReadOnly = true;
            this.ShowFocusRectangle = false;
            this.RowSelectorPane.Visible = false;
            this.BorderStyle = BorderStyle.FixedSingle;

			if (beginInit)
			{
				this.EndInit();
			}
		}

		protected override void CreateUnboundColumns()
		{
			InitLeftSchemaNameColumn();
			InitSchemaUnmapButtonColumn();
			InitRightSchemaNameColumn();
		}

		/// <summary>
		/// There is no data source: rows arrive only through AddMappedSchema, so the binding steps
		/// do nothing.
		/// </summary>
		protected override void PerformDataBinding()
		{
		}

		protected override void FinalizeBoundColumns()
		{
		}

		protected override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			// The cast assumes the template is a CellRow, and the lookup assumes
			// CreateUnboundColumns has already added the Unmap column.
			Cell cell = ((CellRow)DataRowTemplate).Cells[SCHEMA_UNMAP_BUTTON_COLUMN_FIELD];
			cell.Click += new EventHandler(unmapCell_Click);
		}

		#endregion Protected Methods 

		#region Private Methods (4) 

		/// <summary>
		/// The sender is the clicked button cell, whose value is the MappedSchemaGridEntity stored
		/// by AddRow. A null sender or a cell without such a value does nothing.
		/// </summary>
		private void unmapCell_Click(object sender, EventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			MappedSchemaGridEntity mappedObject = (sender as MappedSchemaButtonDataCell).Value as MappedSchemaGridEntity;
			if (mappedObject == null)
			{
				return;
			}

			// The row is removed before handlers are notified.
			RemoveCurrentRow();
			OnMappedSchemaRemoved(mappedObject.MappedSchema);
		}

		private void InitLeftSchemaNameColumn()
		{
			Column col = new Column(LEFT_SCHEMA_NAME_COLUMN_FIELD, typeof(string));
			col.Title = UILabelResource.GRID_LEFT_SCHEMA;
			col.Width = LEFT_SCHEMA_NAME_COLUMN_WIDTH;
			// Left names align right and right names align left, so each pair sits against the
			// button column between them.
			col.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;

			this.Columns.Add(col);
		}

		private void InitSchemaUnmapButtonColumn()
		{
			// The column is typed as MappedSchemaGridEntity so each cell holds the entity that the
			// click handler reads back. Sorting is turned off for it.
			Column col = new Column(SCHEMA_UNMAP_BUTTON_COLUMN_FIELD, typeof(MappedSchemaGridEntity));
			col.Title = string.Empty;
			col.Width = SCHEMA_UNMAP_BUTTON_COLUMN_WIDTH;
			col.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;

			col.CanBeSorted = false;

			this.Columns.Add(col);
		}

		private void InitRightSchemaNameColumn()
		{
			Column col = new Column(RIGHT_SCHEMA_NAME_COLUMN_FIELD, typeof(string));
			col.Title = UILabelResource.GRID_RIGHT_SCHEMA;
			col.Width = RIGHT_SCHEMA_NAME_COLUMN_WIDTH;
			col.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

			this.Columns.Add(col);
		}

		/// <summary>
		/// The cells hold the display names and the entity, while Tag keeps the MappedSchema itself
		/// for GetMappedSchemas; EndEdit commits the new row. Duplicates are not checked, so adding
		/// the same mapping twice gives two rows.
		/// </summary>
		private void AddRow(MappedSchema mappedSchema)
		{
			MappedSchemaGridEntity mappedEntity = new MappedSchemaGridEntity(mappedSchema);

			DataRow row = this.DataRows.AddNew();
			row.Cells[LEFT_SCHEMA_NAME_COLUMN_FIELD].Value = mappedSchema.LeftSchema.Name;
			row.Cells[RIGHT_SCHEMA_NAME_COLUMN_FIELD].Value = mappedSchema.RightSchema.Name;
			row.Cells[SCHEMA_UNMAP_BUTTON_COLUMN_FIELD].Value = mappedEntity;
			row.Tag = mappedSchema;
			row.EndEdit();
		}

		private void OnMappedSchemaRemoved(MappedSchema mappedSchema)
		{
			if (MappedSchemaRemoved != null)
			{
				MappedSchemaRemoved(this, new MappedSchemaEventArgs(mappedSchema));
			}
		}
		#endregion Private Methods 

		#region Public Constructors (1) 

		public MappedSchemaGrid()
		{
		}

		#endregion Public Constructors 

		#region Public Methods (2) 

		public void AddMappedSchema(MappedSchema mappedSchema)
		{
			AddRow(mappedSchema);
		}

		public MappedSchemaCollection GetMappedSchemas()
		{
			MappedSchemaCollection mappedSchemas = new MappedSchemaCollection();
			foreach (DataRow row in DataRows)
			{
				mappedSchemas.Add(row.Tag as MappedSchema);
			}

			return mappedSchemas;
		}

		#endregion Public Methods 

	}
}
