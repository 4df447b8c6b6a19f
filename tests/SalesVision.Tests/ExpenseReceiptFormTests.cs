/*
 * Opens ExpenseForm and ReceiptForm as the program does: with null for a new row, or with an
 * existing row's id for an edit. Each test fills the named controls, clicks okBtn, then checks the
 * saved row and the messages the Ui scope recorded. The helpers save their rows first, so the
 * forms read them from the database with real ids. A refused click leaves the form open and the
 * database unchanged.
 */
using System;
using System.Windows.Forms;
using Xunit;
using Resources = SalesVision.Properties.Resources;

namespace SalesVision.Tests
{
    /// <summary>
    /// The expense and receipt dialogs as the program opens them: add, edit, and the refusals.
    /// </summary>
    public class ExpenseReceiptFormTests
    {
        /// <summary>
        /// Finds a NumericUpDown on the form by name.
        /// </summary>
        private static NumericUpDown Num(Form form, string name) => Ui.Find<NumericUpDown>(form, name);

        /// <summary>
        /// Saves at once, so the returned row carries the database's ExpenseID, which the edit form
        /// is given.
        /// </summary>
        private static SalesVisionDataSet.ExpensesRow AddExpense(string documentNo)
        {
            SalesVisionDataSet.ExpensesRow expense = Data.DataSet.Expenses.NewExpensesRow();
            expense.documentNo = documentNo;
            Data.DataSet.Expenses.AddExpensesRow(expense);
            Data.SaveAllData();
            return expense;
        }

        private static SalesVisionDataSet.ReceiptsRow AddReceipt(int serialNumber)
        {
            // Each call adds another customer with the same names, so a test that makes two
            // receipts has two customers.
            SalesVisionDataSet.CustomersRow customer = Data.DataSet.Customers.AddCustomersRow("", "Ιωάννου", "Νίκος", "", "", "", "", "", "", "", "", "", "", "", "", "");
            SalesVisionDataSet.ReceiptsRow receipt = Data.DataSet.Receipts.NewReceiptsRow();
            receipt.SerialNumber = serialNumber;
            receipt.CustomerID = customer.CustomerID;
            Data.DataSet.Receipts.AddReceiptsRow(receipt);
            Data.SaveAllData();
            return receipt;
        }

        [Fact]
        public void NewExpenseIsSaved()
        {
            TestDatabase.Create();
            using (Ui ui = new Ui())
            {
                ExpenseForm form = new ExpenseForm(null);
                form.Show();
                Ui.Find<DateTimePicker>(form, "expenseDateDtPicker").Value = new DateTime(2024, 3, 5);
                Ui.Find<TextBox>(form, "documentNoTxtBox").Text = "Τ-17";
                // Index 1 of the category combo is the category whose name is checked after the
                // reload.
                Ui.Find<ComboBox>(form, "categoryCmbBox").SelectedIndex = 1;
                Ui.Find<TextBox>(form, "descriptionTxtBox").Text = "Μισθός";
                Num(form, "amountNumUpDown").Value = 120.5m;
                Ui.Click(form, "okBtn");
                form.Dispose();
                Assert.Empty(ui.Messages);
            }
            Data.GetAllData();
            SalesVisionDataSet.ExpensesRow expense = Data.DataSet.Expenses[0];
            // Compared as arrays, so a failure shows all five values at once.
            Assert.Equal(new object[] { "Τ-17", new DateTime(2024, 3, 5), "Μισθοδοσία", "Μισθός", 120.5m },
                new object[] { expense.documentNo, expense.ExpenseDate, expense.ExpenseCategoryName, expense.Description, expense.Amount });
        }

        [Fact]
        public void EditedExpenseKeepsItsDocumentNumberAndIsSaved()
        {
            string folder = TestDatabase.Create();
            int expenseID = AddExpense("A1").ExpenseID;
            using (Ui ui = new Ui())
            {
                ExpenseForm form = new ExpenseForm(expenseID);
                form.Show();
                // The edit form shows the saved document number, and okBtn must not refuse it as
                // taken by the expense's own row.
                Assert.Equal("A1", Ui.Find<TextBox>(form, "documentNoTxtBox").Text);
                Num(form, "amountNumUpDown").Value = 25;
                Ui.Click(form, "okBtn");
                form.Dispose();
                Assert.Empty(ui.Messages);
            }
            Assert.Equal(25m, Convert.ToDecimal(TestDatabase.Execute(folder, "SELECT Amount FROM Expenses WHERE documentNo='A1';")));
        }

