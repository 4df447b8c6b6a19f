/*
 * Tests build forecast, customer, expense and receipt data in a temporary database, export each
 * report through Reports with a new temporary file as the save target, then look for known values
 * in the HTML, RTF or PDF written. PDFs are read as text through the pdftotext and pdfinfo tools,
 * with runs of spaces collapsed. AddBusiness fills every double column with 1000 plus its ordinal,
 * and V rebuilds that number in report format, so each assertion names the column it expects.
 * Other tests drive ReportsForm, ReportsDataForm and the print preview, and read printouts from
 * ~/PDF.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SalesVision.Properties;
using SalesVision.Reporting;
using Xunit;

namespace SalesVision.Tests
{
    /// <summary>The reports, made through Reports as the program makes them, and their forms.</summary>
    public class ReportsTests
    {
        static ReportsTests()
        {
            // The test host's BaseDirectory lacks its final separator: the program looks beside it.
            string file = AppDomain.CurrentDomain.BaseDirectory + "SalesVisionReports.xml";
            // The copy is skipped when both paths name the same file, since File.Copy cannot copy
            // a file onto itself.
            if (file != Globals.Application.DataPath + "SalesVisionReports.xml")
                File.Copy(Globals.Application.DataPath + "SalesVisionReports.xml", file, true);
        }

        /// <summary>A business with its forecast rows, as BusinessForm adds them; numbers: 1000 + column position.</summary>
        private static int AddBusiness(bool forecasts = true)
        {
            SalesVisionDataSet ds = Data.DataSet;
            // Each call also adds a new default period named 2024, so two calls give two
            // businesses in two periods.
            SalesVisionDataSet.BusinessesRow business = ds.Businesses.AddBusinessesRow(ds.Periods.AddPeriodsRow("2024", true), "", "");
            foreach (DataTable table in new DataTable[] { ds.HistoricalSalesForecast, ds.MarketTrendSalesForecast, ds.ProductionCostForecast, ds.TotalCostForecast, ds.ProfitForecast, ds.EconomicIndicators })
            {
                DataRow row = table.NewRow();
                row["BusinessID"] = business.BusinessID;
                // Only double columns are filled; 1000 plus the ordinal gives each column its own
                // value, e.g. ordinal 5 gives 1005.
                foreach (DataColumn column in table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(double)))
                    row[column] = 1000 + column.Ordinal;
                // With forecasts false the rows are built but never added, leaving the business
                // with no forecast rows.
                if (forecasts)
                    table.Rows.Add(row);
            }
            Data.SaveAllData();
            return business.BusinessID;
        }

        /// <summary>The number AddBusiness gave the column, as the reports show numbers: two decimals.</summary>
        private static string V(DataTable table, string column)
        {
            // N2 follows the current culture, e.g. 1005 becomes 1,005.00 under en-US.
            return (1000 + table.Columns[column].Ordinal).ToString("N2");
        }

        private static SalesVisionDataSet.CustomersRow AddCustomer(string lastName)
        {
            SalesVisionDataSet.CustomersRow customer = Data.DataSet.Customers.NewCustomersRow();
            customer.LastName = lastName;
            customer.FirstName = "Νίκος";
            Data.DataSet.Customers.AddCustomersRow(customer);
            return customer;
        }

        /// <summary>Runs the export, answering its file dialog with a new file, which it returns.</summary>
        private static string Export(string extension, Action export)
        {
            string file = NewFile(extension);
            using (new Ui { FileName = file })
                export();
            return file;
        }

        private static string NewFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
        }

        private static string Html(Action<ExportFileType> export)
        {
            return File.ReadAllText(Export("html", () => export(ExportFileType.Html)));
        }

        private static string Pdf(string file, string tool = "pdftotext")
        {
            // pdftotext gets -layout and - so the text keeps the page layout and goes to standard
            // output; any other tool, such as pdfinfo, gets the file alone.
            Process process = Process.Start(new ProcessStartInfo(tool, tool == "pdftotext" ? "-layout " + file + " -" : file) { RedirectStandardOutput = true, UseShellExecute = false });
            // Collapsing runs of spaces lets assertions write table columns separated by single
            // spaces.
            return Regex.Replace(process.StandardOutput.ReadToEnd(), " +", " ");
        }

        [Fact]
        public void ForecastReportsShowTheirData()
        {
            TestDatabase.Create();
            int id = AddBusiness();
            SalesVisionDataSet ds = Data.DataSet;
            Assert.Contains(V(ds.HistoricalSalesForecast, "ADecember"), Html(t => Reports.ExportHistoricalSalesReportToFile(t, id)));
            Assert.Contains(V(ds.MarketTrendSalesForecast, "TrendForecast4"), Pdf(Export("pdf", () => Reports.ExportMarketTrendSalesForecastReportToFile(ExportFileType.Pdf, id))));
            Assert.Contains(V(ds.ProductionCostForecast, "FinalTotal"), File.ReadAllText(Export("rtf", () => Reports.ExportProductionCostForecastReportToFile(ExportFileType.Rtf, id))));
            string html = Html(t => Reports.ExportTotalCostForecastReportToFile(t, id, new[] { 1.5, 2.5, 3.5 }));
            Assert.Contains(V(ds.TotalCostForecast, "Total6"), html);
            // The extra numbers passed to the report must appear too; 3.5 is checked as a whole
            // cell's text between > and <.
            Assert.Contains(">" + 3.5.ToString("N2") + "<", html);
            Assert.Contains(V(ds.ProfitForecast, "FinalTotal"), Html(t => Reports.ExportProfitForecastReportToFile(t, id)));
            Assert.Contains(V(ds.EconomicIndicators, "Indicator12"), Html(t => Reports.ExportEconomicIndicatorsReportToFile(t, id)));
        }

        [Fact]
        public void MonthlyAnalysisPutsEachMonthInItsPlace()
        {
            TestDatabase.Create();
            // Two businesses, each with one expense row, so the report can be shown to keep only
            // its own.
            int id = AddBusiness(), other = AddBusiness();
            foreach (int business in new[] { id, other })
            {
                SalesVisionDataSet.MonthlyExpensesForecastRow row = Data.DataSet.MonthlyExpensesForecast.NewMonthlyExpensesForecastRow();
                row.BusinessID = business;
                row.ExpenseDescription = "Ενοίκιο " + business;
                Data.DataSet.MonthlyExpensesForecast.AddMonthlyExpensesForecastRow(row);
            }
            Data.SaveAllData();
            // Total expenses, total revenues, then January to December.
            double[] values = Enumerable.Range(100, 14).Select(i => (double)i).ToArray();
            // Values run 100 to 113: the first two are the totals, so the months are 102 to 113.
            string text = Pdf(Export("pdf", () => Reports.ExportMonthlyAnalysisReportToFile(ExportFileType.Pdf, id, values)));
            // The row label is followed by all twelve months in order, each in N2 format.
            Assert.Contains("Έσοδα - έξοδα " + string.Join(" ", values.Skip(2).Select(v => v.ToString("N2"))), text);
            Assert.Contains("Ενοίκιο " + id, text);
            Assert.DoesNotContain("Ενοίκιο " + other, text);
        }

        [Fact]
        public void CustomerReportRunsOverSeveralPages()
        {
            TestDatabase.Create();
            // The page-count assertion below needs these thirty customers to fill more than one
            // page.
            for (int i = 1; i <= 30; i++)
                AddCustomer("Πελάτης" + i);
            Data.SaveAllData();
            int[] ids = Data.DataSet.Customers.Rows.Cast<SalesVisionDataSet.CustomersRow>().Select(c => c.CustomerID).ToArray();
            string pdf = Export("pdf", () => Reports.ExportCustomerReportToFile(ExportFileType.Pdf, ids));
            // pdfinfo reports the page count on a 'Pages: n' line.
            Assert.True(int.Parse(Regex.Match(Pdf(pdf, "pdfinfo"), @"Pages: (\d+)").Groups[1].Value) > 1);
            // The last customer added is still printed, last name before first name.
            Assert.Contains("Πελάτης30 Νίκος", Pdf(pdf));
        }

        [Fact]
        public void LabelsShowTheChosenAddressAndName()
        {
            TestDatabase.Create();
            SalesVisionDataSet.CustomersRow c = AddCustomer("Παπαδόπουλος");
            // The father's name is lower case; the labels expect 'Γ.', its initial capitalised
            // with a dot.
            c.FatherFirstName = "γιώργος";
            c.HomeAddress = "Ερμού 1";
            c.HomePostalCode = "10563";
            c.HomeCity = "Αθήνα";
            c.WorkAddress = "Πατησίων 2";
            // An empty work postal code leaves the city alone on its line, as the work label
            // shows.
            c.WorkPostalCode = "";
            c.WorkCity = "Πάτρα";
            c.HomeCountry = c.WorkCountry = "Ελλάδα";
            AddCustomer("Άλλος");
            Data.SaveAllData();
            string home = "\nΕρμού 1\n10563 Αθήνα\nΕλλάδα", work = "\nΠατησίων 2\nΠάτρα\nΕλλάδα";
            // Every combination of home or work address, with or without the father's initial, is
            // checked.
            foreach (var (homeData, father, label) in new[] { (true, false, "Παπαδόπουλος Νίκος" + home), (true, true, "Παπαδόπουλος Γ. Νίκος" + home),
                (false, false, "Παπαδόπουλος Νίκος" + work), (false, true, "Παπαδόπουλος Γ. Νίκος" + work) })
            {
                Settings.Default.PrintHomeDataOnCustomersLabels = homeData;
                Settings.Default.IncludeFatherNameOnCustomersLabels = father;
                // The layout name changes with the father flag, so both layouts are exercised as
                // well.
                Settings.Default.CustomersLabelsReportName = father ? "Custom" : "Zweckform 3474";
                // true limits the labels to the given IDs, so the other customer must be absent;
                // with false, at the end, it appears.
                string html = Html(t => Reports.ExportCustomersLabelsReportToFile(t, new[] { c.CustomerID }, true));
                Assert.Contains(">" + label + "<", html);
                Assert.DoesNotContain("Άλλος", html);
            }
            Assert.Contains("Άλλος", Html(t => Reports.ExportCustomersLabelsReportToFile(t, new[] { c.CustomerID }, false)));
            // Reload drops the in-memory setting changes so later tests see the stored values.
            Settings.Default.Reload();
        }

        [Fact]
        public void ReceiptsReportKeepsTheReceiptsOfItsDates()
        {
            TestDatabase.Create();
            SalesVisionDataSet.CustomersRow customer = AddCustomer("Παπαδόπουλος");
            // Days 9, 44 and 80 after 1 January 2024 are 10 January, 14 February and 21 March,
            // 2024 being a leap year.
            foreach (int day in new[] { 9, 44, 80 })
                Data.DataSet.Receipts.AddReceiptsRow(day, new DateTime(2024, 1, 1).AddDays(day), 10, customer, Data.DataSet.ReceiptCategories[0], "Είσπραξη " + day, null, null);
            // A receipt on the last day of the range, in the second category, with a description
            // too long for its column.
            Data.DataSet.Receipts.AddReceiptsRow(81, new DateTime(2024, 3, 21), 5, customer, Data.DataSet.ReceiptCategories[1], "ΠΩΛΗΣΗ ΕΜΠΟΡΕΥΜΑΤΩΝ", null, null);
            Data.SaveAllData();
            string file = NewFile("html");
            // Sets the range 1 February to 21 March, chooses HTML and presses OK on the form it is
            // given.
            Action<Form> fill = form =>
            {
                Ui.Find<DateTimePicker>(form, "fromDtPicker").Value = new DateTime(2024, 2, 1);
                Ui.Find<DateTimePicker>(form, "toDtPicker").Value = new DateTime(2024, 3, 21);
                Ui.Find<RadioButton>(form, "exportToHtmlRadioBtn").Checked = true;
                Ui.Click(form, "okBtn");
            };
            using (new Ui { FileName = file, Modal = fill })
                Reports.ShowReceiptsReportForm();
            string html = File.ReadAllText(file);
            // 10 January falls before the range, while 21 March, the to-date itself, is included.
            Assert.DoesNotContain("Είσπραξη 9", html);
            Assert.Contains("Είσπραξη 44", html);
            Assert.Contains("Είσπραξη 80", html);
            Assert.Contains("Σύνολο μήνα", html);
            // A long text stays on its row, cut where its column ends, the same in every output.
            string cut = Regex.Match(html, ">(ΠΩΛΗΣΗ[^<]*)<").Groups[1].Value;
            Assert.StartsWith("ΠΩΛΗΣΗ ΕΜΠ", cut);
            // The cut must keep the start of the text yet lose part of it.
            Assert.NotEqual("ΠΩΛΗΣΗ ΕΜΠΟΡΕΥΜΑΤΩΝ", cut);
            string pdf = Pdf(Export("pdf", () => Reports.ExportReceiptsReportToFile(ExportFileType.Pdf, new DateTime(2024, 2, 1), new DateTime(2024, 3, 21), true)));
            // The PDF line holds the category text, the same cut description and the amount, then
            // ends, so the description did not wrap onto a second line.
            Assert.Contains("Παροχή υπηρεσιών " + cut + " " + 5.ToString("N2") + "\n", pdf);
        }

        [Fact]
        public void ExpensesAndReceiptReportsShowTheirData()
        {
            TestDatabase.Create();
            DateTime day = new DateTime(2024, 5, 1);
            // The expense and the receipt are both dated 1 May, the single day the expenses report
            // covers.
            Data.DataSet.Expenses.AddExpensesRow(day, "ΤΔΑ 17", 12.5m, Data.DataSet.ExpenseCategories[0], "Χαρτί", null);
            SalesVisionDataSet.ReceiptsRow receipt = Data.DataSet.Receipts.AddReceiptsRow(7, day, 99.5m, AddCustomer("Παπαδόπουλος"), Data.DataSet.ReceiptCategories[0], "", null, null);
            Data.SaveAllData();
            Assert.Contains("ΤΔΑ 17", Pdf(Export("pdf", () => Reports.ExportExpensesReportToFile(ExportFileType.Pdf, day, day))));
            string html = Html(t => Reports.ExportReceiptReportToFile(t, receipt.ReceiptID));
            Assert.Contains("Παπαδόπουλος Νίκος", html);
            Assert.Contains(99.5.ToString("N2"), html);
        }

        [Fact]
        public void ReportOfABusinessWithoutItsForecastRowFails()
        {
            TestDatabase.Create();
            int id = AddBusiness(false);
            // MainForm.ShowReport shows the general error message for this.
            string file = NewFile("pdf");
            using (new Ui { FileName = file })
                Assert.ThrowsAny<Exception>(() => Reports.ExportHistoricalSalesReportToFile(ExportFileType.Pdf, id));
            Assert.False(File.Exists(file));
        }

        /// <summary>Waits for a printout started after start to land in ~/PDF; returns its text.</summary>
        private static string Printed(DateTime start)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "/PDF";
            // The first file in the folder written at or after start, or null while there is none.
            Func<string> file = () => Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => File.GetLastWriteTime(f) >= start) : null;
            // Polls every half second for up to a minute, 120 × 500 ms.
            for (int i = 0; i < 120 && file() == null; i++)
                Thread.Sleep(500);
            // The extra second lets the file be finished before it is read.
            Thread.Sleep(1000);
            return Pdf(file());
        }

        /// <summary>The pages the preview window shows, once it has drawn them.</summary>
        private static PreviewPageInfo[] Pages(Form preview)
        {
            PrintPreviewControl control = Ui.Find<PrintPreviewControl>(preview, "previewControl");
            // Refresh draws the pages so the private page_infos field is filled before it is read.
            control.Refresh();
            return (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        [Fact]
        public void PreviewPrintAndPreviewAgainEachDoTheirWork()
        {
            TestDatabase.Create();
            int id = AddBusiness();
            // Starting one second back lets a file stamped within the same second still count.
            DateTime start = DateTime.Now.AddSeconds(-1);
            int pages = 0;
            // The lambda counts the preview's pages, prints from it and closes it.
            using (new Ui { Modal = form => { pages = Pages(form).Length; Ui.Click(form, "printBtn"); Ui.Click(form, "closeBtn"); } })
                Reports.PreviewProfitForecastReport(id);
            Assert.Equal(1, pages);
            Assert.Contains("Πρόβλεψη αποτελεσμάτων", Printed(start));
            // The next start lies one second ahead and the two-second sleep passes it, so the
            // first printout is older than start and only the new one is found.
            start = DateTime.Now.AddSeconds(1);
            Thread.Sleep(2000);
            using (new Ui())
                Reports.PrintProfitForecastReport(id);
            Assert.Contains("Πρόβλεψη αποτελεσμάτων", Printed(start));
            PreviewPageInfo[] shown = null;
            using (new Ui { Modal = form => { shown = Pages(form); Ui.Click(form, "closeBtn"); } })
                Reports.PreviewMonthlyAnalysisReport(id, new double[14]);
            // Landscape, as the report's PDF.
            Assert.True(shown.Single().Image.Width > shown[0].Image.Height);
        }

        [Fact]
        public void ReportsFormRefusesAFromDateAfterTheToDate()
        {
            TestDatabase.Create();
            // The form is shown without a dialog loop so the test can set its dates and click OK
            // itself.
            ReportsForm form = new ReportsForm(Report.ExpensesReport);
            form.Show();
            Ui.Find<DateTimePicker>(form, "fromDtPicker").Value = new DateTime(2024, 5, 2);
            Ui.Find<DateTimePicker>(form, "toDtPicker").Value = new DateTime(2024, 5, 1);
            using (Ui ui = new Ui())
            {
                Ui.Click(form, "okBtn");
                Assert.Equal(new[] { Resources.FromDateAfterToDateMessage }, ui.Messages);
            }
            // DialogResult stays None, so the form did not close.
            Assert.Equal(DialogResult.None, form.DialogResult);
            form.Dispose();
        }

        [Fact]
        public void ReportsDataFormSavesTheCompanyAndLogoThatHeadTheReports()
        {
            string folder = TestDatabase.Create();
            string logo = NewFile("png");
            // A 60 × 30 px PNG, the size the RTF checks below rely on.
            using (Bitmap bitmap = new Bitmap(60, 30))
                bitmap.Save(logo, ImageFormat.Png);
            ReportsDataForm form = new ReportsDataForm();
            form.Show();
            Ui.Find<TextBox>(form, "companyNameTxtBox").Text = "Φούρνος Α.Ε.";
            using (new Ui { FileName = logo })
                Ui.Click(form, "logoBtn");
            Ui.Click(form, "okBtn");
            form.Dispose();
            Assert.Equal("Φούρνος Α.Ε.", TestDatabase.Execute(folder, "SELECT CompanyName FROM Settings"));
            // The logo is stored as the file's own bytes.
            Assert.Equal(File.ReadAllBytes(logo), TestDatabase.Execute(folder, "SELECT Logo FROM Settings"));
            int id = AddBusiness();
            string html = Html(t => Reports.ExportProfitForecastReportToFile(t, id));
            // The company name heads the HTML followed by a line break, and the logo is embedded
            // as a PNG data URI.
            Assert.Contains(">Φούρνος Α.Ε.\n", html);
            Assert.Contains("data:image/png", html);
            // The other outputs keep the logo at its 60 x 30 px (900 x 450 twips), left of the text
            // that Reports puts at 60 * 17 + 200 twips (after the half-inch margin).
            string rtf = File.ReadAllText(Export("rtf", () => Reports.ExportProfitForecastReportToFile(ExportFileType.Rtf, id)));
            // 450 twips is the image's 30 px at 15 twips per pixel, as 900/60 gives.
            Assert.Contains(@"\pichgoal450 ", rtf);
            // posx is 720 + 60 × 17 + 200 = 1940 twips, the half-inch margin of 720 twips plus the
            // text's offset; posy is that same 720 margin.
            Assert.Contains(@"\posx1940\posy720\absw7800", rtf);
        }
    }
}
