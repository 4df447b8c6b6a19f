/*
 * Lets the user create or rename a period row in the shared data set and choose whether it is the
 * startup default. The constructor loads an existing row into the text box and check box when an
 * ID is given. The OK handler checks the trimmed name for blankness and duplicates, writes the
 * row, and clears the flag on other default rows when the box is checked. It then saves all data,
 * and errors in either step show a general message and are recorded.
 */
namespace SalesVision
{
    using System;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Adds a period (periodID null) or edits one: its name, unique among the periods, and whether
    /// it is the one selected at start.
    /// </summary>
    public partial class PeriodForm : Form
    {
        /// <summary>
        /// Null when adding; otherwise the row being edited, which okBtn_Click writes to directly
        /// instead of creating a new one.
        /// </summary>
        private readonly SalesVisionDataSet.PeriodsRow period;

        public PeriodForm(int? periodID)
        {
            this.InitializeComponent();
            try
            {
                if (periodID != null)
                {
                    this.period = Data.DataSet.Periods.FindByPeriodID(periodID.Value);
                    this.periodNameTxtBox.Text = this.period.PeriodName;
                    // A null IsDefault column counts as unchecked, since reading the typed
                    // IsDefault property on a null value throws.
                    this.isDefaultChkBox.Checked = !this.period.IsIsDefaultNull() && this.period.IsDefault;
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
                string name = this.periodNameTxtBox.Text.Trim();
                if (name == "")
                {
                    MessageBox.Show(Resources.PeriodNameRequiredMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Null is passed when adding and the row's own ID when editing; a true result
                // stops the save with the form still open.
                if (Data.Periods.CheckPeriodExistence(name, this.period == null ? (int?)null : this.period.PeriodID))
                {
                    MessageBox.Show(Resources.PeriodExistsMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SalesVisionDataSet.PeriodsRow row = this.period ?? Data.DataSet.Periods.NewPeriodsRow();
                row.PeriodName = name;
                row.IsDefault = this.isDefaultChkBox.Checked;
                // An edited row already belongs to the table, so only a new row is added.
                if (this.period == null)
                    Data.DataSet.Periods.AddPeriodsRow(row);
                // Only one period is selected at start.
                if (row.IsDefault)
                {
                    // This match includes the row just written, which the reference check below
                    // skips.
                    foreach (SalesVisionDataSet.PeriodsRow other in Data.DataSet.Periods.Select("IsDefault = true"))
                    {
                        if (other != row)
                            other.IsDefault = false;
                    }
                }
                Data.SaveAllData();
                // Tells the caller of ShowDialog that data was saved; the Cancel button returns
                // Cancel without touching the data set.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone; other pending changes stay.
                Data.DataSet.Periods.RejectChanges();
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
