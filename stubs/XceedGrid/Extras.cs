// Stand-in for the Xceed Grid Editors, Exporting and Reporting parts (not the vendor's code):
// a combo box editor marker, an Excel (XML Spreadsheet 2003) exporter and a report form (a print
// preview, or the pages drawn as pictures where no printer is installed), written from what the Data Compare code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    public class ComboBoxEditor : CellEditorManager
    {
    }
}

namespace Xceed.Utils.Collections
{
    /// <summary>Imported by the grid code; no member of it is called.</summary>
    public static class CollectionsNamespace
    {
    }
}

namespace Xceed.Grid.Exporting
{
    /// <summary>Writes a grid's visible columns and rows as an Excel XML Spreadsheet 2003 file.</summary>
    public class ExcelExporter
    {
        public void Export(GridControl grid, string fileName)
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            xml.AppendLine("<Worksheet ss:Name=\"Sheet1\"><Table>");
            List<Column> columns = new List<Column>();
            foreach (Column c in grid.Columns) if (c.Visible) columns.Add(c);
            xml.Append("<Row>");
            foreach (Column c in columns) AppendCell(xml, c.Title);
            xml.AppendLine("</Row>");
            foreach (DataRow row in grid.DataRows)
            {
                xml.Append("<Row>");
                foreach (Column c in columns)
                {
                    Cell cell = row.Cells[c];
                    AppendCell(xml, cell == null || cell.Value == null ? string.Empty : cell.Value);
                }
                xml.AppendLine("</Row>");
            }
            xml.AppendLine("</Table></Worksheet></Workbook>");
            System.IO.File.WriteAllText(fileName, xml.ToString(), Encoding.UTF8);
        }

        private static void AppendCell(StringBuilder xml, object value)
        {
            bool number = value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
            string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            xml.AppendFormat("<Cell><Data ss:Type=\"{0}\">{1}</Data></Cell>", number ? "Number" : "String", SecurityElement.Escape(text));
        }
    }
}

namespace Xceed.Grid.Reporting
{
    /// <summary>A print preview of a grid's columns (those with ReportStyle.Visible) and rows, with a print button.</summary>
    public class GenerateReportForm : Form
    {
        private readonly GridControl grid;
        private readonly PrintDocument document = new PrintDocument();
        private int nextRow;

        public GenerateReportForm(GridControl grid)
        {
            this.grid = grid;
            Text = "Report";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            document.BeginPrint += delegate { nextRow = 0; };
            document.PrintPage += PrintPage;
            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print...", null, delegate
            {
                try
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                        if (dialog.ShowDialog(this) == DialogResult.OK) document.Print();
                }
                catch (InvalidPrinterException ex)
                {
                    MessageBox.Show(this, ex.Message, Text);
                }
            });
            tools.Items.Add("Close", null, delegate { Close(); });
            // Without a printer the preview cannot lay pages out; the pages are drawn on letter-sized images instead.
            if (PrinterSettings.InstalledPrinters.Count > 0)
                Controls.Add(new PrintPreviewControl { Dock = DockStyle.Fill, Document = document });
            else
                Controls.Add(DrawPages());
            Controls.Add(tools);
        }

        /// <summary>The report's pages (850 x 1100 at 100 per inch, half-inch margins) as pictures.</summary>
        private Control DrawPages()
        {
            FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
            nextRow = 0;
            PrintPageEventArgs e;
            do
            {
                Bitmap page = new Bitmap(850, 1100);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                    PrintPage(document, e);
                }
                pages.Controls.Add(new PictureBox { Image = page, Size = page.Size, Margin = new Padding(10) });
            }
            while (e.HasMorePages);
            return pages;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            List<Column> columns = new List<Column>();
            int total = 0;
            foreach (Column c in grid.Columns)
                if (c.Visible && c.ReportStyle.Visible) { columns.Add(c); total += c.Width; }
            Rectangle bounds = e.MarginBounds;
            float scale = total > bounds.Width ? (float)bounds.Width / total : 1f;
            Font font = grid.Font, bold = new Font(grid.Font, FontStyle.Bold);
            float lineHeight = font.GetHeight(e.Graphics) + 4, y = bounds.Top, x = bounds.Left;
            foreach (Column c in columns)
            {
                e.Graphics.DrawString(c.Title, bold, Brushes.Black, new RectangleF(x, y, c.Width * scale, lineHeight));
                x += c.Width * scale;
            }
            y += lineHeight;
            e.Graphics.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
            for (; nextRow < grid.DataRows.Count; nextRow++)
            {
                if (y + lineHeight > bounds.Bottom) { e.HasMorePages = true; return; }
                x = bounds.Left;
                foreach (Column c in columns)
                {
                    Cell cell = grid.DataRows[nextRow].Cells[c];
                    string text = cell == null || cell.Value == null ? string.Empty : cell.Value.ToString();
                    e.Graphics.DrawString(text, font, Brushes.Black, new RectangleF(x, y, c.Width * scale, lineHeight));
                    x += c.Width * scale;
                }
                y += lineHeight;
            }
            e.HasMorePages = false;
        }
    }
}
