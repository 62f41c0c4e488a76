namespace mibeDex.Profiler.UI
{
	using System;

	using TD.SandBar;
	using TD.SandDock.Rendering;

	/// <summary>
	/// Arguments for style change.
	/// </summary>
	public class StyleChangedEventArgs : EventArgs
	{
		#region Fields

		/// <summary>
		/// Storage for renderer.
		/// </summary>
		private OfficeRendererBase menuRenderer;

		/// <summary>
		/// Storage for renderer.
		/// </summary>
		private RendererBase sandDockRenderer;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="StyleChangedEventArgs"/> class.
		/// </summary>
		/// <param name="sandBarRenderer">
		/// The renderer for menu toolbars
		/// </param>
		/// <param name="sandDockRenderer">
		/// The renderer for dockable panes
		/// </param>
		public StyleChangedEventArgs(OfficeRendererBase sandBarRenderer, RendererBase sandDockRenderer)
		{
			// Either renderer may be null; the constructor stores both as given without checks.
			this.menuRenderer = sandBarRenderer;
			this.sandDockRenderer = sandDockRenderer;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets MenuRenderer.
		/// </summary>
		public OfficeRendererBase MenuRenderer
		{
			get
			{
				return this.menuRenderer;
			}

			// Handlers may replace the menu renderer, and later readers of these arguments see the
			// new value.
			set
			{
				this.menuRenderer = value;
			}
		}

		/// <summary>
		/// Gets or sets SandDockRenderer.
		/// </summary>
		public RendererBase SandDockRenderer
		{
			get
			{
				return this.sandDockRenderer;
			}

			// Handlers may replace the dock renderer as well, so it can differ from the one passed
			// in.
			set
			{
				this.sandDockRenderer = value;
			}
		}

		#endregion
	}
}
