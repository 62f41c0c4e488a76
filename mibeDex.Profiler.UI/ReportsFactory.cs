/*
 * Builds printable reports from grid data by editing an embedded RDLC report template in memory
 * and handing it to a local report viewer. Each public Print method loads its template into an
 * XmlDocument. It resolves elements through a namespace manager that binds the prefix "cl" to the
 * 2005 report definition namespace. An Arrange method then widens the template's table one grid
 * column at a time, adding a table column, a detail cell bound to the column's DataMember and a
 * bold header cell with its caption. The edited XML is written to a memory stream, loaded as the
 * report definition, bound to the data and shown in a new main window tab.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mibeDex.Profiler.Interfaces;
using System.Xml;
using Microsoft.Reporting.WinForms;
using Janus.Windows.GridEX;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;

namespace mibeDex.Profiler.UI
{
    public static class ReportsFactory
    {
        #region Private Methods

        /// <summary>
        /// Appends one TableColumn, 2.16667in wide, after the last column of the first Table found.
        /// The template must contain that TableColumns element, since only index 0 of the result is
        /// used.
        /// </summary>
        private static void ViewTraceDataAddTableColumns(XmlDocument xmlRptDefinition, XmlNamespaceManager nsmgr)
        {
            XmlNodeList xmlTableColumns = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:TableColumns", nsmgr);

            XmlNode xmlTableColumn = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableColumn", nsmgr.LookupNamespace("cl"));

            XmlNode xmlWidth = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Width", nsmgr.LookupNamespace("cl"));
            xmlWidth.InnerText = "2.16667in";
            xmlTableColumn.InsertAfter(xmlWidth, xmlTableColumn.LastChild);

            // Appending at the end keeps the new table column in the same position as the detail
            // and header cells added next for the same grid column.
            xmlTableColumns[0].InsertAfter(xmlTableColumn, xmlTableColumns[0].LastChild);
        }

        /// <summary>
        /// Appends a cell to the first detail row, holding a left-aligned, growable textbox named
        /// after the grid column's DataMember. The textbox children go in the order Style, CanGrow,
        /// Value, each inserted after the current last child.
        /// </summary>
        private static void ViewTraceDataAddDataColumns(
            GridEXColumn gridColumn,
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr)
        {
            XmlNodeList xmlTableCells = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:Details\r\n                                                                    /cl:TableRows/cl:TableRow/cl:TableCells", nsmgr);

            XmlNode xmlTableCell = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableCell", nsmgr.LookupNamespace("cl"));

            XmlNode xmlReportItems = xmlRptDefinition.CreateNode(XmlNodeType.Element, "ReportItems", nsmgr.LookupNamespace("cl"));

            XmlNode xmlTextBox = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Textbox", nsmgr.LookupNamespace("cl"));
            XmlAttribute xAttrMember = xmlRptDefinition.CreateAttribute("Name");
            xAttrMember.Value = gridColumn.DataMember;
            xmlTextBox.Attributes.Append(xAttrMember);

            XmlNode xmlStyle = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Style", nsmgr.LookupNamespace("cl"));
            XmlNode xmlTextAlign = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TextAlign", nsmgr.LookupNamespace("cl"));
            xmlTextAlign.InnerText = "Left";
            xmlStyle.InsertAfter(xmlTextAlign, xmlStyle.LastChild);

            XmlNode xmlCanGrow = xmlRptDefinition.CreateNode(XmlNodeType.Element, "CanGrow", nsmgr.LookupNamespace("cl"));
            xmlCanGrow.InnerText = "true";

            XmlNode xmlValue = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Value", nsmgr.LookupNamespace("cl"));
            // For DataMember "Duration" the expression is "=Fields!Duration.Value", which reads
            // the Duration field of the current data row. The DataMember must therefore name a
            // field of the report's dataset.
            xmlValue.InnerText = "=Fields!" + gridColumn.DataMember + ".Value";

            xmlTextBox.InsertAfter(xmlStyle, xmlTextBox.LastChild);
            xmlTextBox.InsertAfter(xmlCanGrow, xmlTextBox.LastChild);
            xmlTextBox.InsertAfter(xmlValue, xmlTextBox.LastChild);
            xmlReportItems.InsertAfter(xmlTextBox, xmlReportItems.LastChild);
            xmlTableCell.InsertAfter(xmlReportItems, xmlTableCell.LastChild);
            xmlTableCells[0].InsertAfter(xmlTableCell, xmlTableCells[0].LastChild);
        }

        /// <summary>
        /// Widens the title cell of the first header row and appends a bold caption cell to the
        /// second header row. This keeps the header as wide as the detail row after each added
        /// column. Both header rows, and a ColSpan inside the first row's cells, must already exist
        /// in the template.
        /// </summary>
        private static void ViewTraceDataUpdateTableHeader(
            GridEXColumn gridColumn,
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr,
            int colIndex)
        {
            // The span is a base of 3 plus the number of columns added so far: colIndex 1 gives 4,
            // and colIndex 3 gives 6. The value is overwritten rather than accumulated, so the
            // last call decides the final span.
            int iColSpan = 3;

            iColSpan += colIndex;

            XmlNodeList xmlTableRows = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:Header\r\n                                                                    /cl:TableRows/cl:TableRow", nsmgr);

            XmlNodeList xmlTableHeaderCells = xmlTableRows[0].SelectNodes("cl:TableCells/cl:TableCell/cl:ColSpan", nsmgr);
            xmlTableHeaderCells[0].InnerText = iColSpan.ToString();

            XmlNodeList xmlTableHdrTableCells = xmlTableRows[1].SelectNodes("cl:TableCells", nsmgr);

            XmlNode xmlHdrTableCell = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableCell", nsmgr.LookupNamespace("cl"));

            XmlNode xmlHdrReportItems = xmlRptDefinition.CreateNode(XmlNodeType.Element, "ReportItems", nsmgr.LookupNamespace("cl"));

            XmlNode xmlHdrTextBox = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Textbox", nsmgr.LookupNamespace("cl"));
            XmlAttribute xAttrName = xmlRptDefinition.CreateAttribute("Name");
            // Header textboxes are named textbox1, textbox2 and so on by colIndex, while detail
            // textboxes take the DataMember as their name.
            xAttrName.Value = "textbox" + colIndex.ToString();
            xmlHdrTextBox.Attributes.Append(xAttrName);

            XmlNode xmlHdrStyle = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Style", nsmgr.LookupNamespace("cl"));
            XmlNode xmlHdrFontWeight = xmlRptDefinition.CreateNode(XmlNodeType.Element, "FontWeight", nsmgr.LookupNamespace("cl"));
            // 700 is the numeric font weight for bold text.
            xmlHdrFontWeight.InnerText = "700";
            xmlHdrStyle.InsertAfter(xmlHdrFontWeight, xmlHdrStyle.LastChild);

            XmlNode xmlHdrCanGrow = xmlRptDefinition.CreateNode(XmlNodeType.Element, "CanGrow", nsmgr.LookupNamespace("cl"));
            xmlHdrCanGrow.InnerText = "true";

            XmlNode xmlHdrValue = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Value", nsmgr.LookupNamespace("cl"));
            xmlHdrValue.InnerText = gridColumn.Caption;

            xmlHdrTextBox.InsertAfter(xmlHdrStyle, xmlHdrTextBox.LastChild);
            xmlHdrTextBox.InsertAfter(xmlHdrCanGrow, xmlHdrTextBox.LastChild);
            xmlHdrTextBox.InsertAfter(xmlHdrValue, xmlHdrTextBox.LastChild);
            xmlHdrReportItems.InsertAfter(xmlHdrTextBox, xmlHdrReportItems.LastChild);
            xmlHdrTableCell.InsertAfter(xmlHdrReportItems, xmlHdrTableCell.LastChild);
            xmlTableHdrTableCells[0].InsertAfter(xmlHdrTableCell, xmlTableHdrTableCells[0].LastChild);
        }

        /// <summary>
        /// Grid columns 0 to 3 are never printed, whether visible or not. From index 4 on, each
        /// visible column adds one table column, one detail cell and one header cell, so the three
        /// lists stay aligned by position. Hidden columns do not advance colIndex. For example,
        /// with columns 4 and 6 visible and 5 hidden, the calls get colIndex 1 and 2, and the title
        /// span ends at 5. With four or fewer grid columns the template is left unchanged.
        /// </summary>
        private static void ArrangeViewTraceDataColumns(
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr,
            GridEXColumnCollection gridColumns)
        {
            int colIndex = 1;

            for (int i = 4; i < gridColumns.Count; i++)
            {
                if (gridColumns[i].Visible)
                {
                    ViewTraceDataAddTableColumns(xmlRptDefinition, nsmgr);
                    ViewTraceDataAddDataColumns(gridColumns[i], xmlRptDefinition, nsmgr);
                    ViewTraceDataUpdateTableHeader(gridColumns[i], xmlRptDefinition, nsmgr, colIndex);

                    colIndex += 1;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows the trace rows in a new "Trace Data" tab, with one extra report column for each
        /// visible grid column from index 4 on.
        /// </summary>
        public static void PrintViewTraceData(List<IRawTraceDataDto> traceData, GridEXColumnCollection gridColumns)
        {
            string rptNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
            XmlDocument xmlRptDefinition = new XmlDocument();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlRptDefinition.NameTable);
            nsmgr.AddNamespace("cl", rptNamespace);

            ReportsViewer rptViewer = new ReportsViewer();

            ReportDataSource dataSource = new ReportDataSource();

            BindingSource dataSrc = new BindingSource();
            dataSrc.DataSource = traceData;

            // The template is read from the resources of the running executable. The resource name
            // is the namespace-qualified path of the .rdlc file and must match exactly for a
            // stream to be returned.
            Assembly assem = Assembly.LoadFrom(Application.ExecutablePath);

            Stream rptStream = assem.GetManifestResourceStream("mibeDex.Profiler.UI.Reports.ViewTraceDataReport.rdlc");
            xmlRptDefinition.Load(rptStream);

            // Columns must be arranged before the XML is serialized below, because the report
            // viewer only sees the saved copy.
            ArrangeViewTraceDataColumns(xmlRptDefinition, nsmgr, gridColumns);

            MemoryStream ms = new MemoryStream();
            XmlWriter xw = new XmlTextWriter(ms, Encoding.UTF8);
            xmlRptDefinition.Save(xw);
            // Rewinding is needed because the writer leaves the stream at its end, and the report
            // reads the definition from the current position.
            ms.Seek(0, SeekOrigin.Begin);
            rptViewer.rptViewer.LocalReport.LoadReportDefinition(ms);

            // A ReportDataSource feeds the report dataset with the same name. This line produces
            // the full interface name with dots turned into underscores, and the template's
            // dataset must use that name.
            dataSource.Name = typeof(IRawTraceDataDto).FullName.Replace(".", "_");
            dataSource.Value = dataSrc;
            rptViewer.rptViewer.LocalReport.DataSources.Add(dataSource);

            // FullPage zoom fits a whole report page into the viewer.
            rptViewer.rptViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;

            Program.MainWindow.AddTabPage(rptViewer, "Trace Data");
        }

        #region query database

        private static void QueryDatabaseAddTableColumns(XmlDocument xmlRptDefinition, XmlNamespaceManager nsmgr)
        {
            XmlNodeList xmlTableColumns = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:TableColumns", nsmgr);

            XmlNode xmlTableColumn = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableColumn", nsmgr.LookupNamespace("cl"));

            XmlNode xmlWidth = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Width", nsmgr.LookupNamespace("cl"));
            xmlWidth.InnerText = "2.16667in";
            xmlTableColumn.InsertAfter(xmlWidth, xmlTableColumn.LastChild);

            xmlTableColumns[0].InsertAfter(xmlTableColumn, xmlTableColumns[0].LastChild);
        }

        /// <summary>
        /// Reuses the template's first detail textbox for grid column 0 instead of adding a cell.
        /// Its Name attribute and its Value expression are rewritten to the column's DataMember.
        /// That textbox must already carry a Name attribute and a Value child, since both are
        /// indexed without checks.
        /// </summary>
        private static void QueryDatabaseUpdateFirstDataColumns(
            GridEXColumn gridColumn,
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr)
        {
            XmlNodeList xmlTextboxNodes = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:Details\r\n                                                                    /cl:TableRows/cl:TableRow/cl:TableCells/cl:TableCell/cl:ReportItems/cl:Textbox", nsmgr);
            // The textbox Name is the DataMember, as in the cells added later.
            xmlTextboxNodes[0].Attributes["Name"].Value = gridColumn.DataMember;

            XmlNodeList xmlValueNodes = xmlTextboxNodes[0].SelectNodes("cl:Value", nsmgr);
            xmlValueNodes[0].InnerText = "=Fields!" + gridColumn.DataMember + ".Value";
        }

        /// <summary>
        /// Builds the same detail cell as the trace report but without a Style element, so the
        /// textbox has no TextAlign setting of its own.
        /// </summary>
        private static void QueryDatabaseAddDataColumns(
            GridEXColumn gridColumn,
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr)
        {
            XmlNodeList xmlTableCells = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:Details\r\n                                                                    /cl:TableRows/cl:TableRow/cl:TableCells", nsmgr);

            XmlNode xmlTableCell = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableCell", nsmgr.LookupNamespace("cl"));

            XmlNode xmlReportItems = xmlRptDefinition.CreateNode(XmlNodeType.Element, "ReportItems", nsmgr.LookupNamespace("cl"));

            XmlNode xmlTextBox = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Textbox", nsmgr.LookupNamespace("cl"));
            XmlAttribute xAttrMember = xmlRptDefinition.CreateAttribute("Name");
            xAttrMember.Value = gridColumn.DataMember;
            xmlTextBox.Attributes.Append(xAttrMember);

            XmlNode xmlCanGrow = xmlRptDefinition.CreateNode(XmlNodeType.Element, "CanGrow", nsmgr.LookupNamespace("cl"));
            xmlCanGrow.InnerText = "true";

            XmlNode xmlValue = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Value", nsmgr.LookupNamespace("cl"));
            xmlValue.InnerText = "=Fields!" + gridColumn.DataMember + ".Value";

            xmlTextBox.InsertAfter(xmlCanGrow, xmlTextBox.LastChild);
            xmlTextBox.InsertAfter(xmlValue, xmlTextBox.LastChild);
            xmlReportItems.InsertAfter(xmlTextBox, xmlReportItems.LastChild);
            xmlTableCell.InsertAfter(xmlReportItems, xmlTableCell.LastChild);
            xmlTableCells[0].InsertAfter(xmlTableCell, xmlTableCells[0].LastChild);
        }

        /// <summary>
        /// Inserts a ColSpan as the first child of the title cell on the first call and updates
        /// that same ColSpan on later calls.
        /// </summary>
        private static void QueryDatabaseUpdateTableHeader(
            GridEXColumn gridColumn,
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr,
            int colIndex)
        {
            XmlNodeList xmlTableRows = xmlRptDefinition.SelectNodes("cl:Report/cl:Body/cl:ReportItems/cl:Table/cl:Header\r\n                                                                    /cl:TableRows/cl:TableRow", nsmgr);

            XmlNodeList xmlTableHeaderCells = xmlTableRows[0].SelectNodes("cl:TableCells/cl:TableCell", nsmgr);

            // Only the first cell of the first header row gets the span. If the template has no
            // ColSpan there, one is created as the cell's first child.
            XmlNode xmlColSpan = xmlTableHeaderCells[0].SelectSingleNode("cl:ColSpan", nsmgr);
            if (xmlColSpan == null)
            {
                xmlColSpan = xmlRptDefinition.CreateNode(XmlNodeType.Element, "ColSpan", nsmgr.LookupNamespace("cl"));
                xmlTableHeaderCells[0].InsertBefore(xmlColSpan, xmlTableHeaderCells[0].FirstChild);
            }
            // Unlike the trace header, the span is colIndex itself with no base added. The caller
            // passes colIndex + 1, so after grid column i the span is i + 1. With three grid
            // columns the calls set 2 and then 3.
            xmlColSpan.InnerText = colIndex.ToString();

            XmlNodeList xmlTableHdrTableCells = xmlTableRows[1].SelectNodes("cl:TableCells", nsmgr);

            XmlNode xmlHdrTableCell = xmlRptDefinition.CreateNode(XmlNodeType.Element, "TableCell", nsmgr.LookupNamespace("cl"));

            XmlNode xmlHdrReportItems = xmlRptDefinition.CreateNode(XmlNodeType.Element, "ReportItems", nsmgr.LookupNamespace("cl"));

            XmlNode xmlHdrTextBox = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Textbox", nsmgr.LookupNamespace("cl"));
            XmlAttribute xAttrName = xmlRptDefinition.CreateAttribute("Name");
            xAttrName.Value = "textbox" + colIndex.ToString();
            xmlHdrTextBox.Attributes.Append(xAttrName);

            XmlNode xmlHdrStyle = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Style", nsmgr.LookupNamespace("cl"));
            XmlNode xmlHdrFontWeight = xmlRptDefinition.CreateNode(XmlNodeType.Element, "FontWeight", nsmgr.LookupNamespace("cl"));
            xmlHdrFontWeight.InnerText = "700";
            xmlHdrStyle.InsertAfter(xmlHdrFontWeight, xmlHdrStyle.LastChild);

            XmlNode xmlHdrCanGrow = xmlRptDefinition.CreateNode(XmlNodeType.Element, "CanGrow", nsmgr.LookupNamespace("cl"));
            xmlHdrCanGrow.InnerText = "true";

            XmlNode xmlHdrValue = xmlRptDefinition.CreateNode(XmlNodeType.Element, "Value", nsmgr.LookupNamespace("cl"));
            xmlHdrValue.InnerText = gridColumn.Caption;

            xmlHdrTextBox.InsertAfter(xmlHdrStyle, xmlHdrTextBox.LastChild);
            xmlHdrTextBox.InsertAfter(xmlHdrCanGrow, xmlHdrTextBox.LastChild);
            xmlHdrTextBox.InsertAfter(xmlHdrValue, xmlHdrTextBox.LastChild);
            xmlHdrReportItems.InsertAfter(xmlHdrTextBox, xmlHdrReportItems.LastChild);
            xmlHdrTableCell.InsertAfter(xmlHdrReportItems, xmlHdrTableCell.LastChild);
            xmlTableHdrTableCells[0].InsertAfter(xmlHdrTableCell, xmlTableHdrTableCells[0].LastChild);
        }

        /// <summary>
        /// Grid column 0 fills the template's existing detail cell, and every later column is added
        /// whether it is visible or not. Column 0 gets no header cell or caption here, so its
        /// header stays as the template has it. A single grid column leaves the table at its
        /// template width and writes no ColSpan, and an empty collection changes nothing.
        /// </summary>
        private static void ArrangeQueryDatabaseColumns(
            XmlDocument xmlRptDefinition,
            XmlNamespaceManager nsmgr,
            GridEXColumnCollection gridColumns)
        {
            int colIndex = 1;

            for (int i = 0; i < gridColumns.Count; i++)
            {
                if (i == 0)
                {
                    QueryDatabaseUpdateFirstDataColumns(gridColumns[i], xmlRptDefinition, nsmgr);
                }
                else
                {
                    QueryDatabaseAddTableColumns(xmlRptDefinition, nsmgr);
                    QueryDatabaseAddDataColumns(gridColumns[i], xmlRptDefinition, nsmgr);
                    // colIndex is incremented per added column, so each header gets its own
                    // textbox name.
                    QueryDatabaseUpdateTableHeader(gridColumns[i], xmlRptDefinition, nsmgr, (colIndex + 1));

                    colIndex += 1;
                }
            }
        }

        /// <summary>
        /// Shows the rows of a query result table as a report, with one report column per grid
        /// column, in the same kind of tab as the trace report.
        /// </summary>
        public static void PrintQueryDatabase(DataTable queryData, GridEXColumnCollection gridColumns)
        {
            string rptNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
            XmlDocument xmlRptDefinition = new XmlDocument();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlRptDefinition.NameTable);
            nsmgr.AddNamespace("cl", rptNamespace);

            ReportsViewer rptViewer = new ReportsViewer();

            ReportDataSource dataSource = new ReportDataSource();

            BindingSource dataSrc = new BindingSource();
            dataSrc.DataSource = queryData;

            Assembly assem = Assembly.LoadFrom(Application.ExecutablePath);

            // The query template is a separate embedded resource whose first detail cell is
            // rewritten rather than extended for grid column 0.
            Stream rptStream = assem.GetManifestResourceStream("mibeDex.Profiler.UI.Reports.QueryDatabaseReport.rdlc");
            xmlRptDefinition.Load(rptStream);

            ArrangeQueryDatabaseColumns(xmlRptDefinition, nsmgr, gridColumns);

            MemoryStream ms = new MemoryStream();
            XmlWriter xw = new XmlTextWriter(ms, Encoding.UTF8);
            xmlRptDefinition.Save(xw);
            ms.Seek(0, SeekOrigin.Begin);
            rptViewer.rptViewer.LocalReport.LoadReportDefinition(ms);

            // This fixed name must equal the dataset name in the query template, because the
            // report matches data sources to datasets by name.
            dataSource.Name = "System_Data_DataRow";
            dataSource.Value = dataSrc;
            rptViewer.rptViewer.LocalReport.DataSources.Add(dataSource);

            rptViewer.rptViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;

            Program.MainWindow.AddTabPage(rptViewer, "Trace Data");
        }

        #endregion
    }
}
