using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SalesVision.Properties;
using SalesVision.Reporting;
using Xunit;

namespace SalesVision.Tests
{
    /// <summary>
    /// The reports as the program makes them: through the Reports methods, saved where the file
    /// dialog is told, printed or previewed; and the reports forms.
    /// </summary>
    public class ReportsTests
    {
        static ReportsTests()
        {
            // The test host's base folder does not end in a separator, so the program's
            // BaseDirectory + "SalesVisionReports.xml" names a file beside that folder.
            string file = AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml";
            if (!File.Exists(file))
                File.Copy(Globals.Application.DataPath + "SalesVisionReports.xml", file);
        }

        /// <summary>
        /// A business of a new period with its row in each one-row forecast table, as BusinessForm
        /// adds them; every number of a row is 1000 plus its column's position.
        /// </summary>
        private static int AddBusiness(bool forecasts = true)
        {
            SalesVisionDataSet ds = Data.DataSet;
            SalesVisionDataSet.BusinessesRow business = ds.Businesses.AddBusinessesRow(ds.Periods.AddPeriodsRow("2024", true), "Αρτοποιείο", "");
            foreach (DataTable table in new DataTable[] { ds.HistoricalSalesForecast, ds.MarketTrendSalesForecast, ds.ProductionCostForecast, ds.TotalCostForecast, ds.ProfitForecast, ds.EconomicIndicators })
            {
                DataRow row = table.NewRow();
                row["BusinessID"] = business.BusinessID;
                foreach (DataColumn column in table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(double)))
                    row[column] = 1000 + column.Ordinal;
                if (forecasts)
                    table.Rows.Add(row);
            }
            Data.SaveAllData();
            return business.BusinessID;
        }

        /// <summary>Runs the export, answering its file dialog with a new file of the extension.</summary>
        private static string Export(string extension, Action export)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
            using (new Ui { FileName = file })
                export();
            return file;
        }

        private static string Run(string tool, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(tool, arguments) { RedirectStandardOutput = true, UseShellExecute = false });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        [Fact]
        public void ForecastReportsShowTheirData()
        {
            TestDatabase.Create();
            int id = AddBusiness();
            string html = File.ReadAllText(Export("html", () => Reports.ExportHistoricalSalesReportToFile(ExportFileType.Html, id)));
            Assert.Contains("Ιανουάριος", html);
            Assert.Contains("1002", html);
            string pdf = Export("pdf", () => Reports.ExportMarketTrendSalesForecastReportToFile(ExportFileType.Pdf, id));
            Assert.Contains("Πρόβλεψη", Run("pdftotext", pdf + " -"));
        }
    }
}
