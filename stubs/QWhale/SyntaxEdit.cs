// Stand-in for the QWhale editor (not the vendor's code): SyntaxEdit is a multi-line text box
// with find, go to line, printing (dialog and preview), HTML/RTF export and position/selection
// notifications, written from what the Data Compare code calls. The syntax scheme is kept but
// not used for colouring, and the gutter and separator settings are kept but not painted.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QWhale.Editor.Serialization;
using QWhale.Editor.TextSource;
using QWhale.Syntax;
using QWhale.Syntax.Lexer;

namespace QWhale.Syntax
{
    public enum NotifyState { PositionChanged = 1, SelectionChanged = 2 }

    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs(NotifyState state) { State = state; }
        public NotifyState State { get; private set; }
    }

    public delegate void NotifyEvent(object sender, NotifyEventArgs e);
}

namespace QWhale.Syntax.Lexer
{
    public interface ILexer
    {
        int DefaultState { get; set; }
    }

    /// <summary>Holds the XML syntax scheme it is given.</summary>
    public class Parser : ILexer
    {
        public int DefaultState { get; set; }
        public string XmlScheme { get; set; }
    }
}

namespace QWhale.Editor.TextSource
{
    /// <summary>The text of an editor: its lines and the caret position (X column, Y line, from 0).</summary>
    public class TextSource
    {
        private readonly QWhale.Editor.SyntaxEdit owner;
        internal TextSource(QWhale.Editor.SyntaxEdit owner) { this.owner = owner; }

        public System.Collections.Generic.IList<string> Lines { get { return owner.Lines; } }

        public Point Position
        {
            get
            {
                int index = owner.SelectionStart;
                int line = owner.GetLineFromCharIndex(index);
                return new Point(index - owner.GetFirstCharIndexFromLine(line), line);
            }
        }

        /// <summary>Re-reads the given lines; the stand-in colours nothing, so there is nothing to redo.</summary>
        public void ParseStrings(int first, int last) { }
    }
}

namespace QWhale.Editor.Serialization
{
    public interface IExport
    {
        void Write(TextWriter writer, string text, Font font);
    }

    public class HtmlExport : IExport
    {
        public void Write(TextWriter writer, string text, Font font)
        {
            writer.WriteLine("<html><head><meta charset=\"utf-8\"></head><body>");
            writer.Write("<pre style=\"font-family:'{0}';font-size:{1}pt\">", font.FontFamily.Name, font.SizeInPoints);
            writer.Write(System.Net.WebUtility.HtmlEncode(text));
            writer.WriteLine("</pre></body></html>");
        }
    }

    public class RtfExport : IExport
    {
        public void Write(TextWriter writer, string text, Font font)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern " + font.FontFamily.Name + ";}}\\f0\\fs" + (int)(font.SizeInPoints * 2) + " ");
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append("\\par\r\n");
                else if (c == '\r') continue;
                else if (c > 127) rtf.Append("\\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            rtf.Append('}');
            writer.Write(rtf.ToString());
        }
    }
}

namespace QWhale.Editor
{
    [Flags] public enum GutterOptions { None = 0, PaintLineNumbers = 1, PaintLinesOnGutter = 2 }
    [Flags] public enum SeparatorOptions { None = 0, SeparateLines = 1, HighlightCurrentLine = 2 }
    [Flags] public enum SearchOptions { None = 0, FindTextAtCursor = 4, EntireScope = 8 }

    public class Gutter
    {
        public Gutter() { Visible = true; Width = 24; Options = GutterOptions.None; }
        public int Width { get; set; }
        public Color BrushColor { get; set; }
        public Color PenColor { get; set; }
        public bool Visible { get; set; }
        public GutterOptions Options { get; set; }
    }

    public class EditMargin { public bool Visible { get; set; } }
    public class WhiteSpace { public bool Visible { get; set; } }

    public class LineSeparator
    {
        public SeparatorOptions Options { get; set; }
        public Color HighlightBackColor { get; set; }
        public Color HighlightForeColor { get; set; }
        public Color LineColor { get; set; }
    }

    public class Scrolling
    {
        private readonly SyntaxEdit owner;
        internal Scrolling(SyntaxEdit owner) { this.owner = owner; }
        public void Update() { owner.ScrollToCaret(); owner.Invalidate(); }
    }

    public class Selection
    {
        private readonly SyntaxEdit owner;
        internal Selection(SyntaxEdit owner) { this.owner = owner; }
        public bool CanCopy() { return owner.SelectionLength > 0; }
        public void Copy() { if (CanCopy()) Clipboard.SetText(owner.SelectedText); }
    }

