namespace mibeDex.DataCompare.UI.Common {
	using System;
	using System.Text;
	using System.Drawing;
	using System.Threading;
	using System.ComponentModel;
	using System.Windows.Forms;

	using QWhale.Editor;
	using QWhale.Editor.Serialization;
	using QWhale.Editor.TextSource;
	using QWhale.Syntax;
	using QWhale.Syntax.Lexer;

	/// <summary>
	/// A custom implementation of an editor control that allows us the ability
	/// to view generated scripts in a rich, professional way.
	/// </summary>
	public class ScriptViewer : SyntaxEdit {
		#region Constants
		/// <summary>
		/// Shared by every viewer and used again by ResetFontSize, so it must never be disposed
		/// through a control's Font.
		/// </summary>
		private readonly static Font DEFAULT_FONT = new Font("Courier New", 10.0f, FontStyle.Regular);
		/// <summary>
		/// Size limits in points for the increase and decrease steps; sizes move by 1, so from 10
		/// there are ten steps up and four down.
		/// </summary>
		private const int MAX_FONT_SIZE = 20;
		private const int MIN_FONT_SIZE = 6;
		#endregion
		#region Private Items
		#region Properties
		/// <summary>
		/// Stays false until the background parser setup completes; LoadScript checks it to decide
		/// whether a parse can run now.
		/// </summary>
		private bool parserConfigured;
		private string languageSyntax;
		#endregion
		#region Parser Threading
		/// <summary>
		/// Cursor to restore once the busy state ends.
		/// </summary>
		private Cursor m_Cursor;
		private BackgroundWorker bgWorker;
		#endregion
		#region Events
		private EventHandler parser_InitStarting;
		private EventHandler parser_InitFinished;
		private EventHandler<ScriptEditorTextPositionEventArgs> textPosition_Changed;
		private EventHandler textSelection_Changed;
		#endregion
		#region Initialization
		/// <summary>
		/// Initializes the parser on a background thread.
		/// Initializing the parser will determine if there are additional tokens
		/// available for parsing within the script; otherwise there is no need
		/// to do anything specific and loading may continue, as normal.
		/// </summary>
		private void InitParserThread() {
			// Notify any listeners that the parser is about to start
			OnParserInitStarting();

			// Show the wait cursor while the parser is being prepared
			StartBusyState();

			// Create a new instance of the parser and send it for processing.
			Parser p = new Parser();
			// The BackgroundWorker is created on the UI thread, so RunWorkerCompleted comes back
			// on that thread, where setting Lexer and Cursor is allowed.
			this.bgWorker = new BackgroundWorker();
			this.bgWorker.DoWork += new DoWorkEventHandler(this.ParserThreading_DoWork);
			this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ParserThreading_Completed);
			// The Parser is created here and handed over as the argument; DoWork only configures
			// it and passes it back through Result.
			this.bgWorker.RunWorkerAsync(p);
		}
		/// <summary>
		/// Initializes the privately-declared member fields of the ScriptViewer class.
		/// </summary>
		private void InitMembers() {
			this.parserConfigured = false;
			this.Text = string.Empty;
			this.UseDefaultMenu = false;
			// Captures the starting cursor so EndBusyState has a value even before StartBusyState
			// runs.
			this.m_Cursor = this.Cursor;
		}
		/// <summary>
		/// Initializes the display of the ScriptViewer as well as all of the 
		/// color and presentation logic of the control.
		/// </summary>
		private void InitAppearance() {
			// Set the viewer to be read-only
			this.ReadOnly = true;
			// A 24-pixel gutter with line numbers; ToggleLineNumber later flips only the
			// PaintLineNumbers flag and leaves the rest alone.
			this.Gutter.Width = 24;
			this.Gutter.BrushColor = Color.Transparent;
			this.Gutter.PenColor = Color.Silver;
			this.Gutter.Visible = true;
			this.Gutter.Options = GutterOptions.PaintLineNumbers | GutterOptions.PaintLinesOnGutter;
			this.EditMargin.Visible = false;
			this.Font = DEFAULT_FONT;
		}
		/// <summary>
		/// Initializes the display of the line highlighter (for text selection).
		/// </summary>
		private void InitLineHighlight() {
			// Orange highlight
			this.LineSeparator.Options = SeparatorOptions.SeparateLines | SeparatorOptions.HighlightCurrentLine;
			// Current-line colour with the fore colour left empty, so the syntax colours stay
			// visible on the highlighted line.
			this.LineSeparator.HighlightBackColor = Color.FromArgb(255, 227, 175);
			this.LineSeparator.HighlightForeColor = Color.Empty;
			this.LineSeparator.LineColor = Color.Empty;
		}
		/// <summary>
		/// Attaches the ScriptViewer's event handlers.
		/// </summary>
		private void AttachEventHandlers() {
			this.SourceStateChanged += new NotifyEvent(this.ScriptViewer_SourceStateChanged);
		}
		#endregion
		#endregion

