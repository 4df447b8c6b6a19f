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
        /// <summary>
        /// The document's own print controller. Mono's preview control leaves its preview
        /// controller on the document, so it is put back for printing and on closing; else every
        /// later print and preview of the document would go into this preview.
        /// </summary>
        private readonly PrintController printController;

        public PrintPreviewForm(PrintDocument document)
        {
            this.InitializeComponent();
            this.printController = document.PrintController;
            this.previewControl.Document = document;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            this.previewControl.Document.PrintController = this.printController;
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.previewControl.Document.PrintController = this.printController;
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
