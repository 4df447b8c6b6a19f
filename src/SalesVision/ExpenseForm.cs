/*
 * Edits one row of Data.DataSet.Expenses, or builds a new one, through a dialog. The constructor
 * binds the category list to the expense categories table and copies the stored values into the
 * controls, using defaults where a column is null. okBtn_Click validates the document number,
 * writes the controls back into the row, adds a new row to the table and saves all data. Errors in
 * either step show the general message and are recorded, leaving the form open.
 */
namespace SalesVision
{
    using System;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Adds an expense (no ID) or edits one, and saves it.
    /// </summary>
    public partial class ExpenseForm : Form
    {
        /// <summary>
        /// The expense edited, or null for a new one.
        /// </summary>
        private SalesVisionDataSet.ExpensesRow expense;

        public ExpenseForm(int? expenseID)
        {
            this.InitializeComponent();
            try
            {
                // The list holds every expense category, and SelectedValue is its
                // ExpenseCategoryID, which okBtn_Click stores in the row.
                this.categoryCmbBox.DataSource = Data.DataSet.ExpenseCategories;
                this.categoryCmbBox.DisplayMember = "ExpenseCategoryName";
                this.categoryCmbBox.ValueMember = "ExpenseCategoryID";
                if (expenseID != null)
                {
                    this.expense = Data.DataSet.Expenses.FindByExpenseID(expenseID.Value);
                    // A null date leaves the picker at its default value, which is then saved on
                    // OK.
                    if (!this.expense.IsExpenseDateNull())
                        this.expenseDateDtPicker.Value = this.expense.ExpenseDate;
                    this.documentNoTxtBox.Text = this.expense.IsdocumentNoNull() ? "" : this.expense.documentNo;
                    // Index -1 shows no category, so okBtn_Click stores a null category unless the
                    // user picks one.
                    if (this.expense.IsExpenseCategoryIDNull())
                        this.categoryCmbBox.SelectedIndex = -1;
                    else
                        this.categoryCmbBox.SelectedValue = this.expense.ExpenseCategoryID;
                    this.descriptionTxtBox.Text = this.expense.IsDescriptionNull() ? "" : this.expense.Description;
                    // The box allows 0 to 1,000,000,000 with two decimals. A stored amount outside
                    // that range makes setting Value throw, which lands in the catch below.
                    this.amountNumUpDown.Value = this.expense.IsAmountNull() ? 0 : this.expense.Amount;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string documentNo = this.documentNoTxtBox.Text.Trim();
                // The text is trimmed first, so a number made only of spaces counts as missing.
                if (documentNo == "")
                {
                    MessageBox.Show(Resources.ExpenseDocumentNoRequiredMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The database check knows no "except this expense", so an unchanged number is
                // not checked.
                if ((this.expense == null || this.expense.IsdocumentNoNull() || this.expense.documentNo != documentNo)
                    && Data.Expenses.CheckExpenseDocumentNoExistence(documentNo))
                {
                    MessageBox.Show(Resources.ExpenseDocumentNoExistsMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SalesVisionDataSet.ExpensesRow row = this.expense ?? Data.DataSet.Expenses.NewExpensesRow();
                // .Date drops the time of day; for example, 14:35 on the chosen day is stored as
                // 00:00 of that day.
                row.ExpenseDate = this.expenseDateDtPicker.Value.Date;
                row.documentNo = documentNo;
                if (this.categoryCmbBox.SelectedValue == null)
                    row.SetExpenseCategoryIDNull();
                else
                    row.ExpenseCategoryID = (int)this.categoryCmbBox.SelectedValue;
                // The description is stored as typed, untrimmed, and an empty box gives an empty
                // string rather than null.
                row.Description = this.descriptionTxtBox.Text;
                row.Amount = this.amountNumUpDown.Value;
                // A new row joins the table only after all its fields are set.
                if (this.expense == null)
                    Data.DataSet.Expenses.AddExpensesRow(row);
                Data.SaveAllData();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone; other pending changes stay.
                Data.DataSet.Expenses.RejectChanges();
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
