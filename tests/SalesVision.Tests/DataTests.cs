/*
 * Round-trips the shared Data.DataSet through a new database per test, with Data.SaveAllData to
 * write and Data.GetAllData to reload. The tests check database ids, parent links, cascading
 * deletes, the name columns taken from parent rows, a binary setting, a failed save and a switch
 * of database file. Each test begins with TestDatabase.Create. Rows are added to the dataset
 * without saving, so the next SaveAllData posts them. TestDatabase.Execute reads the file directly
 * with SQL, so a check can see what reached the database apart from the dataset.
 */
using System;
using System.Linq;
using Xunit;

namespace SalesVision.Tests
{
    /// <summary>
    /// Data as the program uses it: load, save and the existence checks, on a new database each.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Adds a period to the dataset without saving it. Until the next save, its PeriodID is a
        /// temporary negative one, as the first test checks.
        /// </summary>
        private static SalesVisionDataSet.PeriodsRow AddPeriod(string name)
        {
            SalesVisionDataSet ds = Data.DataSet;
            SalesVisionDataSet.PeriodsRow period = ds.Periods.NewPeriodsRow();
            period.PeriodName = name;
            ds.Periods.AddPeriodsRow(period);
            return period;
        }

        [Fact]
        public void PeriodWithItsBusinessAndForecastsComesBackAsSaved()
        {
            TestDatabase.Create();
            SalesVisionDataSet ds = Data.DataSet;
            SalesVisionDataSet.PeriodsRow period = AddPeriod("2024");
            period.IsDefault = true;
            SalesVisionDataSet.BusinessesRow business = ds.Businesses.NewBusinessesRow();
            business.PeriodID = period.PeriodID;
            business.BusinessName = "Αρτοποιείο";
            ds.Businesses.AddBusinessesRow(business);
            // One row in each forecast table, its first value column set to a number of its own.
            string[] forecasts = { "HistoricalSalesForecast", "MarketTrendSalesForecast", "ProductionCostForecast", "MonthlyExpensesForecast", "MonthlyRevenuesForecast", "TotalCostForecast", "ProfitForecast", "EconomicIndicators" };
            for (int i = 0; i < forecasts.Length; i++)
            {
                System.Data.DataRow row = ds.Tables[forecasts[i]].NewRow();
                row["BusinessID"] = business.BusinessID;
                // The column is found by type, so each table's first double column takes the
                // value. For example, HistoricalSalesForecast (index 0) gets 100.25 in AJanuary,
                // ProductionCostForecast (2) gets 102.25 in RawMaterials and EconomicIndicators
                // (7) gets 107.25 in CurrentAssets, which is what the checks after reloading
                // expect.
                row[ds.Tables[forecasts[i]].Columns.Cast<System.Data.DataColumn>().First(c => c.DataType == typeof(double)).ColumnName] = 100.25 + i;
                ds.Tables[forecasts[i]].Rows.Add(row);
            }
            // A second value column on the same row, so the test shows that more than the first
            // column survives the trip.
            ds.HistoricalSalesForecast[0].BDecember = 7.5;
            ds.MonthlyRevenuesForecast[0].RevenueDescription = "Ψωμί";
            // A second revenue line for the same business, so the later delete has one line to
            // remove and one to keep.
            SalesVisionDataSet.MonthlyRevenuesForecastRow revenue = ds.MonthlyRevenuesForecast.NewMonthlyRevenuesForecastRow();
            revenue.BusinessID = business.BusinessID;
            revenue.RevenueDescription = "Γλυκά";
            ds.MonthlyRevenuesForecast.AddMonthlyRevenuesForecastRow(revenue);
            // Before the save, the new period and business hold negative dataset ids, and every
            // child row refers to those.
            Assert.True(period.PeriodID < 0 && business.BusinessID < 0);

            Data.SaveAllData();

            // The ids come from the database, and the children follow their parents.
            Assert.False(ds.HasChanges());
            // After the save, the database ids replace the negative ones. The checks that follow
            // prove that the business and all eight forecast rows now hold the new parent ids.
            Assert.True(period.PeriodID > 0 && business.BusinessID > 0);
            Assert.Equal(period.PeriodID, business.PeriodID);
            Assert.All(forecasts, t => Assert.Equal(business.BusinessID, (int)ds.Tables[t].Rows[0]["BusinessID"]));

            // Reloading replaces the dataset's rows with what the database holds, so the checks
            // below read stored values, not the rows just edited.
            Data.GetAllData();
            Assert.Single(ds.Periods.Rows);
            period = ds.Periods[0];
            Assert.Equal("2024", period.PeriodName);
            Assert.True(period.IsDefault);
            business = period.GetBusinessesRows().Single();
            Assert.Equal("Αρτοποιείο", business.BusinessName);
            Assert.Equal(100.25, business.GetHistoricalSalesForecastRows().Single().AJanuary);
            Assert.Equal(7.5, business.GetHistoricalSalesForecastRows().Single().BDecember);
            Assert.Equal(102.25, business.GetProductionCostForecastRows().Single().RawMaterials);
            Assert.Equal(107.25, business.GetEconomicIndicatorsRows().Single().CurrentAssets);
            // The descriptions are sorted before comparing, so the order in which the two lines
            // load does not matter.
            Assert.Equal(new[] { "Γλυκά", "Ψωμί" }, business.GetMonthlyRevenuesForecastRows().Select(r => r.RevenueDescription).OrderBy(d => d));

            // An edit and a deleted revenue line are saved too.
            business.GetTotalCostForecastRows().Single().Heating = 55;
            // Delete only marks the row; the next save must send the delete for the database row
            // to go.
            business.GetMonthlyRevenuesForecastRows().Single(r => r.RevenueDescription == "Γλυκά").Delete();
            Data.SaveAllData();
            Data.GetAllData();
            Assert.Equal(55, ds.TotalCostForecast[0].Heating);
            Assert.Equal("Ψωμί", ((SalesVisionDataSet.MonthlyRevenuesForecastRow)Assert.Single(ds.MonthlyRevenuesForecast.Rows)).RevenueDescription);

            // Deleting the period deletes its business and forecasts, in the database as well.
            ds.Periods[0].Delete();
            Data.SaveAllData();
            Data.GetAllData();
            // Periods, Businesses and all eight forecast tables must be empty after the reload.
            Assert.All(new[] { "Periods", "Businesses" }.Concat(forecasts), t => Assert.Empty(ds.Tables[t].Rows));
        }

