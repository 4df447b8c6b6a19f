/*
 * Adds a business to a period that has none, or edits an existing business's name and description,
 * then saves all data through Data. The constructor fills the period list. When editing, that list
 * holds only the business's own period and is locked; when adding, it holds every period without a
 * business, sorted by name. okBtn checks the input, writes the row and, for a new business, adds
 * one row to each forecast table. If the save fails, the added rows are rejected.
 */
namespace SalesVision
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Adds the business of a period that has none (businessID null) or edits a business's name
    /// and description. A new business gets its row in each one-row forecast table.
    /// </summary>
    public partial class BusinessForm : Form
    {
        /// <summary>
        /// Null when adding. okBtn tells adding from editing by this field.
        /// </summary>
        private readonly SalesVisionDataSet.BusinessesRow business;

        public BusinessForm(int? businessID)
        {
            this.InitializeComponent();
            try
            {
                List<SalesVisionDataSet.PeriodsRow> periods = new List<SalesVisionDataSet.PeriodsRow>();
                if (businessID != null)
                {
                    // An unknown ID gives null here, and the next line then throws into the catch
                    // below.
                    this.business = Data.DataSet.Businesses.FindByBusinessID(businessID.Value);
                    this.businessNameTxtBox.Text = this.business.IsBusinessNameNull() ? "" : this.business.BusinessName;
                    this.descriptionTxtBox.Text = this.business.IsDescriptionNull() ? "" : this.business.Description;
                    // The only period offered. With the box disabled, an edited business cannot
                    // move to another period.
                    periods.Add(this.business.PeriodsRow);
                    this.periodCmbBox.Enabled = false;
                }
                else
                {
                    // Each period has at most one business.
                    foreach (SalesVisionDataSet.PeriodsRow period in Data.DataSet.Periods.Select("", "PeriodName"))
                    {
                        // Periods that already have a business row are skipped.
                        if (period.GetBusinessesRows().Length == 0)
                            periods.Add(period);
                    }
                }
                // Display and value members are set before the DataSource, so SelectedValue is the
                // PeriodID of the chosen PeriodsRow.
                this.periodCmbBox.DisplayMember = "PeriodName";
                this.periodCmbBox.ValueMember = "PeriodID";
                this.periodCmbBox.DataSource = periods;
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
                // Null when the list is empty, for example when every period already has a
                // business.
                if (this.periodCmbBox.SelectedValue == null)
                {
                    MessageBox.Show(Resources.BusinessPeriodRequiredMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A name of only spaces is refused; the description may be empty.
                if (this.businessNameTxtBox.Text.Trim() == "")
                {
                    MessageBox.Show(Resources.BusinessNameRequiredMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When editing, the fields go straight into the existing row. A new row stays
                // detached until AddBusinessesRow.
                SalesVisionDataSet.BusinessesRow row = this.business ?? Data.DataSet.Businesses.NewBusinessesRow();
                row.BusinessName = this.businessNameTxtBox.Text.Trim();
                row.Description = this.descriptionTxtBox.Text;
                if (this.business == null)
                {
                    // SelectedValue holds the boxed PeriodID.
                    row.PeriodID = (int)this.periodCmbBox.SelectedValue;
                    Data.DataSet.Businesses.AddBusinessesRow(row);
                    // The forecast sheets and reports bind to the business's one row in each.
                    foreach (string table in new[] { "HistoricalSalesForecast", "MarketTrendSalesForecast", "ProductionCostForecast", "TotalCostForecast", "ProfitForecast", "EconomicIndicators" })
                    {
                        DataRow forecast = Data.DataSet.Tables[table].NewRow();
                        // Each forecast row links to the new business through its BusinessID.
                        forecast["BusinessID"] = row.BusinessID;
                        Data.DataSet.Tables[table].Rows.Add(forecast);
                    }
                }
                // SaveAllData saves every pending change in the data set, not only this form's.
                Data.SaveAllData();
                // OK tells the caller that the data changed.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone: a new business's forecast rows,
                // then the business. Other pending changes stay.
                foreach (DataRow added in Data.DataSet.Businesses.Select("", "", DataViewRowState.Added))
                    foreach (DataRelation relation in Data.DataSet.Businesses.ChildRelations)
                        foreach (DataRow forecast in added.GetChildRows(relation))
                            forecast.RejectChanges();
                // The forecast rows are found through the added business rows, and RejectChanges
                // removes those added rows, so the children must be handled first. Edited rows get
                // their original values back.
                Data.DataSet.Businesses.RejectChanges();
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
