namespace mibeDex.DataCompare.UI.Common {
	using System;

	/// <summary>
	/// Notifies listeners that the position of the text within the editor
	/// has been changed, thereby allowing them to perform any actions
	/// they feel are appropriate.
	/// </summary>
	public class ScriptEditorTextPositionEventArgs : EventArgs {
		private int linePosition;
		private int charPosition;
		/// <summary>
		/// Both values are one-based as raised by ScriptViewer.
		/// </summary>
		public ScriptEditorTextPositionEventArgs(int linePosition, int charPosition) {
			this.linePosition = linePosition;
			this.charPosition = charPosition;
		}
		/// <summary>
		/// Gets or sets the line position of the text within the editor.
		/// </summary>
		public int LinePosition {
			get { return this.linePosition; }
			set { this.linePosition = value; }
		}
		/// <summary>
		/// Gets or sets the character position of the text within the editor.
		/// </summary>
		public int CharPosition {
			get { return this.charPosition; }
			set { this.charPosition = value; }
		}
	}
}
