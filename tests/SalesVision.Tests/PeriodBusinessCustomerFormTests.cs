/*
 * Tests open the period, business and customer dialogs directly, type into their boxes and press
 * OK or Cancel, then check both Data.DataSet and the temporary database, so an accepted dialog
 * must already have saved its change. Fill takes name/text pairs, and Ok and Refused build on it;
 * Refused expects the dialog to stay open after OK and ui.Messages to hold exactly the one given
 * message. The last test sends e-mail to customers with PATH and HOME redirected by an Outbox,
 * then reads the mailto line written to it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SalesVision.Globals;
using SalesVision.Properties;
using Xunit;

namespace SalesVision.Tests
{
    /// <summary>
    /// The period, business and customer dialogs as the main window opens them, and the e-mail to
    /// customers through the mail client stand-in.
    /// </summary>
    public class PeriodBusinessCustomerFormTests
    {
        /// <summary>Shows the dialog and types each text into the box named before it.</summary>
        private static T Fill<T>(T form, params string[] namesAndTexts) where T : Form
        {
            form.Show();
            // Pairs are name then text, so the array length must be even; an odd count makes
            // namesAndTexts[i + 1] throw.
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                Ui.Find<TextBox>(form, namesAndTexts[i]).Text = namesAndTexts[i + 1];
            return form;
        }

        private static void Ok(Form form, params string[] namesAndTexts)
        {
            // Disposing after the click frees the dialog whether or not OK closed it.
            Ui.Click(Fill(form, namesAndTexts), "okBtn");
            form.Dispose();
        }

        private static void Refused(Ui ui, Form form, string message, params string[] namesAndTexts)
        {
            // Clearing first keeps messages from earlier steps out of the comparison.
            ui.Messages.Clear();
            Ui.Click(Fill(form, namesAndTexts), "okBtn");
            Assert.Equal(new[] { message }, ui.Messages);
            // A refused OK leaves the dialog open.
            Assert.True(form.Visible);
            form.Dispose();
        }

        private static SalesVisionDataSet.CustomersRow AddCustomer(string lastName, string firstName, string customID, string email)
        {
            // Arguments go in the generated method's order: customID, lastName, firstName, an
            // empty string, then email, with every other field empty.
            return Data.DataSet.Customers.AddCustomersRow(customID, lastName, firstName, "", email, "", "", "", "", "", "", "", "", "", "", "");
        }

        [Fact]
        public void NewPeriodsMoveTheDefaultAndAnEditRenamesOnlyOnOk()
        {
            string folder = TestDatabase.Create();
            using (Ui ui = new Ui())
            {
                // Each new period is marked default, so the second one must take the default over
                // from the first.
                foreach (string name in new[] { "2023", "2024" })
                {
                    PeriodForm form = Fill(new PeriodForm(null));
                    Ui.Find<CheckBox>(form, "isDefaultChkBox").Checked = true;
                    // Leading spaces are typed so the check below also shows the name is trimmed
                    // before it is saved.
                    Ok(form, "periodNameTxtBox", "  " + name);
                }
                Assert.Equal("2024", TestDatabase.Execute(folder, "SELECT PeriodName FROM Periods WHERE IsDefault;"));
                int id = ((SalesVisionDataSet.PeriodsRow)Data.DataSet.Periods.Select("PeriodName='2023'")[0]).PeriodID;

                // Opening with an ID loads the saved row into the boxes.
                PeriodForm edit = Fill(new PeriodForm(id));
                Assert.Equal("2023", Ui.Find<TextBox>(edit, "periodNameTxtBox").Text);
                Assert.False(Ui.Find<CheckBox>(edit, "isDefaultChkBox").Checked);
                Ui.Find<TextBox>(edit, "periodNameTxtBox").Text = "Χ";
                Ui.Click(edit, "cancelBtn");
                edit.Dispose();
                // Cancel after changing the text leaves no pending change in the dataset.
                Assert.False(Data.DataSet.HasChanges());
                // A new dialog on the same ID, confirmed with OK, saves the rename to the
                // database.
                Ok(new PeriodForm(id), "periodNameTxtBox", "2023α");
                Assert.Equal("2023α", TestDatabase.Execute(folder, "SELECT PeriodName FROM Periods WHERE PeriodID=" + id + ";"));
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void NewBusinessTakesAFreePeriodAndGetsItsSixForecastRows()
        {
            string folder = TestDatabase.Create();
            // Two periods are saved before the dialog opens, neither with a business yet.
            SalesVisionDataSet.PeriodsRow period = Data.DataSet.Periods.AddPeriodsRow("2024", true);
            Data.DataSet.Periods.AddPeriodsRow("2023", false);
            Data.SaveAllData();
            using (Ui ui = new Ui())
            {
                BusinessForm form = Fill(new BusinessForm(null));
                ComboBox periods = Ui.Find<ComboBox>(form, "periodCmbBox");
                // Both periods are offered while neither has a business.
                Assert.Equal(2, periods.Items.Count);
                periods.SelectedValue = period.PeriodID;
                Ok(form, "businessNameTxtBox", "Αρτοποιείο", "descriptionTxtBox", "Ψωμί και γλυκά");
                // Single also asserts that the chosen period now has exactly one business.
                int id = period.GetBusinessesRows().Single().BusinessID;
                Assert.Equal("Αρτοποιείο", TestDatabase.Execute(folder, "SELECT BusinessName FROM Businesses WHERE BusinessID=" + id + " AND PeriodID=" + period.PeriodID + ";"));
                // Each of the six forecast tables must hold exactly one row for the new business;
                // Count(*) comes back as a long.
                foreach (string table in new[] { "HistoricalSalesForecast", "MarketTrendSalesForecast", "ProductionCostForecast", "TotalCostForecast", "ProfitForecast", "EconomicIndicators" })
                    Assert.Equal(1L, TestDatabase.Execute(folder, "SELECT Count(*) FROM " + table + " WHERE BusinessID=" + id + ";"));

                // The next new business is offered the other period only; an edit renames.
                form = Fill(new BusinessForm(null));
                // The combo's items are PeriodsRow objects; only the period still without a
                // business remains.
                Assert.Equal("2023", ((SalesVisionDataSet.PeriodsRow)Ui.Find<ComboBox>(form, "periodCmbBox").Items.Cast<object>().Single()).PeriodName);
                form.Dispose();
                Ok(new BusinessForm(id), "businessNameTxtBox", "Φούρνος");
                Assert.Equal("Φούρνος", TestDatabase.Execute(folder, "SELECT BusinessName FROM Businesses WHERE BusinessID=" + id + ";"));
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void NewCustomerIsSavedAndAnEditChangesIt()
        {
            string folder = TestDatabase.Create();
            using (Ui ui = new Ui())
            {
                Ok(new CustomerForm(null), "customIDTxtBox", "Π-01", "lastNameTxtBox", "Παπαδόπουλος", "firstNameTxtBox", "Νίκος", "emailTxtBox", "nikos@example.gr", "workCityTxtBox", "Πάτρα");
                int id = ((SalesVisionDataSet.CustomersRow)Assert.Single(Data.DataSet.Customers.Rows)).CustomerID;
                Assert.Equal("Πάτρα", TestDatabase.Execute(folder, "SELECT WorkCity FROM Customers WHERE CustomerID=" + id + " AND CustomID='Π-01' AND Email='nikos@example.gr';"));

                CustomerForm edit = Fill(new CustomerForm(id));
                Assert.Equal("Νίκος", Ui.Find<TextBox>(edit, "firstNameTxtBox").Text);
                Ok(edit, "firstNameTxtBox", "Νικόλαος", "homePhoneTxtBox", "2610 123456");
                // || is SQL string concatenation, so both edited fields are checked in one query.
                Assert.Equal("Νικόλαος 2610 123456", TestDatabase.Execute(folder, "SELECT FirstName || ' ' || HomePhone FROM Customers WHERE CustomID='Π-01';"));
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void DuplicatesAndEmptyRequiredFieldsAreRefused()
        {
            string folder = TestDatabase.Create();
            // Setup: one period holding one business, and two customers, the first with custom ID
            // Π-01, the second with none.
            SalesVisionDataSet.PeriodsRow period = Data.DataSet.Periods.AddPeriodsRow("2023", true);
            Data.DataSet.Businesses.AddBusinessesRow(period, "Αρτοποιείο", "");
            AddCustomer("Παπαδόπουλος", "Νίκος", "Π-01", "");
            SalesVisionDataSet.CustomersRow anna = AddCustomer("Γεωργίου", "Άννα", "", "");
            Data.SaveAllData();
            using (Ui ui = new Ui())
            {
                Refused(ui, new PeriodForm(null), Resources.PeriodExistsMessage, "periodNameTxtBox", "2023");
                // A name of only spaces counts as empty.
                Refused(ui, new PeriodForm(null), Resources.PeriodNameRequiredMessage, "periodNameTxtBox", " ");
                // The only period already has a business, so the new business has no period to
                // take.
                Refused(ui, new BusinessForm(null), Resources.BusinessPeriodRequiredMessage, "businessNameTxtBox", "Νέα");
                Refused(ui, new CustomerForm(null), Resources.CustomerExistsMessage, "lastNameTxtBox", "Παπαδόπουλος", "firstNameTxtBox", "Νίκος");
                // Editing another customer to the same full name is refused too, not only adding
                // one.
                Refused(ui, new CustomerForm(anna.CustomerID), Resources.CustomerExistsMessage, "lastNameTxtBox", "Παπαδόπουλος", "firstNameTxtBox", "Νίκος");
                // A custom ID already used by another customer is refused on edit.
                Refused(ui, new CustomerForm(anna.CustomerID), Resources.CustomerCustomIDExistsMessage, "customIDTxtBox", "Π-01");
                Refused(ui, new CustomerForm(null), Resources.CustomerLastNameRequiredMessage, "firstNameTxtBox", "Μαρία");
            }
            // Every refusal left the dataset without pending changes, and the counts stay at one
            // period, one business and two customers.
            Assert.False(Data.DataSet.HasChanges());
            Assert.Equal("1 1 2", TestDatabase.Execute(folder, "SELECT (SELECT Count(*) FROM Periods) || ' ' || (SELECT Count(*) FROM Businesses) || ' ' || (SELECT Count(*) FROM Customers);"));
        }

        [Fact]
        public void EmailOpensTheMailClientWithTheCustomersAddresses()
        {
            TestDatabase.Create();
            // The middle customer has no e-mail address.
            int a = AddCustomer("Α", "", "", "a@example.gr").CustomerID, none = AddCustomer("Β", "", "", "").CustomerID, b = AddCustomer("Γ", "", "", "b@example.gr").CustomerID;
            // The setting is global, so the finally block sets it back for the tests that follow.
            Settings.Default.UseBccOnEmails = true;
            try
            {
                using (Outbox outbox = new Outbox())
                {
                    using (Ui ui = new Ui())
                    {
                        Emailing.SendEmail(new[] { none });
                        // A selection whose only customer has no address gives just the
                        // NoEmailsFound message.
                        Assert.Equal(new[] { Resources.NoEmailsFoundMessage }, ui.Messages);
                        Emailing.SendEmail(new[] { a, none, b });
                    }
                    // The customer without an address is skipped and the other two are joined by
                    // ';' after BCC=, since UseBccOnEmails is on.
                    Assert.Equal("mailto:?BCC=a@example.gr;b@example.gr\n", outbox.Read());
                }
            }
            finally
            {
                Settings.Default.UseBccOnEmails = false;
            }
        }
    }
}
