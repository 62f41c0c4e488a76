/*
 * Two styling presets for Syncfusion GridControl instances. Both use the shared GRID_FONT, which
 * is a single Font instance used by every grid styled here. Apply sets colours, the Office2007Blue
 * visual style and the grid line colour. It then adds three named base styles and a whole-table
 * range style that copies GRID_FONT field by field, so cell text matches the control font. Apply2
 * is lighter: it uses Office2007Black and only adjusts the existing "Row Header" base style
 * instead of adding new ones.
 */
namespace mibeDex.DataCompare.UI.Common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Grid;
	using Syncfusion.Drawing;

	internal static class SyncGridStyleHelper
	{
		internal static readonly Font GRID_FONT = new Font("Verdana", 8.5f, FontStyle.Regular);

		public static void Apply(Syncfusion.Windows.Forms.Grid.GridControl grid)
		{
			grid.Font = GRID_FONT;
			grid.ForeColor = Color.MidnightBlue;
			grid.Properties.BackgroundColor = Color.White;
			grid.GridVisualStyles = GridVisualStyles.Office2007Blue;
			grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			grid.DefaultGridBorderStyle = GridBorderStyle.Solid;
			// 0xd0, 0xd7, 0xe5 equals 208, 215, 229, so Apply and Apply2 draw the same grid line
			// colour.
			grid.Properties.GridLineColor = Color.FromArgb(0xd0, 0xd7, 0xe5);

			#region Base Styles

			GridBaseStyle baseStyleColumnHeader = new GridBaseStyle();
			baseStyleColumnHeader.Name = "Column Header";
			// "Column Header" refers to "Header" by name and inherits from it, adding only centred
			// text. The "Header" style is registered in the same AddRange call below.
			baseStyleColumnHeader.StyleInfo.BaseStyle = "Header";
			baseStyleColumnHeader.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;

			GridBaseStyle baseStyleStandard = new GridBaseStyle();
			baseStyleStandard.Name = "Standard";
			// "Standard" gives every cell a WindowFrame-coloured border on all four sides, a
			// Tahoma face and a Window-coloured background.
			baseStyleStandard.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Standard, SystemColors.WindowFrame);
			baseStyleStandard.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Standard, SystemColors.WindowFrame);
			baseStyleStandard.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Standard, SystemColors.WindowFrame);
			baseStyleStandard.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Standard, SystemColors.WindowFrame);
			baseStyleStandard.StyleInfo.Font.Facename = "Tahoma";
			baseStyleStandard.StyleInfo.Interior = new BrushInfo(SystemColors.Window);

			GridBaseStyle baseStyleHeader = new GridBaseStyle();
			baseStyleHeader.Name = "Header";
			// "Header" removes all four borders, uses bold text with middle vertical alignment,
			// and fills with a backward-diagonal gradient between two fixed colours.
			baseStyleHeader.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.None);
			baseStyleHeader.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.None);
			baseStyleHeader.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.None);
			baseStyleHeader.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.None);
			baseStyleHeader.StyleInfo.CellType = "Header";
			baseStyleHeader.StyleInfo.Font.Bold = true;
			baseStyleHeader.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
			baseStyleHeader.StyleInfo.Interior = new BrushInfo(GradientStyle.BackwardDiagonal, Color.FromArgb(203, 199, 184), Color.FromArgb(238, 234, 216));

			grid.BaseStylesMap.AddRange(new GridBaseStyle[] { baseStyleColumnHeader
				, baseStyleStandard
				, baseStyleHeader });
			#endregion

			#region RangesStyle

			GridRangeStyle tableStyle = new GridRangeStyle();
			// GridRangeInfo.Table covers the whole table. The font is copied one field at a time
			// because the style holds its own font description, not a Font object. Unit is set to
			// Point because the Font constructor used for GRID_FONT measures its 8.5 size in
			// points.
			tableStyle.Range = GridRangeInfo.Table();
			tableStyle.StyleInfo.Font.Bold = GRID_FONT.Bold;
			tableStyle.StyleInfo.Font.Facename = GRID_FONT.Name;
			tableStyle.StyleInfo.Font.Italic = GRID_FONT.Italic;
			tableStyle.StyleInfo.Font.Size = GRID_FONT.Size;
			tableStyle.StyleInfo.Font.Strikeout = GRID_FONT.Strikeout;
			tableStyle.StyleInfo.Font.Underline = GRID_FONT.Underline;
			tableStyle.StyleInfo.Font.Unit = GraphicsUnit.Point;

			grid.RangeStyles.Add(tableStyle);

			#endregion

		}

		public static void Apply2(Syncfusion.Windows.Forms.Grid.GridControl grid)
		{
			grid.Font = GRID_FONT;
			grid.BackColor = Color.White;
			grid.ForeColor = Color.MidnightBlue;
			grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			grid.DefaultGridBorderStyle = GridBorderStyle.Solid;
			grid.GridVisualStyles = GridVisualStyles.Office2007Black;
			grid.Properties.GridLineColor = Color.FromArgb(208, 215, 229);
			grid.Properties.BackgroundColor = Color.White;

			// This edits the "Row Header" style already in the grid's base style map and changes
			// only its bold flag, face name and size, leaving its other settings as they were.
			GridStyleInfo style = grid.BaseStylesMap["Row Header"].StyleInfo;
			style.Font.Bold = false;
			style.Font.Facename = GRID_FONT.Name;
			style.Font.Size = GRID_FONT.Size;
		}
	}
}
