/*
 * Drives ChangeDatabaseForm and BackupForm inside a Ui scope that records the message texts shown.
 * The results are then checked through Data and through SQL run directly on the files. A new
 * folder is accepted only if it holds the database file; otherwise the form stays open with a
 * message, and Data keeps its file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Application = SalesVision.Globals.Application;
using Resources = SalesVision.Properties.Resources;

namespace SalesVision.Tests
{
    /// <summary>
    /// Changing the database folder, and backing the database up and restoring it.
    /// </summary>
    public class DatabaseFormsTests
    {
        /// <summary>
        /// Creates an empty folder under the temp path. The name contains a GUID in "N" format, so
        /// it is unique for each test.
        /// </summary>
        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sv-db-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void ChangingToAFolderWithADatabaseLoadsThatDatabase()
        {
            string first = TestDatabase.Create();
            string second = NewFolder();
            File.Copy(first + Resources.DatabaseFileName, Path.Combine(second, Resources.DatabaseFileName));
            // The copy gets an extra receipt category, so that loading it can be told apart from
            // loading the first database.
            TestDatabase.Execute(second + Path.DirectorySeparatorChar, "INSERT INTO ReceiptCategories (ReceiptCategoryName) VALUES ('Νέα');");
            using (Ui ui = new Ui())
            {
                ChangeDatabaseForm form = new ChangeDatabaseForm(false);
                form.Show();
                // The folder from TestDatabase.Create, with its trailing separator, is shown as
                // the current one.
                Assert.Equal(first, Ui.Find<TextBox>(form, "currentFolderTxtBox").Text);
                Ui.Find<TextBox>(form, "folderTxtBox").Text = second;
                Ui.Click(form, "okBtn");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(form.DatabaseFileNameChanged);
                form.Dispose();
                Assert.Empty(ui.Messages);
            }
            // The chosen folder is written to DatabaseFilePath.txt under the application's data
            // path, with a trailing separator added.
            Assert.Equal(second + Path.DirectorySeparatorChar, File.ReadAllText(Application.DataPath + "DatabaseFilePath.txt"));
            Data.GetAllData();
            Assert.Single(Data.DataSet.ReceiptCategories.Select("ReceiptCategoryName='Νέα'"));
        }

        [Fact]
        public void FolderWithoutTheDatabaseIsRefused()
        {
            string first = TestDatabase.Create();
            string empty = NewFolder();
            using (Ui ui = new Ui())
            {
                ChangeDatabaseForm form = new ChangeDatabaseForm(true);
                form.Show();
                // Constructed with true, the form shows mandatoryLbl.
                Assert.True(Ui.Find<Label>(form, "mandatoryLbl").Visible);
                Ui.Find<TextBox>(form, "folderTxtBox").Text = empty;
                Ui.Click(form, "okBtn");
                Assert.True(form.Visible);
                Assert.False(form.DatabaseFileNameChanged);
                form.Dispose();
                // The refusal is DatabaseNotFoundMessage formatted with the typed folder, and it
                // is the only message.
                Assert.Equal(new[] { string.Format(Resources.DatabaseNotFoundMessage, empty) }, ui.Messages);
            }
            Assert.Equal(first, Data.DatabaseFilePath);
        }

        [Fact]
        public void RestoringABackupUndoesLaterChanges()
        {
            string folder = TestDatabase.Create();
            string backup = Path.Combine(NewFolder(), "backup.mdb");
            using (Ui ui = new Ui())
            {
                BackupForm form = new BackupForm();
                form.Show();
                // Backup and Restore are called directly with a file path, not through buttons.
                form.Backup(backup);
                Data.DataSet.ExpenseCategories.AddExpenseCategoriesRow("Καύσιμα");
                Data.SaveAllData();
                // The new category is in the live database before the restore, so its absence
                // afterwards can only come from the restore.
                Assert.Equal(1L, TestDatabase.Execute(folder, "SELECT Count(*) FROM ExpenseCategories WHERE ExpenseCategoryName='Καύσιμα';"));
                form.Restore(backup);
                Assert.True(form.BackupRestored);
                form.Dispose();
                Assert.Empty(ui.Messages);
            }
            Data.GetAllData();
            Assert.Empty(Data.DataSet.ExpenseCategories.Select("ExpenseCategoryName='Καύσιμα'"));
        }
    }
}
