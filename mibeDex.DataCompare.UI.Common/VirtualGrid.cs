/*
 * An abstract Syncfusion grid that gets cell values on demand from a subclass instead of storing
 * them. The subclass supplies column descriptors, row count, cell data, the include toggle, row
 * details and export. Init loads the descriptors, applies core options, columns, subclass setup
 * and the header row inside one update, then builds the context menu. Queries are answered only
 * between BeginDataMode and EndDataMode. Grid indexes, which have a header row and a row-number
 * column at zero, are shifted to zero-based data indexes. Mouse and arrow-key navigation keep the
 * whole current row selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace mibeDex.DataCompare.UI.Common
{
	public abstract class VirtualGrid : GridControl
	{
		#region Fields (4) 

		private const int DEFAULT_COLUMN_WIDTH = 150;
		private const int DEFAULT_ROW_HEIGHT = 22;
		private const int ROW_COUNT_WIDTH = 40;

		private static readonly Color HIGHTLIGHTED_CELL_BACKCOLOR = Color.FromArgb(255, 210, 119);
		private static readonly Color KEY_CELL_BACKCOLOR = Color.LightBlue;
		private static readonly Color ALTERNATE_CELL_BACKCOLOR = Color.FromArgb(240, 240, 240);

		protected ColumnDescriptorCollection columns;
		protected bool dataMode;
		protected ImageList headerImageList;
		protected ContextMenuStrip contexMenu;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// InitMembers is virtual and is called here, so a subclass override runs before the
		/// subclass constructor body.
		/// </summary>
		public VirtualGrid()
		{
			InitMembers();
		}

		#endregion Constructors 

		#region Private Methods (6) 

		/// <summary>
		/// Relies on columns having been set by Init. Column 0 is the 40-pixel row-number column,
		/// and descriptor k goes to grid column k+1. The first loop sets styles and widths; the
		/// second writes bold, read-only captions into header row 0.
		/// </summary>
		private void InitColumns()
		{
			ColCount = columns.Count;

			ColWidthEntries.Add(new GridColWidth(0, ROW_COUNT_WIDTH)); // width of row count column

			GridRangeStyle range;
			GridStyleInfo style;
			int i;

            // Each width is the larger of the descriptor width and the bold caption's measured
            // width, plus 10. For example, a 150-wide descriptor with a 170.4-pixel caption gives
            // (int)170.4 + 10 = 180.
            Graphics g = CreateGraphics();
            SizeF sizef;
            Font font = new Font(Font.Name, Font.Size, FontStyle.Bold);

			i = 1;
			foreach (ColumnDescriptor column in columns)
			{
				style = ColStyles[i];
				style.ReadOnly = column.ReadOnly;

				// Check-box columns hold booleans with the check values "true" and "false".
				// Columns typed object keep the grid's default value type.
				if (column.RenderAsCheckBox)
				{
					style.CellType = "CheckBox";
					style.CellValueType = typeof(bool);
					style.CheckBoxOptions.CheckedValue = "true";
					style.CheckBoxOptions.UncheckedValue = "false";
				}
				else if (column.Type != typeof(object))
				{
					style.CellValueType = column.Type;
				}

				if (column.Format != string.Empty)
				{
					style.Format = column.Format;
				}
        
				style.HorizontalAlignment = column.HorizontalAlignment;
				style.VerticalAlignment = GridVerticalAlignment.Middle;

                sizef = g.MeasureString(column.Name, font);
                this.ColWidths[i] = (int)Math.Max(column.Width, sizef.Width) + 10;
 
				i++;
			}

			// dynamically add to each col header the description
			i = 1;
			foreach (ColumnDescriptor column in columns)
			{
				range = new GridRangeStyle();
				range.Range = GridRangeInfo.Cells(0, i, 0, i);
				range.StyleInfo.Font.Bold = true;
				range.StyleInfo.ReadOnly = true;
				range.StyleInfo.CellValueType = typeof(string);
				range.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
				range.StyleInfo.HorizontalAlignment = column.HorizontalAlignment;
				range.StyleInfo.HorizontalAlignment = column.HorizontalAlignment;
				range.StyleInfo.CellValue = column.Name;

				RangeStyles.Add(range);

				i++;
			}
		}

		/// <summary>
		/// The row count starts at zero; in data mode the real count comes from OnQueryRowCount.
		/// Only header row 0 gets the fixed height of 22.
		/// </summary>
		private void InitRows()
		{
			Model.RowCount = 0;
			RowHeightEntries.Add(new GridRowHeight(0, DEFAULT_ROW_HEIGHT)); // the caption row
		}

		private void PerformCoreGridInit()
		{
      SyncGridStyleHelper.Apply2(this);

			AllowDrop = false;
			AllowDragSelectedCols = false;
			AllowDragSelectedRows = false;
			AllowSelection = GridSelectionFlags.Row | 
				GridSelectionFlags.AlphaBlend;
			DefaultColWidth = 100;
			DefaultRowHeight = 18;
			ResizeRowsBehavior = GridResizeCellsBehavior.None;
			ExcelLikeCurrentCell = false;
			ExcelLikeSelectionFrame = false;
			FloatCellsMode = GridFloatCellsMode.None;
			NumberedColHeaders = false;
			NumberedRowHeaders = true;

			CommandStack.Enabled = false;
		}

		/// <summary>
		/// Selects columns 1 to columns.Count of the current row. It does nothing when there is no
		/// current cell or the first selected range already starts on that row. Otherwise the old
		/// range is invalidated before being replaced, so both rows repaint.
		/// </summary>
		private void SelectRow()
		{
			if (CurrentCell == null)
			{
				return;
			}

			if (Selections.Ranges.Count > 0 && Selections.Ranges[0].Top == CurrentCell.RowIndex)
			{
				return;
			}

			GridRangeInfo newRange = GridRangeInfo.Cells(CurrentCell.RowIndex, 1, CurrentCell.RowIndex, columns.Count);
			if (Selections.Ranges.Count > 0)
			{
				InvalidateRange(Selections.Ranges[0]);
			}

			Selections.Ranges.Clear();
			Selections.Ranges.Add(newRange);
			InvalidateRange(newRange);
		}

		/// <summary>
		/// Built after EndUpdate, this menu becomes the grid's ContextMenuStrip. An override
		/// replaces it entirely unless it calls this version.
		/// </summary>
		protected virtual void InitContextMenu()
		{
			this.contexMenu = new ContextMenuStrip();

			ToolStripMenuItem selectAll = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_SELECT_ALL, SharedImageManager.Instance.SelectAllImage);
			selectAll.Click += new EventHandler(this.selectAllMenuItem_Click);
            selectAll.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
            
			ToolStripMenuItem clearALL = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_CLEAR_ALL, SharedImageManager.Instance.ClearSelectionImage);
			clearALL.Click += new EventHandler(this.clearAllMenuItem_Click);
            clearALL.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;

            ToolStripMenuItem export = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_EXPORT_CSV, SharedImageManager.Instance.CsvFileImage);
			export.Click += new EventHandler(this.exportMenuItem_Click);
            export.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control;

            ToolStripMenuItem showDetails = new ToolStripMenuItem(Resources.Text.UILabelResource.GRID_CONTEXT_ROW_DETAILS);
			showDetails.Click += new EventHandler(this.detailsMenuItem_Click);
            showDetails.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;

			contexMenu.Items.AddRange(new ToolStripItem[]{
                selectAll,
                clearALL, 
                new ToolStripSeparator(),
                export,
                new ToolStripSeparator(),
                showDetails,
            });

			ContextMenuStrip = contexMenu;
		}

		#endregion Private Methods 

		#region Protected Methods (7) 

		/// <summary>
		/// Volatile data is reset before the flag turns on, so cells already shown are queried
		/// again.
		/// </summary>
		protected void BeginDataMode()
		{
			ResetVolatileData();

			dataMode = true;
		}

		protected void EndDataMode()
		{
			dataMode = false;
		}

		protected override void OnQueryCellInfo(GridQueryCellInfoEventArgs e)
		{
			base.OnQueryCellInfo(e);

			// Skips the header row and the row-number column. For example, grid cell (3,2) reads
			// data row 2, column 1, and descriptor columns[1]. The key colour takes precedence
			// over the alternate colour, and highlighting overrides both.
			if (dataMode && (e.RowIndex > 0) && (e.ColIndex > 0))
			{
				bool highlighted;
				e.Style.CellValue = GetCellData(e.RowIndex - 1, e.ColIndex - 1, out highlighted);

				if (columns[e.ColIndex - 1].IsKeyColumn)
				{
					e.Style.BackColor = KEY_CELL_BACKCOLOR;
				}
				else if (columns[e.ColIndex - 1].DoColorBackground)
				{
					e.Style.BackColor = ALTERNATE_CELL_BACKCOLOR;
				}

				if (highlighted)
				{
					e.Style.BackColor = HIGHTLIGHTED_CELL_BACKCOLOR;
				}

				e.Handled = true;
			}
		}

		protected override void OnQueryColCount(GridRowColCountEventArgs e)
		{
			base.OnQueryColCount(e);

			if (dataMode)
			{
				e.Count = columns.Count;
				e.Handled = true;
			}
		}

		protected override void OnQueryRowCount(GridRowColCountEventArgs e)
		{
			base.OnQueryRowCount(e);

			if (dataMode)
			{
				e.Count = GetRowCount();
				// GetRowCount is called twice per query: once for the event and once for the
				// model's data store.
				Model.Data.RowCount = GetRowCount();
				e.Handled = true;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			SelectRow();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Ctrl+Home and Ctrl+End are consumed before the base handler sees them. Arrow and
			// page keys reselect the full row after the base handling.
			if (e.Control)
			{
				if (e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
				{
					e.Handled = true;
					return;
				}
			}

			base.OnKeyDown(e);

			if (e.KeyCode == Keys.Up ||
				e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.PageUp ||
				e.KeyCode == Keys.PageDown)
			{
				SelectRow();
			}
		}
		#endregion Protected Methods 

		#region Protected Abstract Methods (6) 

		protected abstract ColumnDescriptorCollection GetColumnDescriptors();

		protected abstract void PerformCustomGridInit();

		/// <summary>
		/// rowIndex and colIndex are zero-based data indexes. Setting colored to true requests the
		/// highlight colour.
		/// </summary>
		protected abstract object GetCellData(int rowIndex, int colIndex, out bool colored);

		protected abstract int GetRowCount();

		protected abstract void ToggleIncludedFlag(bool included);

		protected abstract void ShowRowDetails(int itemIndex);

		public abstract void Export();
		#endregion Protected Abstract Methods 

		#region Public Methods (3) 

		/// <summary>
		/// Must run before data mode, because the query and selection code reads columns, which
		/// stays null until this point. PerformCustomGridInit runs after the generic column setup,
		/// so its styles take effect over InitColumns where they overlap.
		/// </summary>
		public void Init()
		{
			columns = GetColumnDescriptors();

			BeginUpdate();
			PerformCoreGridInit();
			InitColumns();
			PerformCustomGridInit();
			InitRows();
			EndUpdate();

			InitContextMenu();
		}

		protected void selectAllMenuItem_Click(object sender, EventArgs e)
		{
			ToggleIncludedFlag(true);
			Invalidate();
		}

		protected void clearAllMenuItem_Click(object sender, EventArgs e)
		{
			ToggleIncludedFlag(false);
			Invalidate();
		}

		protected void exportMenuItem_Click(object sender, EventArgs e)
		{
			Export();
		}

		protected void detailsMenuItem_Click(object sender, EventArgs e)
		{
			if (CurrentCell == null)
			{
				return;
			}

			// Converts the grid row to a zero-based item index: grid row 1 is item 0, and the
			// header row gives -1.
			ShowRowDetails(CurrentCell.RowIndex - 1);
		}

		#endregion Public Methods 

		#region Protected Virtual Methods (1) 

		/// <summary>
		/// Starts with no columns, no rows and data mode off. It is called from the constructor,
		/// before Init.
		/// </summary>
		protected virtual void InitMembers()
		{
			this.columns = null;
			this.dataMode = false;
			this.Model.ColCount = 0;
			this.Model.RowCount = 0;
		}

		#endregion Protected Virtual Methods 
	}
}
