/*
 * Builds a caption and a text box for each Settings column listed in columns, fills them and the
 * logo from the first Settings row, and on OK writes them back to that row and saves all data. The
 * logo is held as raw bytes between picking and saving. Any failure shows the general error
 * message and is recorded.
 */
namespace SalesVision
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Edits the Settings row, whose company data and logo head every report.
    /// </summary>
    public partial class ReportsDataForm : Form
    {
        /// <summary>The columns, each with its caption; each gets a box (companyNameTxtBox ...).</summary>
        private static readonly string[] columns = { "CompanyName", "Επωνυμία", "Activity", "Δραστηριότητα", "Address", "Διεύθυνση", "PostalCode", "Ταχ. κώδικας",
            "City", "Πόλη", "Phone", "Τηλέφωνο", "Fax", "Fax", "Email", "E-mail", "TaxNumber", "Α.Φ.Μ.", "TaxOffice", "Δ.Ο.Υ." };

        /// <summary>The logo file's content, or null; written to the row on OK.</summary>
        private byte[] logo;

        /// <summary>
        /// Needs at least one Settings row. With none, reading row 0 throws, the error is shown and
        /// the panel stays empty.
        /// </summary>
        public ReportsDataForm()
        {
            this.InitializeComponent();
            try
            {
                SalesVisionDataSet.SettingsRow row = Data.DataSet.Settings[0];
                // The array holds pairs, column name then caption, so i steps by two. The box's
                // Tag keeps the column name that okBtn_Click writes back to, and a name like
                // CompanyName gives the box name companyNameTxtBox.
                for (int i = 0; i < columns.Length; i += 2)
                {
                    this.fieldsPanel.Controls.Add(new Label { Text = columns[i + 1], AutoSize = true, Anchor = AnchorStyles.Left });
                    // A null column converts to an empty string, so it shows as an empty box, and
                    // that text is what OK writes back.
                    this.fieldsPanel.Controls.Add(new TextBox { Name = char.ToLower(columns[i][0]) + columns[i].Substring(1) + "TxtBox", Tag = columns[i], Text = row[columns[i]].ToString(), Width = 260 });
                }
                this.ShowLogo(row.IsLogoNull() ? null : row.Logo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        /// <summary>
        /// The image is built before the field is set, so a file that is not a readable image
        /// throws here and the previous logo stays in place.
        /// </summary>
        private void ShowLogo(byte[] logo)
        {
            this.logoPictureBox.Image = logo == null ? null : Image.FromStream(new MemoryStream(logo));
            this.logo = logo;
        }

        private void logoBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.openFileDialog.ShowDialog() == DialogResult.OK)
                    this.ShowLogo(File.ReadAllBytes(this.openFileDialog.FileName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                SalesVisionDataSet.SettingsRow row = Data.DataSet.Settings[0];
                foreach (Control box in this.fieldsPanel.Controls)
                {
                    // The panel also holds the captions, which are skipped.
                    if (box is TextBox)
                        row[(string)box.Tag] = box.Text;
                }
                if (this.logo == null)
                    row.SetLogoNull();
                else
                    row.Logo = this.logo;
                Data.SaveAllData();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A failed save undoes this form's changes alone; other pending changes stay.
                Data.DataSet.Settings.RejectChanges();
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(ex);
            }
        }
    }
}
