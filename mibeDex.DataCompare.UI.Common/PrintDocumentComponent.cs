/*
 * Prints the text of an IPrintable across pages. Each page has the header above a rule, the page
 * number below a rule, and as many text lines as fit between the two rules. OnBeginPrint captures
 * the header, text and font once per job and opens a reader over the text. OnPrintPage draws one
 * page per call, pulling lines from that shared reader and counting pages, and OnEndPrint closes
 * the reader. The page count and the reader carry state from one page call to the next, so they
 * hold only within one print job.
 */
using System;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace mibeDex.DataCompare.UI.Common
{
	public class PrintDocumentComponent : PrintDocument
	{
        #region Constants

        /// <summary>
        /// Header space depends on whether the header has one line or two. Text starts
        /// TEXT_PADDING_TOP below the header rule and stops TEXT_PADDING_BOTTOM above the footer
        /// rule.
        /// </summary>
        private const int HEADER_HEIGHT_ONE_LINE = 20;
        private const int HEADER_HEIGHT_TWO_LINE = 35;
        private const int FOOTER_HEIGHT = 20;

        private const int TEXT_PADDING_TOP = 15;
        private const int TEXT_PADDING_BOTTOM = 25;

        #endregion

        #region Fields

        private IPrintable control = null;
        private string header = null;
        private string text = null;
        private Font font = null;
        private StringReader stream = null;
        private Brush brush = null;
        private Pen pen = null;
        private int currentPageNumber = 0;

        private int headerLines = 0;
		
		#endregion

        #region Constructors

        public PrintDocumentComponent(IPrintable control)
        {
            this.control = control;

            // The fixed margins are set once, so that page setup can change them; they are given
            // through the property, as .NET then keeps them when the print dialog sets the printer.
            PageSettings pageSettings = base.DefaultPageSettings;
            // Margins are given as left, right, top, bottom, in hundredths of an inch.
            pageSettings.Margins = new Margins(30, 30, 40, 50);
            base.DefaultPageSettings = pageSettings;
        }

        #endregion

        #region Override Methods

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            header = this.control.GetHeader();
            text = this.control.GetText();
            font = this.control.GetFont();
            brush = Brushes.Black;
            pen = new Pen(brush, 1);
            currentPageNumber = 0;
            // Only the presence of a newline is checked, so a header of three or more lines still
            // gets the two-line height.
            if (header.IndexOf(Environment.NewLine) == -1)
            {
                headerLines = 1;
            }
            else
            {
                headerLines = 2;
            }
            // The reader is shared by every OnPrintPage call, so each page continues where the
            // previous one stopped.
            stream = new StringReader(text);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);

            stream.Close();
            stream = null;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            int headerHeight = headerLines == 1 ? HEADER_HEIGHT_ONE_LINE : HEADER_HEIGHT_TWO_LINE;

            float headerLeft = e.MarginBounds.Left;
            float headerTop = e.MarginBounds.Top;
            float headerLineLeft = e.MarginBounds.Left;
            float headerLineTop = e.MarginBounds.Top + headerHeight;

            float footerLeft = e.MarginBounds.Left;
            // The page number sits 5 units below the footer rule. For example, with Top 40 and
            // Height 1000 the rule is at 1020, the number at 1025, and text stops once a line's
            // top reaches 995.
            float footerTop = e.MarginBounds.Top + (e.MarginBounds.Height - FOOTER_HEIGHT) + 5;

            float footerLineLeft = e.MarginBounds.Left;
            float footerLineTop = e.MarginBounds.Top + e.MarginBounds.Height - FOOTER_HEIGHT;

            float textLeft = e.MarginBounds.Left;
            // For example, with a one-line header and Top 40, the header rule is at 60 and the
            // text starts at 75.
            float textTop = e.MarginBounds.Top + headerHeight + TEXT_PADDING_TOP;

            string line = null;

            // Pages before a chosen page range are laid out as they would be printed, but not drawn.
            while ((this.PrinterSettings.PrintRange == PrintRange.SomePages) && (this.currentPageNumber + 1 < this.PrinterSettings.FromPage) && (stream.Peek() != -1))
            {
                this.currentPageNumber += 1;
                float skippedTextTop = textTop;
                // Lines are measured with the same width wrapping as drawn lines, so skipped pages
                // break at the lines they would have printed.
                while ((skippedTextTop < (footerLineTop - TEXT_PADDING_BOTTOM)) && ((line = stream.ReadLine()) != null))
                {
                    skippedTextTop += e.Graphics.MeasureString(line, this.font, e.MarginBounds.Width).Height;
                }
            }

            this.currentPageNumber += 1;

            e.Graphics.DrawString(this.header, this.font, this.brush, headerLeft, headerTop);
            e.Graphics.DrawLine(pen, headerLineLeft, headerLineTop, headerLineLeft + e.MarginBounds.Width, headerLineTop);

            e.Graphics.DrawLine(pen, footerLineLeft, footerLineTop, footerLineLeft + e.MarginBounds.Width, footerLineTop);
            // The count restarts at 1 for each job, because OnBeginPrint resets it to 0.
            e.Graphics.DrawString(String.Format("Page {0}", this.currentPageNumber), this.font, this.brush, footerLeft, footerTop);

            // Only the line's top is checked, so the last line on a page may extend below the
            // limit by up to its own height.
            while ((textTop < (footerLineTop - TEXT_PADDING_BOTTOM)) && ((line = stream.ReadLine()) != null))
            {
                SizeF size = e.Graphics.MeasureString(line, this.font, e.MarginBounds.Width);
                // The measured size was computed against the margin width, so a long line wraps
                // within the margins.
                e.Graphics.DrawString(line, this.font, this.brush, new RectangleF(textLeft, textTop, size.Width, size.Height));
                textTop += size.Height;
            }

            // The last ReadLine is non-null only when the loop stopped for lack of space, which is
            // when another page is needed; that line is dropped, not carried over. A chosen page range
            // ends at its last page.
            e.HasMorePages = (line != null) && ((this.PrinterSettings.PrintRange != PrintRange.SomePages) || (this.currentPageNumber < this.PrinterSettings.ToPage));
        }

        #endregion

	}
}