        [Fact]
        public void ExistenceChecksAndSerialNumbersSeeTheDatabase()
        {
            TestDatabase.Create();
            SalesVisionDataSet ds = Data.DataSet;
            // With no receipts, the highest serial number comes back as 0.
            Assert.Equal(0, Data.Receipts.GetMaxSerialNumber());
            AddPeriod("2023");
            ds.Customers.AddCustomersRow(ds.Customers.NewCustomersRow());
            SalesVisionDataSet.CustomersRow customer = ds.Customers[0];
            customer.LastName = "Παπαδόπουλος";
            customer.FirstName = "Νίκος";
            customer.CustomID = "Π-01";
            // The serials are saved out of order, so the maximum (12) is not simply the last one
            // added. The amount for serial 7 is 10.5 × 7 = 73.5, which is read back below.
            foreach (int serial in new[] { 3, 12, 7 })
            {
                SalesVisionDataSet.ReceiptsRow receipt = ds.Receipts.NewReceiptsRow();
                receipt.SerialNumber = serial;
                receipt.PaymentDate = new DateTime(2024, 3, serial);
                receipt.Amount = 10.5m * serial;
                receipt.CustomerID = customer.CustomerID;
                // The new database already holds this category; its name is checked after the
                // reload.
                receipt.ReceiptCategoryID = ds.ReceiptCategories[0].ReceiptCategoryID;
                ds.Receipts.AddReceiptsRow(receipt);
            }
            SalesVisionDataSet.ExpensesRow expense = ds.Expenses.NewExpensesRow();
            expense.documentNo = "ΤΔΑ 118";
            expense.ExpenseDate = new DateTime(2024, 2, 29);
            expense.Amount = 99.99m;
            // Index 1 of the categories the new database already holds; its name is checked below.
            expense.ExpenseCategoryID = ds.ExpenseCategories[1].ExpenseCategoryID;
            ds.Expenses.AddExpensesRow(expense);
            Data.SaveAllData();
            int periodID = ds.Periods[0].PeriodID;

            // The second argument is an id to leave out. With null, the saved "2023" counts; with
            // that period's own id, it does not.
            Assert.True(Data.Periods.CheckPeriodExistence("2023", null));
            Assert.False(Data.Periods.CheckPeriodExistence("2023", periodID));
            Assert.False(Data.Periods.CheckPeriodExistence("2025", null));
            // The last name and first name must match together: the same last name with another
            // first name gives false.
            Assert.True(Data.Customers.CheckCustomerExistence("Παπαδόπουλος", "Νίκος"));
            Assert.False(Data.Customers.CheckCustomerExistence("Παπαδόπουλος", "Γιώργος"));
            Assert.True(Data.Customers.CheckCustomerCustomIDExistence("Π-01"));
            // A null custom id is reported as absent.
            Assert.False(Data.Customers.CheckCustomerCustomIDExistence(null));
            Assert.True(Data.Expenses.CheckExpenseDocumentNoExistence("ΤΔΑ 118"));
            Assert.False(Data.Expenses.CheckExpenseDocumentNoExistence("ΤΔΑ 119"));
            Assert.True(Data.Receipts.CheckReceiptSerialNumberExistence(7));
            Assert.False(Data.Receipts.CheckReceiptSerialNumberExistence(8));
            Assert.Equal(12, Data.Receipts.GetMaxSerialNumber());

            // Amounts, dates and the names the dataset takes from the parent rows come back too.
            Data.GetAllData();
            // Selected by serial number, because the load order is not fixed.
            SalesVisionDataSet.ReceiptsRow loaded = (SalesVisionDataSet.ReceiptsRow)ds.Receipts.Select("SerialNumber=7")[0];
            Assert.Equal(73.5m, loaded.Amount);
            Assert.Equal(new DateTime(2024, 3, 7), loaded.PaymentDate);
            // CustomerName is the last name, a space and the first name. ReceiptCategoryName and
            // ExpenseCategoryName come from the parent rows after the load.
            Assert.Equal("Παπαδόπουλος Νίκος", loaded.CustomerName);
            Assert.Equal("Πωλήσεις", loaded.ReceiptCategoryName);
            Assert.Equal("Μισθοδοσία", ds.Expenses[0].ExpenseCategoryName);
            Assert.Equal(99.99m, ds.Expenses[0].Amount);
        }