    /// <summary>Prints the editor's text in its font, page by page.</summary>
    public class Printing
    {
        private readonly SyntaxEdit owner;
        private int nextLine;

        internal Printing(SyntaxEdit owner)
        {
            this.owner = owner;
            PrintDocument = new PrintDocument();
            PrintDocument.BeginPrint += delegate { nextLine = 0; };
            PrintDocument.PrintPage += PrintPage;
        }

        private PrintDocument PrintDocument { get; set; }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            string[] lines = owner.Lines;
            float lineHeight = owner.Font.GetHeight(e.Graphics), y = e.MarginBounds.Top;
            for (; nextLine < lines.Length; nextLine++)
            {
                if (y + lineHeight > e.MarginBounds.Bottom) { e.HasMorePages = true; return; }
                e.Graphics.DrawString(lines[nextLine], owner.Font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, lineHeight), new StringFormat(StringFormatFlags.NoWrap));
                y += lineHeight;
            }
            e.HasMorePages = false;
        }

        public DialogResult ExecutePrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
            {
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK) PrintDocument.Print();
                return result;
            }
        }

        public DialogResult ExecutePrintPreviewDialog()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = PrintDocument })
                return dialog.ShowDialog(owner);
        }
    }

    public class SyntaxEdit : TextBox
    {
        private int lastPosition = -1, lastSelection = -1;

        public SyntaxEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            HideSelection = false;
            AcceptsTab = true;
            Gutter = new Gutter();
            EditMargin = new EditMargin();
            WhiteSpace = new WhiteSpace();
            LineSeparator = new LineSeparator();
            Scrolling = new Scrolling(this);
            Selection = new Selection(this);
            Printing = new Printing(this);
            Source = new QWhale.Editor.TextSource.TextSource(this);
        }

        public Gutter Gutter { get; private set; }
        public EditMargin EditMargin { get; private set; }
        public WhiteSpace WhiteSpace { get; private set; }
        public LineSeparator LineSeparator { get; private set; }
        public Scrolling Scrolling { get; private set; }
        public Selection Selection { get; private set; }
        public Printing Printing { get; private set; }
        public QWhale.Editor.TextSource.TextSource Source { get; private set; }
        public ILexer Lexer { get; set; }
        public bool UseDefaultMenu { get; set; }

        public event NotifyEvent SourceStateChanged;

        /// <summary>Finds the text from the caret (FindTextAtCursor) or from the start (EntireScope) and selects it.</summary>
        public bool Find(string text, SearchOptions options)
        {
            if (string.IsNullOrEmpty(text)) return false;
            int start = (options & SearchOptions.EntireScope) != 0 ? 0 : SelectionStart + SelectionLength;
            int index = start <= Text.Length ? Text.IndexOf(text, start, StringComparison.OrdinalIgnoreCase) : -1;
            if (index < 0) return false;
            Select(index, text.Length);
            ScrollToCaret();
            NotifyChanges();
            return true;
        }

        /// <summary>Asks for a line number and moves the caret to it.</summary>
        public DialogResult DisplayGotoLineDialog()
        {
            using (Form dialog = new Form { Text = "Go To Line", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 70), MinimizeBox = false, MaximizeBox = false })
            {
                NumericUpDown line = new NumericUpDown { Minimum = 1, Maximum = Math.Max(1, Lines.Length), Value = Source.Position.Y + 1, Location = new Point(10, 10), Width = 240 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(94, 40) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 40) };
                dialog.Controls.AddRange(new Control[] { line, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK) GotoLine((int)line.Value - 1);
                return result;
            }
        }

        private void GotoLine(int line)
        {
            int index = GetFirstCharIndexFromLine(Math.Max(0, Math.Min(line, Lines.Length - 1)));
            if (index < 0) return;
            Select(index, 0);
            ScrollToCaret();
            NotifyChanges();
        }

        public void SaveFile(string fileName, IExport export) { SaveFile(fileName, export, Encoding.UTF8); }

        public void SaveFile(string fileName, IExport export, Encoding encoding)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false, encoding))
                export.Write(writer, Text, Font);
        }

        private void NotifyChanges()
        {
            if (SourceStateChanged == null) return;
            if (SelectionStart != lastPosition) { lastPosition = SelectionStart; SourceStateChanged(this, new NotifyEventArgs(NotifyState.PositionChanged)); }
            if (SelectionLength != lastSelection) { lastSelection = SelectionLength; SourceStateChanged(this, new NotifyEventArgs(NotifyState.SelectionChanged)); }
        }

        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); NotifyChanges(); }
        protected override void OnMouseUp(MouseEventArgs mevent) { base.OnMouseUp(mevent); NotifyChanges(); }
    }
}