        [Fact]
        public void ExpenseWithoutOrWithATakenDocumentNumberIsRefused()
        {
            string folder = TestDatabase.Create();
            AddExpense("A1");
            using (Ui ui = new Ui())
            {
                ExpenseForm form = new ExpenseForm(null);
                form.Show();
                // The first click has no document number; the second uses A1, which AddExpense
                // saved. Each click gives one message, in that order, and no second expense is
                // saved.
                Ui.Click(form, "okBtn");
                Ui.Find<TextBox>(form, "documentNoTxtBox").Text = "A1";
                Ui.Click(form, "okBtn");
                Assert.True(form.Visible);
                form.Dispose();
                Assert.Equal(new[] { Resources.ExpenseDocumentNoRequiredMessage, Resources.ExpenseDocumentNoExistsMessage }, ui.Messages);
            }
            Assert.Equal(1L, TestDatabase.Execute(folder, "SELECT Count(*) FROM Expenses;"));
        }

        [Fact]
        public void NewReceiptGetsTheNextSerialNumberAndIsSaved()
        {
            TestDatabase.Create();
            AddReceipt(7);
            using (Ui ui = new Ui())
            {
                ReceiptForm form = new ReceiptForm(null);
                form.Show();
                // The serial number offered is the highest saved one plus one: 7 gives 8.
                Assert.Equal(8m, Num(form, "serialNumberNumUpDown").Value);
                // Index 0 is the one customer AddReceipt made. No category is chosen, yet the
                // saved receipt has the category named in the check below.
                Ui.Find<ComboBox>(form, "customerCmbBox").SelectedIndex = 0;
                Num(form, "amountNumUpDown").Value = 99.99m;
                Ui.Click(form, "okBtn");
                form.Dispose();
                Assert.Empty(ui.Messages);
            }
            Data.GetAllData();
            SalesVisionDataSet.ReceiptsRow receipt = (SalesVisionDataSet.ReceiptsRow)Data.DataSet.Receipts.Select("SerialNumber=8")[0];
            Assert.Equal(new object[] { "Ιωάννου Νίκος", "Πωλήσεις", 99.99m }, new object[] { receipt.CustomerName, receipt.ReceiptCategoryName, receipt.Amount });
        }

        [Fact]
        public void EditedReceiptIsSavedAndATakenSerialNumberIsRefused()
        {
            string folder = TestDatabase.Create();
            AddReceipt(3);
            SalesVisionDataSet.ReceiptsRow receipt = AddReceipt(7);
            using (Ui ui = new Ui())
            {
                ReceiptForm form = new ReceiptForm(receipt.ReceiptID);
                form.Show();
                // The combo shows the receipt's customer as the last name, a space and the first
                // name.
                Assert.Equal("Ιωάννου Νίκος", Ui.Find<ComboBox>(form, "customerCmbBox").Text);
                // Serial 3 belongs to the other receipt, so okBtn is refused with one message and
                // the amount 60 is not saved.
                Num(form, "serialNumberNumUpDown").Value = 3;
                Num(form, "amountNumUpDown").Value = 60;
                Ui.Click(form, "okBtn");
                Assert.Equal(new[] { Resources.ReceiptSerialNumberExistsMessage }, ui.Messages);
                Assert.Equal(0L, TestDatabase.Execute(folder, "SELECT Count(*) FROM Receipts WHERE Amount=60;"));
                // Back on its own serial 7, the save goes through without a second message.
                Num(form, "serialNumberNumUpDown").Value = 7;
                Ui.Click(form, "okBtn");
                form.Dispose();
                Assert.Single(ui.Messages);
            }
            Assert.Equal(60m, Convert.ToDecimal(TestDatabase.Execute(folder, "SELECT Amount FROM Receipts WHERE SerialNumber=7;")));
        }
    }
}
