namespace mibeDex.Profiler.UI
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.UI.Properties;

	/// <summary>
	/// Define event category.
	/// </summary>
	public partial class DefineEventCategoryForm : BaseDialogForm
	{
		#region Fields

		/// <summary>
		/// Event category dto.
		/// </summary>
		private IEventCategoryDto eventCategoryDto;

		/// <summary>
		/// Is user input valid.
		/// </summary>
		private bool isUserInputValid;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DefineEventCategoryForm"/> class.
		/// </summary>
		public DefineEventCategoryForm()
		{
			this.InitializeComponent();
			// The flag starts true and is changed only by IsValid, so the OK handler sees the
			// result of the latest check.
			this.isUserInputValid = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DefineEventCategoryForm"/> class.
		/// </summary>
		/// <param name="eventCategoryDto">
		/// Event category dto.
		/// </param>
		public DefineEventCategoryForm(IEventCategoryDto eventCategoryDto)
			: this()
		{
			this.eventCategoryDto = eventCategoryDto;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Loads the event category into the controls.
		/// </summary>
		/// <param name="e">
		/// Arguments.
		/// </param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.Read();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.
		/// </param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Validation runs only when closing with OK, so Cancel always closes without checks;
			// setting Cancel keeps the dialog open for correction.
			if (this.DialogResult == DialogResult.OK && !this.IsValid())
			{
				e.Cancel = true;
			}

			base.OnClosing(e);
		}

		private bool IsValid()
		{
			this.isUserInputValid = true;

			// A name that is empty or only whitespace is rejected; Trim also covers the
			// zero-length case.
			if (this.txtEventCategoryName.Text.Length == 0 || this.txtEventCategoryName.Text.Trim() == string.Empty)
			{
				MessageBox.Show(Resources.EventCategoyNameIsNotValid, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Cleared here so the next OK click skips the save while the name stays blank.
				this.isUserInputValid = false;
				return false;
			}

			return true;
		}

		private void Read()
		{
			// With no category given, the boxes keep their designer defaults and a new category is
			// created on save.
			if (this.eventCategoryDto != null)
			{
				this.txtEventCategoryName.Text = this.eventCategoryDto.Name;
				this.txtEventCategoryDescription.Text = this.eventCategoryDto.Description;
			}
		}

		private void Write()
		{
			IProfilerFactory factory = FactoryProvider.GetProfilerFactory();

			// A new category is asked from the factory only once; later writes reuse the same
			// object.
			if (this.eventCategoryDto == null)
			{
				this.eventCategoryDto = factory.CreateEventCategory();
			}

			this.eventCategoryDto.Name = this.txtEventCategoryName.Text;
			this.eventCategoryDto.Description = this.txtEventCategoryDescription.Text;
		}

		#endregion

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this.isUserInputValid)
			{
				IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
				// Write must come before the save so the object carries the current text.
				this.Write();
				factory.SaveEventCategory(this.eventCategoryDto);
				// The main window's tab is refreshed only after a save, so it reflects the stored
				// category.
				Program.MainWindow.RefreshEventCategoriesTab();
			}
		}
	}
}