		#region Construction & Initialization
		public ScriptViewer(string languageSyntax) {
			// Store the passed style/XML syntax
			this.languageSyntax = languageSyntax;

			// Initialize member fields and other elements of the control.
			InitMembers();
			// Appearance setup is skipped in the designer, where only members and handlers are
			// set.
			if(!base.DesignMode) {
				InitAppearance();
				InitLineHighlight();
			}
			AttachEventHandlers();
		}
		#endregion

		#region Public Items
		#region Methods
		/// <summary>
		/// Loads the given script into the viewer, configuring the parser on first use.
		/// </summary>
		public void LoadScript(string script) {
			// On first load the text is shown at once while the parser is still being set up; the
			// completion handler sets the lexer and invalidates the control so the colouring
			// appears later.
			this.Text = script;
			// The first call returns here without an explicit parse, and the later lexer
			// assignment covers that first script.
			if(!this.parserConfigured) {
				InitParserThread();
				return;
			}
			// Re-parses lines 0 through Count-1; with 120 lines that is the range 0 to 119.
			this.Source.ParseStrings(0, this.Source.Lines.Count - 1);
		}
		public void ExportToHtml(string fileName) {
			this.SaveFile(fileName, new HtmlExport());
		}
		public void ExportToHtml(string fileName, Encoding encoding) {
			this.SaveFile(fileName, new HtmlExport(), encoding);
		}
		public void ExportToRtf(string fileName) {
			this.SaveFile(fileName, new RtfExport());
		}
		public void ExportToRtf(string fileName, Encoding encoding) {
			this.SaveFile(fileName, new RtfExport(), encoding);
		}
		public bool CanCopy() {
			return this.Selection.CanCopy();
		}
		public void Copy() {
			this.Selection.Copy();
		}
		public void GotoLine() {
			this.DisplayGotoLineDialog();
		}
		public void StartPrinting() {
			this.Printing.ExecutePrintDialog();
		}
		public void StartPrintPreview() {
			this.Printing.ExecutePrintPreviewDialog();
		}
		/// <summary>
		/// Sets or clears only the line-number flag; the gutter's other options are kept.
		/// </summary>
		public void ToggleLineNumber(bool visible) {
			if(visible) {
				this.Gutter.Options |= GutterOptions.PaintLineNumbers;
				return;
			}
			this.Gutter.Options &= ~GutterOptions.PaintLineNumbers;
		}
		public void ToggleWhitespace(bool visible) {
			this.WhiteSpace.Visible = visible;
		}
		public void ToggleTextWrapping(bool wrapped) {
			this.WordWrap = wrapped;
		}
		public void IncreaseFontSize() {
			// The size is compared before it is incremented, so the largest size reached is
			// exactly 20.
			if(this.Font.Size < MAX_FONT_SIZE) {
				this.Font = new Font(this.Font.FontFamily, this.Font.Size + 1f, this.Font.Style);
				// Scrolling is refreshed because a new font changes the line height and the scroll
				// extents.
				this.Scrolling.Update();
			}
		}
		public void DecreaseFontSize() {
			if(this.Font.Size > MIN_FONT_SIZE) {
				this.Font = new Font(this.Font.FontFamily, this.Font.Size - 1f, this.Font.Style);
				this.Scrolling.Update();
			}
		}
		public void ResetFontSize() {
			// Only the size is compared, so a viewer that changed family or style but kept size 10
			// is not reset.
			if(this.Font.Size != DEFAULT_FONT.Size) {
				this.Font = DEFAULT_FONT;
				this.Scrolling.Update();
			}
		}
		/// <summary>
		/// Searches for the given text, falling back to a search of the entire script.
		/// </summary>
		public void Search(string text) {
			// First searches from the cursor; if nothing is found there, it searches the whole
			// scope again.
			if(!this.Find(text, SearchOptions.FindTextAtCursor)) {
				this.Find(text, SearchOptions.EntireScope);
			}
		}
		#region Parser Threading
		private void StartBusyState() {
			// Saves the current cursor each time so the same one is restored after the parser
			// finishes.
			m_Cursor = Cursor;
			Cursor = Cursors.WaitCursor;
		}
		private void EndBusyState() {
			Cursor = m_Cursor;
		}
		/// <summary>
		/// Called when the parser thread begins processing.
		/// </summary>
		/// <param name="sender">The thread's background worker.</param>
		/// <param name="e">Event arguments, as per usual.</param>
		private void ParserThreading_DoWork(object sender, DoWorkEventArgs e) {
			// Runs on a worker thread and touches only the Parser and the string field, not any
			// control state.
			Parser p = e.Argument as Parser;
			p.DefaultState = 0;
			// Loading the XML scheme is the slow step, which is why it is done off the UI thread.
			p.XmlScheme = this.languageSyntax;
			e.Result = p;
		}
		/// <summary>
		/// Invoked when the parser thread has finished.
		/// </summary>
		/// <param name="sender">The thread's background worker.</param>
		/// <param name="e">Event arguments, as per usual.</param>
		private void ParserThreading_Completed(object sender, RunWorkerCompletedEventArgs e) {
			if(e.Error == null) {
				// Set the parser to the underlying lexer
				this.Lexer = e.Result as Parser;
				// This runs after the lexer is assigned, so later LoadScript calls parse with the
				// configured lexer.
				this.parserConfigured = true;
			}
			this.Invalidate();
			EndBusyState();

			// Notify any listeners that the parser's thread is done with it's work
			this.OnParserInitFinished();
		}
		#endregion
		#endregion // Methods
		#region Events
		#region Parser Events
		/// <summary>
		/// Occurs when a parser thread is initialized and about to start processing.
		/// </summary>
		public event EventHandler ParserInitStarting {
			// Lock-free subscribe with compare-and-retry, the same as the other events.
			add {
				EventHandler prevHandler;
				EventHandler newHandler = this.parser_InitStarting;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.parser_InitStarting, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler prevHandler;
				EventHandler newHandler = this.parser_InitStarting;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.parser_InitStarting, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		/// <summary>
		/// Occurs when a parser thread is finished processing.
		/// </summary>
		public event EventHandler ParserInitFinished {
			add {
				EventHandler prevHandler;
				EventHandler newHandler = this.parser_InitFinished;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.parser_InitFinished, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler prevHandler;
				EventHandler newHandler = this.parser_InitFinished;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.parser_InitFinished, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		#endregion
		#region TextSource Events
		/// <summary>
		/// Occurs when the position of the text within the editor has changed.
		/// </summary>
		public event EventHandler<ScriptEditorTextPositionEventArgs> TextPositionChanged {
			add {
				EventHandler<ScriptEditorTextPositionEventArgs> prevHandler;
				EventHandler<ScriptEditorTextPositionEventArgs> newHandler = this.textPosition_Changed;
				do {
					prevHandler = newHandler;
					EventHandler<ScriptEditorTextPositionEventArgs> combinedHandler = (EventHandler<ScriptEditorTextPositionEventArgs>) Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<ScriptEditorTextPositionEventArgs>>(ref this.textPosition_Changed, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler<ScriptEditorTextPositionEventArgs> prevHandler;
				EventHandler<ScriptEditorTextPositionEventArgs> newHandler = this.textPosition_Changed;
				do {
					prevHandler = newHandler;
					EventHandler<ScriptEditorTextPositionEventArgs> combinedHandler = (EventHandler<ScriptEditorTextPositionEventArgs>) Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler<ScriptEditorTextPositionEventArgs>>(ref this.textPosition_Changed, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}

		/// <summary>
		/// Occurs when the text selection within the editor has changed.
		/// </summary>
		public event EventHandler TextSelectionChanged {
			add {
				EventHandler prevHandler;
				EventHandler newHandler = this.textSelection_Changed;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Combine(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.textSelection_Changed, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
			remove {
				EventHandler prevHandler;
				EventHandler newHandler = this.textSelection_Changed;
				do {
					prevHandler = newHandler;
					EventHandler combinedHandler = (EventHandler) Delegate.Remove(prevHandler, value);
					newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.textSelection_Changed, combinedHandler, prevHandler);
				} while(newHandler != prevHandler);
			}
		}
		#endregion
		#region Action Event Handling & Firing
		/// <summary>
		/// The handlers are invoked through the field directly; the null check keeps a call with no
		/// subscribers from throwing.
		/// </summary>
		private void OnParserInitStarting() {
			if(this.parser_InitStarting != null) {
				this.parser_InitStarting(this, new EventArgs());
			}
		}
		private void OnParserInitFinished() {
			if(this.parser_InitFinished != null) {
				this.parser_InitFinished(this, new EventArgs());
			}
		}
		private void OnTextPositionChanged() {
			if(this.textPosition_Changed != null) {
				// The editor position is zero-based; one is added so listeners get one-based
				// values, for example X=0, Y=4 is reported as line 5, character 1.
				this.textPosition_Changed(this, new ScriptEditorTextPositionEventArgs(Source.Position.Y + 1, Source.Position.X + 1));
			}
		}
		private void OnTextSelectionChanged() {
			if(this.textSelection_Changed != null) {
				this.textSelection_Changed(this, new EventArgs());
			}
		}
		/// <summary>
		/// Only position and selection changes are forwarded; every other source state is ignored.
		/// </summary>
		private void ScriptViewer_SourceStateChanged(object sender, NotifyEventArgs e) {
			// Determine the state that has changed
			if(e.State == NotifyState.PositionChanged) {
				OnTextPositionChanged();
			} else if(e.State == NotifyState.SelectionChanged) {
				OnTextSelectionChanged();
			}
		}
		#endregion
		#endregion
		#endregion
	}
}
