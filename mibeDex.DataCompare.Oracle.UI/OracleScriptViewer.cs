/*
 * Shows a PL/SQL script in the shared script viewer and wires a context menu to its copy, save,
 * print, font and display commands. Construction first reads the PL/SQL syntax definition from an
 * embedded XML resource and passes it to the base class, then builds the menu. LoadScript keeps
 * the script container, which SaveScript later writes to disk. DisableExecution removes the menu,
 * and EnableExecution builds a fresh one, replacing the copyMenuItem field that the Opening
 * handler updates.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public sealed class OracleScriptViewer : ScriptViewer
	{
		/// <summary>
		/// Set by LoadScript and null until then; SaveScript writes through it.
		/// </summary>
		private Core.ScriptContainer script;
		/// <summary>
		/// Kept as a field, unlike the other menu items, because ContextMenuStrip_Opening must
		/// reach it to refresh its Enabled state.
		/// </summary>
		private ToolStripMenuItem copyMenuItem;

		public OracleScriptViewer()
			: base(GetPlSqlLanguageSyntax())
		{
			InitContextMenu();
			script = null;
		}

        private static string GetPlSqlLanguageSyntax()
        {
            string languageSyntax = string.Empty;
            // If the resource is missing, GetManifestResourceStream returns null and the
            // StreamReader constructor throws. The catch turns that, and any read error, into an
            // empty syntax string, so the viewer is still constructed.
            try
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                // Manifest resource names are matched exactly, including case, so the folder and
                // file name in this string must match the embedded resource.
                using (Stream stream = executingAssembly.GetManifestResourceStream("mibeDex.DataCompare.Oracle.UI.Resources.Xml.PLSqlLanguage.xml"))
                {
                    using (StreamReader streamReader = new StreamReader(stream))
                    {
                        languageSyntax = streamReader.ReadToEnd();
                    }
                }
                return languageSyntax;
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }

		/// <summary>
		/// Runs from the constructor and again from EnableExecution. Each call creates new items
		/// and a new ContextMenuStrip, so check states start again from the values set here.
		/// </summary>
		private void InitContextMenu()
		{
			OracleImageManager imageProvider = OracleImageManager.Instance;
			SharedImageManager commonProvider = SharedImageManager.Instance;

			copyMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_COPY);
			// CanCopy is read here and again each time the menu opens, so the enabled state of Copy
			// follows the text and selection.
			copyMenuItem.Enabled = CanCopy();
			copyMenuItem.Image = commonProvider.CopyImage;
			copyMenuItem.ShortcutKeys = ShortcutKeys.Instance.Copy;
			copyMenuItem.Click += new EventHandler(copyMenuItem_Click);

			ToolStripMenuItem scriptingOptionsMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_OPTIONS);
			scriptingOptionsMenuItem.ShortcutKeys = ShortcutKeys.Instance.Options;
			scriptingOptionsMenuItem.Image = imageProvider.ScriptingOptionsImage;
			scriptingOptionsMenuItem.Click += new EventHandler(scriptingOptionsMenuItem_Click);

			ToolStripMenuItem saveMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_SAVE);
			saveMenuItem.ShortcutKeys = ShortcutKeys.Instance.Save;
			saveMenuItem.Image = imageProvider.SaveImage;
			saveMenuItem.Click += new EventHandler(saveMenuItem_Click);

			ToolStripMenuItem gotoLineMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_GOTO_LINE);
			gotoLineMenuItem.ShortcutKeys = ShortcutKeys.Instance.ScriptGotoLine;
			gotoLineMenuItem.Click += new EventHandler(gotoLineMenuItem_Click);

			ToolStripMenuItem printMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_PRINT);
			printMenuItem.ShortcutKeys = ShortcutKeys.Instance.Print;
			printMenuItem.Image = commonProvider.PrintImage;
			printMenuItem.Click += new EventHandler(printMenuItem_Click);

			ToolStripMenuItem previewMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_PREVIEW);
			previewMenuItem.ShortcutKeys = ShortcutKeys.Instance.Preview;
			previewMenuItem.Image = commonProvider.PreviewImage;
			previewMenuItem.Click += new EventHandler(previewMenuItem_Click);

			ToolStripMenuItem lineNumberMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_LINE_NUMBERS);
			lineNumberMenuItem.ShortcutKeys = ShortcutKeys.Instance.ScriptLineNumbers;
			lineNumberMenuItem.Image = imageProvider.LineNumbersImage;
			lineNumberMenuItem.Click += new EventHandler(lineNumberMenuItem_Click);
			// Line numbers start checked and whitespace unchecked; word wrap, given no explicit
			// value, also starts unchecked. The click handlers flip from these starting values.
			lineNumberMenuItem.Checked = true;

			ToolStripMenuItem whitespaceMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_WHITESPACES);
			whitespaceMenuItem.ShortcutKeys = ShortcutKeys.Instance.ScriptWhitespaces;
			whitespaceMenuItem.Image = imageProvider.WhiteSpacesImage;
			whitespaceMenuItem.Checked = false;
			whitespaceMenuItem.Click += new EventHandler(whitespaceMenuItem_Click);

			ToolStripMenuItem wordWrapMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_WRAP_TEXT);
            wordWrapMenuItem.ShortcutKeys = ShortcutKeys.Instance.ScriptWrapText;
			wordWrapMenuItem.Click += new EventHandler(wrappingMenuItem_Click);

			// Has no click handler or shortcut of its own; it only opens the submenu holding the
			// three font items.
			ToolStripMenuItem fontSizeMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_FONT_SIZE);

			ToolStripMenuItem increaseFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_INCREASE_FONT);
			increaseFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontIncrease;
			increaseFontMenuItem.Image = imageProvider.FontIncreaseImage;
			increaseFontMenuItem.Click += new EventHandler(increaseFontMenuItem_Click);

			ToolStripMenuItem decreaseFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_DESCREASE_FONT);
			decreaseFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontDecrease;
			decreaseFontMenuItem.Image = imageProvider.FontDecreaseImage;
			decreaseFontMenuItem.Click += new EventHandler(decreaseFontMenuItem_Click);

			ToolStripMenuItem defaultFontMenuItem = new ToolStripMenuItem(Resources.Text.UILabelResource.SCRIPT_CONTEXT_DEFAULT_FONT);
			defaultFontMenuItem.ShortcutKeys = ShortcutKeys.Instance.FontDefault;
			defaultFontMenuItem.Click += new EventHandler(defaultFontMenuItem_Click);

			fontSizeMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				increaseFontMenuItem,
				decreaseFontMenuItem,
				defaultFontMenuItem
			});

			this.ContextMenuStrip = new ContextMenuStrip();
			this.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
			this.ContextMenuStrip.Items.AddRange(new ToolStripItem[] {
				scriptingOptionsMenuItem,
				new ToolStripSeparator(),
				saveMenuItem,
				new ToolStripSeparator(),
				copyMenuItem,
				gotoLineMenuItem,
				new ToolStripSeparator(),
				printMenuItem,
				previewMenuItem,
				new ToolStripSeparator(),
				fontSizeMenuItem,
				new ToolStripSeparator(),
				lineNumberMenuItem,
				whitespaceMenuItem,
				wordWrapMenuItem
			});
		}

		/// <summary>
		/// Private backing event behind public add/remove accessors, so callers can subscribe while
		/// only this class can raise it.
		/// </summary>
		private event EventHandler scriptingOptionsRequested;
		public event EventHandler ScriptingOptionsRequested
		{
			add { scriptingOptionsRequested += value; }
			remove { scriptingOptionsRequested -= value; }
		}

		private void OnScriptingOptionsRequested()
		{
			// Raising is skipped when no handler is attached, because invoking a null delegate
			// would throw.
			if (scriptingOptionsRequested != null)
			{
				scriptingOptionsRequested(this, new EventArgs());
			}
		}

		private event EventHandler logRequested;
		public event EventHandler LogRequested
		{
			add { logRequested += value; }
			remove { logRequested -= value; }
		}

		private void OnLogRequested()
		{
			if (logRequested != null)
			{
				logRequested(this, new EventArgs());
			}
		}

		private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			copyMenuItem.Enabled = CanCopy();
		}

		private void copyMenuItem_Click(object sender, EventArgs e)
		{
			Copy();
		}

		private void scriptingOptionsMenuItem_Click(object sender, EventArgs e)
		{
			OnScriptingOptionsRequested();
		}

		private void saveMenuItem_Click(object sender, EventArgs e)
		{
			SaveScript();
		}

		private void gotoLineMenuItem_Click(object sender, EventArgs e)
		{
			GotoLine();
		}

		private void printMenuItem_Click(object sender, EventArgs e)
		{
			StartPrinting();
		}

		private void previewMenuItem_Click(object sender, EventArgs e)
		{
			StartPrintPreview();
		}

		private void lineNumberMenuItem_Click(object sender, EventArgs e)
		{
			// The sender is the clicked item. Its Checked flag is flipped first and the new value
			// is passed to the base toggle, so the check mark and the display state change
			// together.
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			menuItem.Checked = !menuItem.Checked;
			ToggleLineNumber(menuItem.Checked);
		}

		private void whitespaceMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			menuItem.Checked = !menuItem.Checked;
			ToggleWhitespace(menuItem.Checked);
		}

		private void wrappingMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			menuItem.Checked = !menuItem.Checked;
			ToggleTextWrapping(menuItem.Checked);
		}

		private void increaseFontMenuItem_Click(object sender, EventArgs e)
		{
			IncreaseFontSize();
		}

		private void decreaseFontMenuItem_Click(object sender, EventArgs e)
		{
			DecreaseFontSize();
		}

		private void defaultFontMenuItem_Click(object sender, EventArgs e)
		{
			ResetFontSize();
		}

		/// <summary>
		/// Any exception, from the dialog or from script.Save (including a null script before
		/// LoadScript), is caught here and shown as a warning with its message.
		/// </summary>
		public void SaveScript()
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "Script File (*.sql)|*.sql|All Files (*.*)|*.*";
				// FilterIndex is one-based, so 1 selects the *.sql entry.
				sfd.FilterIndex = 1;
				sfd.RestoreDirectory = true;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					// Writes through the script container rather than the viewer's text, using the
					// file encoding from UISettings.
					script.Save(sfd.FileName, UISettings.Instance.FileEncoding);
					DialogHelper.ShowInfoDialog(Resources.Text.TextResource.SCRIPT_SAVE_SUCCEEDED);
				}
			}
			catch (Exception x)
			{
				// The format string gets a newline as its first argument and the exception message
				// as its second.
				DialogHelper.ShowWarningDialog(string.Format(Resources.Text.TextResource.SCRIPT_SAVE_FAILED, Environment.NewLine, x.Message));
			}
		}

		public void LoadScript(Core.ScriptContainer script)
		{
			this.script = script;
			// LoadFirstPage must run before GetCurrentPageScript, so the text passed to the base
			// string overload of LoadScript is the first page. A warning follows when the
			// container reports that not all of the script is available.
			this.script.LoadFirstPage();

			LoadScript(this.script.GetCurrentPageScript());

			if (!this.script.IsEntireScriptAvailable)
			{
				DialogHelper.ShowWarningDialog(string.Format(Resources.Text.TextResource.SCRIPT_PARTIALLY_LOADED, Environment.NewLine));
			}
		}

		public void ToggleStatus(bool enabled)
		{
			// Enabled is written only when it differs from the requested value.
			if (ContextMenuStrip.Enabled != enabled)
			{
				ContextMenuStrip.Enabled = enabled;
			}
		}

		public void DisableExecution()
		{
			// Drops the menu object entirely; EnableExecution does not restore it but builds a new
			// one, with check states back at their starting values.
			this.ContextMenuStrip = null;
		}

		public void EnableExecution()
		{
			InitContextMenu();
		}
	}
}
