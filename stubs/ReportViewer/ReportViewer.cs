// Stand-in for Microsoft ReportViewer for WinForms (not the vendor's code): a plain viewer, no RDLC
// engine. It reads the first table of the local report definition (title, header captions and the
// "=Fields!Name.Value" of each detail cell), shows the bound data source's rows in those columns and
// prints them through a print preview. Written from what the profiler UI calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { Percent, PageWidth, FullPage }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : List<ReportDataSource> { }

    public class LocalReport
    {
        private readonly ReportViewer viewer;

        internal LocalReport(ReportViewer viewer)
        {
            this.viewer = viewer;
            DataSources = new ReportDataSourceCollection();
            Captions = new List<string>();
            Fields = new List<string>();
        }

        public ReportDataSourceCollection DataSources { get; private set; }
        internal string Title { get; private set; }
        internal List<string> Captions { get; private set; }
        internal List<string> Fields { get; private set; }

        /// <summary>Reads the definition's first table: the first header row gives the title, the last header row the captions, the detail row the fields.</summary>
        public void LoadReportDefinition(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("r", doc.DocumentElement.NamespaceURI);
            Captions.Clear();
            Fields.Clear();
            XmlNodeList headerRows = doc.SelectNodes("//r:Table/r:Header/r:TableRows/r:TableRow", ns);
            Title = headerRows.Count > 1 ? CellTexts(headerRows[0], ns)[0] : null;
            if (headerRows.Count > 0) Captions.AddRange(CellTexts(headerRows[headerRows.Count - 1], ns));
            XmlNode detail = doc.SelectSingleNode("//r:Table/r:Details/r:TableRows/r:TableRow", ns);
            Regex field = new Regex(@"^=Fields!(\w+)\.Value$");
            if (detail != null)
                foreach (string v in CellTexts(detail, ns))
                {
                    Match m = field.Match(v.Trim());
                    Fields.Add(m.Success ? m.Groups[1].Value : null);
                }
            viewer.RefreshReport();
        }

        private static List<string> CellTexts(XmlNode row, XmlNamespaceManager ns)
        {
            List<string> texts = new List<string>();
            foreach (XmlNode cell in row.SelectNodes("r:TableCells/r:TableCell", ns))
            {
                XmlNode value = cell.SelectSingleNode(".//r:Value", ns);
                texts.Add(value == null ? string.Empty : value.InnerText);
            }
            return texts;
        }

        /// <summary>The rows of the first data source, one array of cell texts per item.</summary>
        internal List<string[]> Rows()
        {
            List<string[]> rows = new List<string[]>();
            if (DataSources.Count == 0 || DataSources[0].Value == null) return rows;
            IEnumerable items = ListBindingHelper.GetList(DataSources[0].Value) as IEnumerable;
            if (items == null) return rows;
            foreach (object item in items)
            {
                string[] cells = new string[Fields.Count];
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                for (int i = 0; i < Fields.Count; i++)
                {
                    PropertyDescriptor p = Fields[i] == null ? null : props.Find(Fields[i], false);
                    object v = p == null ? null : p.GetValue(item);
                    cells[i] = v == null || v == DBNull.Value ? string.Empty : v.ToString();
                }
                rows.Add(cells);
            }
            return rows;
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly ListView list = new ListView();
        private readonly Label title = new Label();
        private readonly ToolStrip bar = new ToolStrip();
        private List<string[]> printRows;
        private int printIndex;

        public ReportViewer()
        {
            LocalReport = new LocalReport(this);
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;
            title.Dock = DockStyle.Top;
            title.Height = 24;
            title.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            bar.Items.Add(new ToolStripButton("Print...", null, delegate { Print(); }));
            Controls.Add(list);
            Controls.Add(title);
            Controls.Add(bar);
        }

        public LocalReport LocalReport { get; private set; }
        public ZoomMode ZoomMode { get; set; }

        /// <summary>Shows the report's rows again from its data sources.</summary>
        public void RefreshReport()
        {
            title.Text = LocalReport.Title;
            list.BeginUpdate();
            list.Columns.Clear();
            list.Items.Clear();
            for (int i = 0; i < LocalReport.Fields.Count; i++)
            {
                string caption = i < LocalReport.Captions.Count && LocalReport.Captions[i].Length > 0 ? LocalReport.Captions[i] : LocalReport.Fields[i];
                list.Columns.Add(caption, 120);
            }
            foreach (string[] row in LocalReport.Rows()) list.Items.Add(new ListViewItem(row));
            list.EndUpdate();
        }

        /// <summary>Shown again once on screen: Mono lays out a list's column header only when it fills it while visible.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) RefreshReport();
        }

        private void Print()
        {
            printRows = LocalReport.Rows();
            printIndex = 0;
            using (PrintDocument doc = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                doc.DocumentName = title.Text;
                doc.PrintPage += PrintPage;
                preview.Document = doc;
                preview.ShowDialog(this);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle m = e.MarginBounds;
            float y = m.Top;
            float width = (float)m.Width / Math.Max(1, list.Columns.Count);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                if (printIndex == 0 && !string.IsNullOrEmpty(title.Text))
                {
                    g.DrawString(title.Text, title.Font, Brushes.Black, m.Left, y);
                    y += title.Font.GetHeight(g) + 4;
                }
                for (int c = 0; c < list.Columns.Count; c++)
                    g.DrawString(list.Columns[c].Text, bold, Brushes.Black, new RectangleF(m.Left + c * width, y, width, bold.GetHeight(g)));
                y += bold.GetHeight(g) + 2;
            }
            float line = Font.GetHeight(g);
            while (printIndex < printRows.Count && y + line <= m.Bottom)
            {
                string[] row = printRows[printIndex++];
                for (int c = 0; c < row.Length; c++)
                    g.DrawString(row[c], Font, Brushes.Black, new RectangleF(m.Left + c * width, y, width, line));
                y += line;
            }
            e.HasMorePages = printIndex < printRows.Count;
        }
    }
}
