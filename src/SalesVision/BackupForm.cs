/*
 * Copies the database file to a file the user picks, or a chosen backup over the database file.
 * Both buttons go through a file dialog to Backup or Restore. These check Data's connection first,
 * and while it is not closed they only show a warning. A completed restore sets BackupRestored for
 * the caller. Failures in the dialogs or the copy show the general message and are recorded.
 */
namespace SalesVision
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Copies the database file to a backup, or a backup back over the database file. The caller
    /// reloads the data after a restore.
    /// </summary>
    public partial class BackupForm : Form
    {
        /// <summary>
        /// Pairs of label and pattern: the first entry picks .mdb files, the second any file.
        /// </summary>
        private const string FileFilter = "Βάση δεδομένων (*.mdb)|*.mdb|Όλα τα αρχεία (*.*)|*.*";

        /// <summary>
        /// Set once a backup has been copied over the database file.
        /// </summary>
        public bool BackupRestored;

        public BackupForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The two parts are joined without a separator, so DatabaseFilePath has to end with one to
        /// name a file inside that folder.
        /// </summary>
        private static string DatabaseFile
        {
            get { return Data.DatabaseFilePath + Resources.DatabaseFileName; }
        }

        /// <summary>
        /// False, with a message, while Data has the connection open.
        /// </summary>
        private static bool ConnectionClosed()
        {
            // Only Closed lets the copy go on; Open, Connecting or any other state blocks it.
            if (Data.Connection.State == ConnectionState.Closed)
                return true;
            MessageBox.Show(Resources.DatabaseInUseMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        internal void Backup(string fileName)
        {
            if (ConnectionClosed())
            {
                // The true argument replaces an existing file of that name. A missing database
                // file makes File.Copy throw, and the click handler catches it.
                File.Copy(DatabaseFile, fileName, true);
            }
        }

        internal void Restore(string fileName)
        {
            if (ConnectionClosed())
            {
                // The whole database file is overwritten. BackupRestored is set only after the
                // copy returns, so a failed copy leaves it false.
                File.Copy(fileName, DatabaseFile, true);
                this.BackupRestored = true;
            }
        }

        private void backupBtn_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = FileFilter;
                    // The suggested name puts today's date between the base name and the
                    // extension, so X.mdb becomes "X yyyy-MM-dd.mdb".
                    dialog.FileName = Path.GetFileNameWithoutExtension(Resources.DatabaseFileName) + " " + DateTime.Today.ToString("yyyy-MM-dd") + Path.GetExtension(Resources.DatabaseFileName);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        this.Backup(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void restoreBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before the file dialog opens; any answer other than Yes ends the handler
                // without restoring.
                if (MessageBox.Show(Resources.RestoreConfirmationMessage, Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = FileFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        this.Restore(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
