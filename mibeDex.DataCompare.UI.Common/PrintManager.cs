/*
 * Drives printing of an IPrintable control through one PrintDocumentComponent that Print, Preview
 * and SetPageSettings share, so page settings chosen in the setup dialog carry over to later
 * prints and previews. Each method shows a standard Windows Forms dialog and acts only when that
 * dialog returns OK.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    public sealed class PrintManager
    {
        private PrintDocumentComponent printDocument;

        public PrintManager(IPrintable control)
        {
            this.printDocument = new PrintDocumentComponent(control);
        }

        public void Print()
        {
            // Print to file, printing a selection and the current page (the text has no current
            // page) are turned off; page ranges stay available.
            PrintDialog dialog = new PrintDialog();

            dialog.AllowCurrentPage = false;
            dialog.AllowPrintToFile = false;
            dialog.AllowSelection = false;
            dialog.AllowSomePages = true;

            dialog.Document = this.printDocument;
            // Asks for the newer style of print dialog rather than the older one.
            dialog.UseEXDialog = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The printer and page range chosen in the dialog are copied to the document
                // before printing.
                this.printDocument.PrinterSettings = dialog.PrinterSettings;
                this.printDocument.Print();
            }
        }

        public void Preview()
        {
            PrintPreviewDialog dialog = new PrintPreviewDialog();

            dialog.Document = this.printDocument;
            dialog.ShowIcon = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.printDocument.Print();
            }
        }

        public void SetPageSettings()
        {
            PageSetupDialog dialog = new PageSetupDialog();

            // Starts from the document's current default page settings and writes the result back
            // only on OK.
            dialog.PageSettings = this.printDocument.DefaultPageSettings;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.printDocument.DefaultPageSettings = dialog.PageSettings;
            }
        }
    }
}
