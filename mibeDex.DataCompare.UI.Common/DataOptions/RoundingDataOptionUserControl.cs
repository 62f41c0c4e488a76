/*
 * A Windows Forms option panel for rounding approximate numbers during a data comparison: a check
 * box switches rounding on, and an up-down box picks a precision limited to -5 through 15.
 * WriteToOptions and ReadFromOptions copy both values between the controls and a
 * DataCompareOptions object. Setting Descriptor supplies the check box caption and the description
 * and remarks text; it should be set before any focus or hover, because the event helpers read
 * from it. Focus and hover on the panel or any child tint the panel and raise ShowDescription and
 * ShowRemarks, while losing either clears the tint and raises HideDescription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common.Resources.Text;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
	public partial class RoundingDataOptionUserControl : UserControl, IDataOptionControl
	{
		/// <summary>
		/// Precision bounds; they feed both the up-down range and the boundaries label text.
		/// </summary>
		const int MIN_ROUND = -5;
		const int MAX_ROUND = 15;

		DataOptionDescriptor optionDescriptor;

		public RoundingDataOptionUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Init();
			CompleteLayout();
		}

		/// <summary>
		/// Runs after InitializeComponent so the font and range replace the designer values. Each
		/// child gets the same four handlers, so hovering or focusing a child also highlights the
		/// whole panel.
		/// </summary>
		void Init()
		{			
			this.Font = DataOptionsUISettings.DEFAULT_FONT;
			
			roundPrecisionNumericUpDown.Minimum = new decimal(MIN_ROUND); 
			roundPrecisionNumericUpDown.Maximum = new decimal(MAX_ROUND); 
			
			this.GotFocus += new EventHandler(generic_GotFocus);
			this.MouseEnter += new EventHandler(generic_MouseEnter);
			
			this.LostFocus += new EventHandler(generic_LostFocus);
			this.MouseLeave += new EventHandler(generic_MouseLeave);

			roundCheckBox.GotFocus += new EventHandler(generic_GotFocus);
			roundCheckBox.MouseEnter += new EventHandler(generic_MouseEnter);

			roundCheckBox.LostFocus += new EventHandler(generic_LostFocus);
			roundCheckBox.MouseLeave += new EventHandler(generic_MouseLeave);
			
			roundPrecisionLabel.GotFocus += new EventHandler(generic_GotFocus);
			roundPrecisionLabel.MouseEnter += new EventHandler(generic_MouseEnter);
			
			roundPrecisionLabel.LostFocus += new EventHandler(generic_LostFocus);
			roundPrecisionLabel.MouseLeave += new EventHandler(generic_MouseLeave);
			
			roundPrecisionNumericUpDown.GotFocus += new EventHandler(generic_GotFocus);
			roundPrecisionNumericUpDown.MouseEnter += new EventHandler(generic_MouseEnter);
			
			roundPrecisionNumericUpDown.LostFocus += new EventHandler(generic_LostFocus);
			roundPrecisionNumericUpDown.MouseLeave += new EventHandler(generic_MouseLeave);
		}
		
		void CompleteLayout()
		{
			roundPrecisionLabel.Text = UILabelResource.ROUNDING_OPTION_ROUND_PRECISION;
			// With the current bounds, the label reads the resource format filled with "-5" and
			// "15".
			roundBoundariesLabel.Text = string.Format(UILabelResource.ROUNDING_OPTION_ROUND_BOUNDARIES,
				MIN_ROUND.ToString(), MAX_ROUND.ToString());
		}
		
		/// <summary>
		/// Lays the row out left to right with 7-pixel gaps. With the label at 19 and 118 wide, the
		/// up-down goes to 144 and the boundaries label to 144 + 69 + 7 = 220.
		/// </summary>
		void AdjustSize()
		{
			roundPrecisionNumericUpDown.Left = roundPrecisionLabel.Left + roundPrecisionLabel.Width + 7;
			roundBoundariesLabel.Left = roundPrecisionNumericUpDown.Left + roundPrecisionNumericUpDown.Width + 7;
		}
		
		#region event helper methods
		void OnShowDescription()
		{
			if (ShowDescription != null)
				ShowDescription(this, new DataOptionDescriptionEventArgs(optionDescriptor.Description));
		}
		
		void OnShowRemarks()
		{
			if(ShowRemarks != null)
				ShowRemarks(this, new DataOptionRemarksEventArgs(optionDescriptor.Remarks));
		}
		
		void OnHideDescription()
		{
			if (HideDescription != null)
				HideDescription(this, new EventArgs());
		}
		
		void generic_GotFocus(object sender, EventArgs e)
		{
			OnShowDescription();
			OnShowRemarks();
			this.BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
		}
		
		void generic_LostFocus(object sender, EventArgs e)
		{
			this.BackColor = Color.Transparent;
			OnHideDescription();
		}
		
		void generic_MouseEnter(object sender, EventArgs e)
		{
			OnShowDescription();
			OnShowRemarks();
			this.BackColor = DataOptionsUISettings.SELECTED_BACKCOLOR;
		}
		
		void generic_MouseLeave(object sender, EventArgs e)
		{
			this.BackColor = Color.Transparent;
			OnHideDescription();
		}
		#endregion event helper methods
		
		#region IDataOptionControl Members
				
		public void WriteToOptions(DataCompareOptions options)
		{
			options.RoundApproximateNumber = roundCheckBox.Checked;
			// The up-down Value is a decimal, so it is cast to int here.
			options.RoundPrecision = (int)roundPrecisionNumericUpDown.Value;
		}
		
		public void ReadFromOptions(DataCompareOptions options)
		{
			roundCheckBox.Checked = options.RoundApproximateNumber;
			// NumericUpDown rejects a Value outside Minimum and Maximum, so RoundPrecision must
			// lie within -5..15.
			roundPrecisionNumericUpDown.Value = options.RoundPrecision;
			// Set directly because CheckedChanged does not fire when Checked keeps its value.
			roundPrecisionNumericUpDown.Enabled = roundCheckBox.Checked;
		}
		
		public bool ValidateEntry(out string errorMessage)
		{
			// Nothing to check, since the up-down already keeps the precision within its range.
			errorMessage = string.Empty;
			return true;
		}

		public DataOptionDescriptor Descriptor
		{
			get
			{
				return optionDescriptor;
			}
			set
			{
				optionDescriptor = value;
			    roundCheckBox.Text = value.Name;
				// The new caption can change the check box width, so the row positions are
				// recomputed.
				AdjustSize();
			}
		}
		
		public event EventHandler<DataOptionDescriptionEventArgs> ShowDescription;

		public event EventHandler HideDescription;

		public event EventHandler<DataOptionRemarksEventArgs> ShowRemarks;
		#endregion IDataOptionControl Members
		
		
		void roundCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			roundPrecisionNumericUpDown.Enabled = roundCheckBox.Checked;
			// Moves focus to the precision box once rounding is switched on.
			if(roundCheckBox.Checked) roundPrecisionNumericUpDown.Select();
		}
	}
}
