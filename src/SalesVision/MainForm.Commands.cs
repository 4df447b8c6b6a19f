/*
 * Handles the main window's lifetime and the ribbon commands for customers, periods, businesses,
 * expenses and receipts, all bound to the shared Data.DataSet. At startup the constructor binds
 * grids to the dataset's tables, Load checks the license and loads all data, and Shown accepts the
 * loaded rows so that later HasChanges calls reflect only user edits. Ribbon clicks go through one
 * switch on the command key, and grid events keep the Edit and Delete commands in step with the
 * selection. Saving commits pending edits on the forecast binding sources before Data.SaveAllData,
 * and runs when the user saves, leaves the periods panel, deletes grid records or closes the
 * window. The isFormLoaded and isRefreshingData flags stop saves during loading and refreshing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using Janus.Windows.UI.Dock;
using Janus.Windows.GridEX;
using Janus.Windows.Ribbon;

namespace SalesVision
{
    public partial class MainForm : Form
    {
        private int periodsGridLastRowPosition = -1;
        /// <summary>
        /// Name of the panel selected before the current panel change; it starts empty, so the
        /// first change never counts as leaving the periods panel.
        /// </summary>
        private string selectedPanelName = "";

        #region Constructors

        public MainForm()
        {
            // Inicializa componentes utilizados en el formulario
            InitializeComponent();

            try
            {
                // The wait cursor covers binding setup; the finally block restores the default
                // cursor even when setup fails.
                Cursor.Current = Cursors.WaitCursor;

                // Coloca el título
                Text = Globals.Application.AssemblyTitle;

                // Carga la configuración de la aplicación
                SalesVision.Properties.Settings.Default.Reload();

                // Define los Bindings a todos los objetos de interfaz de usuario cuyo DataSource es también la
                // aplicación
                SetDataBindings();

                // Each total box on the tcf side mirrors the matching Value on the pcf side,
                // without formatting, and is written back as soon as the property changes; the
                // third one follows the final total rather than a third subtotal.
                tcfTotal1TxtBox.DataBindings.Add("Value", pcfTotal1TxtBox, "Value", false,
                                                             DataSourceUpdateMode.OnPropertyChanged);
                tcfTotal2TxtBox.DataBindings.Add("Value", pcfTotal2TxtBox, "Value", false,
                                                             DataSourceUpdateMode.OnPropertyChanged);
                tcfTotal3TxtBox.DataBindings.Add("Value", pcfFinalTotalTxtBox, "Value", false,
                                                             DataSourceUpdateMode.OnPropertyChanged);

                // Suspende las actualizaciones de ForecastsDataSource en los controles que la tienen definida para ello
                SuspendDataSourceUpdatingOnForecastControls();

                // Reduce los paneles que muestran formularios de datos
                businessPanel.Closed = true;
                // All data panels start closed; panelManager_GroupSelectedPanelChanged opens the
                // ones that belong to the navigation panel the user picks.
                customersPanel.Closed = true;
                accountingPanel.Closed = true;
                receiptsDataPanel.Closed = true;
                expensesDataPanel.Closed = true;

                // Oculta los comandos necesarios
                refreshDataCommand.Visible = false;
                // Refresh and Save are hidden here, so users reach RefreshData and SaveData only
                // through code paths such as panel changes and form closing, not through these
                // buttons.
                saveDataCommand.Visible = false;
            }
            catch (Exception ex)
            {
                // Construction errors are shown and recorded but not rethrown, so the form is
                // still created even if some bindings failed.
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Constructors

        #region Event handlers

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Ejecución de la carga de datos
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // The product name and version are passed with the other license arguments;
                    // their meaning depends on the licenser and is not decided here.
                    CalvaNo.Licenser.InitLicense(SalesVision.Globals.Application.AssemblyProduct,
                                                           SalesVision.Globals.Application.AssemblyVersion, 30, 200,
                                                           "333");

                    // Any status other than Registered shows the About form, so the user sees it
                    // before the data loads.
                    if (CalvaNo.Licenser.Status != CalvaNo.LicenseStatus.Registered)
                    {
                        ShowAboutForm();
                    }

                    // An expired license closes the window after the About form has been
                    // dismissed.
                    if (CalvaNo.Licenser.Status == CalvaNo.LicenseStatus.Expired)
                    {
                        Close();
                    }
                }
                catch (Exception licenseException)
                {
                    // The splash screen is closed first, so the error message box is not hidden
                    // behind it.
                    SalesVision.Globals.Application.CloseSplash();
                    MessageBox.Show(SalesVision.Properties.Resources.GeneralExceptionMessage,
                                    Globals.Application.AssemblyTitle, MessageBoxButtons.OK);
                    ExceptionHandler.RecordException(licenseException);
                    Close();
                }

                // Data is loaded only after the license checks, and the command and status updates
                // that follow depend on the loaded rows.
                Data.GetAllData();
                ShowEconomicIndicatorsWarnings();
                UpdateCommands();
                UpdateStatusBar();
                // Selecting customers first and then periods makes the periods selection a real
                // change even if periods was already selected, so the panel-changed handler runs
                // and opens the right panels. isFormLoaded is still false here, so leaving the
                // customers panel never saves.
                navigationPanel.SelectedPanel = customersNavigationPanel;
                navigationPanel.SelectedPanel = periodsNavigationPanel;
                // Find returns the index of the first period whose IsDefault is true, so the
                // default period starts as the current row.
                periodsBindingSource.Position = periodsBindingSource.Find("IsDefault", true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Ejecución del método al momento de mostrar la interfaz de usuario

            try
            {
                // From here on, leaving the periods panel or calling SaveData writes to the
                // database; before this point both are skipped.
                isFormLoaded = true;
                // Marks every row loaded or touched during startup as unchanged, so later
                // HasChanges checks in RefreshData and FormClosing see only the user's edits.
                Data.DataSet.AcceptChanges();
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// One handler serves every ribbon command; the command's Key selects the action, and keys
        /// not listed here do nothing.
        /// </summary>
        private void ribbon_CommandClick(object sender, CommandEventArgs e)
        {
            // Ejecución de los comandos de la aplicación seleccionados por el usuario en la cinta de opciones

            Cursor.Current = Cursors.WaitCursor;
            // Both the current cursor and UseWaitCursor are set, so the wait cursor stays in place
            // even if a dialog or a control resets Cursor.Current; the finally block clears both.
            UseWaitCursor = true;

            try
            {
                switch (e.Command.Key)
                {
                    case "NewCustomer":
                        NewCustomer();
                        break;
                    case "NewBusiness":
                        NewBusiness();
                        break;
                    case "NewPeriod":
                        NewPeriod();
                        break;
                    case "NewExpense":
                        NewExpense();
                        break;
                    case "NewReceipt":
                        NewReceipt();
                        break;
                    case "Edit":
                        // A period is edited only while the periods navigation panel is both
                        // visible and selected, so a hidden periods grid never supplies the row.
                        if (periodsNavigationPanel.Visible && navigationPanel.SelectedPanel == periodsNavigationPanel)
                        {
                            EditData(periodsGrid.GetRow());
                        }

                        if (customersPanel.Visible)
                        {
                            EditData(customersGrid.GetRow());
                        }
                        else if (accountingPanel.Visible)
                        {
                            // Inside the accounting panel, expenses take precedence: receipts are
                            // edited only when the expenses panel is not visible.
                            if (expensesDataPanel.Visible)
                            {
                                EditData(expensesGrid.GetRow());
                            }
                            else if (receiptsDataPanel.Visible)
                            {
                                EditData(receiptsGrid.GetRow());
                            }
                        }

                        break;
                    case "Delete":
                        // These checks are separate ifs rather than else-ifs, so every delete
                        // routine whose panel is visible runs in turn.
                        if (customersPanel.Visible)
                        {
                            DeleteCustomer();
                        }

                        if (businessPanel.Visible && navigationPanel.SelectedPanel == periodsNavigationPanel)
                        {
                            DeleteBusiness();
                        }

                        if (accountingPanel.Visible)
                        {
                            if (expensesDataPanel.Visible)
                            {
                                DeleteExpense();
                            }

                            if (receiptsDataPanel.Visible)
                            {
                                DeleteReceipt();
                            }
                        }

                        break;
                    case "SaveData":
                        SaveData();
                        break;
                    case "RefreshData":
                        RefreshData();
                        break;
                    case "DeleteMonthlyRevenue":
                        DeleteMonthlyRevenue();
                        break;
                    case "ReportsData":
                        ShowReportsDataForm();
                        break;
                    case "Report":
                        ShowReport();
                        break;
                    case "AboutApp":
                        ShowAboutForm();
                        break;
                    case "ClearFilters":
                        ClearFilters();
                        break;
                    case "Backup":
                        ShowBackupForm();
                        break;
                    case "EditColumns":
                        EditColumns();
                        break;
                    case "ChangeDatabase":
                        ShowChangeDatabaseForm(false);
                        break;
                    case "ResetGridSettings":
                        ResetGridSettings();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// The wait cursor set here stays until the finally block of the panel-changed handler
        /// resets it.
        /// </summary>
        private void panelManager_GroupSelectedPanelChanging(object sender, GroupSelectedPanelChangingEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;
        }

        private void panelManager_GroupSelectedPanelChanged(object sender, GroupSelectedPanelChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;

            try
            {
                // Each data panel is opened only when its navigation panel is the one selected, so
                // switching panels closes the data panels of the others.
                customersPanel.Closed = e.SelectedPanel != customersNavigationPanel;
                customersDataPanel.Closed = e.SelectedPanel != customersNavigationPanel;
                businessPanel.Closed = e.SelectedPanel != periodsNavigationPanel;
                forecastsPanel.Closed = e.SelectedPanel != periodsNavigationPanel;
                accountingPanel.Closed = e.SelectedPanel != accountingNavigationPanel;

                // When accounting is shown with neither sub-panel open, expenses is opened and
                // receipts kept closed, so accounting always shows one grid.
                if (receiptsDataPanel.Closed && expensesDataPanel.Closed)
                {
                    expensesDataPanel.Closed = false;
                    receiptsDataPanel.Closed = true;
                }

                // selectedPanelName still holds the previous panel here, so this saves when the
                // user leaves periods, for example periods to customers. It does not save during
                // startup, because isFormLoaded is still false then.
                if (selectedPanelName == periodsNavigationPanel.Name && isFormLoaded)
                {
                    SaveData();
                }

                // The new panel name is recorded only after the save check, so the next change
                // compares against this panel.
                selectedPanelName = e.SelectedPanel.Name;
                // Commands and status are refreshed after the panels open or close, because
                // UpdateCommands reads their Closed state.
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                UseWaitCursor = false;
            }
        }

        private void forecastsTab_ChangingSelectedTab(object sender, Janus.Windows.UI.Tab.TabCancelEventArgs e)
        {
        }

        private void forecastsTab_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
        {
        }

        /// <summary>
        /// Shared by the grids; a double-click passes the clicked row to EditData, which ignores
        /// non-record rows such as group headers.
        /// </summary>
        private void grid_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            EditData(e.Row);
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Edit and Delete are enabled only while exactly one record row is selected, so
                // every selection change has to re-evaluate them.
                UpdateCommands();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void grid_CurrentLayoutChanging(object sender, CancelEventArgs e)
        {
            try
            {
                // Shared by several grids, so the grid is taken from the sender.
                GridEX grid = (GridEX) sender;

                if (grid.CurrentLayout != null)
                {
                    // The grid's current settings are written into the layout being left, so they
                    // are not lost when the grid switches layout.
                    grid.CurrentLayout.Update();
                }

                // Rows are fetched again after the layout is stored, so the grid shows its data
                // under the new layout.
                grid.Refetch();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Adding or removing rows can change whether a single record is selected, so commands and
        /// status are refreshed.
        /// </summary>
        private void grid_RowCountChanged(object sender, EventArgs e)
        {
            UpdateCommands();
            UpdateStatusBar();
        }

        private void grid_DeletingRecords(object sender, CancelEventArgs e)
        {
            // Answering No cancels the deletion; answering Yes lets it go ahead, and
            // grid_RecordsDeleted then saves it.
            if (MessageBox.Show(Properties.Resources.DeleteDataConfirmationMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void grid_RecordsDeleted(object sender, EventArgs e)
        {
            try
            {
                // Deletions are saved at once. If the save fails, only the deletions are
                // rejected; other pending changes stay for the next save.
                Data.SaveAllData();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                // Only rows still in the Deleted state are restored, because RejectDeletedRows
                // leaves added and modified rows untouched.
                RejectDeletedRows();
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        #endregion Event handlers

        #region Methods

        /// <summary>
        /// Undoes the deletions that a failed save left pending, and keeps every other pending
        /// change. Periods come before businesses, and businesses before their forecasts, so a
        /// restored row finds its restored parent.
        /// </summary>
        private static void RejectDeletedRows()
        {
            // Select with DataViewRowState.Deleted returns an array of the deleted rows, so
            // calling RejectChanges on them does not disturb the loop over the table.
            foreach (DataTable table in Data.DataSet.Tables)
            {
                foreach (DataRow row in table.Select("", "", DataViewRowState.Deleted))
                {
                    row.RejectChanges();
                }
            }
        }

        /// <summary>
        /// Binds the four list binding sources to their tables in the shared dataset; the dataset
        /// must already exist, and errors are shown and recorded without being rethrown.
        /// </summary>
        private void SetDataBindings()
        {
            try
            {
                customersBindingSource.DataSource = Data.DataSet;
                customersBindingSource.DataMember = Data.DataSet.Customers.TableName;
                periodsBindingSource.DataSource = Data.DataSet;
                periodsBindingSource.DataMember = Data.DataSet.Periods.TableName;
                expensesBindingSource.DataSource = Data.DataSet;
                expensesBindingSource.DataMember = Data.DataSet.Expenses.TableName;
                receiptsBindingSource.DataSource = Data.DataSet;
                receiptsBindingSource.DataMember = Data.DataSet.Receipts.TableName;
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the edit form for the record behind a grid row; a null row does nothing, and a
        /// non-record row only refreshes the commands.
        /// </summary>
        private void EditData(GridEXRow row)
        {
            try
            {
                if (row != null)
                {
                    if (row.RowType == RowType.Record)
                    {
                        // The grid table key selects the edit routine, and each routine receives
                        // the row's ID. For periods, the row is read from the periods grid's
                        // current row.
                        switch (row.Table.Key)
                        {
                            case "Periods":
                                DataRowView periodsDataRowView = periodsGrid.GetRow().DataRow as DataRowView;
                                SalesVisionDataSet.PeriodsRow periodRow =
                                    periodsDataRowView.Row as SalesVisionDataSet.PeriodsRow;
                                EditPeriod(periodRow.PeriodID);
                                break;
                            case "Customers":
                                DataRowView customersDataRowView = row.DataRow as DataRowView;
                                SalesVisionDataSet.CustomersRow customersRow =
                                    customersDataRowView.Row as SalesVisionDataSet.CustomersRow;
                                EditCustomer(customersRow.CustomerID);
                                break;
                            case "Receipts":
                                DataRowView receiptsDataRowView = row.DataRow as DataRowView;
                                SalesVisionDataSet.ReceiptsRow receiptsRow =
                                    receiptsDataRowView.Row as SalesVisionDataSet.ReceiptsRow;
                                EditReceipt(receiptsRow.ReceiptID);
                                break;
                            case "Expenses":
                                DataRowView expensesDataRowView = row.DataRow as DataRowView;
                                SalesVisionDataSet.ExpensesRow expensesRow =
                                    expensesDataRowView.Row as SalesVisionDataSet.ExpensesRow;
                                EditExpense(expensesRow.ExpenseID);
                                break;
                        }
                    }

                    UpdateCommands();
                }
            }
            catch (Exception ex)
            {
                // The refresh flag is cleared on failure, so a failed edit does not leave data
                // refreshing marked as running.
                Globals.Application.IsRefreshingData = false;
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage + ex.Message,
                                Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Every command is disabled first and then enabled again for each open panel that meets
        /// its conditions. So if two rows are selected, or the selection is a group row, Edit and
        /// Delete stay off.
        /// </summary>
        private void UpdateCommands()
        {
            // Activación y desactivación de botones y demás controles de la cinta de opciones
            // dependiendo del tipo de grid seleccionado
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                editCommand.Enabled = false;
                deleteCommand.Enabled = false;
                filtersRibbonGroup.Visible = false;

                // Condiciones para las opciones relativas a los datos mensuales
                if (!periodsNavigationPanel.Closed && navigationPanel.SelectedPanel == periodsNavigationPanel
                    && periodsGrid.RootTable != null && periodsGrid.SelectedItems.Count == 1
                    && periodsGrid.SelectedItems[0].Position >= 0
                    && periodsGrid.GetRow(periodsGrid.SelectedItems[0].Position).Table.Key
                    == "Periods" && periodsGrid.GetRow(periodsGrid.SelectedItems[0].Position).RowType
                    == RowType.Record)
                {
                    editCommand.Enabled = true;
                    deleteCommand.Enabled = true;
                }

                // Condiciones para las opciones relativas a datos de clientes
                if (!customersPanel.Closed)
                {
                    // Filters appear for customers, expenses and receipts but not for periods.
                    filtersRibbonGroup.Visible = true;

                    // Edit and delete for customers have commands of their own; they are reset
                    // here each time, as the general commands are above.
                    editCustomerCommand.Enabled = false;
                    deleteCustomerCommand.Enabled = false;

                    if (customersGrid.RootTable != null && customersGrid.SelectedItems.Count == 1 &&
                        customersGrid.SelectedItems[0].Position >= 0
                        && customersGrid.GetRow(customersGrid.SelectedItems[0].Position).Table.Key
                        == "Customers" && customersGrid.GetRow(customersGrid.SelectedItems[0].Position).RowType
                        == RowType.Record)
                    {
                        editCommand.Enabled = true;
                        editCustomerCommand.Enabled = true;
                        deleteCommand.Enabled = true;
                        deleteCustomerCommand.Enabled = true;
                    }
                }

                // Condiciones para las opciones relativas a gastos y recibos
                if (!accountingPanel.Closed)
                {
                    if (!expensesDataPanel.Closed)
                    {
                        filtersRibbonGroup.Visible = true;

                        if (expensesGrid.RootTable != null && expensesGrid.SelectedItems.Count == 1 &&
                            expensesGrid.SelectedItems[0].Position >= 0
                            && expensesGrid.GetRow(expensesGrid.SelectedItems[0].Position).Table.Key
                            == "Expenses" && expensesGrid.GetRow(expensesGrid.SelectedItems[0].Position).RowType
                            == RowType.Record)
                        {
                            editCommand.Enabled = true;
                            deleteCommand.Enabled = true;
                        }
                    }

                    if (!receiptsDataPanel.Closed)
                    {
                        filtersRibbonGroup.Visible = true;

                        if (receiptsGrid.RootTable != null && receiptsGrid.SelectedItems.Count == 1 &&
                            receiptsGrid.SelectedItems[0].Position >= 0 &&
                            receiptsGrid.GetRow(receiptsGrid.SelectedItems[0].Position).Table.Key
                            == "Receipts" && receiptsGrid.GetRow(receiptsGrid.SelectedItems[0].Position).RowType
                            == RowType.Record)
                        {
                            editCommand.Enabled = true;
                            deleteCommand.Enabled = true;
                        }
                    }
                }

                // Reports are offered only while the periods navigation panel is selected.
                reportsRibbonGroup.Visible = navigationPanel.SelectedPanel == periodsNavigationPanel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void UpdateStatusBar()
        {
        }

        private void SetStatusBarInfo(string text)
        {
            // The status bar is painted at once, so the text shows while a save is running.
            infoCommand.Text = text;
            // Update repaints the status bar immediately instead of waiting for the message loop,
            // which is still busy with the save.
            statusBar.Update();
        }

        /// <summary>
        /// Saves the user's edits to the database; errors are shown and recorded here and never
        /// rethrown, so callers find out about a failed save by checking HasChanges afterwards.
        /// </summary>
        private void SaveData()
        {
            // Guarda los datos de la aplicación a la base de datos

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetStatusBarInfo(Properties.Resources.SavingDataMessage);

                // Saving is skipped before Shown has run and while RefreshData is running, so a
                // panel change during startup or refresh cannot write to the database.
                if (isFormLoaded && !isRefreshingData)
                {
                    // The grids and binding sources first commit their pending edits into the
                    // dataset rows, so the save includes values that are still being typed.
                    monthlyExpensesGrid.UpdateData();
                    monthlyRevenuesGrid.UpdateData();
                    historicalSalesForecastBindingSource.EndEdit();
                    marketTrendSalesForecastBindingSource.EndEdit();
                    productionCostForecastBindingSource.EndEdit();
                    monthlyExpensesBindingSource.EndEdit();
                    monthlyRevenuesBindingSource.EndEdit();
                    totalCostForecastBindingSource.EndEdit();
                    profitForecastBindingSource.EndEdit();
                    economicIndicatorsBindingSource.EndEdit();
                    businessesBindingSource.EndEdit();
                    // The forecast controls stop taking values from the data source while their
                    // own values are pushed into it and saved. The finally block sets them back to
                    // OnPropertyChanged, even if the save fails.
                    SetForecastControlsUpdateModeFromDataSource(ControlUpdateMode.Never);
                    UpdateDataSourceOnForecastControls();
                    Data.SaveAllData();
                }
            }
            catch (Exception e)
            {
                SetStatusBarInfo("");
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
            finally
            {
                SetStatusBarInfo("");
                SetForecastControlsUpdateModeFromDataSource(ControlUpdateMode.OnPropertyChanged);
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Reloads all data from the database file, asks before discarding unsaved edits, and keeps
        /// the same period selected when it still exists.
        /// </summary>
        private void RefreshData()
        {
            // Actualiza los datos

            try
            {
                // Set first so that any SaveData triggered during the refresh is skipped; the
                // finally block clears it even on the early return below.
                isRefreshingData = true;
                // Pending edits are committed before HasChanges is checked, so a value still being
                // typed counts as unsaved.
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

                if (Data.DataSet.HasChanges())
                {
                    if (MessageBox.Show(Properties.Resources.UnsavedDataOnRefreshDataMessage,
                                        Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;

                // The file path is built from the data folder and the database file name; if the
                // file is missing, only a warning is shown and the data in memory is kept.
                if (File.Exists(Data.DatabaseFilePath + Properties.Resources.DatabaseFileName))
                {
                    // -1 stands for "no period selected", and Find then returns -1 for it, so the
                    // position is left unchanged.
                    int periodID = -1;

                    if (periodsGrid.GetRow() != null && periodsGrid.GetRow().RowType == RowType.Record)
                    {
                        // The ID is read from the grid cell before reloading, because GetAllData
                        // replaces the rows and the current position.
                        periodID = Int32.Parse(periodsGrid.GetRow().Cells["PeriodID"].Value.ToString());
                    }

                    Data.GetAllData();
                    // Find returns the index of the reloaded period with the same PeriodID, or -1
                    // if it no longer exists, which is why the position is only set when the index
                    // is zero or more.
                    int positionForEditedPeriod = periodsBindingSource.Find("PeriodID", periodID);

                    if (positionForEditedPeriod >= 0)
                    {
                        periodsBindingSource.Position = positionForEditedPeriod;
                    }
                }
                else
                {
                    MessageBox.Show(
                        String.Format(Properties.Resources.DatabaseNotFoundMessage, Data.DatabaseFilePath),
                        Globals.Application.AssemblyTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
            finally
            {
                isRefreshingData = false;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        #endregion Methods

        #region Clock

        /// <summary>
        /// The long date and short time strings follow the current culture's formats.
        /// </summary>
        private void clockTimer_Tick(object sender, EventArgs e)
        {
            // DateTime.Now is read once, so date and time come from the same moment.
            DateTime now = DateTime.Now;
            clockCommand.Text = now.ToLongDateString() + " " + now.ToShortTimeString();
        }

        #endregion Clock

        /// <summary>
        /// Commits every pending edit and saves before closing; if the save leaves changes pending,
        /// the user can cancel the close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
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
                SaveData();
                // A failed save leaves the edits pending: the window stays open unless the user
                // agrees to lose them.
                if (Data.DataSet.HasChanges() && MessageBox.Show(Properties.Resources.UnsavedDataOnRefreshDataMessage,
                        Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                // The window is hidden before the settings are saved, so it disappears at once
                // while saving finishes.
                Hide();

                // Guarda la configuración de la aplicación
                SalesVision.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Opens the reports data form as a modal dialog; any error is shown with the general
        /// message and recorded.
        /// </summary>
        private void ShowReportsDataForm()
        {
            try
            {
                ReportsDataForm form = new ReportsDataForm();
                // ShowDialog blocks until the reports data form closes; it is disposed then.
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
