namespace SalesVision
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Adds a customer (customerID null) or edits one. Each column of Customers has the text box
    /// named after it (LastName: lastNameTxtBox). The last name is required; the names and the
    /// custom ID may not repeat another customer's.
    /// </summary>
    public partial class CustomerForm : Form
    {
        private readonly SalesVisionDataSet.CustomersRow customer;

        public CustomerForm(int? customerID)
        {
            this.InitializeComponent();
            try
            {
                if (customerID != null)
                {
                    this.customer = Data.DataSet.Customers.FindByCustomerID(customerID.Value);
                    foreach (DataColumn column in Data.DataSet.Customers.Columns)
                    {
                        if (column != Data.DataSet.Customers.CustomerIDColumn)
                            this.BoxOf(column).Text = this.Value(column.ColumnName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private TextBox BoxOf(DataColumn column)
        {
            return (TextBox)this.Controls.Find(char.ToLower(column.ColumnName[0]) + column.ColumnName.Substring(1) + "TxtBox", true)[0];
        }

        /// <summary>
        /// The edited customer's saved value of the column; "" for a new customer or a null.
        /// </summary>
        private string Value(string column)
        {
            return this.customer == null || this.customer.IsNull(column) ? "" : (string)this.customer[column];
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string lastName = this.lastNameTxtBox.Text.Trim();
                string firstName = this.firstNameTxtBox.Text.Trim();
                string customID = this.customIDTxtBox.Text.Trim();
                if (lastName == "")
                {
                    MessageBox.Show(Resources.CustomerLastNameRequiredMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The checks read the database, where the edited customer still has its names.
                if ((this.customer == null || lastName != this.Value("LastName") || firstName != this.Value("FirstName"))
                    && Data.Customers.CheckCustomerExistence(lastName, firstName))
                {
                    MessageBox.Show(Resources.CustomerExistsMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (customID != "" && customID != this.Value("CustomID") && Data.Customers.CheckCustomerCustomIDExistence(customID))
                {
                    MessageBox.Show(Resources.CustomerCustomIDExistsMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SalesVisionDataSet.CustomersRow row = this.customer ?? Data.DataSet.Customers.NewCustomersRow();
                foreach (DataColumn column in Data.DataSet.Customers.Columns)
                {
                    if (column != Data.DataSet.Customers.CustomerIDColumn)
                        row[column] = this.BoxOf(column).Text.Trim();
                }
                if (this.customer == null)
                    Data.DataSet.Customers.AddCustomersRow(row);
                Data.SaveAllData();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone; other pending changes stay.
                Data.DataSet.Customers.RejectChanges();
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
