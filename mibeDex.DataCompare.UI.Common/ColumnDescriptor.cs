namespace mibeDex.DataCompare.UI.Common {
	using System;

	using Syncfusion.Windows.Forms.Grid;
	using mibeDex.DataCompare.Core.Results;

	#region ColumnDescriptor
	/// <summary>
	/// A class that houses properties that are used to describe
	/// a column in a grid table (display type, title, image type/mapping, etc).
	/// </summary>
	public sealed class ColumnDescriptor {
		#region Constants
		private const int DEFAULT_COL_WIDTH = 100;
		#endregion
		#region Private Items
		#region Properties
		private string name;
		private Type type;
		private int width;
		private bool readOnly;
		private bool renderAsCheckBox;
		private GridHorizontalAlignment horizontalAlignment;
		private string format;
		private bool isKeyColumn;
		private int imageIndex;
		private bool doColorBackground;
		#endregion
		#region Initialization
		private void Init() {
			// Defaults are read-only, left-aligned text 100 pixels wide, with no image (index -1)
			// and no format.
			this.width = DEFAULT_COL_WIDTH;
			this.readOnly = true;
			this.renderAsCheckBox = false;
			this.horizontalAlignment = GridHorizontalAlignment.Left;
			this.format = string.Empty;
			this.isKeyColumn = false;
			this.imageIndex = -1;
			this.doColorBackground = false;
		}
		#endregion
		#endregion

		#region Construction & Initialization
		/// <summary>
		/// Constructs a new instance of the ColumnDescriptor class.
		/// </summary>
		public ColumnDescriptor(string name) {
			// Passed items to field-storage
			this.name = name;

			// Initialize
			Init();
		}
		#endregion

		#region Public Items
		#region Properties
		/// <summary>
		/// Gets or sets the name (display name) of the column to display
		/// within a grid display.
		/// </summary>
		public string Name {
			// Key columns get a "(Key) " prefix on the display name, while ToString returns the
			// bare name.
			get {
				if(this.isKeyColumn) {
					return "(Key) " + this.name;
				} else {
					return this.name;
				}
			}
			// The setter stores the bare name, so assigning back what Name returned for a key
			// column would double the prefix.
			set { this.name = value; }
		}
		/// <summary>
		/// Gets or sets the "true" data type of the data in the
		/// specified column, as pulled from the database.
		/// </summary>
		public Type Type {
			get { return this.type; }
			set { this.type = value; }
		}
		/// <summary>
		/// Gets or sets the desired width of the column within
		/// a grid display.
		/// </summary>
		public int Width {
			get { return this.width; }
			set { this.width = value; }
		}
		/// <summary>
		/// Gets or sets an indicator that specifies if the column
		/// is presently read-only for the given display.
		/// Normally, all columns are set to read-only but some
		/// (such as the Include column, should be ReadOnly = false).
		/// </summary>
		public bool ReadOnly {
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}
		/// <summary>
		/// Gets or sets an indicator that specifies if the column should
		/// be rendered within a grid as a CheckBox rather than as plain text.
		/// </summary>
		public bool RenderAsCheckBox {
			get { return this.renderAsCheckBox; }
			set { this.renderAsCheckBox = value; }
		}
		/// <summary>
		/// Gets or sets the alignment of the data within the
		/// grid display.
		/// </summary>
		public GridHorizontalAlignment HorizontalAlignment {
			get { return this.horizontalAlignment; }
			set { this.horizontalAlignment = value; }
		}
		/// <summary>
		/// Gets or sets the format in which the data within this
		/// given row should be displayed.
		/// </summary>
		public string Format {
			get { return this.format; }
			set { this.format = value; }
		}
		/// <summary>
		/// Gets or sets an indicator that specifies if the column is
		/// part of a primary, foreign, or relationship key for some
		/// entity.
		/// </summary>
		public bool IsKeyColumn {
			get { return this.isKeyColumn; }
			set { this.isKeyColumn = value; }
		}
		/// <summary>
		/// Gets or sets the zero-based index of the image, if any, that
		/// represents this column.
		/// </summary>
		public int ImageIndex {
			get { return this.imageIndex; }
			// Returns -1 when no image is assigned.
			set { this.imageIndex = value; }
		}
		/// <summary>
		/// Gets or sets an indicator that specifies if a color should be used to actually
		/// colorize the background of a given grid cell.
		/// </summary>
		public bool DoColorBackground {
			get { return this.doColorBackground; }
			set { this.doColorBackground = value; }
		}
		#endregion

		#region Action Event Handling & Firing
		public override string ToString() {
			// Basic implementation for now is just the name of the column
			return this.name;
		}
		#endregion
		#region Static Creational Methods
		public static ColumnDescriptor CreateIncludeColumn() {
			// Set up the "Include" Boolean column
			ColumnDescriptor colDescriptor = new ColumnDescriptor("Sync");
			colDescriptor.Type = typeof(Boolean);
			colDescriptor.Width = 60;
			colDescriptor.ReadOnly = false;
			colDescriptor.renderAsCheckBox = true;
			colDescriptor.HorizontalAlignment = GridHorizontalAlignment.Center;
			return colDescriptor;
		}
		#endregion
		#endregion
	}
	#endregion
}
