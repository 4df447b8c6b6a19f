/*
 * Shows a dialog that asks what to do with a report and, depending on the Report value, also asks
 * for a date range, the receipts' monthly-totals option or the customer-label settings; panels
 * that do not apply are hidden. The constructor builds the action radio buttons and the
 * custom-label boxes and loads their values from Settings.Default. okBtn_Click checks the dates,
 * turns the checked radio button into Result, and writes the shown report's settings back before
 * saving them. Callers read Result and the date and option properties after the dialog returns OK.
 */
namespace SalesVision
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>The report that a ReportsForm asks more for; None asks only what to do.</summary>
    public enum Report { None, ReceiptsReport, ExpensesReport, CustomersLabelsReport }

    /// <summary>What to do with the report, in the order of the form's choices.</summary>
    public enum ReportsFormResult { Preview, Print, PageSetup, ExportToPdf, ExportToHtml, ExportToRtf }

    public enum ExportFileType { Pdf, Html, Rtf }

    /// <summary>
    /// Asks what to do with a report; also the dates of the receipts and expenses reports, the
    /// receipts' monthly totals, and the customers and label settings of the labels report (saved
    /// to Settings.Default on OK).
    /// </summary>
    public partial class ReportsForm : Form
    {
        /// <summary>The choices, in the order of ReportsFormResult; each gets a radio button, e.g. previewRadioBtn.</summary>
        private static readonly string[] results = { "Προεπισκόπηση", "Εκτύπωση", "Ρυθμίσεις εκτυπωτή", "Εξαγωγή σε PDF", "Εξαγωγή σε HTML", "Εξαγωγή σε RTF" };

        /// <summary>The custom label settings and their captions; each gets a box, e.g. customLabelWidthNumUpDown.</summary>
        private static readonly string[] customLabelSettings = { "CustomLabelColumnsCount", "Στήλες", "CustomLabelWidth", "Πλάτος", "CustomLabelHeight", "Ύψος",
            "CustomLabelLeftMargin", "Αριστερό περιθώριο", "CustomLabelTopMargin", "Πάνω περιθώριο", "CustomLabelHorizontalDistance", "Οριζόντια απόσταση",
            "CustomLabelVerticalDistance", "Κάθετη απόσταση", "CustomLabelLeftPadding", "Αριστερό κενό", "CustomLabelTopPadding", "Πάνω κενό" };

        /// <summary>
        /// Fixed at construction. It chooses which panels show and which settings okBtn_Click
        /// writes.
        /// </summary>
        private readonly Report report;

        public ReportsForm(Report report)
        {
            this.InitializeComponent();
            this.report = report;
            try
            {
                // Only radio buttons go into actionPanel, in enum order, so a button's index in
                // the panel equals its ReportsFormResult value; for example, the fourth is
                // ExportToPdf. The first starts checked, so one is checked when okBtn_Click looks
                // for it.
                for (int i = 0; i < results.Length; i++)
                    this.actionPanel.Controls.Add(new RadioButton { Name = Camel(((ReportsFormResult)i).ToString()) + "RadioBtn", Text = results[i], AutoSize = true, Checked = i == 0 });
                for (int i = 0; i < customLabelSettings.Length; i += 2)
                {
                    // Every setting after the first (the columns count) is a length in millimetres
                    // with two decimals; the count is a whole number. Each box keeps its setting
                    // name in Tag for saving.
                    this.customLabelPanel.Controls.Add(new Label { Text = customLabelSettings[i + 1] + (i > 0 ? " (mm)" : ""), AutoSize = true, Anchor = AnchorStyles.Left });
                    // The stored setting must hold a decimal for the cast, and a value above 1000
                    // makes NumericUpDown throw. In either case the catch runs and the steps below
                    // are skipped.
                    this.customLabelPanel.Controls.Add(new NumericUpDown { Name = Camel(customLabelSettings[i]) + "NumUpDown", Tag = customLabelSettings[i], Width = 70,
                        DecimalPlaces = i > 0 ? 2 : 0, Maximum = 1000, Value = (decimal)Settings.Default[customLabelSettings[i]] });
                }
                // The range starts on the first day of the current year. The end picker keeps its
                // initial value, the current date.
                this.fromDtPicker.Value = new DateTime(DateTime.Today.Year, 1, 1);
                this.datesPanel.Visible = report == Report.ReceiptsReport || report == Report.ExpensesReport;
                this.showMonthlyGroupChkBox.Visible = report == Report.ReceiptsReport;
                this.showMonthlyGroupChkBox.Checked = Settings.Default.ShowReceiptsReportMonthlyGroup;
                this.labelsPanel.Visible = report == Report.CustomersLabelsReport;
                // Only the stored name Custom selects the custom format; any other name selects
                // the first entry.
                this.labelsFormatCmbBox.SelectedIndex = Settings.Default.CustomersLabelsReportName == "Custom" ? 1 : 0;
                this.printHomeDataChkBox.Checked = Settings.Default.PrintHomeDataOnCustomersLabels;
                this.includeFatherNameChkBox.Checked = Settings.Default.IncludeFatherNameOnCustomersLabels;
                this.fontDialog.Font = Settings.Default.CustomersLabelsFont;
                this.fontBtn.Text = this.fontDialog.Font.Name + " " + this.fontDialog.Font.SizeInPoints + "...";
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        public ReportsFormResult Result { get; private set; }

        /// <summary>
        /// Both date pairs read the same two pickers. Date drops the time of day, so a range
        /// compares whole days.
        /// </summary>
        public DateTime ReceiptsFromDate { get { return this.fromDtPicker.Value.Date; } }

        public DateTime ReceiptsToDate { get { return this.toDtPicker.Value.Date; } }

        public bool ShowReceiptsMonthlyGroup { get { return this.showMonthlyGroupChkBox.Checked; } }

        public DateTime ExpensesFromDate { get { return this.fromDtPicker.Value.Date; } }

        public DateTime ExpensesToDate { get { return this.toDtPicker.Value.Date; } }

        public bool SelectedCustomersOnly { get { return this.selectedCustomersOnlyChkBox.Checked; } }

        /// <summary>
        /// Lowers the first letter; for example, ExportToPdf becomes exportToPdf.
        /// </summary>
        private static string Camel(string name)
        {
            return char.ToLower(name[0]) + name.Substring(1);
        }

        private void fontBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // On cancel, the dialog's font and the button text stay as they were. The chosen
                // font is written to the settings only in okBtn_Click.
                if (this.fontDialog.ShowDialog() == DialogResult.OK)
                    this.fontBtn.Text = this.fontDialog.Font.Name + " " + this.fontDialog.Font.SizeInPoints + "...";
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
                // Checked only when the dates show. The receipts and expenses properties read the
                // same pickers, so this check covers both reports. Returning leaves DialogResult
                // unset, so the form stays open.
                if (this.datesPanel.Visible && this.ReceiptsFromDate > this.ReceiptsToDate)
                {
                    MessageBox.Show(Resources.FromDateAfterToDateMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Maps the checked button back to its enum value through its position in the
                // panel.
                this.Result = (ReportsFormResult)this.actionPanel.Controls.IndexOf(this.actionPanel.Controls.OfType<RadioButton>().First(r => r.Checked));
                if (this.report == Report.ReceiptsReport)
                    Settings.Default.ShowReceiptsReportMonthlyGroup = this.showMonthlyGroupChkBox.Checked;
                // Label settings are written only for the labels report, though Save below runs
                // for every report.
                if (this.labelsPanel.Visible)
                {
                    Settings.Default.CustomersLabelsReportName = this.labelsFormatCmbBox.SelectedIndex == 1 ? "Custom" : "Zweckform 3474";
                    Settings.Default.PrintHomeDataOnCustomersLabels = this.printHomeDataChkBox.Checked;
                    Settings.Default.IncludeFatherNameOnCustomersLabels = this.includeFatherNameChkBox.Checked;
                    Settings.Default.CustomersLabelsFont = this.fontDialog.Font;
                    // Each box's Tag names the setting, so its decimal value goes back under the
                    // key it was read from.
                    foreach (NumericUpDown box in this.customLabelPanel.Controls.OfType<NumericUpDown>())
                        Settings.Default[(string)box.Tag] = box.Value;
                }
                Settings.Default.Save();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
