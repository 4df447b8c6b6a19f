/*
 * Runs the main form's commands for customers, periods, businesses and forecasts, and handles the
 * grid and explorer-bar events that lead to them. Most commands open a modal dialog, then refresh
 * the command state and status bar, and report any failure through the general error message and
 * ExceptionHandler. Creating or editing a period, and creating a customer or business, saves
 * pending data first. Deletes roll back through RejectDeletedRows when they fail. The forecast
 * helpers walk every control on the forecast tab pages, so bound numeric boxes can be detached
 * from their data source and their values later written into the current rows by hand.
 */
using SalesVision.Reporting;
using SalesVision.Globals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.ExplorerBar;
using Janus.Windows.UI.Tab;
using SalesVision.Properties;
using C1.Win.C1Chart;

namespace SalesVision
{
    public partial class MainForm : Form
    {

        #region Private Methods
        /// <summary>
        /// Opens the report for whichever forecast tab is selected, for the business of the
        /// selected period. If no tab matches, nothing is shown. A failure at any step is caught
        /// below and shows the general error message, for example when no period row is selected or
        /// the period has no business row.
        /// </summary>
        private void ShowReport()
        {
            try
            {
                // Pending grid edits and every binding source's current edit are committed first,
                // so the report reads the values on screen rather than the last committed ones.
                monthlyExpensesGrid.UpdateData();
                monthlyRevenuesGrid.UpdateData();
                businessesBindingSource.EndEdit();
                historicalSalesForecastBindingSource.EndEdit();
                marketTrendSalesForecastBindingSource.EndEdit();
                productionCostForecastBindingSource.EndEdit();
                monthlyExpensesBindingSource.EndEdit();
                monthlyRevenuesBindingSource.EndEdit();
                totalCostForecastBindingSource.EndEdit();
                profitForecastBindingSource.EndEdit();
                economicIndicatorsBindingSource.EndEdit();
                DataRowView selectedPeriodDataRowView = periodsGrid.GetRow().DataRow as DataRowView;
                SalesVisionDataSet.PeriodsRow selectedPeriod = selectedPeriodDataRowView.Row as SalesVisionDataSet.PeriodsRow;
                // The period's first related business row is used. If it has none, indexing [0]
                // throws and the catch reports the error.
                SalesVisionDataSet.BusinessesRow selectedBusiness = selectedPeriod.GetBusinessesRows()[0];
                if (forecastsTab.SelectedTab == historicalSalesForecastTabPage)
                {
                    Reports.ShowHistoricalSalesReportForm(selectedBusiness.BusinessID);
                }
                else if (forecastsTab.SelectedTab == marketTrendSalesForecastTabPage)
                {
                    Reports.ShowMarketTrendSalesForecastReportForm(selectedBusiness.BusinessID);
                }
                else if (forecastsTab.SelectedTab == productionCostForecastTabPage)
                {
                    Reports.ShowProductionCostForecastReportForm(selectedBusiness.BusinessID);
                }
                else if (forecastsTab.SelectedTab == monthlyAnalysisTabPage)
                {
                    // The array is laid out as index 0 total expenses, 1 total revenue, then 2 to
                    // 13 for January to December. For example, March is at index 4. Each box value
                    // goes through ToString and double.Parse in the current culture, so a null
                    // Value throws and the report is not shown.
                    double[] balanceValues = new double[14]
                    {
                        double.Parse(monthlyAnalysisTotalExpensesTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisTotalRevenueTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisJanuaryTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisFebruaryTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisMarchTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisAprilTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisMayTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisJuneTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisJulyTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisAugustTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisSeptemberTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisOctoberTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisNovemberTxtBox.Value.ToString()),
                        double.Parse(monthlyAnalysisDecemberTxtBox.Value.ToString())
                    };
                    Reports.ShowMonthlyAnalysisReportForm(selectedBusiness.BusinessID, balanceValues);
                }
                else if (forecastsTab.SelectedTab == totalCostForecastTabPage)
                {
                    // The three totals go to the report in box order 1, 2, 3.
                    double[] totals = new double[3]
                    {
                        double.Parse(tcfTotal1TxtBox.Value.ToString()),
                        double.Parse(tcfTotal2TxtBox.Value.ToString()),
                        double.Parse(tcfTotal3TxtBox.Value.ToString())
                    };
                    Reports.ShowTotalCostForecastReportForm(selectedBusiness.BusinessID, totals);
                }
                else if (forecastsTab.SelectedTab == profitForecastTabPage)
                {
                    Reports.ShowProfitForecastReportForm(selectedBusiness.BusinessID);
                }
                else if (forecastsTab.SelectedTab == economicIndicatorsTabPage)
                {
                    Reports.ShowEconomicIndicatorsReportForm(selectedBusiness.BusinessID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Shows the About dialog modally and disposes it afterwards, because a form shown with
        /// ShowDialog is not disposed when it closes.
        /// </summary>
        private void ShowAboutForm()
        {
            try
            {
                AboutForm frm = new AboutForm();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// When mandatory is true, the user must pick a database: any result other than OK closes
        /// the main form. After OK, data is reloaded only if the database file name actually
        /// changed, so confirming the same file costs no reload.
        /// </summary>
        private void ShowChangeDatabaseForm(bool mandatory)
        {
            try
            {
                // The wait cursor is set before the dialog is built, and the finally block
                // restores it even when the dialog throws.
                Cursor.Current = Cursors.WaitCursor;
                ChangeDatabaseForm frm = new ChangeDatabaseForm(mandatory);
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    if (frm.DatabaseFileNameChanged)
                    {
                        RefreshData();
                    }
                }
                else
                {
                    if (mandatory)
                        this.Close();
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // This error box has no icon, unlike the other handlers in this form.
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the filters of the grid the user is looking at. The customers panel is checked
        /// first, then the accounting panel, where expenses win over receipts. If no checked panel
        /// is visible, nothing changes.
        /// </summary>
        private void ClearFilters()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (customersPanel.Visible)
                {
                    customersGrid.RemoveFilters();
                }
                else if (accountingPanel.Visible)
                {
                    if (expensesDataPanel.Visible)
                    {
                        expensesGrid.RemoveFilters();
                    }
                    else if (receiptsDataPanel.Visible)
                    {
                        receiptsGrid.RemoveFilters();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the backup dialog, and reloads all data only when the dialog reports that a backup
        /// was restored, so the form never shows rows from the replaced database.
        /// </summary>
        private void ShowBackupForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                BackupForm backupForm = new BackupForm();
                backupForm.ShowDialog();
                if (backupForm.BackupRestored)
                {
                    Data.GetAllData();
                }
                backupForm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the field chooser for the visible grid, picked in the same order as ClearFilters.
        /// Column removal is switched on first, so columns can be taken out through the chooser.
        /// Once set, it stays on after the chooser closes.
        /// </summary>
        private void EditColumns()
        {
            try
            {
                if (customersPanel.Visible)
                {
                    customersGrid.AllowRemoveColumns = InheritableBoolean.True;
                    customersGrid.ShowFieldChooser(this, Resources.FieldsText, customersGrid.RootTable, true);
                }
                else if (accountingPanel.Visible)
                {
                    if (expensesDataPanel.Visible)
                    {
                        expensesGrid.AllowRemoveColumns = InheritableBoolean.True;
                        expensesGrid.ShowFieldChooser(this, Resources.FieldsText, expensesGrid.RootTable, true);
                    }
                    else if (receiptsDataPanel.Visible)
                    {
                        receiptsGrid.AllowRemoveColumns = InheritableBoolean.True;
                        receiptsGrid.ShowFieldChooser(this, Resources.FieldsText, receiptsGrid.RootTable, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// After a Yes, all six grids are reset to their default layout and then lose their
        /// filters. A No leaves every grid untouched.
        /// </summary>
        private void ResetGridSettings()
        {
            try
            {
                DialogResult dr = MessageBox.Show(Resources.ResetGridSettingsConfirmation, Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    customersGrid.ResetComponentSettings();
                    expensesGrid.ResetComponentSettings();
                    receiptsGrid.ResetComponentSettings();
                    monthlyExpensesGrid.ResetComponentSettings();
                    monthlyRevenuesGrid.ResetComponentSettings();
                    periodsGrid.ResetComponentSettings();
                    customersGrid.RemoveFilters();
                    expensesGrid.RemoveFilters();
                    receiptsGrid.RemoveFilters();
                    monthlyExpensesGrid.RemoveFilters();
                    monthlyRevenuesGrid.RemoveFilters();
                    periodsGrid.RemoveFilters();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Pending edits are saved before the dialog opens, so the new customer is added on top of
        /// committed data. Passing null makes CustomerForm create a record rather than load one.
        /// </summary>
        private void NewCustomer()
        {
            try
            {
                this.SaveData();
                CustomerForm frm = new CustomerForm(null);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Unlike NewCustomer, nothing is saved first. The dialog is owned by this form, and
        /// commands and status bar are refreshed afterwards, since the edit may change what is
        /// selectable or counted.
        /// </summary>
        private void EditCustomer(int customerID)
        {
            try
            {
                CustomerForm frm = new CustomerForm(customerID);
                frm.ShowDialog(this);
                frm.Dispose();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void DeleteCustomer()
        {
            try
            {
                // With no selection, nothing happens and no confirmation is asked.
                if (customersGrid.SelectedItems.Count > 0)
                {
                    DialogResult dr = MessageBox.Show(Resources.DeleteCustomerConfirmationMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        // Only the first selected row is deleted, even when several rows are
                        // selected. The deletion is saved at once. If the save fails, the catch
                        // below undoes the deletion and keeps the other pending changes.
                        customersGrid.SelectedItems[0].GetRow().Delete();
                        Data.SaveAllData();
                        UpdateCommands();
                        UpdateStatusBar();
                    }
                }
            }
            catch (Exception ex)
            {
                // Undoes the row deletion so the grid matches the database again.
                RejectDeletedRows();
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Emails every selected customer record. Unlike ShowCustomerReport, an empty selection is
        /// not checked here, so an empty ID array is passed on.
        /// </summary>
        private void SendEmailToCustomers()
        {
            try
            {
                Emailing.SendEmail(SelectedCustomersID().ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
        #endregion

        #region Events
        #region Customers
        /// <summary>
        /// Each key is tested in its own if, not else-if, so an item key runs at most its matching
        /// command. A key that matches none does nothing.
        /// </summary>
        private void customersExplorerBar_ItemClick(object sender, ItemEventArgs e)
        {
            try
            {
                if (e.Item.Key == "CustomerReport")
                {
                    ShowCustomerReport();
                }
                if (e.Item.Key == "CustomersLabelsReport")
                {
                    Reports.ShowCustomersLabelsReportForm(SelectedCustomersID().ToArray());
                }
                if (e.Item.Key == "SendEmail")
                {
                    SendEmailToCustomers();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// The IDs of the selected customers. Only record rows are read: a selected group row has
        /// no CustomerID value.
        /// </summary>
        private List<int> SelectedCustomersID()
        {
            // Selection order is kept, and a record selected twice would add its ID twice. The
            // CustomerID cell value goes through ToString and int.Parse, so a null cell throws.
            List<int> customersID = new List<int>();
            for (int i = 0; i < customersGrid.SelectedItems.Count; i++)
            {
                if (customersGrid.SelectedItems[i].GetRow().RowType == RowType.Record)
                {
                    customersID.Add(int.Parse(customersGrid.SelectedItems[i].GetRow().Cells["CustomerID"].Value.ToString()));
                }
            }
            return customersID;
        }

        /// <summary>
        /// Shows a hint and returns when only group rows or nothing are selected, so the report is
        /// never opened with zero customers.
        /// </summary>
        private void ShowCustomerReport()
        {
            List<int> customersID = SelectedCustomersID();
            if (customersID.Count == 0)
            {
                MessageBox.Show(Resources.SelectCustomerMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Reports.ShowCustomerReportForm(customersID.ToArray());
        }
        #endregion

        #region Periods
        /// <summary>
        /// Same pattern as NewCustomer: save first, then a create-mode PeriodForm with a null ID.
        /// </summary>
        private void NewPeriod()
        {
            try
            {
                this.SaveData();
                PeriodForm frm = new PeriodForm(null);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Unlike EditCustomer and EditBusiness, pending data is saved before the dialog opens, so
        /// the dialog starts from committed period data.
        /// </summary>
        private void EditPeriod(int periodID)
        {
            try
            {
                SaveData();
                PeriodForm frm = new PeriodForm(periodID);
                frm.ShowDialog(this);
                frm.Dispose();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Pending edits are saved before the delete. A failed delete is rolled back alone, and
        /// earlier work is kept. The grid raises DeletingRecords, which asks the user to confirm.
        /// </summary>
        private void DeletePeriod()
        {
            try
            {
                SaveData();
                periodsGrid.Delete();
            }
            catch (Exception ex)
            {
                RejectDeletedRows();
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
        #endregion

        #region Periods Grid
        /// <summary>
        /// Cancelling the event stops the grid's delete. Any answer other than No lets the delete
        /// go ahead.
        /// </summary>
        private void periodsGrid_DeletingRecords(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DialogResult dr = MessageBox.Show(Resources.DeleteDataConfirmationMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The forecast tab is hidden and the caption reset first, so an empty selection or a group
        /// row leaves the tab hidden and the caption plain. Only a record row shows the tab and
        /// appends its PeriodName cell text.
        /// </summary>
        private void periodsGrid_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                forecastsTab.Visible = false;
                businessPanel.Text = Resources.PeriodText;
                if (periodsGrid.SelectedItems.Count > 0 && periodsGrid.SelectedItems[0].RowType == RowType.Record)
                {
                    forecastsTab.Visible = true;
                    businessPanel.Text = Resources.PeriodText + " " + periodsGrid.SelectedItems[0].GetRow().Cells["PeriodName"].Text;
                }
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Fires on every cell move, but the work runs only when the row changes. The new row's
        /// AbsolutePosition is compared with periodsGridLastRowPosition, so moving between cells of
        /// one row commits nothing.
        /// </summary>
        private void periodsGrid_CurrentCellChanging(object sender, CurrentCellChangingEventArgs e)
        {
            try
            {
                if (e.Row != null && e.Row.AbsolutePosition != periodsGridLastRowPosition)
                {
                    // Every forecast and business binding source ends its edit before the row
                    // changes, so values typed for the old period are committed to that period's
                    // rows.
                    historicalSalesForecastBindingSource.EndEdit();
                    marketTrendSalesForecastBindingSource.EndEdit();
                    productionCostForecastBindingSource.EndEdit();
                    monthlyExpensesBindingSource.EndEdit();
                    monthlyRevenuesBindingSource.EndEdit();
                    totalCostForecastBindingSource.EndEdit();
                    profitForecastBindingSource.EndEdit();
                    economicIndicatorsBindingSource.EndEdit();
                    businessesBindingSource.EndEdit();
                    // The position is recorded before saving, so a failing save still counts the
                    // row change and is not retried on the next cell move in that row.
                    periodsGridLastRowPosition = e.Row.AbsolutePosition;
                    // Saving is skipped while the form loads or data refreshes, since a row change
                    // then comes from loading, not from the user.
                    if (isFormLoaded && !isRefreshingData) 
                        SaveData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
        #endregion

        #region Business
        /// <summary>
        /// Same save-then-create pattern as NewCustomer and NewPeriod.
        /// </summary>
        private void NewBusiness()
        {
            try
            {
                this.SaveData();
                BusinessForm frm = new BusinessForm(null);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Like EditCustomer, this opens the dialog without saving first, then refreshes commands
        /// and status bar.
        /// </summary>
        private void EditBusiness(int businessID)
        {
            try
            {
                BusinessForm frm = new BusinessForm(businessID);
                frm.ShowDialog(this);
                frm.Dispose();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void DeleteBusiness()
        {
            try
            {
                // Unlike DeletePeriod, nothing is saved before this delete. A failed delete is
                // rolled back alone, and unsaved edits made before it are kept.
                periodsGrid.Delete();
            }
            catch (Exception ex)
            {
                RejectDeletedRows();
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
        #endregion

        #region Forecasts

        /// <summary>
        /// Sets the ControlUpdateMode of the first binding on every control on every forecast tab
        /// page, nested controls included. Any failure is shown and recorded here.
        /// </summary>
        private void SetForecastControlsUpdateModeFromDataSource(ControlUpdateMode updateMode)
        {
            try
            {
                foreach (UITabPage page in forecastsTab.TabPages)
                {
                    SetControlUpdateModeFromDataSource(page.Controls, updateMode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Only DataBindings[0] is changed. A control with more bindings keeps the mode of the
        /// others. Child controls are visited even when their parent has a binding.
        /// </summary>
        private void SetControlUpdateModeFromDataSource(Control.ControlCollection controlCollection, ControlUpdateMode updateMode)
        {
            foreach (Control control in controlCollection)
            {
                if (control.DataBindings.Count > 0)
                {
                    control.DataBindings[0].ControlUpdateMode = updateMode;
                }
                if (control.Controls.Count > 0)
                {
                    SetControlUpdateModeFromDataSource(control.Controls, updateMode);
                }
            }
        }

        /// <summary>
        /// Stops every bound control on the forecast tab pages from writing back to its data
        /// source. Values then reach the rows only when UpdateDataSourceOnForecastControls copies
        /// them in. This handler records the error and shows the raw exception message.
        /// </summary>
        private void SuspendDataSourceUpdatingOnForecastControls()
        {
            try
            {
                foreach (UITabPage page in forecastsTab.TabPages)
                {
                    SuspendDataSourceUpdatingOnControls(page.Controls);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets DataSourceUpdateMode.Never on the first binding of each control, and recurses
        /// through nested containers such as group boxes inside a tab page.
        /// </summary>
        private void SuspendDataSourceUpdatingOnControls(Control.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection)
            {
                if (control.DataBindings.Count > 0)
                {
                    control.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.Never;
                }
                if (control.Controls.Count > 0)
                {
                    SuspendDataSourceUpdatingOnControls(control.Controls);
                }
            }
        }

        /// <summary>
        /// Unlike the other forecast helpers, this one records the exception and then rethrows it,
        /// so the caller decides how a failed write is reported.
        /// </summary>
        private void UpdateDataSourceOnForecastControls()
        {
            try
            {
                foreach (UITabPage page in forecastsTab.TabPages)
                {
                    UpdateControlsDataSource(page.Controls);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies a control's value into the column it is bound to in the binding source's current
        /// row. It covers only controls with exactly one binding whose data source is exactly a
        /// BindingSource, not a subclass, and has a current item. Each recursion level records and
        /// then rethrows, so one failure deep in the tree is recorded once for each level it passes
        /// through.
        /// </summary>
        private void UpdateControlsDataSource(Control.ControlCollection controlCollection)
        {
            try
            {
                foreach (Control control in controlCollection)
                {
                    if (control.DataBindings.Count == 1)
                    {
                        if (control.DataBindings[0].DataSource.GetType() == typeof(BindingSource) &&
                            ((BindingSource)control.DataBindings[0].DataSource).Current != null)
                        {
                            // Current must be a DataRowView. The bound field name picks the
                            // column, so a box bound to a field named January writes its value
                            // into row["January"].
                            DataRow row = ((DataRowView)((BindingSource)control.DataBindings[0].DataSource).Current).Row;
                            string fieldName = control.DataBindings[0].BindingMemberInfo.BindingField;
                            // Any control that passes these checks is cast to NumericEditBox.
                            // Another control type makes the cast throw, and the exception goes to
                            // the catch below.
                            row[fieldName] = ((Janus.Windows.GridEX.EditControls.NumericEditBox)control).Value;
                        }
                    }
                    if (control.Controls.Count > 0)
                    {
                        UpdateControlsDataSource(control.Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                throw;
            }
        }
        #endregion

        #region Historical Sales Forecast

        #region Sales forecast 1
        /// <summary>
        /// Rebuilds the first historical sales forecast whenever a month box changes. Series A's
        /// twelve months give four trimester averages, and series B's months give another four.
        /// Each step reads boxes written by earlier steps, so the order must stay as it is. A null
        /// box value makes a double cast throw, and the catch shows the general error message.
        /// </summary>
        private void sf1MonthTxtBox_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each trimester is the plain mean of its three months. For example, A's January
                // to March of 100, 110 and 120 give 110.
                sf1ATrimester1TxtBox.Value = ((double)sf1AJanuaryTxtBox.Value +
                                              (double)sf1AFebruaryTxtBox.Value +
                                              (double)sf1AMarchTxtBox.Value) / 3;

                sf1ATrimester2TxtBox.Value = ((double)sf1AAprilTxtBox.Value +
                                              (double)sf1AMayTxtBox.Value +
                                              (double)sf1AJuneTxtBox.Value) / 3;

                sf1ATrimester3TxtBox.Value = ((double)sf1AJulyTxtBox.Value +
                                              (double)sf1AAugustTxtBox.Value +
                                              (double)sf1ASeptemberTxtBox.Value) / 3;

                sf1ATrimester4TxtBox.Value = ((double)sf1AOctoberTxtBox.Value +
                                              (double)sf1ANovemberTxtBox.Value +
                                              (double)sf1ADecemberTxtBox.Value) / 3;

                sf1BTrimester1TxtBox.Value = ((double)sf1BJanuaryTxtBox.Value +
                                              (double)sf1BFebruaryTxtBox.Value +
                                              (double)sf1BMarchTxtBox.Value) / 3;

                sf1BTrimester2TxtBox.Value = ((double)sf1BAprilTxtBox.Value +
                                              (double)sf1BMayTxtBox.Value +
                                              (double)sf1BJuneTxtBox.Value) / 3;

                sf1BTrimester3TxtBox.Value = ((double)sf1BJulyTxtBox.Value +
                                              (double)sf1BAugustTxtBox.Value +
                                              (double)sf1BSeptemberTxtBox.Value) / 3;

                sf1BTrimester4TxtBox.Value = ((double)sf1BOctoberTxtBox.Value +
                                              (double)sf1BNovemberTxtBox.Value +
                                              (double)sf1BDecemberTxtBox.Value) / 3;

                // The overall average is the mean of the four trimester values just computed. For
                // example, 110, 120, 130 and 140 give 125.
                sf1ATrimestersAvgTxtBox.Value = ((double)sf1ATrimester1TxtBox.Value +
                                                 (double)sf1ATrimester2TxtBox.Value +
                                                 (double)sf1ATrimester3TxtBox.Value +
                                                 (double)sf1ATrimester4TxtBox.Value) / 4;

                sf1BTrimestersAvgTxtBox.Value = ((double)sf1BTrimester1TxtBox.Value +
                                                 (double)sf1BTrimester2TxtBox.Value +
                                                 (double)sf1BTrimester3TxtBox.Value +
                                                 (double)sf1BTrimester4TxtBox.Value) / 4;

                // The first forecast blends A's last trimester with A's average at 0.2 and 0.8.
                // For 140 and 125 that is 28 + 100 = 128.
                sf1ATrimester1ForecastTxtBox.Value = ((double)sf1ATrimester4TxtBox.Value * 0.2) +
                                                     ((double)sf1ATrimestersAvgTxtBox.Value * 0.8);

                // Each later forecast weights the previous B trimester at 0.2 and the previous
                // forecast at 0.8. With B's first trimester at 150 and the forecast above, 30 +
                // 102.4 = 132.4. The chain continues in the same way for forecasts 3 and 4.
                sf1ATrimester2ForecastTxtBox.Value = ((double)sf1BTrimester1TxtBox.Value * 0.2) +
                                                     ((double)sf1ATrimester1ForecastTxtBox.Value * 0.8);

                sf1ATrimester3ForecastTxtBox.Value = ((double)sf1BTrimester2TxtBox.Value * 0.2) +
                                                     ((double)sf1ATrimester2ForecastTxtBox.Value * 0.8);

                sf1ATrimester4ForecastTxtBox.Value = ((double)sf1BTrimester3TxtBox.Value * 0.2) +
                                                     ((double)sf1ATrimester3ForecastTxtBox.Value * 0.8);

                // Four axis labels, one for each forecast point in y, in trimester order.
                string[] x = new string[4] { "1o", "2o", "3o", "4o" };
                double[] y = new double[4] { (double)sf1ATrimester1ForecastTxtBox.Value,
                                        (double)sf1ATrimester2ForecastTxtBox.Value,
                                        (double)sf1ATrimester3ForecastTxtBox.Value,
                                        (double)sf1ATrimester4ForecastTxtBox.Value};
                // The forecasts overwrite the X and Y data of the first series in the first chart
                // group, so the chart always shows the latest four values.
                ChartDataSeries cds = sf1Chart.ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0];
                cds.X.CopyDataIn(x);
                cds.Y.CopyDataIn(y);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
