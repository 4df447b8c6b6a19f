/*
 * Drives MainForm through helpers that act as a user would: they type into named NumericEditBox
 * controls, click ribbon commands and explorer-bar links, select grid rows and switch navigation
 * panels. After each step the helpers pump window messages, so the handlers run before the next
 * check. Work wraps every test: it builds a new database with AddPeriods' rows and the test's SQL,
 * starts the window inside a Ui scope, runs the job and closes the window. It then compares the
 * message texts in order. Work returns the folder, so totals saved on closing can be read back
 * with SQL.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.Ribbon;
using Janus.Windows.UI.Dock;
using SalesVision.Properties;
using Xunit;

namespace SalesVision.Tests
{
    // The main window's jobs, worked as a user would.
    public partial class MainFormTests
    {
        // Works the window started on AddPeriods' data and the SQL's rows, closes it and checks the messages shown.
        private static string Work(string sql, Action<MainForm, Ui, string> work, params string[] messages)
        {
            string folder = TestDatabase.Create();
            AddPeriods(folder, sql);
            using (Ui ui = new Ui())
            {
                MainForm form = Start(ui);
                work(form, ui, folder);
                Close(form);
                // Compared after Close, so any message asked while closing counts, in the order it
                // was shown.
                Assert.Equal(messages, ui.Messages);
            }

            return folder;
        }

        // Types each "box=text" of the line into its box.
        private static void Type(MainForm form, string line)
        {
            // The line is split on spaces and then on '=', so a typed text can hold neither
            // character.
            foreach (string[] pair in line.Split(' ').Select(p => p.Split('=')))
            {
                Ui.Find<NumericEditBox>(form, pair[0]).Text = pair[1];
            }
        }

        /// <summary>
        /// Rounded to six places, so a computed ratio compares equal to a literal such as 7.3.
        /// </summary>
        private static double[] Values(MainForm form, string names) =>
            names.Split(' ').Select(n => Math.Round((double)Ui.Find<NumericEditBox>(form, n).Value, 6)).ToArray();

        // Clicks the ribbon button of the command with the key (a hidden one as the program would).
        private static void Command(MainForm form, string key)
        {
            // Searches every tab's groups and takes the first group holding a command with the
            // key.
            RibbonGroup group = Ui.Find<Ribbon>(form, "ribbon").TabPages.OfType<RibbonTab>().SelectMany(t => t.Groups).First(g => g.Commands.Any(c => c.Key == key));
            // A group's ToolStrip items run one ahead of its commands, so the command at index n
            // is the item at n + 1.
            ToolStripItem item = group.Items[1 + group.Commands.IndexOf(group.Commands.First(c => c.Key == key))];
            // Fails here if the button is disabled, instead of later on a missing result.
            Assert.True(item.Enabled);
            item.PerformClick();
            Application.DoEvents();
        }

        // Clicks the link of the explorer bar's item with the key.
        private static void Item(MainForm form, string bar, string key)
        {
            ExplorerBarGroup group = Ui.Find<ExplorerBar>(form, bar).Groups.First(g => g.Items.Any(i => i.Key == key));
            // As with the ribbon, the group's controls run one ahead of its items.
            LinkLabel link = (LinkLabel)group.Controls[1 + group.Items.IndexOf(group.Items.First(i => i.Key == key))];
            // LinkLabel has no public click, so its protected OnLinkClicked is invoked with the
            // first link, which raises LinkClicked as a mouse click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Application.DoEvents();
        }

        // Selects the grid's rows at the positions, as clicks on them would.
        private static void Select(MainForm form, string grid, params int[] rows)
        {
            // The grid's rows live in the DataGridView that fills it; this helper looks for that
            // view only.
            DataGridView view = Ui.Find<GridEX>(form, grid).Controls.OfType<DataGridView>().Single(v => v.Dock == DockStyle.Fill);
            // CurrentCell accepts only a visible cell, so the first visible cell of the first
            // given row is used; that row becomes the current one.
            view.CurrentCell = view.Rows[rows[0]].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // Clearing first leaves exactly the given rows selected.
            view.ClearSelection();
            Array.ForEach(rows, r => view.Rows[r].Selected = true);
            Application.DoEvents();
        }

        private static void Show(MainForm form, string panel)
        {
            Ui.Find<UIPanelGroup>(form, "navigationPanel").SelectedPanel = Ui.Find<UIPanel>(form, panel);
            Application.DoEvents();
        }

        [Fact]
        public void CostAndProfitSheetsComputeTheirTotalsAsValuesAreTyped()
        {
            string folder = Work("", (form, ui, db) =>
            {
                Type(form, "rawMaterialsNumericEditBox=100 transportationTxtBox=5 regularFeesTxtBox=200 deprecationTxtBox=30");
                // 100 + 5 gives total 105, and adding 200 and 30 gives a final total of 335.
                Assert.Equal(new double[] { 105, 335 }, Values(form, "pcfTotal1TxtBox pcfFinalTotalTxtBox"));
                Type(form, "tcfAccountingTxtBox=40 tcfDEHTxtBox=15 tcfSellersFeesTxtBox=60 tcfFinesTxtBox=8");
                // Total cost takes the production cost's 335 and adds administrative 40 + 15 = 55,
                // selling 60 and exceptional 8, for 458. The 55, 60 and 8 also appear on the
                // profit sheet.
                Assert.Equal(new double[] { 335, 55, 60, 8, 458 }, Values(form, "tcfTotal3TxtBox pfAdministrativeExpensesTxtBox pfsellingExpensesTxtBox pfExceptionalExpensesTxtBox tcfFinalTotalTxtBox"));
                Type(form, "pfExceptionalIncomesTxtBox=12");
                // With no turnover, 12 − 55 − 60 − 8 = −111; the production cost is not part of
                // the profit total.
                Assert.Equal(-111, Values(form, "pfFinalTotalTxtBox")[0]);
            });
            // After closing, all three final totals are in the database. The concatenation shows
            // them as reals.
            Assert.Equal("335.0 458.0 -111.0", TestDatabase.Execute(folder, "SELECT c.FinalTotal || ' ' || t.FinalTotal || ' ' || p.FinalTotal FROM ProductionCostForecast c, TotalCostForecast t, ProfitForecast p;"));
        }

        [Fact]
        public void EconomicIndicatorsAndTheirTextsFollowTheTypedFigures()
        {
            Work("", (form, ui, db) =>
            {
                // Credit sales and credit purchases differ, so indicator 5 shows which one it reads.
                Type(form, "currentAssetsNumericEditBox=300 shortTermObligationsNumericEditBox=100 stocksTxtBox=150 averageStocksNumericEditBox=50 " +
                           "soldCostNumericEditBox=365 annualCreditSalesNumericEditBox=600 averageCustomersBalanceNumericEditBox=200 " +
                           "annualCreditPurchasesNumericEditBox=300 averageSuppliersBalanceNumericEditBox=150 salesNumericEditBox=1000 " +
                           "profitBeforeInterestsNumericEditBox=100 grossProfitNumericEditBox=400 employeedFundsNumericEditBox=500 " +
                           "ownFundsNumericEditBox=250 profitBeforeTaxesNumericEditBox=50 totalObligationsNumericEditBox=1000 passiveTotalNumericEditBox=2000");
                // The twelve boxes are checked in order, ei1 to ei12. For example, with own funds
                // at 250, 50 over 250 gives 0.2 and 1000 over 250 gives 4, the values of
                // indicators 10 and 11.
                Assert.Equal(new[] { 3, 1.5, 50, 7.3, 3, 2, 0.1, 0.4, 0.2, 0.2, 4, 0.5 }, Values(form, string.Join(" ", Enumerable.Range(1, 12).Select(i => "ei" + i + "TxtBox"))));
                // The labels are private fields of MainForm, so they are read by reflection.
                Func<int, string> text = i => ((Label)typeof(MainForm).GetField("ei" + i + "Lbl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
                // Each label's two texts start with different words.
                string[] starts = "Υπάρχει Ασφάλεια Διαχρονική Διαχρονική Διαχρονική Χαμηλές Είναι Χαμηλός Χαμηλός Χαμηλός Δυσκολίες Η".Split(' ');
                for (int i = 0; i < 12; i++)
                {
                    // The word and the space after it are checked together, so a longer word that
                    // merely starts the same way does not pass.
                    Assert.StartsWith(starts[i] + " ", text(i + 1));
                }

                // No own funds: their two ratios become 0, not infinite, and indicator 11's text turns.
                Type(form, "ownFundsNumericEditBox=0");
                Assert.Equal(new double[] { 0, 0 }, Values(form, "ei10TxtBox ei11TxtBox"));
                // Indicator 11's label now starts with the word that indicator 12's label shows.
                Assert.StartsWith("Η ", text(11));
            });
        }

        [Fact]
        public void MonthlyGridsTotalIntoTheMonthlyAnalysisAndTheProfitSheet()
        {
            string folder = Work("", (form, ui, db) =>
            {
                // Boxed, so it can go straight into the object array that Rows.Add takes.
                object business = Data.DataSet.Businesses[0].BusinessID;
                // Rows.Add takes values in column order; null leaves the first column to its
                // default. This expense line has 30 in one month, nothing in the next and 5 in the
                // third.
                Data.DataSet.MonthlyExpensesForecast.Rows.Add(null, business, "Ενοίκιο", 30, null, 5);
                Data.DataSet.MonthlyRevenuesForecast.Rows.Add(null, business, "Α", 2.5, 10);
                // The expected figures treat each revenue line as its first value times the
                // month's value: 2.5 × 10 + 5 × 4 = 45 in January and 5 × 2 = 10 in February, 55
                // in all.
                Data.DataSet.MonthlyRevenuesForecast.Rows.Add(null, business, "Β", 5, 4, 2);
                Application.DoEvents();
                // The expenses 30 + 5 = 35 become the sales cost, and the revenue 55 becomes the
                // turnover, giving a gross profit of 55 − 35 = 20.
                Assert.Equal(new double[] { 35, 35, 55, 55, 20 }, Values(form, "monthlyAnalysisTotalExpensesTxtBox pfSalesCostTxtBox monthlyAnalysisTotalRevenueTxtBox pfTurnoverTxtBox pfGrossProfitTxtBox"));
                // Each month is revenue less expenses: January 45 − 30 = 15, February 10, March 0
                // − 5 = −5, April 0.
                Assert.Equal(new double[] { 15, 10, -5, 0 }, Values(form, "monthlyAnalysisJanuaryTxtBox monthlyAnalysisFebruaryTxtBox monthlyAnalysisMarchTxtBox monthlyAnalysisAprilTxtBox"));
            });
            Assert.Equal("35.0 55.0", TestDatabase.Execute(folder, "SELECT e.RowTotal || ' ' || p.Turnover FROM MonthlyExpensesForecast e, ProfitForecast p;"));
        }

        [Fact]
        public void OpeningTheProfitSheetKeepsWhatTheOtherSheetsPutThere()
        {
            string folder = Work("", (form, ui, db) =>
            {
                object business = Data.DataSet.Businesses[0].BusinessID;
                // The production cost's final total becomes 1000 + 50 + 500 = 1550.
                Type(form, "rawMaterialsNumericEditBox=1000 transportationTxtBox=50 regularFeesTxtBox=500");
                Data.DataSet.MonthlyRevenuesForecast.Rows.Add(null, business, "Α", 10, 5);
                Data.DataSet.MonthlyExpensesForecast.Rows.Add(null, business, "Ενοίκιο", 40);
                Type(form, "tcfAccountingTxtBox=100 tcfDEHTxtBox=35 tcfFinesTxtBox=5");
                Application.DoEvents();
                Ui.Find<TabControl>(form, "forecastsTab").SelectedTab = Ui.Find<TabPage>(form, "profitForecastTabPage");
                Application.DoEvents();
                // Opening the tab must keep what the other sheets put there: turnover 10 × 5 = 50,
                // sales cost 40, administrative 100 + 35 = 135 and exceptional 5.
                Assert.Equal(new double[] { 50, 40, 135, 5 }, Values(form, "pfTurnoverTxtBox pfSalesCostTxtBox pfAdministrativeExpensesTxtBox pfExceptionalExpensesTxtBox"));
            });
            // The total cost's final total is 1550 + 135 + 5 = 1690, and it is saved with the
            // profit figures.
            Assert.Equal("50.0 40.0 135.0 5.0 1690.0", TestDatabase.Execute(folder, "SELECT p.Turnover || ' ' || p.SalesCost || ' ' || p.AdministrativeExpenses || ' ' || p.ExceptionalExpenses || ' ' || t.FinalTotal FROM ProfitForecast p, TotalCostForecast t;"));
        }

        [Fact]
        public void DeletingARevenueLineLeavesTheOthersInTheTurnover()
        {
            string folder = Work("", (form, ui, db) =>
            {
                object business = Data.DataSet.Businesses[0].BusinessID;
                Data.DataSet.MonthlyRevenuesForecast.Rows.Add(null, business, "Α", 10, 5);
                Data.DataSet.MonthlyRevenuesForecast.Rows.Add(null, business, "Β", 2.5, 4);
                Data.DataSet.MonthlyExpensesForecast.Rows.Add(null, business, "Ενοίκιο", 40);
                Ui.Find<TabControl>(form, "forecastsTab").SelectedTab = Ui.Find<TabPage>(form, "monthlyAnalysisTabPage");
                // Row 1 is line Β, worth 2.5 × 4 = 10. The grid's first context menu item deletes
                // it after the confirmation message.
                Select(form, "monthlyRevenuesGrid", 1);
                Ui.Find<GridEX>(form, "monthlyRevenuesGrid").ContextMenuStrip.Items[0].PerformClick();
                Application.DoEvents();
                // Line Α remains at 10 × 5 = 50, so the gross profit and the final total are both
                // 50 − 40 = 10.
                Assert.Equal(new double[] { 50, 50, 10, 10 }, Values(form, "monthlyAnalysisTotalRevenueTxtBox pfTurnoverTxtBox pfGrossProfitTxtBox pfFinalTotalTxtBox"));
            }, Resources.DeleteDataConfirmationMessage);
            Assert.Equal("50.0 10.0", TestDatabase.Execute(folder, "SELECT Turnover || ' ' || GrossProfit FROM ProfitForecast;"));
        }

        [Fact]
        public void LeavingThePeriodsPanelSavesWhatWasTyped()
        {
            Work("", (form, ui, db) =>
            {
                Type(form, "tcfHeatingTxtBox=75");
                // Typing alone does not reach the database; switching to the customers panel saves
                // the value.
                Assert.Equal(DBNull.Value, TestDatabase.Execute(db, "SELECT Heating FROM TotalCostForecast;"));
                Show(form, "customersNavigationPanel");
                Assert.Equal(75.0, TestDatabase.Execute(db, "SELECT Heating FROM TotalCostForecast;"));
            });
        }

        [Fact]
        public void ClosingAfterAFailedSaveKeepsTheWindowUnlessTheEditsMayBeLost()
        {
            string folder = Work("", (form, ui, db) =>
            {
                Type(form, "tcfHeatingTxtBox=75");
                // The trigger makes any update of TotalCostForecast abort, so the save on closing
                // fails and shows the general exception message.
                TestDatabase.Execute(db, "CREATE TRIGGER Refuse BEFORE UPDATE ON TotalCostForecast BEGIN SELECT RAISE(ABORT, 'refused'); END;");
                // The question that follows is answered No, and the window stays open with the
                // edit still pending.
                ui.Answer = DialogResult.No;
                form.Close();
                Assert.True(form.Visible);
                TestDatabase.Execute(db, "DROP TRIGGER Refuse;");
                // With the trigger gone and Yes as the answer, the close done by Work saves the
                // pending 75 without another message.
                ui.Answer = DialogResult.Yes;
            }, Resources.GeneralExceptionMessage, Resources.UnsavedDataOnRefreshDataMessage);
            Assert.Equal(75.0, TestDatabase.Execute(folder, "SELECT Heating FROM TotalCostForecast;"));
        }

        [Fact]
        public void RefreshReloadsWhatChangedInTheDatabase()
        {
            Work("", (form, ui, db) =>
            {
                // The change is made directly in the file, so the grid can only show it after
                // RefreshData.
                TestDatabase.Execute(db, "UPDATE Periods SET PeriodName = '2025' WHERE IsDefault;");
                Command(form, "RefreshData");
                // GetRow returns the grid's current row, which is the default period's row.
                Assert.Equal("2025", Ui.Find<GridEX>(form, "periodsGrid").GetRow().Cells["PeriodName"].Value);
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedCustomerExpenseAndReceipt()
        {
            // Customers Α and Β, expenses Τ1 and Τ2, and receipts 1 and 2, added to AddPeriods'
            // data.
            string folder = Work("INSERT INTO Customers (LastName) VALUES ('Α'), ('Β'); INSERT INTO Expenses (documentNo) VALUES ('Τ1'), ('Τ2');" +
                                 "INSERT INTO Receipts (SerialNumber) VALUES (1), (2);", (form, ui, db) =>
            {
                Show(form, "customersNavigationPanel");
                // Deletes customer Β, then expense Τ1, then receipt 2. Each Delete asks first, and
                // the customer has its own message.
                Select(form, "customersGrid", 1);
                Command(form, "Delete");
                Show(form, "accountingNavigationPanel");
                Select(form, "expensesGrid", 0);
                Command(form, "Delete");
                // The receipts list is opened from the accounting explorer bar before its grid is
                // used.
                Item(form, "accountingExplorerBar", "ReceiptsList");
                Select(form, "receiptsGrid", 1);
                Command(form, "Delete");
            }, Resources.DeleteCustomerConfirmationMessage, Resources.DeleteDataConfirmationMessage, Resources.DeleteDataConfirmationMessage);
            // What is left is Α, Τ2 and 1, joined into one string.
            Assert.Equal("ΑΤ21", TestDatabase.Execute(folder, "SELECT group_concat(LastName) || (SELECT group_concat(documentNo) FROM Expenses) || (SELECT group_concat(SerialNumber) FROM Receipts) FROM Customers;"));
        }

        [Fact]
        public void TheClockShowsTheDateAndTime()
        {
            Work("", (form, ui, db) =>
            {
                DateTime before = DateTime.Now;
                CommandBase clock = Ui.Find<RibbonStatusBar>(form, "statusBar").Commands.First(c => c.Key == "Clock");
                // Waits up to 30 × 100 ms for the clock's first tick.
                for (int i = 0; i < 30 && clock.Text == ""; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                // Either the time before the wait or the time after it may match, so a change of
                // minute during the wait does not fail the test.
                Assert.Contains(clock.Text, new[] { before, DateTime.Now }.Select(t => t.ToLongDateString() + " " + t.ToShortTimeString()));
            });
        }

        [Fact]
        public void AFailureIsToldAndWrittenToTheExceptionsLog()
        {
            // Where the program writes it: the test host's base folder may lack a final separator.
            string log = AppDomain.CurrentDomain.BaseDirectory + Globals.Application.AssemblyProduct + "Exceptions.txt";
            // Only text appended after this length is checked, so earlier entries in the log do
            // not matter.
            long length = File.Exists(log) ? new FileInfo(log).Length : 0;
            // A damaged database: refreshing fails.
            Work("", (form, ui, db) =>
            {
                // With the Receipts table dropped, RefreshData fails. The failure is shown as the
                // general exception message and written to the log.
                TestDatabase.Execute(db, "DROP TABLE Receipts;");
                Command(form, "RefreshData");
            }, Resources.GeneralExceptionMessage);
            string added = File.ReadAllText(log).Substring((int)length);
            // The new entry starts with the full product version and includes the database's error
            // text.
            Assert.StartsWith("Product Version: " + Globals.Application.FullAssemblyVersion, added);
            Assert.Contains("no such table: Receipts", added);
        }

        [Fact]
        public void TheExceptionsTimersConnectionCheckLetsGoOfEachAnswer()
        {
            // A proxy on this machine that answers every request with 200 and keeps the connection.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
            // below.
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    // Each connection gets its own background thread, so a connection held open
                    // does not stop the listener from accepting others.
                    NetworkStream stream = listener.AcceptTcpClient().GetStream();
                    new Thread(() =>
                    {
                        StreamReader reader = new StreamReader(stream);
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\n\r\nOK");
                        // A request line starts each request. The headers are read up to the blank
                        // line, then the same two-byte answer is written, and the stream stays
                        // open for the next request. ReadLine returns null once the client closes
                        // the connection.
                        while (reader.ReadLine() != null)
                        {
                            while (reader.ReadLine() != "") { }
                            stream.Write(answer, 0, answer.Length);
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            // DefaultWebProxy is process-wide, so the old value is kept and restored in finally.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                // The proxy takes two connections at a time: an answer left open would hold one.
                for (int i = 0; i < 3; i++)
                {
                    // The check runs on a task, so a hang shows up as Wait returning false after
                    // 10 seconds instead of a stuck test.
                    Task<bool> check = Task.Run(() => InternetConnection.IsComputerConnected());
                    Assert.True(check.Wait(10000));
                    Assert.True(check.Result);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        [Fact]
        public void ExplorerItemsSendEmailToTheSelectedCustomersAndOpenTheReceiptReport()
        {
            // Outbox captures what the program hands over to be opened, and Read returns it as
            // text.
            using (Outbox outbox = new Outbox())
            {
                Work("INSERT INTO Customers (LastName, Email) VALUES ('Α', 'a@example.gr'), ('Β', ''), ('Γ', 'c@example.gr');" +
                     "INSERT INTO Receipts (SerialNumber, CustomerID) VALUES (7, 1);", (form, ui, db) =>
                {
                    Show(form, "customersNavigationPanel");
                    // The two selected customers are the two with addresses. The link builds one
                    // mailto holding both addresses, joined by ';'.
                    Select(form, "customersGrid", 0, 2);
                    Item(form, "customersExplorerBar", "SendEmail");
                    Form shown = null;
                    // Modal is set only after the email step. From here on, a modal window is
                    // recorded and cancelled at once.
                    ui.Modal = window => (shown = window).DialogResult = DialogResult.Cancel;
                    Show(form, "accountingNavigationPanel");
                    Item(form, "accountingExplorerBar", "ReceiptsList");
                    Select(form, "receiptsGrid", 0);
                    // The report for the selected receipt opens as a ReportsForm, shown modally.
                    Item(form, "accountingExplorerBar", "ReceiptReport");
                    Assert.IsType<ReportsForm>(shown);
                });
                Assert.Equal("mailto:a@example.gr;c@example.gr\n", outbox.Read());
            }
        }
    }
}
