/*
 * Handles the accounting area of the main window. Clicks in the accounting explorer bar are routed
 * by item key either to methods that swap the expenses and receipts list panels or to report
 * calls, and each route then refreshes commands and the status bar. Expenses and receipts are
 * created and edited in modal dialogs, and deleted from the first selected grid row with an
 * immediate Data.SaveAllData call, rolling back only that deletion if the call throws. A separate
 * method fills twelve indicator labels with fixed messages, each chosen by comparing a value
 * against a threshold.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Janus.Windows.Common;
using Janus.Windows.GridEX;
using Janus.Windows.ExplorerBar;
using SalesVision.Reporting;
using System.Data;

namespace SalesVision
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each label gets one of two fixed messages. The paired box's Value is turned into text,
        /// parsed with double.Parse and compared against a fixed threshold. Every test is strict,
        /// so a value exactly at the threshold takes the second message; for example, ei1 at 2 is
        /// not below 2. A null Value, or text that does not parse under the current culture, throws
        /// out of this method, and labels set before the failing one keep their new text.
        /// </summary>
        private void ShowEconomicIndicatorsWarnings()
        {
            ei1Lbl.Text = double.Parse(ei1TxtBox.Value.ToString()) < 2
                ? "Σημαντικό Πρόβλημα Ρευστότητας, πιθανό πρόβλημα στην Κάλυψη των Βραχυπρόθεσμων Υποχρεώσεων"
                : "Υπάρχει Περιθώριο Ασφαλείας για Κάλυψη των Βραχυπρόθεσμων Υποχρεώσεων της Επιχείρησης";
            ei2Lbl.Text = double.Parse(ei2TxtBox.Value.ToString()) < 1
                ? "Σημαντικός Κίνδυνος Ρευστοποίησης Περουσιακών Στοιχείων σε περίπτωση Μείωσης των Πωλήσεων"
                : "Ασφάλεια κάλυψης των Βραχυπρόθεσμων Υποχρεώσεων, Υψηλές Πωλήσεις & υψηλός βαθμός Ανακύκλωσης των Αποθεμάτων";
            // This test and those for ei7 to ei12 pick the first message when the value is above
            // the threshold, while ei1, ei2 and ei4 to ei6 pick it when the value is below, so the
            // direction differs per indicator.
            ei3Lbl.Text =
                double.Parse(ei3TxtBox.Value.ToString()) > 1
                    ? "Διαχρονική Αύξηση του Δείκτη δείχνει Μείωση των Πωλήσεων ή Επένδυση σε Αποθέματα λόγω εκτιμώμενης αύξησης τιμών"
                    : "Πολύ Υψηλές Πωλήσεις";
            ei4Lbl.Text = double.Parse(ei4TxtBox.Value.ToString()) < 3
                ? "Σημαντικό Πρόβλημα στις Πωλήσεις, χαμηλός ρυθμός ανανέωσης των αποθεμάτων"
                : "Διαχρονική Αύξηση του Δείκτη δείχνει αύξηση των Πωλήσεων και Αύξηση του ρυθμού ανανέωσης των Αποθεμάτων";
            ei5Lbl.Text = double.Parse(ei5TxtBox.Value.ToString()) < 2
                ? "Πρόβλημα Ρευστότητας καθώς ο χρόνος είσπραξης από τις πωλήσεις με πίστωση είναι πολύ μεγάλος"
                : "Διαχρονική Αύξηση του Δείκτη δείχνει Μείωση του Χρόνου Είσπραξης";
            ei6Lbl.Text = double.Parse(ei6TxtBox.Value.ToString()) < 3
                ? "Χαμηλές Πωλήσεις, μικρός ρυθμός ανανέωσης των αποθεμάτων"
                : "Υψηλές Πωλήσεις, Σχέσεις Εμπιστοσύνης με τους Προμηθευτές";
            ei7Lbl.Text = double.Parse(ei7TxtBox.Value.ToString()) > 1
                ? "Δείχνει το ποσοστό του καθαρού Κέρδους από το Σύνολο των Πωλήσεων(Τζίρου)"
                : "Είναι σημαντικό να υπάρχουν σημαντικά περιθώρια κέρδους επι των πωλήσεων";
            ei8Lbl.Text = double.Parse(ei8TxtBox.Value.ToString()) > 1
                ? "Υψηλός Δείκτης Μικτού Κέρδους παρέχει ασφάλεια για ικανοποιητικά κέρδη ακόμα και αν το κόστος πωλήσεων αυξηθεί"
                : "Χαμηλός Δείκτης δείχνει ότι θα μειωθούν τα καθαρά κέρδη, ειδικά αν αυξηθεί το κόστος πωλήσεων";
            ei9Lbl.Text = double.Parse(ei9TxtBox.Value.ToString()) > 1
                ? "Ο Δείκτης δείχνει την συνολική αποδοτικότητα της επιχείρησης από την αποτελεσματική διαχείριση των κεφαλαίων"
                : "Χαμηλός Δείκτης δείχνει προβλήματα διοίκησηςστη διαχείριση του κεφαλαίου";
            ei10Lbl.Text = double.Parse(ei10TxtBox.Value.ToString()) > 1
                ? "Ο δείκτης δείχνει πόσο αποτελεσματικά χρησιμοποιήθηκαν τα ίδια κεφάλαια"
                : "Χαμηλός δείκτης δείχνει μείωση καθαρών κερδών και φανερώνει προβλήματα διοίκησης ή παραγωγικότητας";
            // The threshold here is 3 rather than 1, so 3.0 itself still selects the second
            // message.
            ei11Lbl.Text = double.Parse(ei11TxtBox.Value.ToString()) > 3
                ? "Δυσκολίες στην Εξόφληση των Υποχρεώσεων της Επιχείρησης"
                : "Η επιχείρηση μπορεί να ανταποκριθεί στις υποχρεώσεις της";
            ei12Lbl.Text = double.Parse(ei12TxtBox.Value.ToString()) > 1
                ? "Αύξηση του Δείκτη δείχνει ότι η δανειακή επιβάρυνση είναι μεγάλη και οι δραστηριότητες της επιχείρησης εξαρτώνται από την διευκόλυνση των πιστωτών της επιχείρησης"
                : "Η επιχείρηση ανταποκρίνεται με επιτυχία στις υποχρεώσεις της παρουσιάζοντας μικρό βαθμό δανεισμού";
        }

        /// <summary>
        /// Keys not listed fall to the default branch and only refresh the commands and status bar.
        /// An exception from a panel or report call skips both refreshes, because they sit in the
        /// same try block.
        /// </summary>
        private void accountingExplorerBar_ItemClick(object sender, ItemEventArgs e)
        {
            try
            {
                switch (e.Item.Key)
                {
                    case "ExpensesList":
                        ShowExpensesListPanel();
                        break;
                    case "ReceiptsList":
                        ShowReceiptsListPanel();
                        break;
                    case "ExpensesReport":
                        Reports.ShowExpensesReportForm();
                        break;
                    case "ReceiptsReport":
                        Reports.ShowReceiptsReportForm();
                        break;
                    case "ReceiptReport":
                        ShowReceiptReport();
                        break;
                    default:
                        break;
                }
                // Runs after every key, handled or not, so enabled commands and the status bar
                // match whatever panel is now open.
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// Sets the two panels' Closed flags opposite to each other, so the expenses list replaces
        /// the receipts list in one step.
        /// </summary>
        private void ShowExpensesListPanel()
        {
            expensesDataPanel.Closed = false;
            receiptsDataPanel.Closed = true;
        }

        private void NewExpense()
        {
            try
            {
                // Pending changes are saved before the dialog opens; if SaveData throws, the
                // dialog is never shown.
                SaveData();
                // ExpenseForm gets null here and an expense ID in EditExpense.
                var form = new ExpenseForm(null);
                // Shown without an owner, unlike EditExpense. Commands and the status bar are not
                // refreshed after the dialog closes.
                form.ShowDialog();
                // Dispose is called explicitly because a form shown with ShowDialog is not
                // disposed when it closes. An exception from ShowDialog skips this call.
                form.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        /// <summary>
        /// Unlike NewExpense, pending changes are not saved before the dialog opens, and commands
        /// and the status bar are refreshed after it closes.
        /// </summary>
        private void EditExpense(int expenseID)
        {
            try
            {
                var form = new ExpenseForm(expenseID);
                form.ShowDialog(this);
                form.Dispose();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        /// <summary>
        /// Only the first selected row is deleted, even when several are selected, and only after
        /// the user answers Yes. The row is marked deleted and Data.SaveAllData is called at once
        /// rather than at a later save.
        /// </summary>
        private void DeleteExpense()
        {
            try
            {
                // With nothing selected, the method returns without a message.
                if (expensesGrid.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(Properties.Resources.DeleteDataConfirmationMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        expensesGrid.SelectedItems[0].GetRow().Delete();
                        Data.SaveAllData();
                        UpdateCommands();
                        UpdateStatusBar();
                    }
                }
            }
            catch (Exception e)
            {
                // Only the deletion is undone; other pending changes stay for the next save.
                RejectDeletedRows();
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        /// <summary>
        /// Mirrors ShowExpensesListPanel by flipping the same two flags the other way.
        /// </summary>
        private void ShowReceiptsListPanel()
        {
            expensesDataPanel.Closed = true;
            receiptsDataPanel.Closed = false;
        }

        /// <summary>
        /// Same flow as NewExpense, for receipts: pending data is saved first, then a modal
        /// ReceiptForm is shown with a null ID.
        /// </summary>
        private void NewReceipt()
        {
            try
            {
                SaveData();
                var form = new ReceiptForm(null);
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        /// <summary>
        /// Same flow as EditExpense, for receipts: the dialog is owned by this form and is followed
        /// by a refresh.
        /// </summary>
        private void EditReceipt(int receiptID)
        {
            try
            {
                var form = new ReceiptForm(receiptID);
                form.ShowDialog(this);
                form.Dispose();
                UpdateCommands();
                UpdateStatusBar();
            }
            catch (Exception e)
            {
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        private void DeleteReceipt()
        {
            try
            {
                // Same rules as DeleteExpense: only the first selected row, and a failure rolls
                // back the deletion alone.
                if (receiptsGrid.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(Properties.Resources.DeleteDataConfirmationMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        receiptsGrid.SelectedItems[0].GetRow().Delete();
                        Data.SaveAllData();
                        UpdateCommands();
                        UpdateStatusBar();
                    }
                }
            }
            catch (Exception e)
            {
                RejectDeletedRows();
                MessageBox.Show(Properties.Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(e);
            }
        }

        /// <summary>
        /// Does nothing unless the receipts panel is visible and exactly one row is selected. The
        /// ReceiptID cell is read as text and parsed, so a null or non-numeric cell throws; when
        /// the method is reached from the explorer bar, that handler catches the exception.
        /// </summary>
        private void ShowReceiptReport()
        {
            if (receiptsDataPanel.Visible)
                if (receiptsGrid.SelectedItems.Count == 1)
                {
                    var receiptId = int.Parse(receiptsGrid.SelectedItems[0].GetRow().Cells["ReceiptID"].Value
                            .ToString());
                    Reports.ShowReceiptReportForm(receiptId);
                }
        }

        private void historicalSalesForecastBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears bindings only on the page's direct child controls; controls nested inside
        /// containers keep theirs. Any exception is ignored, so a failure partway through leaves
        /// the remaining controls bound.
        /// </summary>
        private void RemoveBindingsFromControls(Janus.Windows.UI.Tab.UITabPage tabPage)
        {
            try
            {
                foreach (Control control in tabPage.Controls)
                {
                    control.DataBindings.Clear();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Disposes the components container only when called with disposing true and the container
        /// exists, then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
