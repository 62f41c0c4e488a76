namespace mibeDex.DataCompare.UI.Common {
	using System.Drawing;
	using Xceed.Grid;

	/// <summary>
	/// Draws the comparison status of a pair (GridEntityComparisonStatusEnum); a compared pair
	/// shows no image.
	/// </summary>
	public class EntityComparisonStatusImageDataCell : ImageDataCell {
		public static Image INVALID_IMAGE;
		public static Image EXCLUDED_IMAGE;
		public static Image NOT_COMPARED_IMAGE;

		protected EntityComparisonStatusImageDataCell(EntityComparisonStatusImageDataCell template) : base(template) { }

		public EntityComparisonStatusImageDataCell(Column parentColumn) : base(parentColumn) { }

		protected override Cell CreateInstance() {
			return new EntityComparisonStatusImageDataCell(this);
		}

		protected override void PaintForeground(GridPaintEventArgs e) {
			if (this.Value == null) {
				return;
			}

			Image image = null;
			switch ((GridEntityComparisonStatusEnum)this.Value) {
				case GridEntityComparisonStatusEnum.Invalid:
					image = INVALID_IMAGE;
					break;
				case GridEntityComparisonStatusEnum.Excluded:
					image = EXCLUDED_IMAGE;
					break;
				case GridEntityComparisonStatusEnum.NotCompared:
					image = NOT_COMPARED_IMAGE;
					break;
			}

			if (image != null) {
				int x = e.DisplayRectangle.X + ((e.DisplayRectangle.Width - ImageDataCell.DEFAULT_WIDTH) / 2) + 2;
				e.Graphics.DrawImage(image, new Point(x, e.DisplayRectangle.Y + 2));
			}
		}
	}
}
