/*
 * Builds the receipt dialog from the shared data set: the constructor fills the customer and
 * category lists, then either proposes the largest stored serial number plus one or copies the
 * stored receipt's non-null fields into the controls. On OK the serial number is checked for
 * duplicates, the control values are written into the edited row or a new one, and all data is
 * saved. The dialog result becomes OK only after that save succeeds. Load and save errors show a
 * general message and are recorded.
 */
namespace SalesVision
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Adds a receipt (no ID, with the next serial number proposed) or edits one, and saves it.
    /// </summary>
    public partial class ReceiptForm : Form
    {
        /// <summary>
        /// The receipt edited, or null for a new one.
        /// </summary>
        private SalesVisionDataSet.ReceiptsRow receipt;

        public ReceiptForm(int? receiptID)
        {
            this.InitializeComponent();
            try
            {
                // The customers as "Last First", sorted by that name.
                List<KeyValuePair<int, string>> customers = new List<KeyValuePair<int, string>>();
                foreach (SalesVisionDataSet.CustomersRow c in Data.DataSet.Customers.Select("", "LastName, FirstName"))
                    customers.Add(new KeyValuePair<int, string>(c.CustomerID, c["LastName"] + " " + c["FirstName"]));
                this.customerCmbBox.DataSource = customers;
                this.customerCmbBox.DisplayMember = "Value";
                this.customerCmbBox.ValueMember = "Key";
                // Binding a list selects its first item, so this reset makes the form start with
                // no customer; OK then stores a null CustomerID.
                this.customerCmbBox.SelectedIndex = -1;
                this.categoryCmbBox.DataSource = Data.DataSet.ReceiptCategories;
                this.categoryCmbBox.DisplayMember = "ReceiptCategoryName";
                this.categoryCmbBox.ValueMember = "ReceiptCategoryID";
                // The category list is not reset here, so a new receipt keeps the category the
                // binding selected.
                if (receiptID == null)
                {
                    // With a largest stored number of 41, the proposed number is 42.
                    this.serialNumberNumUpDown.Value = Data.Receipts.GetMaxSerialNumber() + 1;
                }
                else
                {
                    this.receipt = Data.DataSet.Receipts.FindByReceiptID(receiptID.Value);
                    // Setting a NumericUpDown outside its 1 to 1000000000 range throws, which the
                    // catch below reports while the form stays open with fields partly filled.
                    if (!this.receipt.IsSerialNumberNull())
                        this.serialNumberNumUpDown.Value = this.receipt.SerialNumber;
                    if (!this.receipt.IsPaymentDateNull())
                        this.paymentDateDtPicker.Value = this.receipt.PaymentDate;
                    if (!this.receipt.IsCustomerIDNull())
                        this.customerCmbBox.SelectedValue = this.receipt.CustomerID;
                    if (this.receipt.IsReceiptCategoryIDNull())
                        this.categoryCmbBox.SelectedIndex = -1;
                    else
                        this.categoryCmbBox.SelectedValue = this.receipt.ReceiptCategoryID;
                    this.descriptionTxtBox.Text = this.receipt.IsDescriptionNull() ? "" : this.receipt.Description;
                    // A null amount shows as 0.
                    this.amountNumUpDown.Value = this.receipt.IsAmountNull() ? 0 : this.receipt.Amount;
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
                // The cast loses nothing, since the control has no decimal places and its maximum
                // fits an int.
                int serialNumber = (int)this.serialNumberNumUpDown.Value;
                // The database check knows no "except this receipt", so an unchanged number is
                // not checked.
                if ((this.receipt == null || this.receipt.IsSerialNumberNull() || this.receipt.SerialNumber != serialNumber)
                    && Data.Receipts.CheckReceiptSerialNumberExistence(serialNumber))
                {
                    MessageBox.Show(Resources.ReceiptSerialNumberExistsMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SalesVisionDataSet.ReceiptsRow row = this.receipt ?? Data.DataSet.Receipts.NewReceiptsRow();
                row.SerialNumber = serialNumber;
                // The picker's value carries a time of day; only the date is stored.
                row.PaymentDate = this.paymentDateDtPicker.Value.Date;
                if (this.customerCmbBox.SelectedValue == null)
                    row.SetCustomerIDNull();
                else
                    row.CustomerID = (int)this.customerCmbBox.SelectedValue;
                if (this.categoryCmbBox.SelectedValue == null)
                    row.SetReceiptCategoryIDNull();
                else
                    row.ReceiptCategoryID = (int)this.categoryCmbBox.SelectedValue;
                // An empty box stores an empty string, not null.
                row.Description = this.descriptionTxtBox.Text;
                row.Amount = this.amountNumUpDown.Value;
                // An edited row is already in the table; only a new row must be added before
                // saving.
                if (this.receipt == null)
                    Data.DataSet.Receipts.AddReceiptsRow(row);
                Data.SaveAllData();
                // OK is set only after a successful save, so callers can treat it as "saved".
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone; other pending changes stay.
                Data.DataSet.Receipts.RejectChanges();
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
