/*
 * Recalculates the main form's forecasting screens whenever their inputs change: the quarterly
 * forecasts, production and total cost subtotals, the profit forecast, the monthly revenue and
 * expense grids, and the economic ratios. Results are written into form controls that other
 * handlers then read back. The revenue grid fills pfTurnoverTxtBox, the expense grid fills
 * pfSalesCostTxtBox, and the total cost handler fills the administrative, selling and exceptional
 * expense boxes. Together these are the inputs of profitForecastTxtBox_ValueChanged. Every method
 * except CalculateMonthlyExpensesGridRow catches all exceptions, shows the general error message
 * and records the exception, so one failing step stops the rest of that recalculation.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.Common;
using C1.C1Report;


namespace SalesVision
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Sub-Forecast 2nd Method Event Handlers

		/// <summary>
		/// Builds two forecasts from two years of monthly figures, A and B. The steps run in a
		/// strict order because each one reads back boxes written just above it.
		/// </summary>
		private void sf2MonthTxtBox_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                // Each quarter box holds the mean of its three months. For example, January 90,
                // February 100 and March 110 give 100. Unboxing a null Value or a non-double Value
                // throws here, which jumps to the catch and leaves the later boxes unchanged.
                sf2ATrimester1TxtBox.Value = ((double)sf2AJanuaryTxtBox.Value + (double)sf2AFebruaryTxtBox.Value + (double)sf2AMarchTxtBox.Value) / 3;
                sf2ATrimester2TxtBox.Value = ((double)sf2AAprilTxtBox.Value + (double)sf2AMayTxtBox.Value + (double)sf2AJuneTxtBox.Value) / 3;
                sf2ATrimester3TxtBox.Value = ((double)sf2AJulyTxtBox.Value + (double)sf2AAugustTxtBox.Value + (double)sf2ASeptemberTxtBox.Value) / 3;
                sf2ATrimester4TxtBox.Value = ((double)sf2AOctoberTxtBox.Value + (double)sf2ANovemberTxtBox.Value + (double)sf2ADecemberTxtBox.Value) / 3;
                sf2BTrimester1TxtBox.Value = ((double)sf2BJanuaryTxtBox.Value + (double)sf2BFebruaryTxtBox.Value + (double)sf2BMarchTxtBox.Value) / 3;
                sf2BTrimester2TxtBox.Value = ((double)sf2BAprilTxtBox.Value + (double)sf2BMayTxtBox.Value + (double)sf2BJuneTxtBox.Value) / 3;
                sf2BTrimester3TxtBox.Value = ((double)sf2BJulyTxtBox.Value + (double)sf2BAugustTxtBox.Value + (double)sf2BSeptemberTxtBox.Value) / 3;
                sf2BTrimester4TxtBox.Value = ((double)sf2BOctoberTxtBox.Value + (double)sf2BNovemberTxtBox.Value + (double)sf2BDecemberTxtBox.Value) / 3;
                // The yearly average is taken over the four quarter means, so these lines must run
                // after the eight quarter lines above.
                sf2ATrimestersAvgTxtBox.Value = ((double)sf2ATrimester1TxtBox.Value + (double)sf2ATrimester2TxtBox.Value + (double)sf2ATrimester3TxtBox.Value + (double)sf2ATrimester4TxtBox.Value) / 4;
                sf2BTrimestersAvgTxtBox.Value = ((double)sf2BTrimester1TxtBox.Value + (double)sf2BTrimester2TxtBox.Value + (double)sf2BTrimester3TxtBox.Value + (double)sf2BTrimester4TxtBox.Value) / 4;

                // Single smoothing with weight 0.2 on the newest actual value and 0.8 on the
                // previous forecast. The first quarter starts from year A's fourth quarter and
                // year A's average. With A4 = 120 and an average of 100, the result is 24 + 80 =
                // 104.
                sf2ATrimester1ForecastTxtBox.Value = 0.2 * (double)sf2ATrimester4TxtBox.Value + 0.8 * (double)sf2ATrimestersAvgTxtBox.Value;
                // Each later quarter smooths year B's previous quarter into the preceding
                // forecast. With B1 = 110 and a prior forecast of 104, the result is 22 + 83.2 =
                // 105.2. Year B's fourth quarter is never used.
                sf2ATrimester2ForecastTxtBox.Value = 0.2 * (double)sf2BTrimester1TxtBox.Value + 0.8 * (double)sf2ATrimester1ForecastTxtBox.Value;
                sf2ATrimester3ForecastTxtBox.Value = 0.2 * (double)sf2BTrimester2TxtBox.Value + 0.8 * (double)sf2ATrimester2ForecastTxtBox.Value;
                sf2ATrimester4ForecastTxtBox.Value = 0.2 * (double)sf2BTrimester3TxtBox.Value + 0.8 * (double)sf2ATrimester3ForecastTxtBox.Value;

                // The trend method's initial level is year A's average. sf2InitialTrendTxtBox is
                // only read, never set, here.
                sf2InitialForecastStTxtBox.Value = sf2ATrimestersAvgTxtBox.Value;
                sf2ForecastSt1TxtBox.Value = 0.2 * (double)sf2ATrimester4TxtBox.Value + 0.8 * (double)sf2InitialForecastStTxtBox.Value;
                // Like the later trend steps, the first one takes 0.3 of the level change, here
                // from the initial level. With an initial level of 80, a level of 84 and an
                // initial trend of 0, Trend1 = 0.3*(84-80) = 1.2.
                sf2Trend1TxtBox.Value = 0.3 * ((double)sf2ForecastSt1TxtBox.Value - (double)sf2InitialForecastStTxtBox.Value) + 0.7 * (double)sf2InitialTrendTxtBox.Value;

                // Each later level smooths the newest actual value with the previous level plus
                // the previous trend. With the figures in the comment above (level 84, trend 1.2)
                // and B1 = 110, the result is 0.2*110 + 0.8*85.2 = 90.16.
                sf2ForecastSt2TxtBox.Value = 0.2 * (double)sf2BTrimester1TxtBox.Value + 0.8 * ((double)sf2Trend1TxtBox.Value + (double)sf2ForecastSt1TxtBox.Value);
                // Continuing that example, Trend2 = 0.3*(90.16 - 84) + 0.7*1.2 = 1.848 + 0.84 =
                // 2.688.
                sf2Trend2TxtBox.Value = 0.3 * ((double)sf2ForecastSt2TxtBox.Value - (double)sf2ForecastSt1TxtBox.Value) + 0.7 * (double)sf2Trend1TxtBox.Value;

                sf2ForecastSt3TxtBox.Value = 0.2 * (double)sf2BTrimester2TxtBox.Value + 0.8 * ((double)sf2Trend2TxtBox.Value + (double)sf2ForecastSt2TxtBox.Value);
                sf2Trend3TxtBox.Value = 0.3 * ((double)sf2ForecastSt3TxtBox.Value - (double)sf2ForecastSt2TxtBox.Value) + 0.7 * (double)sf2Trend2TxtBox.Value;

                sf2ForecastSt4TxtBox.Value = 0.2 * (double)sf2BTrimester3TxtBox.Value + 0.8 * ((double)sf2Trend3TxtBox.Value + (double)sf2ForecastSt3TxtBox.Value);
                sf2Trend4TxtBox.Value = 0.3 * ((double)sf2ForecastSt4TxtBox.Value - (double)sf2ForecastSt3TxtBox.Value) + 0.7 * (double)sf2Trend3TxtBox.Value;

                // The trend forecast for each quarter is that quarter's trend plus its level. In
                // the example above, quarter 2 shows 2.688 + 90.16 = 92.848.
                sf2TrendForecastTrimester1TxtBox.Value = (double)sf2Trend1TxtBox.Value + (double)sf2ForecastSt1TxtBox.Value;
                sf2TrendForecastTrimester2TxtBox.Value = (double)sf2Trend2TxtBox.Value + (double)sf2ForecastSt2TxtBox.Value;
                sf2TrendForecastTrimester3TxtBox.Value = (double)sf2Trend3TxtBox.Value + (double)sf2ForecastSt3TxtBox.Value;
                sf2TrendForecastTrimester4TxtBox.Value = (double)sf2Trend4TxtBox.Value + (double)sf2ForecastSt4TxtBox.Value;

                // The four labels become the X values and the smoothing forecasts become the Y
                // values. Both arrays must have the same length.
                string[] xArray = { "1o", "2o", "3o", "4o" };
                double[] yArray = {(double) sf2ATrimester1ForecastTxtBox.Value,
                                  (double) sf2ATrimester2ForecastTxtBox.Value,
                                  (double) sf2ATrimester3ForecastTxtBox.Value,
                                  (double) sf2ATrimester4ForecastTxtBox.Value};

                // Only the first series of the first chart group is refreshed, so the chart must
                // already contain that group and series. Otherwise the indexer throws and the
                // catch runs.
                C1.Win.C1Chart.ChartDataSeries chartDataSeries = sf2Chart1.ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0];
                chartDataSeries.X.CopyDataIn(xArray);
                chartDataSeries.Y.CopyDataIn(yArray);

                // The second chart shows the trend forecasts computed above, using the same
                // labels.
                string[] xArray2 = { "1o", "2o", "3o", "4o" };
                double[] yArray2 = {(double) sf2TrendForecastTrimester1TxtBox.Value,
                                  (double) sf2TrendForecastTrimester2TxtBox.Value,
                                  (double) sf2TrendForecastTrimester3TxtBox.Value,
                                  (double) sf2TrendForecastTrimester4TxtBox.Value};

                C1.Win.C1Chart.ChartDataSeries chartDataSeries2 = sf2Chart2.ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0];
                chartDataSeries2.X.CopyDataIn(xArray2);
                chartDataSeries2.Y.CopyDataIn(yArray2);
            }
            catch (Exception ex)
            {
                // Any failure in the chain is reported with the general message and then recorded.
                // Values written before the failing line remain on screen.
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		#endregion

		#region Production Cost Forecast Event Handlers

		/// <summary>
		/// Recomputes the production cost subtotals and totals. Subtotals come first because the
		/// totals read them back from their boxes.
		/// </summary>
		private void productionCostForecastTxtBox_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                /*
                // ----------------------------------------------------------------------------------------
                // Κάθε φορά που "παίζουμε" με τα δεδομένα του πολυ-επίπεδου πίνακα της Κόστους Παραγωγής
                // πρέπει, επίσης, να ενημερώνονται και τα λοιπά πεδία της οθόνης συνολικά αποτελέσματα κτλ
                // ----------------------------------------------------------------------------------------
                */
                materialsPurchaseTxtBox.Value = (double)rawMaterialsNumericEditBox.Value + (double)supportingMaterialsNumericEditBox.Value + (double)packingMaterialsPurchaseNumericEditBox.Value;
                // Special costs are transportation, weighting and insurance. They join the
                // materials purchase and maintenance expenses in pcfTotal1 below.
                specialCostsTxtBox.Value = (double)transportationTxtBox.Value + (double)weightingTxtBox.Value + (double)insuranceTxtBox.Value;
                // Total 1 covers materials, special costs and maintenance expenses. Total 2 below
                // covers work cost and industry expenses. The final total is their sum.
                pcfTotal1TxtBox.Value = (double)materialsPurchaseTxtBox.Value + (double)specialCostsTxtBox.Value + (double)maintenanceExpensesTxtBox.Value;
                workCostTxtBox.Value = (double)regularFeesTxtBox.Value + (double)exceptionalFeesTxtBox.Value;
                industryExpensesTxtBox.Value = (double)deprecationTxtBox.Value + (double)maintenanceRepairTxtBox.Value + (double)useRightsTxtBox.Value;
                pcfTotal2TxtBox.Value = (double)workCostTxtBox.Value + (double)industryExpensesTxtBox.Value;
                // For example, a total 1 of 500 and a total 2 of 300 give a final total of 800.
                pcfFinalTotalTxtBox.Value = (double)pcfTotal1TxtBox.Value + (double)pcfTotal2TxtBox.Value;
            }
            catch (Exception ex)
            {
                // A null or non-double Value in any input box ends the chain here, and the boxes
                // already updated keep their new values.
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		#endregion		

		#region Monthly Expenses Event Handlers

		/// <summary>
		/// After a row's total is refreshed, the grid's total-row "RowTotal" cell becomes the
		/// expense total. That value is copied into the profit forecast's sales cost.
		/// </summary>
		private void monthlyExpensesGrid_FormattingRow(object sender, RowLoadEventArgs e)
		{
            try
            {
                // The row sum is computed before the total row is read, so the grid total includes
                // this row's fresh "RowTotal" value.
                CalculateMonthlyExpensesGridRow(e.Row);
                // The total cell is parsed from its string form with the current culture. If the
                // total row or its value is null, an exception is raised and handled by the catch.
                monthlyAnalysisTotalExpensesTxtBox.Value = double.Parse(monthlyExpensesGrid.GetTotalRow().Cells["RowTotal"].Value.ToString());
                // This value is the sales cost that profitForecastTxtBox_ValueChanged subtracts
                // from turnover.
                pfSalesCostTxtBox.Value = monthlyAnalysisTotalExpensesTxtBox.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		/// <summary>
		/// Fills each row's total while the grid loads its rows, without touching the summary
		/// boxes.
		/// </summary>
		private void monthlyExpensesGrid_LoadingRow(object sender, RowLoadEventArgs e)
		{
            try
            {
                // Errors from the helper are caught here, because the helper has no handler of its
                // own.
                CalculateMonthlyExpensesGridRow(e.Row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		/// <summary>
		/// Keeps edited month cells numeric, so the row sum and later parsing never meet a DBNull.
		/// </summary>
		private void monthlyExpensesGrid_CellEdited(object sender, ColumnActionEventArgs e)
		{
            try
            {
                // A column without a Tag is skipped entirely, and only columns tagged "Month" are
                // checked.
                if (e.Column.Tag != null)
                {
                    if (e.Column.Tag.ToString() == "Month") // Αν επέλεξε στοιχείο μεταξύ κολώνες των μηνών
                    {
                        // Έλεγχος αν μέσα στο κελί που άλλαξε δεν υπάρχει κάποια τιμή, οπότε αρχικοποιούμε αυτό με την τιμή '0'
                        object CellValue = monthlyExpensesGrid.GetRow().Cells[e.Column].Value;
                        // Only DBNull is replaced with 0. A plain null is left as it is, and the
                        // row sum skips null cells anyway.
                        if (CellValue == System.DBNull.Value)
                        {
                            monthlyExpensesGrid.GetRow().Cells[e.Column].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}
		#endregion

		#region Total Cost Forecast Event Handlers

		/// <summary>
		/// Recomputes the total cost forecast. It also pushes three of its totals into the profit
		/// forecast boxes.
		/// </summary>
		private void totalCostForecastTxtBox_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                // Total fees combine accounting, computerization, headship and external partners'
                // fees. They feed the operational total with the command expenses and the first
                // employees' insurance.
                tcfTotalFeesTxtBox.Value = (double)tcfAccountingTxtBox.Value + (double)tcfComputerizationTxtBox.Value + (double)tcfHeadshipTxtBox.Value + (double)tcfExternalPartnersFeesTxtBox.Value;
                tcfTotalCommandExpensesTxtBox.Value = (double)tcfDEHTxtBox.Value + (double)tcfOTETxtBox.Value + (double)tcfWateringTxtBox.Value + (double)tcfHeatingTxtBox.Value + (double)tcfCleaningTxtBox.Value;
                tcfTotalOperationalCommandExpensesTxtBox.Value = (double)tcfTotalFeesTxtBox.Value + (double)tcfTotalCommandExpensesTxtBox.Value + (double)tcfEmployeesInsurance1TxtBox.Value;
                // Total 4 equals the operational command expenses and becomes the administrative
                // expenses of the profit forecast.
                tcfTotal4TxtBox.Value = tcfTotalOperationalCommandExpensesTxtBox.Value;
                pfAdministrativeExpensesTxtBox.Value = tcfTotal4TxtBox.Value;
                tcfPromotionStaffWagesTxtBox.Value = (double)tcfSellersFeesTxtBox.Value + (double)tcfMarketingServicesTxtBox.Value + (double)tcfDistributionServicesTxtBox.Value;
                // Selling expenses add promotion staff wages, transport, rents, promotion and the
                // second employees' insurance. Total 5 carries this figure into the profit
                // forecast.
                tcfSellingExpensesTxtBox.Value = (double)tcfPromotionStaffWagesTxtBox.Value + (double)tcfDistributionTransportaionExpensesTxtBox.Value + (double)tcfWarehousesOfficesRentsTxtBox.Value + (double)tcfPromotionExpensesTxtBox.Value + (double)tcfEmployeesInsurance2TxtBox.Value;
                tcfTotal5TxtBox.Value = tcfSellingExpensesTxtBox.Value;
                pfsellingExpensesTxtBox.Value = tcfTotal5TxtBox.Value;
                // Extraordinary expenses sum six damage, penalty and charity inputs. Total 6
                // carries them into the profit forecast's exceptional expenses.
                tcfExtraordinaryExpensesTxtBox.Value = (double)tcfMachineDamageTxtBox.Value + (double)tcfVehiclesDamageTxtBox.Value + (double)tcfFinesTxtBox.Value + (double)tcfCharityPurposesTxtBox.Value + (double)tcfFinancialPenaltiesTxtBox.Value + (double)tcfJudicialExpensesTxtBox.Value;
                tcfTotal6TxtBox.Value = tcfExtraordinaryExpensesTxtBox.Value;
                pfExceptionalExpensesTxtBox.Value = tcfTotal6TxtBox.Value;
                // tcfTotal3TxtBox is read as it stands, because this handler does not set it. For
                // example, totals of 200, 100, 50 and 10 give 360.
                tcfFinalTotalTxtBox.Value = (double)tcfTotal3TxtBox.Value + (double)tcfTotal4TxtBox.Value + (double)tcfTotal5TxtBox.Value + (double)tcfTotal6TxtBox.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		#endregion

		#region Profit Forecast Event Handlers

		/// <summary>
		/// Derives gross and net profit from boxes that the revenue, expense and total cost
		/// handlers fill.
		/// </summary>
		private void profitForecastTxtBox_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                // For example, a turnover of 1000 and a sales cost of 600 give a gross profit of
                // 400.
                pfGrossProfitTxtBox.Value = (double)pfTurnoverTxtBox.Value - (double)pfSalesCostTxtBox.Value;
                // Continuing that example, administrative expenses of 100, selling expenses of 50,
                // exceptional incomes of 20 and exceptional expenses of 10 give 400 - 100 - 50 +
                // 20 - 10 = 260.
                pfFinalTotalTxtBox.Value = (double)pfGrossProfitTxtBox.Value - (double)pfAdministrativeExpensesTxtBox.Value - (double)pfsellingExpensesTxtBox.Value + (double)pfExceptionalIncomesTxtBox.Value - (double)pfExceptionalExpensesTxtBox.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}


		#endregion

		#region Monthly Revenues Event Handlers

		/// <summary>
		/// Fills each tagged box in the monthly analysis panel with revenues minus expenses for its
		/// column, then charts twelve monthly values.
		/// </summary>
		private void ComputeMonthlyRevenuesTotal()
		{
            try
            {
                // Loop για να καλυφθούν τα textboxes των μηνών ανά έτος
                foreach (Control C in monthlyAnalysisFLPanel.Controls)
                {
                    // The test requires the exact type, so controls derived from NumericEditBox
                    // are skipped. Only direct children of the panel are visited.
                    if (C.GetType() == typeof(NumericEditBox))
                    {
                        NumericEditBox TxtBox = (NumericEditBox)C;

                        // The Tag names the grid column to compare. A control whose Tag is null
                        // makes ToString throw, and the catch handles it. An empty Tag skips the
                        // control.
                        string ColumnKey = TxtBox.Tag.ToString();
                        if (ColumnKey != "")
                        {
                            // Nothing is written while either grid lacks a total row or while
                            // either total cell is null. The box then keeps its previous value.
                            if (monthlyExpensesGrid.GetTotalRow() != null && monthlyRevenuesGrid.GetTotalRow() != null)
                                if (monthlyRevenuesGrid.GetTotalRow().Cells[ColumnKey].Value != null && monthlyExpensesGrid.GetTotalRow().Cells[ColumnKey].Value != null)
                                    TxtBox.Value = double.Parse(monthlyRevenuesGrid.GetTotalRow().Cells[ColumnKey].Value.ToString()) - double.Parse(monthlyExpensesGrid.GetTotalRow().Cells[ColumnKey].Value.ToString());
                        }
                    }
                }
                // ----------
                // Γράφημα 
                // ----------
                string[] xArray = { "1oς", "2oς", "3oς", "4oς", "5oς", "6oς", "7oς", "8oς", "9oς", "10oς", "11oς", "12oς" };
                // The chart reads the twelve month-named boxes directly. The loop above must have
                // set them through their tags before they are read here.
                double[] yArray = {(double) monthlyAnalysisJanuaryTxtBox.Value,
                                (double) monthlyAnalysisFebruaryTxtBox.Value,
                                (double) monthlyAnalysisMarchTxtBox.Value,
                                (double) monthlyAnalysisAprilTxtBox.Value,
                                (double) monthlyAnalysisMayTxtBox.Value,
                                (double) monthlyAnalysisJuneTxtBox.Value,
                                (double) monthlyAnalysisJulyTxtBox.Value,
                                (double) monthlyAnalysisAugustTxtBox.Value,
                                (double) monthlyAnalysisSeptemberTxtBox.Value,
                                (double) monthlyAnalysisOctoberTxtBox.Value,
                                (double) monthlyAnalysisNovemberTxtBox.Value,
                                (double) monthlyAnalysisDecemberTxtBox.Value };

                // The chart must contain at least one group with one series. The whole monthly
                // series is replaced on each call.
                C1.Win.C1Chart.ChartDataSeries chartDataSeries = monthlyAnalysisChart.ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0];
                chartDataSeries.X.CopyDataIn(xArray);
                chartDataSeries.Y.CopyDataIn(yArray);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		/// <summary>
		/// Keeps edited month and unit price cells numeric, because the revenue total multiplies
		/// these two fields together.
		/// </summary>
		private void monthlyRevenuesGrid_CellEdited(object sender, ColumnActionEventArgs e)
		{
            try
            {
                if (e.Column.Tag != null)
                {
                    if (e.Column.Tag.ToString() == "Month" || e.Column.Tag.ToString() == "UnitPrice")
                    {
                        // Both DBNull and null become 0. The revenue totals would also treat them
                        // as 0, but this way the cell itself shows the number.
                        if (monthlyRevenuesGrid.CurrentRow.Cells[e.Column].Value == DBNull.Value || monthlyRevenuesGrid.CurrentRow.Cells[e.Column].Value == null)
                        {
                            monthlyRevenuesGrid.CurrentRow.Cells[e.Column].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		/// <summary>
		/// Rejects a new revenue record until it has a description.
		/// </summary>
		private void monthlyRevenuesGrid_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
            try
            {
                // Έλεγχος για συμπλήρωση της περιγραφής εσόδου
                if (monthlyRevenuesGrid.GetRow(-1).Cells["RevenueDescription"].Value == null || monthlyRevenuesGrid.GetRow(-1).Cells["RevenueDescription"].Text == "")
                {
                    // The information box appears first. Setting Cancel then stops the grid from
                    // adding the record.
                    MessageBox.Show(Properties.Resources.NoRevenueDescriptionInsertedMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		// Υπολογισμός τιμών στις κολώνες του κάτω πίνακα
		private void CalculateMonthlyExpensesGridRow(GridEXRow row)
		{
			// Only data rows are summed. Group, total and new-record rows pass through unchanged.
			if (row.RowType == RowType.Record) // Εφαρμόζουμε τον παρακάτω κώδικα μέσα σε κάθε γραμμή
			{
				double MonthTotal = 0;

				foreach (GridEXCell Cell in row.Cells) // Μέσα σε κάθε γραμμή, για κάθε συγκεκριμένο κελί
				{
					// Αν το κελί είναι αυτό με την τιμή του συγκεκριμένου μήνα
					if (Cell.Column.Tag != null && Cell.Column.Tag.ToString() == "Month" && Cell.Value != null && Cell.Value != DBNull.Value)
					{
						// A cell whose value is not numeric text makes double.Parse throw. The
						// exception reaches the calling handler's catch.
						MonthTotal = MonthTotal + double.Parse(Cell.Value.ToString()); // Προσάθροισμα του κελιού στη μεταβλητή MonthTotal
					}
					// Αν ο κωδικός-τίτλος της κολώνας της κελιάς είναι η τελευταία κολώνα -που περιλαμβάνει το άθροισμα των κελιών των μηνών της συγκεκριμένης χρονιάς-
					// ισούται με την τιμή της μεταβλητής MonthTotal με την οποία έχει συσσωρευτεί το σύνολο των τιμών των μηνών εκείνης της παραπάνω χρονιάς
					if (Cell.Column.Key == "RowTotal")
					{
						// The total is written when the loop reaches the "RowTotal" cell, so it
						// holds only the month cells that come before it in Cells. For example,
						// January 10 and February 20 ahead of "RowTotal" give 30.
						row.BeginEdit();
						Cell.Value = MonthTotal;
					}
				}
			}
		}

		// Υπολογισμός τιμών στις κολώνες του επάνω πίνακα
		private void monthlyRevenuesGrid_FormattingRow(object sender, RowLoadEventArgs e)
		{
            // Runs for every formatted row. The revenue totals are rebuilt only for the total row,
            // but ComputeMonthlyRevenuesTotal runs each time.
            try
            {
                // Each month total is the sum over data rows of unit price times that month's
                // amount.
                if (e.Row != null && e.Row.RowType == RowType.TotalRow)
                {
                    double GridRecordsTotalAmount = 0;
                    // ----------------
                    // Σ Υ Ν Ο Λ Α 
                    // ----------------
                    foreach (GridEXCell Cell in monthlyRevenuesGrid.GetTotalRow().Cells) // Διαβάζουμε όλα τα κελιά της γραμμής τιμής της μεγίστης αυτής κολώνας
                    {
                        if (Cell.Column.Tag != null && Cell.Column.Tag.ToString() == "Month") // Αν το εκάστοτε κελί της γραμμής ορίστηκε να περιέχει σύνολα ετών 
                        {
                            // The column index is used so the same month column can be found in
                            // each data row.
                            int TotalCellColumnIndex = Cell.Column.Index;  // Ευρετήριο -ή θέση- της τιμής του εκάστοτε αθροίσματος που εξετάζεται ως προς να αποθηκευτεί στο {Τ Ο Τ Α Λ}
                            double CellsTotalValue = 0; // Μηδενισμός της μεταβλητής που αθροίζει κάθε φορά τα Μ Ο Ν Α Δ Ι Κ Α   Σ Ο Λ Α  Γ Ρ Α Μ Μ Ω Ν X X X X  για να αποθηκευτούν στο ΤΟΤΑΛ 
                            // Για κάθε μονάδα (ανά χρόνο όλων εκείνων των μηνών) πολλαπλασίασε το σύνολα όλων των μηνώνχρόνου με την αντίστοιχη τιμή της μονάδας

                            foreach (GridEXRow recordRow in monthlyRevenuesGrid.GetDataRows()) // Διάβασμα ανα γραμμή εγγράφων του πίνακα
                            {
                                double lineUnitPrice = 0;
                                double lineMonthAmount = 0;
                                if (recordRow.Cells["UnitPrice"].Value != null && recordRow.Cells["UnitPrice"].Value != DBNull.Value)
                                {
                                    lineUnitPrice = double.Parse(recordRow.Cells["UnitPrice"].Value.ToString());
                                }

                                if (recordRow.Cells[TotalCellColumnIndex].Value != null && recordRow.Cells[TotalCellColumnIndex].Value != DBNull.Value)
                                {
                                    lineMonthAmount = double.Parse(recordRow.Cells[TotalCellColumnIndex].Value.ToString());
                                }

                                // A missing price or amount counts as 0 and drops that row's
                                // share. For example, prices 2 and 5 with amounts 10 and 4 give 20
                                // + 20 = 40.
                                CellsTotalValue = CellsTotalValue + lineUnitPrice * lineMonthAmount;
                            }

                            try
                            {
                                // If the total cell rejects the assignment, the
                                // InvalidOperationException is swallowed. The sum still counts
                                // toward the grand total below.
                                Cell.Value = CellsTotalValue;
                            }
                            catch (System.InvalidOperationException)
                            {
                                // do nothing
                            }

                            GridRecordsTotalAmount = GridRecordsTotalAmount + CellsTotalValue;
                        }
                    }

                    // The grand total over all month columns becomes the profit forecast's
                    // turnover.
                    monthlyAnalysisTotalRevenueTxtBox.Value = GridRecordsTotalAmount;
                    pfTurnoverTxtBox.Value = monthlyAnalysisTotalRevenueTxtBox.Value;
                }

                // Called outside the total-row check, so the panel and chart are refreshed on
                // every row format.
                ComputeMonthlyRevenuesTotal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		/// <summary>
		/// ∆ι α γ ρ α ψ ή    Μηνιαίων Εα κινήσεων
		/// </summary>
		private void DeleteMonthlyRevenue()
		{
            try
            {
                // Failures raised by the grid's delete are reported and recorded, not propagated.
                monthlyRevenuesGrid.Delete();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

	    #endregion

		#region Economic Indicators Event Handlers

		/// <summary>
		/// Recomputes twelve ratios. Any ratio whose divisor parses to 0 is set to 0 instead of
		/// being divided.
		/// </summary>
		private void economicIndicatorsTxtBox_ValueChanged(object sender, EventArgs e)
		{
            try
            {
                // The two values here share the same divisor. The second value takes stocks away
                // from current assets before dividing.
                if (double.Parse(shortTermObligationsNumericEditBox.Value.ToString()) != 0)
                {
                    ei1TxtBox.Value = double.Parse(currentAssetsNumericEditBox.Value.ToString()) / double.Parse(shortTermObligationsNumericEditBox.Value.ToString());
                    ei2TxtBox.Value = (double.Parse(currentAssetsNumericEditBox.Value.ToString()) - double.Parse(stocksTxtBox.Value.ToString())) / double.Parse(shortTermObligationsNumericEditBox.Value.ToString());
                }
                else
                {
                    ei1TxtBox.Value = 0;
                    ei2TxtBox.Value = 0;
                }
                if (double.Parse(soldCostNumericEditBox.Value.ToString()) != 0)
                {
                    // The ratio is scaled by 365. For example, average stocks of 100 and a sold
                    // cost of 730 give 100 / 730 * 365 = 50.
                    ei3TxtBox.Value = double.Parse(averageStocksNumericEditBox.Value.ToString()) / double.Parse(soldCostNumericEditBox.Value.ToString()) * 365;
                }
                else
                {
                    ei3TxtBox.Value = 0;
                }
                if (double.Parse(averageStocksNumericEditBox.Value.ToString()) != 0)
                {
                    // This is the inverse of the value above, guarded on the other divisor. With
                    // the same figures it gives 730 / 100 = 7.3.
                    ei4TxtBox.Value = double.Parse(soldCostNumericEditBox.Value.ToString()) / double.Parse(averageStocksNumericEditBox.Value.ToString());
                }
                else
                {
                    ei4TxtBox.Value = 0;
                }
                if (double.Parse(averageCustomersBalanceNumericEditBox.Value.ToString()) != 0)
                {
                    // Each ratio reads its inputs through ToString and double.Parse. A null Value
                    // throws and ends the whole recalculation in the catch.
                    ei5TxtBox.Value = double.Parse(annualCreditSalesNumericEditBox.Value.ToString()) / double.Parse(averageCustomersBalanceNumericEditBox.Value.ToString());
                }
                else
                {
                    ei5TxtBox.Value = 0;
                }
                if (double.Parse(averageSuppliersBalanceNumericEditBox.Value.ToString()) != 0)
                {
                    ei6TxtBox.Value = double.Parse(annualCreditPurchasesNumericEditBox.Value.ToString()) / double.Parse(averageSuppliersBalanceNumericEditBox.Value.ToString());
                }
                else
                {
                    ei6TxtBox.Value = 0;
                }
                if (double.Parse(salesNumericEditBox.Value.ToString()) != 0)
                {
                    // The two values over sales share a divisor but are guarded separately. The
                    // second uses gross profit instead of profit before interests.
                    ei7TxtBox.Value = double.Parse(profitBeforeInterestsNumericEditBox.Value.ToString()) / double.Parse(salesNumericEditBox.Value.ToString());
                }
                else
                {
                    ei7TxtBox.Value = 0;
                }
                if (double.Parse(salesNumericEditBox.Value.ToString()) != 0)
                {
                    ei8TxtBox.Value = double.Parse(grossProfitNumericEditBox.Value.ToString()) / double.Parse(salesNumericEditBox.Value.ToString());
                }
                else
                {
                    ei8TxtBox.Value = 0;
                }
                if (double.Parse(employeedFundsNumericEditBox.Value.ToString()) != 0)
                {
                    ei9TxtBox.Value = double.Parse(profitBeforeInterestsNumericEditBox.Value.ToString()) / double.Parse(employeedFundsNumericEditBox.Value.ToString());
                }
                else
                {
                    ei9TxtBox.Value = 0;
                }
                if (double.Parse(ownFundsNumericEditBox.Value.ToString()) != 0)
                {
                    // The two values over own funds also share a divisor. The second uses total
                    // obligations as its numerator.
                    ei10TxtBox.Value = double.Parse(profitBeforeTaxesNumericEditBox.Value.ToString()) / double.Parse(ownFundsNumericEditBox.Value.ToString());
                }
                else
                {
                    ei10TxtBox.Value = 0;
                }
                if (double.Parse(ownFundsNumericEditBox.Value.ToString()) != 0)
                {
                    ei11TxtBox.Value = double.Parse(totalObligationsNumericEditBox.Value.ToString()) / double.Parse(ownFundsNumericEditBox.Value.ToString());
                }
                else
                {
                    ei11TxtBox.Value = 0;
                }
				if (double.Parse(passiveTotalNumericEditBox.Value.ToString()) != 0)
					ei12TxtBox.Value = double.Parse(totalObligationsNumericEditBox.Value.ToString()) / double.Parse(passiveTotalNumericEditBox.Value.ToString());
				else
					ei12TxtBox.Value = 0;
                // Called only after all twelve values are set, so it reads the new results. An
                // exception raised earlier skips it.
                ShowEconomicIndicatorsWarnings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
		}

		#endregion
	}
}
