using System;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
	//
	// This class creates a ToolStripButton with the alignment (left-to-right) of an image,
	// followed by the text.
	//
	public class HorizontallyStackedToolStripButton : ToolStripButton
	{

		/// <summary>
		/// Every constructor applies the same layout after the base sets text and image, so those
		/// arguments keep their values.
		/// </summary>
		public HorizontallyStackedToolStripButton() : base() 
		{
			InitCustomLayout();
		}

		//
		// This constructor creates a ToolStripButton with the alignment (left-to-right) of an image,
		// followed by the text.
		//
		public HorizontallyStackedToolStripButton(Image image) : base(image)
		{
			InitCustomLayout();
		}

		//
		// This constructor creates a ToolStripButton with the alignment (left-to-right) of an image,
		// followed by the text.
		//
		public HorizontallyStackedToolStripButton(string text) : base(text)
		{
			InitCustomLayout();
		}

		//
		// This constructor creates a ToolStripButton with the alignment (left-to-right) of an image,
		// followed by the text.
		//
		public HorizontallyStackedToolStripButton(string text, Image image) : base(text, image) 
		{
			InitCustomLayout();
		}

		//
		// This constructor creates a ToolStripButton with the alignment (left-to-right) of an image,
		// followed by the text.
		//
		public HorizontallyStackedToolStripButton(string text, Image image, EventHandler onClick) : base(text, image, onClick)
		{
			InitCustomLayout();
		}

		//
		// This constructor creates a ToolStripButton with the alignment (left-to-right) of an image,
		// followed by the text.
		//
		public HorizontallyStackedToolStripButton(string text, Image image, EventHandler onClick, string name)
			: base(text, image, onClick, name)
		{
			InitCustomLayout();
		}

		private void InitCustomLayout()
		{
			// ImageAndText is needed, or TextImageRelation has no effect.
			this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			// No scaling, so the image is drawn at its own size however high the strip is.
			this.ImageScaling = ToolStripItemImageScaling.None;
			this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Puts the image to the left of the text instead of the default overlay.
			this.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		}
	}
}
