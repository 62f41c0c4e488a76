namespace mibeDex.DataCompare.UI.Common.DataOptions {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using mibeDex.DataCompare.Core;

	/// <summary>
	/// A separator control that is generally used within DataOptions views when
	/// multiple option controls need to be separated within the panel.
	/// </summary>
	public sealed class DataOptionDividerLabel : Label, IDataOptionControl {
		#region Private Items
		#region Properties
		/// <summary>
		/// Holds whatever descriptor is assigned; the divider itself never reads it, so null is
		/// allowed.
		/// </summary>
		private DataOptionDescriptor descriptor;
		private int index;
		#endregion
		#region Events
		/// <summary>
		/// Backing delegates for the option events; the divider never raises them, and they exist
		/// only so the accessors have somewhere to store subscribers.
		/// </summary>
		private EventHandler<DataOptionDescriptionEventArgs> description_ShowDescription;
		private EventHandler description_HideDescription;
		private EventHandler<DataOptionRemarksEventArgs> description_ShowRemarks;
		#endregion
		#region Initialization
		/// <summary>
		/// Makes the label a one-pixel silver rule: AutoSize is turned off first so the empty text
		/// cannot resize it, and the height of 1 then holds.
		/// </summary>
		private void Init() {
			this.AutoSize = false;
			this.Text = string.Empty;
			this.Height = 1;
			this.BackColor = Color.Silver;
			this.index = 0;
		}
		#endregion
		#endregion

		#region Construction, Destruction, and Initialization
		public DataOptionDividerLabel() {
			Init();
		}
		#endregion

		#region Public items
		#region DataOption Implementation
		#region Methods
		/// <summary>
		/// Does nothing because a divider holds no option value, so it has nothing to write or
		/// read.
		/// </summary>
		public void WriteToOptions(DataCompareOptions options) {
			// Not needed, just a divider between data option controls
		}
		public void ReadFromOptions(DataCompareOptions options) {
			// Not needed, just a divider between data option controls
		}
		/// <summary>
		/// Always valid with an empty message, so a divider never blocks validation of the panel.
		/// </summary>
		public bool ValidateEntry(out string errorMessage) {
			errorMessage = string.Empty;
			return true;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the descriptor (metadata) that describes this DataOption to users.
		/// </summary>
		public DataOptionDescriptor Descriptor {
			get { return this.descriptor; }
			set { this.descriptor = value; }
		}
		/// <summary>
		/// Gets or sets the index of this option within the list of all options (visually)
		/// </summary>
		public int Index {
			get { return this.index; }
			set { this.index = value; }
		}
		#endregion
		#region Events
		/// <summary>
		/// Fires when this DataOption should be displayed in the overall view.
		/// </summary>
		public event EventHandler<DataOptionDescriptionEventArgs> ShowDescription {
			// Lock-free subscribe: combine with the current delegate and retry whenever another
			// thread swapped the field between the read and the CompareExchange.
			add {
				EventHandler<DataOptionDescriptionEventArgs> prevHandler;
				EventHandler<DataOptionDescriptionEventArgs> newHandler = this.description_ShowDescription;
				do {
					prevHandler = newHandler;
					EventHandler<DataOptionDescriptionEventArgs> combinedHandler = (EventHandler<DataOptionDescriptionEventArgs>)Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DataOptionDescriptionEventArgs>>(ref this.description_ShowDescription, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			// Mirror of add using Delegate.Remove; removing a handler that was never added leaves
			// the list unchanged.
			remove {
				EventHandler<DataOptionDescriptionEventArgs> prevHandler;
				EventHandler<DataOptionDescriptionEventArgs> newHandler = this.description_ShowDescription;
				do {
					prevHandler = newHandler;
					EventHandler<DataOptionDescriptionEventArgs> combinedHandler = (EventHandler<DataOptionDescriptionEventArgs>)Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DataOptionDescriptionEventArgs>>(ref this.description_ShowDescription, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		/// <summary>
		/// Fires when this DataOption may revert back to it's normal state from it's dynamic state.
		/// </summary>
		public event EventHandler HideDescription {
			// Same compare-and-retry pattern as ShowDescription, over the hide delegate.
			add {
				EventHandler prevHandler;
				EventHandler newHandler = this.description_HideDescription;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler)Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.description_HideDescription, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler prevHandler;
				EventHandler newHandler = this.description_HideDescription;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler)Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.description_HideDescription, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		/// <summary>
		/// Fires when special remarks need to be shown about this the currently active DataOption.
		/// </summary>
		public event EventHandler<DataOptionRemarksEventArgs> ShowRemarks {
			// Same compare-and-retry pattern, over the remarks delegate.
			add {
				EventHandler<DataOptionRemarksEventArgs> prevHandler;
				EventHandler<DataOptionRemarksEventArgs> newHandler = this.description_ShowRemarks;
				do {
					prevHandler = newHandler;
					EventHandler<DataOptionRemarksEventArgs> combinedHandler = (EventHandler<DataOptionRemarksEventArgs>)Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DataOptionRemarksEventArgs>>(ref this.description_ShowRemarks, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler<DataOptionRemarksEventArgs> prevHandler;
				EventHandler<DataOptionRemarksEventArgs> newHandler = this.description_ShowRemarks;
				do {
					prevHandler = newHandler;
					EventHandler<DataOptionRemarksEventArgs> combinedHandler = (EventHandler<DataOptionRemarksEventArgs>)Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<DataOptionRemarksEventArgs>>(ref this.description_ShowRemarks, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		#endregion
		#endregion
		#endregion
	}
}
