/*
 * Builds, previews, prints and exports the application's reports through one shared C1Report
 * instance, loaded by name from SalesVisionReports.xml. Each report family has a Prepare method
 * that loads its definition and copies the shared printer settings into the report document. It
 * then binds tables from Data.DataSet, usually narrowed by a filter, and fills computed fields or
 * chart tables; most Prepare methods end by binding the header subreport. The preview, print and
 * export wrappers call Prepare first and then pass report.Document, or the loaded report itself,
 * to the common helpers, so Prepare must run before every render. The Show*Form methods open
 * ReportsForm and act on its Result; the page-setup choice edits the shared page settings, which
 * every later Prepare copies into the report.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using Janus.Windows.UI;
using Microsoft.VisualBasic;
using Janus.Windows.GridEX;
using C1.Win.C1Chart;
using C1.C1Report;

namespace SalesVision.Reporting
{
    /// <summary>
    /// Provides all of the functionality required to generate requested reports.
    /// </summary>
    internal class Reports
    {
        /// <summary>
        /// One dialog instance serves every export, so the Filter, DefaultExt and FileName left by
        /// the previous export stay on it until ExportReportToFile sets them again.
        /// </summary>
        static SaveFileDialog saveFileDialog = new SaveFileDialog();
        /// <summary>
        /// Single report object shared by every Prepare method. Each Load replaces its definition,
        /// bindings and field values, so whichever Prepare ran last decides what Preview, Print or
        /// Export renders.
        /// </summary>
        static C1.C1Report.C1Report report = new C1.C1Report.C1Report();

        /// <summary>
        /// Default printer settings; the static constructor ties pageSettings to this object.
        /// </summary>
        static PrinterSettings printerSettings = new PrinterSettings();
        /// <summary>
        /// Replaced in the static constructor. ReportPageSetup edits its PrinterSettings when the
        /// Show*Form methods pass it in, and each Prepare method copies those settings into
        /// report.Document.
        /// </summary>
        static PageSettings pageSettings = new PageSettings();

        /// <summary>
        /// Runs once, after the field initializers and before the class is first used, so
        /// pageSettings ends up tied to printerSettings rather than to the instance created by its
        /// initializer.
        /// </summary>
        static Reports()
        {
            pageSettings = new PageSettings(printerSettings);
            // Margins are given in hundredths of an inch, so 50 on each side is half an inch.
            pageSettings.Margins = new Margins(50, 50, 50, 50);
        }

        /// <summary>
        /// Returns true only when the name equals one of the installed printer names under ordinary
        /// string equality, which is case-sensitive. Every false result first shows a message box,
        /// so callers need not report the failure again. A null name is not equal to the empty
        /// string and matches no installed name, so it ends at the invalid-printer message.
        /// </summary>
        public static bool IsReportsPrinterValid(string printer)
        {
            // Only the empty string is caught here; a name made only of spaces goes on to the
            // installed-printer comparison and fails there.
            if (printer == "")
            {
                MessageBox.Show(SalesVision.Properties.Resources.PrinterNotSetErrorMessage, SalesVision.Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Names are compared one by one, and the loop returns on the first exact match.
            foreach (string installedPrinter in PrinterSettings.InstalledPrinters)
            {
                if (installedPrinter == printer)
                    return true;
            }
            // Reached only when no installed printer name matched the given name.
            MessageBox.Show(SalesVision.Properties.Resources.InvalidPrinterErrorMessage, SalesVision.Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// Opens the modal PrintPreviewForm for the document when its printer settings are valid;
        /// otherwise it shows the invalid-printer message and returns. Exceptions raised here are
        /// passed to ExceptionHandler.RecordException and replaced by a new Exception that carries
        /// only the general resource message.
        /// </summary>
        public static void PreviewDocument(PrintDocument document)
        {
            try
            {
                // Validity is checked before the form is built, so no preview is attempted against
                // a printer that is not available.
                if (document.PrinterSettings.IsValid)
                {
                    PrintPreviewForm printPreviewForm = new PrintPreviewForm(document);
                    printPreviewForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(SalesVision.Properties.Resources.InvalidPrinterError, SalesVision.Globals.Application.AssemblyTitle);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.RecordException(exception);
                // The new exception has no inner exception. Callers see only the resource text,
                // and the original exception goes only to RecordException.
                throw new Exception(SalesVision.Properties.Resources.GeneralExceptionMessage);
            }
        }

        /// <summary>
        /// Returns true only after the user confirms the print dialog and Print has been called. It
        /// returns false when the settings are invalid or when the dialog is cancelled. Exceptions
        /// are recorded and rethrown with the general message, as in PreviewDocument.
        /// </summary>
        public static bool PrintDocument(PrintDocument document)
        {
            try
            {
                if (document.PrinterSettings.IsValid)
                {
                    PrintDialog printDialog = new PrintDialog();
                    printDialog.UseEXDialog = true;
                    // Seeding the dialog with the document's settings makes it open on the printer
                    // chosen through ReportPageSetup, which the Prepare methods copy into
                    // report.Document.
                    printDialog.PrinterSettings = document.PrinterSettings;

                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The dialog's settings are copied back before Print, so a printer or
                        // other option changed in the dialog applies to this job.
                        document.PrinterSettings = printDialog.PrinterSettings;
                        document.Print();
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show(SalesVision.Properties.Resources.InvalidPrinterError, SalesVision.Globals.Application.AssemblyTitle);
                }
                // Reached after the invalid-printer message and when the print dialog is
                // cancelled.
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.RecordException(exception);
                throw new Exception(SalesVision.Properties.Resources.GeneralExceptionMessage);
            }
        }

        /// <summary>
        /// Same flow as the overload above, for a Janus GridEX print document.
        /// </summary>
        public static bool PrintDocument(GridEXPrintDocument gridEXPrintDocument)
        {
            try
            {
                // Validity is read from DefaultPageSettings.PrinterSettings, while the dialog
                // below is seeded from, and writes back to, the document's own PrinterSettings.
                if (gridEXPrintDocument.DefaultPageSettings.PrinterSettings.IsValid)
                {
                    PrintDialog printDialog = new PrintDialog();
                    printDialog.UseEXDialog = true;
                    printDialog.PrinterSettings = gridEXPrintDocument.PrinterSettings;

                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        gridEXPrintDocument.PrinterSettings = printDialog.PrinterSettings;
                        gridEXPrintDocument.Print();
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show(SalesVision.Properties.Resources.InvalidPrinterError, SalesVision.Globals.Application.AssemblyTitle);
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.RecordException(exception);
                throw new Exception(SalesVision.Properties.Resources.GeneralExceptionMessage);
            }
        }

        /// <summary>
        /// Renders the currently loaded report to a file the user picks, as HTML, PDF or RTF. The
        /// three checks are separate ifs, but a value matches at most one of them, so at most one
        /// save dialog appears; any other value does nothing. Cancelling the dialog writes no file.
        /// Because the report is the shared instance, a Prepare method must have run just before
        /// this call.
        /// </summary>
        public static void ExportReportToFile(ExportFileType exportFileType)
        {
            try
            {
                // For HTML only, the logo field in the header subreport is set not to shrink and
                // to clip its picture; the PDF and RTF branches leave these two properties as they
                // are.
                if (exportFileType == ExportFileType.Html)
                {
                    report.Fields["ReportsHeaderDataSubreportField"].Subreport.Fields["LogoField"].CanShrink = false;
                    report.Fields["ReportsHeaderDataSubreportField"].Subreport.Fields["LogoField"].PictureScale = PictureScaleEnum.Clip;

                    saveFileDialog.Filter = "Html files (*.html)|*.html";
                    saveFileDialog.DefaultExt = "html";
                    // The report title becomes the suggested file name, because every Prepare
                    // method copies ReportInfo.Title into ReportName.
                    saveFileDialog.FileName = report.ReportName;    // default report name
                    // DefaultExt adds the extension when the user types a name without one; the
                    // filter only limits which files the dialog lists.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // RenderToFile writes the loaded report straight to the chosen path,
                        // without going through report.Document or the print dialog.
                        report.RenderToFile(saveFileDialog.FileName, FileFormatEnum.HTML);
                    }
                }
                if (exportFileType == ExportFileType.Pdf)
                {
                    saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
                    saveFileDialog.DefaultExt = "pdf";
                    saveFileDialog.FileName = report.ReportName;    // default report name
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        report.RenderToFile(saveFileDialog.FileName, FileFormatEnum.PDF);
                    }
                }
                if (exportFileType == ExportFileType.Rtf)
                {
                    saveFileDialog.Filter = "RTF files (*.rtf)|*.rtf";
                    saveFileDialog.DefaultExt = "rtf";
                    saveFileDialog.FileName = report.ReportName;    // default report name
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        report.RenderToFile(saveFileDialog.FileName, FileFormatEnum.RTF);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.RecordException(exception);
                throw new Exception(SalesVision.Properties.Resources.GeneralExceptionMessage);
            }
        }

        /// <summary>
        /// Lets the user choose the printer that later reports use. If the passed settings are
        /// invalid and at least one printer is installed, they are replaced by new default
        /// PrinterSettings and the margins are reset to 50. If no printer is installed, a message
        /// is shown and nothing changes. The Show*Form methods pass the shared static pageSettings,
        /// so a change reaches every report prepared afterwards.
        /// </summary>
        public static void ReportPageSetup(PageSettings pageSettings)
        {
            if (!pageSettings.PrinterSettings.IsValid)
            {
                if (PrinterSettings.InstalledPrinters.Count > 0) 
                {
                    // A new PrinterSettings object refers to the system default printer, so the
                    // dialog below opens on that printer.
                    pageSettings.PrinterSettings = new PrinterSettings();
                    pageSettings.Margins = new Margins(50, 50, 50, 50);
                }
                else
                {
                    MessageBox.Show(SalesVision.Properties.Resources.NoInstalledPrintersMessage, SalesVision.Globals.Application.AssemblyTitle);
                    return;
                }
            }

            // A PrintDialog is used here, not a page setup dialog, so only the printer settings
            // are edited; the margins stay as set above or in the static constructor.
            PrintDialog pageSetupDialog = new PrintDialog();
            pageSetupDialog.UseEXDialog = true;
            pageSetupDialog.PrinterSettings = pageSettings.PrinterSettings;

            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result writes the settings back; Cancel keeps the previous printer
                // settings.
                pageSettings.PrinterSettings = pageSetupDialog.PrinterSettings;
            }
        }

        /// <summary>
        /// Binds the header subreport to the Settings table and places its data field to the right
        /// of the logo. The first Settings row must exist, because its Logo column is read
        /// directly. With no logo, the data field is moved to Left 0 and hidden. With a logo, its
        /// Left is computed from the logo width and its visibility stays as loaded. Every Prepare
        /// method except PrepareCustomersLabelsReport calls this last, after Load has created the
        /// subreport.
        /// </summary>
        static void PrepareReportsHeaderDataSubreportField()
        {
            // The subreport gets the whole Settings table as its recordset; only row 0 is read
            // below for the logo.
            report.Fields["ReportsHeaderDataSubreportField"].Subreport.DataSource.Recordset = Data.DataSet.Settings;

            // IsLogoNull is the typed-dataset test for a DBNull Logo; reading the Logo property of
            // a null column would throw instead.
            if (Data.DataSet.Settings[0].IsLogoNull() == true)
            {
                report.Fields["ReportsHeaderDataSubreportField"].Subreport.Fields["ReportHeaderDataField"].Left = 0;
                report.Fields["ReportsHeaderDataSubreportField"].Subreport.Fields["ReportHeaderDataField"].Visible = false;
            }
            else
            {
                byte[] logoImageData = Data.DataSet.Settings[0].Logo;

                // GetUpperBound(0) is Length - 1, so a 500-byte logo gives 499.
                int logoImageDataUpperBound = logoImageData.GetUpperBound(0);

                // The stream is built over the logo bytes as a writable buffer, and Position is
                // set back to 0 before Bitmap reads it, so decoding starts at the first byte.
                MemoryStream fileMemoryStream = new MemoryStream(logoImageData, true);
                fileMemoryStream.Write(logoImageData, 0, logoImageDataUpperBound);
                fileMemoryStream.Position = 0;

                Bitmap image = new Bitmap(fileMemoryStream);

                // The data field's Left is 17 units per unit of logo width, plus 200. For a
                // bitmap, PhysicalDimension is in pixels, so a logo 100 pixels wide gives 100 × 17
                // + 200 = 1900.
                report.Fields["ReportsHeaderDataSubreportField"].Subreport.Fields["ReportHeaderDataField"].Left = image.PhysicalDimension.Width * 17f + 200f;
                // The bitmap and the stream are disposed as soon as the width has been read; the
                // report keeps only the computed Left value.
                image.Dispose();
                fileMemoryStream.Dispose();
            }
        }

		#region Historical Sales Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID.
        /// </summary>
        static void PrepareHistoricalSalesReport(int businessID)
        {
            // Loads the HistoricalSalesForecast definition from SalesVisionReports.xml in the
            // application base directory. This replaces whatever the shared report held before any
            // binding below.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "HistoricalSalesForecast");
            report.ReportName = report.ReportInfo.Title;
            // The shared printer settings are copied in, so preview, print and export use the
            // printer chosen through ReportPageSetup.
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.HistoricalSalesForecast;
            // The filter limits the main recordset to the one business, while the Select below
            // fetches that business's row to compute the chart figures.
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();
            SalesVisionDataSet.HistoricalSalesForecastRow[] rows = (SalesVisionDataSet.HistoricalSalesForecastRow[])(Data.DataSet.HistoricalSalesForecast.Select("BusinessID=" + businessID.ToString()));
            // Only the first matching row is used; when no row has this businessID, rows[0] throws
            // IndexOutOfRangeException before anything is rendered.
            SalesVisionDataSet.HistoricalSalesForecastRow row = rows[0];

            // Only the columns prefixed A feed the first-quarter value; the B columns for January
            // to September feed quarters 2 to 4.
            double month3ForecastOfTrimester1 = (row.AOctober + row.ANovember + row.ADecember)/3;
            // Quarter 1 takes 0.2 times the average of AOctober to ADecember plus 0.8 times the
            // average of all twelve A months. With every A month at 120, it is 0.2 × 120 + 0.8 ×
            // 120 = 120.
            double trendForecastOfTrimester1 = 0.2 * month3ForecastOfTrimester1 + 0.8 * ((row.AJanuary + row.AFebruary + row.AMarch + row.AApril + row.AMay + row.AJune + row.AJuly + row.AAugust + row.ASeptember + row.AOctober + row.ANovember + row.ADecember) / 12);
            // Each later quarter is 0.2 times the average of its three B months plus 0.8 times the
            // previous quarter, so every quarter depends on the one before. Continuing the
            // example, with BJanuary to BMarch at 150, quarter 2 is 0.2 × 150 + 0.8 × 120 = 126.
            double trendForecastOfTrimester2 = 0.2 * ((row.BJanuary + row.BFebruary + row.BMarch )/ 3) + 0.8 * trendForecastOfTrimester1;
            // With BApril to BJune also at 150, quarter 3 is 0.2 × 150 + 0.8 × 126 = 130.8, and
            // quarter 4 follows the same way from 130.8.
            double trendForecastOfTrimester3 = 0.2 * ((row.BApril + row.BMay + row.BJune) / 3) + 0.8 * trendForecastOfTrimester2;
            double trendForecastOfTrimester4 = 0.2 * ((row.BJuly + row.BAugust + row.BSeptember) / 3) + 0.8 * trendForecastOfTrimester3;

            // The chart data is a two-column table of string XData labels and double YData values;
            // every chart in this class is fed a table of this same shape.
            DataTable dt = new DataTable();
            dt.Columns.Add("XData", typeof(String));
            dt.Columns.Add("YData", typeof(Double));
            dt.Rows.Add("Τρίμηνο 1", trendForecastOfTrimester1);
            dt.Rows.Add("Τρίμηνο 2", trendForecastOfTrimester2);
            dt.Rows.Add("Τρίμηνο 3", trendForecastOfTrimester3);
            dt.Rows.Add("Τρίμηνο 4", trendForecastOfTrimester4);
            report.Fields["Chart1SubreportField"].Subreport.DataSource.Recordset = dt;
            

            // The header subreport is bound last, after Load has created its fields.
            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewHistoricalSalesReport(int businessID)
        {
            PrepareHistoricalSalesReport(businessID);
            // The preview renders report.Document, which holds the definition and data bound by
            // the Prepare call just above.
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintHistoricalSalesReport(int businessID)
        {
            PrepareHistoricalSalesReport(businessID);
            // The print dialog opens on the printer settings that Prepare copied into the
            // document; the user can still cancel there.
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportHistoricalSalesReportToFile(ExportFileType exportFileType, int businessID)
        {
            PrepareHistoricalSalesReport(businessID);
            // Export renders the shared report object, which the Prepare call has just loaded for
            // this business.
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowHistoricalSalesReportForm(int businessID)
        {
            // The form is opened with Report.None. The labels, receipts and expenses forms instead
            // pass their own Report value and read extra options back.
            ReportsForm formReports = new ReportsForm(Report.None);
            // Nothing happens unless the form closes with OK; each Result then maps to one action,
            // and any other Result is ignored.
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewHistoricalSalesReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintHistoricalSalesReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    // Page setup edits the shared pageSettings and renders nothing; the chosen
                    // printer applies the next time a Prepare method runs.
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportHistoricalSalesReportToFile(ExportFileType.Pdf, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportHistoricalSalesReportToFile(ExportFileType.Html, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportHistoricalSalesReportToFile(ExportFileType.Rtf, businessID);
                }
            }
        }

        #endregion

		#region Market Trend Sales Forecast Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID.
        /// </summary>
        static void PrepareMarketTrendSalesForecastReport(int businessID)
        {
            // Loads the MarketTrendSalesForecast definition and points its document at the shared
            // printer settings, in the same order as the other Prepare methods.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "MarketTrendSalesForecast");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.MarketTrendSalesForecast;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();

            SalesVisionDataSet.MarketTrendSalesForecastRow[] rows = (SalesVisionDataSet.MarketTrendSalesForecastRow[])(Data.DataSet.MarketTrendSalesForecast.Select("BusinessID=" + businessID.ToString()));
            // As in the historical report, only the first row for the business is read, and an
            // empty match throws here.
            SalesVisionDataSet.MarketTrendSalesForecastRow row = rows[0];

            // Unlike the historical report, the chart values come straight from the stored
            // Trimester1Forecast to Trimester4Forecast columns, with no computation here.
            DataTable dt = new DataTable();
            dt.Columns.Add("XData", typeof(String));
            dt.Columns.Add("YData", typeof(Double));
            dt.Rows.Add("Τρίμηνο 1", row.Trimester1Forecast);
            dt.Rows.Add("Τρίμηνο 2", row.Trimester2Forecast);
            dt.Rows.Add("Τρίμηνο 3", row.Trimester3Forecast);
            dt.Rows.Add("Τρίμηνο 4", row.Trimester4Forecast);

            report.Fields["Chart1SubreportField"].Subreport.DataSource.Recordset = dt;

            // A second table of the same shape feeds the second chart from TrendForecast1 to
            // TrendForecast4, so each chart subreport gets its own recordset.
            DataTable dt2 = new DataTable();
            dt2.Columns.Add("XData", typeof(String));
            dt2.Columns.Add("YData", typeof(Double));
            dt2.Rows.Add("Τρίμηνο 1", row.TrendForecast1);
            dt2.Rows.Add("Τρίμηνο 2", row.TrendForecast2);
            dt2.Rows.Add("Τρίμηνο 3", row.TrendForecast3);
            dt2.Rows.Add("Τρίμηνο 4", row.TrendForecast4);

            report.Fields["Chart2SubreportField"].Subreport.DataSource.Recordset = dt2;

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewMarketTrendSalesForecastReport(int businessID)
        {
            PrepareMarketTrendSalesForecastReport(businessID);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintMarketTrendSalesForecastReport(int businessID)
        {
            PrepareMarketTrendSalesForecastReport(businessID);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportMarketTrendSalesForecastReportToFile(ExportFileType exportFileType, int businessID)
        {
            PrepareMarketTrendSalesForecastReport(businessID);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowMarketTrendSalesForecastReportForm(int businessID)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewMarketTrendSalesForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintMarketTrendSalesForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportMarketTrendSalesForecastReportToFile(ExportFileType.Pdf, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportMarketTrendSalesForecastReportToFile(ExportFileType.Html, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportMarketTrendSalesForecastReportToFile(ExportFileType.Rtf, businessID);
                }
            }
        }

        #endregion

		#region Production Cost Forecast Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID.
        /// </summary>
        static void PrepareProductionCostForecastReport(int businessID)
        {
            // Loads the ProductionCostForecast definition; the business's rows reach the report
            // through the filter set below.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "ProductionCostForecast");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.ProductionCostForecast;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();
            SalesVisionDataSet.ProductionCostForecastRow[] rows = (SalesVisionDataSet.ProductionCostForecastRow[])(Data.DataSet.ProductionCostForecast.Select("BusinessID=" + businessID.ToString()));
            // The first matching row is fetched, and an empty match throws
            // IndexOutOfRangeException before the header subreport is bound.
            SalesVisionDataSet.ProductionCostForecastRow row = rows[0];

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewProductionCostForecastReport(int businessID)
        {
            PrepareProductionCostForecastReport(businessID);
            // The preview shows the document that the Prepare call has just configured. Calling
            // PreviewDocument without Prepare would show whichever report was loaded last.
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintProductionCostForecastReport(int businessID)
        {
            PrepareProductionCostForecastReport(businessID);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportProductionCostForecastReportToFile(ExportFileType exportFileType, int businessID)
        {
            PrepareProductionCostForecastReport(businessID);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowProductionCostForecastReportForm(int businessID)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewProductionCostForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintProductionCostForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportProductionCostForecastReportToFile(ExportFileType.Pdf, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportProductionCostForecastReportToFile(ExportFileType.Html, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportProductionCostForecastReportToFile(ExportFileType.Rtf, businessID);
                }
            }
        }

        #endregion

		#region Monthly Analysis Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID and additional values.
        /// </summary>
        static void PrepareMonthlyAnalysisReport(int businessID, double[] additionalValues)
        {
            // additionalValues must hold at least 14 entries: [0] is the expenses total, [1] the
            // revenues total, and [2] to [13] the mixed values for January to December. A shorter
            // array throws IndexOutOfRangeException at the first missing index.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "MonthlyAnalysis");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            // The main recordset is the Businesses table filtered to one business, while the two
            // subreports below get the whole monthly expenses and revenues forecast tables, with
            // no filter set here.
            report.DataSource.Recordset = Data.DataSet.Businesses;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();

            report.Fields["MonthlyAnalysisExpensesSubreportField"].Subreport.DataSource.Recordset = Data.DataSet.MonthlyExpensesForecast;
            report.Fields["MonthlyAnalysisRevenuesSubreportField"].Subreport.DataSource.Recordset = Data.DataSet.MonthlyRevenuesForecast;

            report.Fields["ExpensesTotalField"].Value = additionalValues[0];
            report.Fields["RevenuesTotalField"].Value = additionalValues[1];
            report.Fields["MixedJanuaryField"].Value = additionalValues[2];
            report.Fields["MixedFebruaryField"].Value = additionalValues[3];
            report.Fields["MixedMarchField"].Value = additionalValues[4];
            // May and April are assigned out of calendar order, but the indexes still follow the
            // calendar: April takes [5] and May takes [6].
            report.Fields["MixedMayField"].Value = additionalValues[6];
            report.Fields["MixedAprilField"].Value = additionalValues[5];
            report.Fields["MixedJuneField"].Value = additionalValues[7];
            report.Fields["MixedJulyField"].Value = additionalValues[8];
            report.Fields["MixedAugustField"].Value = additionalValues[9];
            report.Fields["MixedSeptemberField"].Value = additionalValues[10];
            report.Fields["MixedOctoberField"].Value = additionalValues[11];
            report.Fields["MixedNovemberField"].Value = additionalValues[12];
            report.Fields["MixedDecemberField"].Value = additionalValues[13];

            DataTable dt = new DataTable();
            dt.Columns.Add("XData", typeof(String));
            dt.Columns.Add("YData", typeof(Double));
            // The chart takes additionalValues[2] to [13] in array order. Labels are the loop
            // index followed by ο, so they run from 1ο to 12ο.
            for (int i=1; i<13; i++)
            {
                // For i = 1 the row is 1ο with additionalValues[2], the January value, and for i =
                // 12 it is 12ο with additionalValues[13], the December value.
                dt.Rows.Add(i.ToString() + "ο", additionalValues[i + 1]);
            }
            // The chart gets twelve rows, one per month, in the same XData/YData shape as the
            // other charts.
            report.Fields["Chart1SubreportField"].Subreport.DataSource.Recordset = dt;

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewMonthlyAnalysisReport(int businessID, double[] additionalValues)
        {
            PrepareMonthlyAnalysisReport(businessID, additionalValues);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintMonthlyAnalysisReport(int businessID, double[] additionalValues)
        {
            PrepareMonthlyAnalysisReport(businessID, additionalValues);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportMonthlyAnalysisReportToFile(ExportFileType exportFileType, int businessID, double[] additionalValues)
        {
            PrepareMonthlyAnalysisReport(businessID, additionalValues);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowMonthlyAnalysisReportForm(int businessID, double[] additionalValues)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewMonthlyAnalysisReport(businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintMonthlyAnalysisReport(businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportMonthlyAnalysisReportToFile(ExportFileType.Pdf, businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportMonthlyAnalysisReportToFile(ExportFileType.Html, businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportMonthlyAnalysisReportToFile(ExportFileType.Rtf, businessID, additionalValues);
                }
            }
        }

        #endregion

        #region Total Cost Forecast Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID and additional values.
        /// </summary>
        static void PrepareTotalCostForecastReport(int businessID, double[] additionalValues)
        {
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "TotalCostForecast");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.TotalCostForecast;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();

            // additionalValues needs at least three entries; [0], [1] and [2] go into Total1Field,
            // Total2Field and Total3Field in that order, and any further entries are not read.
            report.Fields["Total1Field"].Value = additionalValues[0];
            report.Fields["Total2Field"].Value = additionalValues[1];
            report.Fields["Total3Field"].Value = additionalValues[2];

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewTotalCostForecastReport(int businessID, double[] additionalValues)
        {
            PrepareTotalCostForecastReport(businessID, additionalValues);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintTotalCostForecastReport(int businessID, double[] additionalValues)
        {
            PrepareTotalCostForecastReport(businessID, additionalValues);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportTotalCostForecastReportToFile(ExportFileType exportFileType, int businessID, double[] additionalValues)
        {
            PrepareTotalCostForecastReport(businessID, additionalValues);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowTotalCostForecastReportForm(int businessID, double[] additionalValues)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewTotalCostForecastReport(businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintTotalCostForecastReport(businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportTotalCostForecastReportToFile(ExportFileType.Pdf, businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportTotalCostForecastReportToFile(ExportFileType.Html, businessID, additionalValues);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportTotalCostForecastReportToFile(ExportFileType.Rtf, businessID, additionalValues);
                }
            }
        }

        #endregion

        #region Profit Forecast Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID.
        /// </summary>
        static void PrepareProfitForecastReport(int businessID)
        {
            // Loads the ProfitForecast definition and binds only the ProfitForecast table for the
            // business; no chart or computed fields are set here.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "ProfitForecast");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.ProfitForecast;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewProfitForecastReport(int businessID)
        {
            PrepareProfitForecastReport(businessID);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintProfitForecastReport(int businessID)
        {
            PrepareProfitForecastReport(businessID);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportProfitForecastReportToFile(ExportFileType exportFileType, int businessID)
        {
            PrepareProfitForecastReport(businessID);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowProfitForecastReportForm(int businessID)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewProfitForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintProfitForecastReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportProfitForecastReportToFile(ExportFileType.Pdf, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportProfitForecastReportToFile(ExportFileType.Html, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportProfitForecastReportToFile(ExportFileType.Rtf, businessID);
                }
            }
        }

        #endregion

        #region Economic Indicators Report

        /// <summary>
        /// Loads and initializes the report based on specified businessID.
        /// </summary>
        static void PrepareEconomicIndicatorsReport(int businessID)
        {
            // Loads the EconomicIndicators definition; as in the profit report, all figures come
            // from the filtered table rows.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "EconomicIndicators");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.EconomicIndicators;
            report.DataSource.Filter = "BusinessID = " + businessID.ToString();

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewEconomicIndicatorsReport(int businessID)
        {
            PrepareEconomicIndicatorsReport(businessID);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintEconomicIndicatorsReport(int businessID)
        {
            PrepareEconomicIndicatorsReport(businessID);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified businessID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportEconomicIndicatorsReportToFile(ExportFileType exportFileType, int businessID)
        {
            PrepareEconomicIndicatorsReport(businessID);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowEconomicIndicatorsReportForm(int businessID)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewEconomicIndicatorsReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintEconomicIndicatorsReport(businessID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportEconomicIndicatorsReportToFile(ExportFileType.Pdf, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportEconomicIndicatorsReportToFile(ExportFileType.Html, businessID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportEconomicIndicatorsReportToFile(ExportFileType.Rtf, businessID);
                }
            }
        }

        #endregion

		#region Customer Report

        /// <summary>
        /// Loads and initializes the report based on specified customerIDs.
        /// </summary>
        static void PrepareCustomerReport(int[] customerIDs)
        {
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "Customer");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.Customers;
            // The filter joins one CustomerID test per ID with OR. For IDs 4 and 9, the loop
            // builds CustomerID=4 OR CustomerID=9 followed by a trailing OR and a space.
            string filterString = "";
            foreach (int customerID in customerIDs)
            {
                filterString += "CustomerID=" + customerID.ToString() + " OR ";
            }
            // Removing the last three characters drops the trailing OR and the space after it,
            // leaving CustomerID=4 OR CustomerID=9 followed by one space. A repeated ID only
            // repeats its test. An empty customerIDs array leaves the string empty, so nothing is
            // removed and the filter is set to the empty string.
            if (filterString.Length > 3)
            {
                filterString = filterString.Remove(filterString.Length - 3, 3);
            }

            report.DataSource.Filter = filterString;

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewCustomerReport(int[] customerIDs)
        {
            PrepareCustomerReport(customerIDs);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintCustomerReport(int[] customerIDs)
        {
            PrepareCustomerReport(customerIDs);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportCustomerReportToFile(ExportFileType exportFileType, int[] customerIDs)
        {
            PrepareCustomerReport(customerIDs);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowCustomerReportForm(int[] customerIDs)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewCustomerReport(customerIDs);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintCustomerReport(customerIDs);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportCustomerReportToFile(ExportFileType.Pdf, customerIDs);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportCustomerReportToFile(ExportFileType.Html, customerIDs);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportCustomerReportToFile(ExportFileType.Rtf, customerIDs);
                }
            }
        }

        #endregion

        #region Customers Labels Report

        /// <summary>
        /// Loads and initializes the labels report for all customers or for the specified customerIDs only.
        /// </summary>
        static void PrepareCustomersLabelsReport(int[] customerIDs, bool selectedCustomersOnly)
        {
            // The definition name is CustomersLabels, a space, and the CustomersLabelsReportName
            // setting, so that setting chooses which stored label layout is loaded. The value
            // Custom also triggers the layout code below.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "CustomersLabels " + SalesVision.Properties.Settings.Default.CustomersLabelsReportName);
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            // The four ifs cover every combination of the two settings, so exactly one label
            // expression is assigned. The home variants read the Home address columns, and the
            // work variants read the matching Work columns.
            if (SalesVision.Properties.Settings.Default.PrintHomeDataOnCustomersLabels == true && SalesVision.Properties.Settings.Default.IncludeFatherNameOnCustomersLabels == false)
            {
                // The report evaluates this expression for each customer, with lines joined by CR
                // LF: the name on line one, the address on line two, postal code and city on line
                // three, and the country on line four. The postal code and its following space
                // appear only when the code is not empty: 12345 gives 12345 and a space before the
                // city, and an empty code gives the city alone.
                report.Fields["LabelField"].Text = "[LastName]&\" \"&[FirstName]&\"\r\n\"&[HomeAddress]&\"\r\n\"&IIf([HomePostalCode]<>\"\",[HomePostalCode]&\" \",\"\")&[HomeCity]&\"\r\n\"&[HomeCountry]";
            }
            if (SalesVision.Properties.Settings.Default.PrintHomeDataOnCustomersLabels == true && SalesVision.Properties.Settings.Default.IncludeFatherNameOnCustomersLabels == true)
            {
                // This variant puts, between the last and first name, the uppercased first letter
                // of FatherFirstName followed by a period, when that column is not empty. When it
                // is empty, the IIf yields nothing but the spaces on both sides remain, leaving
                // two spaces between the names.
                report.Fields["LabelField"].Text = "[LastName]&\" \"&IIf(IsEmpty([FatherFirstName])=false And Len([FatherFirstName])>0, UCase(Left([FatherFirstName],1))&\".\",\"\") &\" \"&[FirstName]&\"\r\n\"&[HomeAddress]&\"\r\n\"&IIf([HomePostalCode]<>\"\",[HomePostalCode]&\" \",\"\")&[HomeCity]&\"\r\n\"&[HomeCountry]";
            }
            if (SalesVision.Properties.Settings.Default.PrintHomeDataOnCustomersLabels == false && SalesVision.Properties.Settings.Default.IncludeFatherNameOnCustomersLabels == false)
            {
                report.Fields["LabelField"].Text = "[LastName]&\" \"&[FirstName]&\"\r\n\"&[WorkAddress]&\"\r\n\"&IIf([WorkPostalCode]<>\"\",[WorkPostalCode]&\" \",\"\")&[WorkCity]&\"\r\n\"&[WorkCountry]";
            }
            if (SalesVision.Properties.Settings.Default.PrintHomeDataOnCustomersLabels == false && SalesVision.Properties.Settings.Default.IncludeFatherNameOnCustomersLabels == true)
            {
                report.Fields["LabelField"].Text = "[LastName]&\" \"&IIf(IsEmpty([FatherFirstName])=false And Len([FatherFirstName])>0, UCase(Left([FatherFirstName],1))&\".\",\"\") &\" \"&[FirstName]&\"\r\n\"&[WorkAddress]&\"\r\n\"&IIf([WorkPostalCode]<>\"\",[WorkPostalCode]&\" \",\"\")&[WorkCity]&\"\r\n\"&[WorkCountry]";
            }
            // The font from settings is applied whichever expression was chosen, and for named
            // layouts as well as Custom.
            report.Fields["LabelField"].Font = SalesVision.Properties.Settings.Default.CustomersLabelsFont;

            // Only the Custom layout is rebuilt from settings; any other name keeps the geometry
            // stored in its XML definition.
            if (SalesVision.Properties.Settings.Default.CustomersLabelsReportName == "Custom")
            {
                // Every length setting below is multiplied by the same factor 56.692913386 in
                // decimal and then converted to double; a top margin setting of 10 becomes
                // 566.92913386.
                report.Layout.ColumnLayout = ColumnLayoutEnum.Labels;
                report.Layout.Columns = (int)SalesVision.Properties.Settings.Default.CustomLabelColumnsCount;
                report.Layout.MarginTop = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelTopMargin);
                report.Layout.MarginLeft = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelLeftMargin);
                report.Layout.LabelSpacingX = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelHorizontalDistance);
                report.Layout.LabelSpacingY = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelVerticalDistance);
                report.Fields["LabelField"].MarginLeft = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelLeftPadding);
                report.Fields["LabelField"].MarginTop = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelTopPadding);
                report.Fields["LabelField"].Height = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelHeight);
                report.Fields["LabelField"].Width = (double)(56.692913386m * SalesVision.Properties.Settings.Default.CustomLabelWidth);
                // The label field sits at the top-left corner of its cell, and its own MarginLeft
                // and MarginTop, taken from the padding settings, move the text inward.
                report.Fields["LabelField"].Left = 0;
                report.Fields["LabelField"].Top = 0;

                // Each label cell is as wide as the label plus the horizontal distance, and the
                // Detail section is as tall as the label plus the vertical distance. A label 60
                // wide with a distance of 5 gives 65 × 56.692913386 ≈ 3685.04.
                report.Layout.Width = (double)(56.692913386m * (SalesVision.Properties.Settings.Default.CustomLabelHorizontalDistance
                                                    + SalesVision.Properties.Settings.Default.CustomLabelWidth));
                report.Sections["Detail"].Height = (double)(56.692913386m * (SalesVision.Properties.Settings.Default.CustomLabelVerticalDistance
                                                    + SalesVision.Properties.Settings.Default.CustomLabelHeight));
            }

            // With selectedCustomersOnly, the rows are copied instead of filtered. The same OR
            // expression as in PrepareCustomerReport is passed to Customers.Select, the matching
            // rows are merged into a new SalesVisionDataSet, and that dataset's Customers table
            // becomes the recordset. DataSource.Filter is not set in either branch.
            if (selectedCustomersOnly == true)
            {
                string filterString = "";
                foreach (int customerID in customerIDs)
                {
                    filterString += "CustomerID=" + customerID.ToString() + " OR ";
                }
                if (filterString.Length > 3)
                {
                    filterString = filterString.Remove(filterString.Length - 3, 3);
                }

                // The new dataset is separate from Data.DataSet, so the report reads only the
                // merged rows and not the full Customers table.
                SalesVisionDataSet customerDataSet = new SalesVisionDataSet();
                customerDataSet.Merge(Data.DataSet.Customers.Select(filterString));
                report.DataSource.Recordset = customerDataSet.Customers;
            }
            else
            {
                // Without the flag, every customer in Data.DataSet.Customers gets a label and
                // customerIDs is not read.
                report.DataSource.Recordset = Data.DataSet.Customers;
            }
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewCustomersLabelsReport(int[] customerIDs, bool selectedCustomersOnly)
        {
            PrepareCustomersLabelsReport(customerIDs, selectedCustomersOnly);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintCustomersLabelsReport(int[] customerIDs, bool selectedCustomersOnly)
        {
            PrepareCustomersLabelsReport(customerIDs, selectedCustomersOnly);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified customerIDs and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportCustomersLabelsReportToFile(ExportFileType exportFileType, int[] customerIDs, bool selectedCustomersOnly)
        {
            PrepareCustomersLabelsReport(customerIDs, selectedCustomersOnly);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Opens ReportsForm for the labels report and passes the form's SelectedCustomersOnly
        /// choice on, so the same call renders labels either for the given customerIDs or for all
        /// customers. The page-setup choice only edits the shared page settings.
        /// </summary>
        public static void ShowCustomersLabelsReportForm(int[] customerIDs)
        {
            ReportsForm formReports = new ReportsForm(Report.CustomersLabelsReport);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewCustomersLabelsReport(customerIDs, formReports.SelectedCustomersOnly);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintCustomersLabelsReport(customerIDs, formReports.SelectedCustomersOnly);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportCustomersLabelsReportToFile(ExportFileType.Pdf, customerIDs, formReports.SelectedCustomersOnly);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportCustomersLabelsReportToFile(ExportFileType.Html, customerIDs, formReports.SelectedCustomersOnly);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportCustomersLabelsReportToFile(ExportFileType.Rtf, customerIDs, formReports.SelectedCustomersOnly);
                }
            }
        }

        #endregion

		#region Receipt Report

        /// <summary>
        /// Loads and initializes the report based on specified receiptID.
        /// </summary>
        static void PrepareReceiptReport(int receiptID)
        {
            // Loads the Receipt definition; the filter below keeps only the Receipts rows with the
            // given ReceiptID.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "Receipt");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            report.DataSource.Recordset = Data.DataSet.Receipts;
            report.DataSource.Filter = "ReceiptID = " + receiptID.ToString();

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified receiptID and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewReceiptReport(int receiptID)
        {
            PrepareReceiptReport(receiptID);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified receiptID and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintReceiptReport(int receiptID)
        {
            PrepareReceiptReport(receiptID);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified receiptID and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportReceiptReportToFile(ExportFileType exportFileType, int receiptID)
        {
            PrepareReceiptReport(receiptID);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowReceiptReportForm(int receiptID)
        {
            ReportsForm formReports = new ReportsForm(Report.None);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewReceiptReport(receiptID);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintReceiptReport(receiptID);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportReceiptReportToFile(ExportFileType.Pdf, receiptID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportReceiptReportToFile(ExportFileType.Html, receiptID);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportReceiptReportToFile(ExportFileType.Rtf, receiptID);
                }
            }
        }

        #endregion

        #region Receipts Report

        /// <summary>
        /// Loads and initializes the report based on specified period.
        /// </summary>
        static void PrepareReceiptsReport(DateTime fromDate, DateTime toDate, bool showMonthlyGroup)
        {
            // Loads the definition named Payments; its rows come from the Receipts table bound
            // below.
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "Payments");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            // The loaded DatesField text is used as a composite format string, so any {0} and {1}
            // items in it receive the from and to dates in the current culture's short date
            // format. Because the definition is reloaded first, the format runs on the stored text
            // and not on dates inserted by a previous call.
            report.Fields["DatesField"].Text = string.Format(report.Fields["DatesField"].Text, fromDate.ToShortDateString(), toDate.ToShortDateString());

            report.DataSource.Recordset = Data.DataSet.Receipts;
            // Both bounds are inclusive and written as #MM/dd/yyyy# literals, the date syntax of
            // DataColumn filter expressions.
            report.DataSource.Filter = "PaymentDate >= #" + fromDate.ToString("MM/dd/yyyy") + "# AND PaymentDate <= #" + toDate.ToString("MM/dd/yyyy") + "#";

            // The month group's header and footer are shown or hidden together, so the grouping
            // appears either complete or not at all.
            report.Sections["MonthGroupFooter"].Visible = showMonthlyGroup;
            report.Sections["MonthGroupHeader"].Visible = showMonthlyGroup;

            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewReceiptsReport(DateTime fromDate, DateTime toDate, bool showMonthlyGroup)
        {
            PrepareReceiptsReport(fromDate, toDate, showMonthlyGroup);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintReceiptsReport(DateTime fromDate, DateTime toDate, bool showMonthlyGroup)
        {
            PrepareReceiptsReport(fromDate, toDate, showMonthlyGroup);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportReceiptsReportToFile(ExportFileType exportFileType, DateTime fromDate, DateTime toDate, bool showMonthlyGroup)
        {
            PrepareReceiptsReport(fromDate, toDate, showMonthlyGroup);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowReceiptsReportForm()
        {
            // The form is opened for Report.ReceiptsReport. The period and the grouping choice are
            // read back from ReceiptsFromDate, ReceiptsToDate and ShowReceiptsMonthlyGroup for
            // every action except page setup.
            ReportsForm formReports = new ReportsForm(Report.ReceiptsReport);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewReceiptsReport(formReports.ReceiptsFromDate, formReports.ReceiptsToDate, formReports.ShowReceiptsMonthlyGroup);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintReceiptsReport(formReports.ReceiptsFromDate, formReports.ReceiptsToDate, formReports.ShowReceiptsMonthlyGroup);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportReceiptsReportToFile(ExportFileType.Pdf, formReports.ReceiptsFromDate, formReports.ReceiptsToDate, formReports.ShowReceiptsMonthlyGroup);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportReceiptsReportToFile(ExportFileType.Html, formReports.ReceiptsFromDate, formReports.ReceiptsToDate, formReports.ShowReceiptsMonthlyGroup);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportReceiptsReportToFile(ExportFileType.Rtf, formReports.ReceiptsFromDate, formReports.ReceiptsToDate, formReports.ShowReceiptsMonthlyGroup);
                }
            }
        }

        #endregion

        #region Expenses Report

        /// <summary>
        /// Loads and initializes the report based on specified period.
        /// </summary>
        static void PrepareExpensesReport(DateTime fromDate, DateTime toDate)
        {
            report.Load(AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml", "Expenses");
            report.ReportName = report.ReportInfo.Title;
            report.Document.PrinterSettings = pageSettings.PrinterSettings;

            // As in the receipts report, the freshly loaded DatesField text is formatted with the
            // two short dates.
            report.Fields["DatesField"].Text = string.Format(report.Fields["DatesField"].Text, fromDate.ToShortDateString(), toDate.ToShortDateString());

            report.DataSource.Recordset = Data.DataSet.Expenses;
            // The same inclusive date filter as in the receipts report, applied to ExpenseDate;
            // this report has no month grouping to toggle.
            report.DataSource.Filter = "ExpenseDate >= #" + fromDate.ToString("MM/dd/yyyy") + "# AND ExpenseDate <= #" + toDate.ToString("MM/dd/yyyy") + "#";
            PrepareReportsHeaderDataSubreportField();
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the PreviewDocument method to display the PrintPreviewForm.
        /// </summary>
        public static void PreviewExpensesReport(DateTime fromDate, DateTime toDate)
        {
            PrepareExpensesReport(fromDate, toDate);
            PreviewDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the PrintDocument method to print the report.
        /// </summary>
        public static void PrintExpensesReport(DateTime fromDate, DateTime toDate)
        {
            PrepareExpensesReport(fromDate, toDate);
            PrintDocument(report.Document);
        }

        /// <summary>
        /// Initializes PrintDocument based on specified period and calls the ExportReportToFile method to export the report.
        /// </summary>
        public static void ExportExpensesReportToFile(ExportFileType exportFileType, DateTime fromDate, DateTime toDate)
        {
            PrepareExpensesReport(fromDate, toDate);
            ExportReportToFile(exportFileType);
        }

        /// <summary>
        /// Displays the ReportsForm that implements the reports-related user interface.
        /// </summary>
        public static void ShowExpensesReportForm()
        {
            // Opened for Report.ExpensesReport; only ExpensesFromDate and ExpensesToDate are read
            // back, since this report has no grouping option.
            ReportsForm formReports = new ReportsForm(Report.ExpensesReport);
            if (formReports.ShowDialog() == DialogResult.OK)
            {
                if (formReports.Result == ReportsFormResult.Preview)
                {
                    PreviewExpensesReport(formReports.ExpensesFromDate, formReports.ExpensesToDate);
                }
                else if (formReports.Result == ReportsFormResult.Print)
                {
                    PrintExpensesReport(formReports.ExpensesFromDate, formReports.ExpensesToDate);
                }
                else if (formReports.Result == ReportsFormResult.PageSetup)
                {
                    Reporting.Reports.ReportPageSetup(pageSettings);
                }
                else if (formReports.Result == ReportsFormResult.ExportToPdf)
                {
                    Reporting.Reports.ExportExpensesReportToFile(ExportFileType.Pdf, formReports.ExpensesFromDate, formReports.ExpensesToDate);
                }
                else if (formReports.Result == ReportsFormResult.ExportToHtml)
                {
                    Reporting.Reports.ExportExpensesReportToFile(ExportFileType.Html, formReports.ExpensesFromDate, formReports.ExpensesToDate);
                }
                else if (formReports.Result == ReportsFormResult.ExportToRtf)
                {
                    Reporting.Reports.ExportExpensesReportToFile(ExportFileType.Rtf, formReports.ExpensesFromDate, formReports.ExpensesToDate);
                }
            }
        }

        #endregion
    }
}
