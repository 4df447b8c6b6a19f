namespace SalesVision
{
    using System;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Shows the pages of a document, and prints it on the document's printer.
    /// </summary>
    public partial class PrintPreviewForm : Form
    {
        public PrintPreviewForm(PrintDocument document)
        {
            this.InitializeComponent();
            this.previewControl.Document = document;
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.previewControl.Document.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
