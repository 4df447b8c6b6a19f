namespace SalesVision
{
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// The modal preview of a document's pages: WinForms' own preview window, whose PrintPreviewControl
    /// fills it under a toolbar with the print (the document on its printer), zoom, pages and close
    /// buttons.
    /// </summary>
    public class PrintPreviewForm : PrintPreviewDialog
    {
        public PrintPreviewForm(PrintDocument document)
        {
            this.Document = document;
            this.Text = "Προεπισκόπηση εκτύπωσης";
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
