namespace mibeDex.DataCompare.UI.Common {
	using System;
	using System.Drawing;

	using Xceed.Grid;

	using mibeDex.DataCompare.Core;
	using Column = Xceed.Grid.Column;

	#region ImageDataCell
	/// <summary>
	/// Describes a cell that contains a simple image for display with the grid.
	/// This cell should only be used for larger images that are not practical
	/// ot build image strips for display within the XceedGrid itself.
	/// This cell is not interactive, nor does it support and image differences,
	/// (there is no way to alter an image at design-time with the current cell).
	/// </summary>
	public class ImageDataCell : Xceed.Grid.DataCell {
		#region Constants
		/// <summary>
		/// Fixed image box size in pixels that the fitting overrides return, whatever mode or width
		/// is passed in.
		/// </summary>
		protected static int DEFAULT_WIDTH = 18;
		protected static int DEFAULT_HEIGHT = 18;
		#endregion

		#region Construction, Destruction, and Initialization
		/// <summary>
		/// The copy constructor the grid uses when it clones cells from a template.
		/// </summary>
		protected ImageDataCell(ImageDataCell template) : base(template) { }

		public ImageDataCell(Column parentColumn) : base(parentColumn) { }
		#endregion

		#region Fitting logic on the DisplayElement object
		/// <summary>
		/// Overridden by derived cells to return a value that specifies if the cell
		/// allows itself to be set to be the current cell of its parent control.
		/// </summary>
		protected override bool DefaultCanBeCurrent {
			// An image cell never becomes the current cell, so keyboard focus skips it.
			get { return false; }
		}
		/// <summary>
		/// Gets a value indicating the image height in pixels.
		/// </summary>
		protected override int GetFittedDisplayHeight(Xceed.Grid.AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing) {
			return DEFAULT_HEIGHT;
		}
		/// <summary>
		/// Gets a value indicating the image width in pixels.
		/// </summary>
		protected override int GetFittedDisplayWidth(Xceed.Grid.AutoWidthMode mode, Graphics graphics, bool printing) {
			return DEFAULT_WIDTH;
		}
		#endregion

		/// <summary>
		/// Overridden to clear the row selections when clicking onto an image cell.
		/// This prevents the user from accidentally clicking into the body of the
		/// DataGrid when the blue selection bar is surrounding the image cell.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			// The current row is set before the selection is replaced, so the click leaves exactly
			// the parent row selected.
			base.GridControl.CurrentRow = base.ParentRow;
			base.GridControl.SelectedRows.Clear();
			base.GridControl.SelectedRows.Add(base.ParentRow);
			base.OnClick(e);
		}
	}
	#endregion
	#region EntityTypeImageDataCell
	/// <summary>
	/// Describes a cell type that encapsulates the display and logic
	/// of what to show based upon the GridEntityTypeEnum type value stored for
	/// the cell.
	/// </summary>
	public class EntityTypeImageDataCell : ImageDataCell {
		#region Constants
		public static Image TABLE_IMAGE;
		public static Image VIEW_IMAGE;
		public static Image COLUMN_IMAGE;
		public static Image PRIMARY_KEY_IMAGE;
		public static Image UNIQUE_CONSTRAINT_IMAGE;
		public static Image INDEX_IMAGE;
		public static Image CUSTOM_INDEX_IMAGE;
		#endregion

		#region Construction, Destruction, and Initialization
		protected EntityTypeImageDataCell(EntityTypeImageDataCell template) : base(template) { }

		public EntityTypeImageDataCell(Column parentColumn) : base(parentColumn) { }
		#endregion
		#region Actual cell duplication
		/// <summary>
		/// Derived cell types must override this, otherwise cloning from the template would produce
		/// the base type.
		/// </summary>
		protected override Cell CreateInstance() {
			return new EntityTypeImageDataCell(this);
		}
		protected override void PaintForeground(GridPaintEventArgs e) {
			// An empty cell draws nothing; a non-null value must unbox to GridEntityTypeEnum or
			// the cast throws.
			if (this.Value == null) {
				return;
			}

			// Determine the type of entity we're looking at and show the right image.
			GridEntityTypeEnum entityType = (GridEntityTypeEnum)this.Value;
			int xd, yd;
			// Centers an 18-pixel image horizontally with a 2-pixel nudge: in a 40-pixel cell at
			// X=100, xd = 100 + 11 + 2 = 113.
			xd = e.DisplayRectangle.X + ((e.DisplayRectangle.Width - ImageDataCell.DEFAULT_WIDTH) / 2) + 2;
			yd = e.DisplayRectangle.Y + 2;
			// Enum values with no case here draw nothing.
			switch (entityType) {
				case GridEntityTypeEnum.Table:
					// The static images may not be set, and a null image is skipped rather than
					// drawn.
					if (EntityTypeImageDataCell.TABLE_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.TABLE_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.View:
					if (EntityTypeImageDataCell.VIEW_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.VIEW_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.Column:
					if (EntityTypeImageDataCell.COLUMN_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.COLUMN_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.PrimaryKey:
					if (EntityTypeImageDataCell.PRIMARY_KEY_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.PRIMARY_KEY_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.UniqueConstraint:
					if (EntityTypeImageDataCell.UNIQUE_CONSTRAINT_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.UNIQUE_CONSTRAINT_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.Index:
					if (EntityTypeImageDataCell.INDEX_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.INDEX_IMAGE, new Point(xd, yd));
					}
					break;
				case GridEntityTypeEnum.CustomIndex:
					if (EntityTypeImageDataCell.CUSTOM_INDEX_IMAGE != null) {
						e.Graphics.DrawImage(EntityTypeImageDataCell.CUSTOM_INDEX_IMAGE, new Point(xd, yd));
					}
					break;
			}
		}
		#endregion
	}
	#endregion
}
