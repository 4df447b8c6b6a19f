/*
 * Lets the user pick the folder holding the database file and, on OK, stores it in
 * Data.DatabaseFilePath. The constructor fills both the current-folder box and the editable folder
 * box from the path in use. Browse and typing change only the editable box; okBtn_Click checks
 * that box and commits it. Any exception shows the general error message, is recorded, and leaves
 * the form open.
 */
namespace SalesVision
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using global::SalesVision.Properties;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Points the program at the database file in another folder. When mandatory, the caller
    /// closes the program on Cancel.
    /// </summary>
    public partial class ChangeDatabaseForm : Form
    {
        /// <summary>
        /// Set on OK when the chosen folder differs from the one in use before.
        /// </summary>
        public bool DatabaseFileNameChanged;

        public ChangeDatabaseForm(bool mandatory)
        {
            this.InitializeComponent();
            try
            {
                this.mandatoryLbl.Visible = mandatory;
                // The current-folder box keeps the starting path, and okBtn_Click compares against
                // it to decide whether the path changed.
                this.currentFolderTxtBox.Text = Data.DatabaseFilePath;
                this.folderTxtBox.Text = this.currentFolderTxtBox.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    // The dialog opens at whatever is typed in the box; on Cancel the box keeps
                    // its text.
                    dialog.SelectedPath = this.folderTxtBox.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        this.folderTxtBox.Text = dialog.SelectedPath;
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
                string folder = this.folderTxtBox.Text.Trim();
                // An empty or whitespace-only entry, or a folder without the database file, leaves
                // the form open with a warning naming the folder, and nothing is changed.
                if (folder == "" || !File.Exists(Path.Combine(folder, Resources.DatabaseFileName)))
                {
                    MessageBox.Show(string.Format(Resources.DatabaseNotFoundMessage, folder), Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Data joins the folder and the file name directly.
                if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    folder += Path.DirectorySeparatorChar;
                // The comparison uses the text after the separator is added. For example, typing
                // C:\Data while C:\Data\ is in use counts as unchanged, so the flag stays false.
                if (folder != this.currentFolderTxtBox.Text)
                {
                    Data.DatabaseFilePath = folder;
                    this.DatabaseFileNameChanged = true;
                }
                // OK is returned even when nothing changed; callers read DatabaseFileNameChanged
                // to tell the two cases apart.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
