/*
 * Lets the user transfer the license to another computer. Typing that computer's serial number
 * enables the transfer button. After a Yes confirmation, the serial number goes to
 * Licenser.TransferLicense: an empty result is reported as a failure, and any other result is
 * shown in the read-only registration number box. A committed transfer sets a flag, and from then
 * on the Ok button asks before closing. Every handler shows a general error message and records
 * any exception instead of letting it escape.
 */
namespace SalesVision
{
    using System;
    using System.Windows.Forms;
    using CalvaNo;
    using global::SalesVision.Globals;
    using Application = global::SalesVision.Globals.Application;

    public partial class TransferLicenseForm : Form
    {
        /// <summary>
        /// Set only after TransferLicense returns a non-empty number and never reset, so the close
        /// confirmation applies for the rest of the form's life.
        /// </summary>
        private bool transferCommited;

        public TransferLicenseForm()
        {
            try
            {
                // Switches input to US English only when that language is installed; if this
                // fails, the error is recorded and the constructor still goes on to
                // InitializeComponent.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                if (InputLanguage.InstalledInputLanguages.IndexOf(InputLanguage.FromCulture(ci)) >= 0)
                {
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci);
                }
            }
            catch (Exception exc) 
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc); 
            }
            this.InitializeComponent();
            try
            {
                // The resource text is a format string and gets the product name in two places; a
                // FormatException jumps to the catch and leaves both labels unformatted.
                this.message1Lbl.Text = string.Format(this.message1Lbl.Text, Application.AssemblyProduct,
                    Application.AssemblyProduct);
                this.message2Lbl.Text = string.Format(this.message2Lbl.Text, Application.AssemblyProduct);
            }
            catch (Exception exc) 
            {
                System.Windows.Forms.MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, SalesVision.Globals.Application.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc); 
            }
        }

        private void othersSerialNumberTxtBox_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables the button, with no format check; the uppercase and
            // 29-character limits come from the designer settings.
            this.transferLicenseBtn.Enabled = this.othersSerialNumberTxtBox.Text != "";
        }

        private void transferLicenseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(global::SalesVision.Properties.Resources.TransferLicenseConfirmationMessage, Application.AssemblyTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    string drn = Licenser.TransferLicense(othersSerialNumberTxtBox.Text);
                    // On failure, no field or flag changes, so the user can correct the serial
                    // number and try again.
                    if (drn == "")
                        MessageBox.Show(global::SalesVision.Properties.Resources.TransferLicenseFailedMessage, Application.AssemblyTitle);
                    else
                    {
                        othersRegistrationNumberTxtBox.Text = drn;
                        transferCommited = true;
                    }
                }
            }
            catch (Exception exc) 
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc); 
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Short-circuit: before a committed transfer the form closes without asking.
                if ((!transferCommited) || (MessageBox.Show(global::SalesVision.Properties.Resources.TransferLicenseFormCloseConfirmationMessage, Application.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    this.Close();
            }
            catch (Exception exc) 
            { 
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc); 
            }
        }
    }
}
