using Xceed.Grid;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
	/// <summary>
	/// Non-focusable cell that fills its area with a fixed light colour, used as a visual gap.
	/// </summary>
	public class SpacerCell : DataCell
	{
		private static readonly Color CELL_COLOR = Color.FromArgb(227, 239, 255);
		private const int BORDER_WIDTH = 2;

		private void Init()
		{
			CanBeCurrent = false;
		}

		public SpacerCell()
		{
			Init();
		}

		public SpacerCell(SpacerCell template) : base(template)
		{
			Init();
		}

		// Called by (BoundColumn.CreateCell), provides an Column class to this cell instance.
		public SpacerCell(Column parentColumn) : base(parentColumn)
		{
			Init();
		}

		// This methods is to be overriden to let the datarow know what instance to clone.
		protected override Cell CreateInstance()
		{
			return new SpacerCell(this);
		}

		protected override void PaintForeground(Xceed.Grid.GridPaintEventArgs e)
		{
				base.PaintForeground (e);

			// cell paining
			Rectangle rect = DisplayRectangle;
			Rectangle cellRect = new Rectangle(rect.X, DisplayRectangle.Y, DisplayRectangle.Width, DisplayRectangle.Height);
			// The brush is disposed in finally so it is released even if painting throws.
			Brush b = new SolidBrush(CELL_COLOR);
			try
			{
				e.Graphics.FillRectangle(b, cellRect);
			}
			finally
			{
				if (b != null)
				{
					b.Dispose();
				}
			}
		}

		protected override bool DefaultCanBeCurrent
		{
			get
			{
				return false;
			}
		}
	}
}