        [Fact]
        public void SettingsRowKeepsTheLogo()
        {
            TestDatabase.Create();
            // A new database holds exactly one Settings row, and its logo starts out null.
            SalesVisionDataSet.SettingsRow settings = (SalesVisionDataSet.SettingsRow)Assert.Single(Data.DataSet.Settings.Rows);
            Assert.True(settings.IsLogoNull());
            settings.Logo = new byte[] { 0x89, 0x50, 0x4E, 0x47 };
            settings.CompanyName = "Φούρνος Α.Ε.";
            Data.SaveAllData();
            Data.GetAllData();
            // The bytes come back unchanged, together with the company name in the same row.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, Data.DataSet.Settings[0].Logo);
            Assert.Equal("Φούρνος Α.Ε.", Data.DataSet.Settings[0].CompanyName);
        }

        [Fact]
        public void FailedSaveKeepsThePendingChangesForTheNextSave()
        {
            // The returned folder is used below to run SQL outside Data.
            string folder = TestDatabase.Create();
            AddPeriod("2023");
            // Saved first, so that the later rename is sent as an update rather than an insert.
            Data.SaveAllData();
            Data.DataSet.Periods[0].PeriodName = "2024";
            Data.DataSet.Customers.AddCustomersRow(Data.DataSet.Customers.NewCustomersRow());
            // This trigger makes any insert into Customers abort. The save therefore fails at the
            // new customer, after the period update was already sent.
            TestDatabase.Execute(folder, "CREATE TRIGGER Refuse BEFORE INSERT ON Customers BEGIN SELECT RAISE(ABORT, 'refused'); END;");

            Assert.ThrowsAny<Exception>(() => Data.SaveAllData());

            // The period was posted before the customer failed, and was rolled back with it.
            Assert.Equal("2023", TestDatabase.Execute(folder, "SELECT PeriodName FROM Periods;"));
            // The failed save leaves the dataset untouched: the rename and the new customer are
            // both still pending.
            Assert.True(Data.DataSet.HasChanges());
            Assert.Equal("2024", Data.DataSet.Periods[0].PeriodName);
            Assert.Single(Data.DataSet.Customers);

            // With the trigger gone, the same pending changes go through in one save. "2024 1" is
            // the period name joined to a customer count of one.
            TestDatabase.Execute(folder, "DROP TRIGGER Refuse;");
            Data.SaveAllData();
            Assert.Equal("2024 1", TestDatabase.Execute(folder, "SELECT PeriodName || ' ' || (SELECT Count(*) FROM Customers) FROM Periods;"));
        }

        [Fact]
        public void SettingTheDatabaseFilePathPointsEveryAdapterAtTheNewFile()
        {
            string first = TestDatabase.Create();
            AddPeriod("A");
            Data.SaveAllData();

            // A second Create switches Data to a new file. The dataset no longer holds period A,
            // and the existence check queries the new file.
            string second = TestDatabase.Create();
            Assert.Equal(second, Data.DatabaseFilePath);
            Assert.Empty(Data.DataSet.Periods);
            Assert.False(Data.Periods.CheckPeriodExistence("A", null));
            AddPeriod("B");
            Data.SaveAllData();

            // Execute returns the scalar as the database gives it; Count comes back as a long.
            Assert.Equal(0L, TestDatabase.Execute(first, "SELECT Count(*) FROM Periods WHERE PeriodName='B';"));
            Assert.Equal(1L, TestDatabase.Execute(second, "SELECT Count(*) FROM Periods WHERE PeriodName='B';"));
            // Setting DatabaseFilePath alone points Data back at the first file, so the reload
            // sees only A.
            Data.DatabaseFilePath = first;
            Data.GetAllData();
            Assert.Equal("A", ((SalesVisionDataSet.PeriodsRow)Assert.Single(Data.DataSet.Periods.Rows)).PeriodName);
        }
    }
}
