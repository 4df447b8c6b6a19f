/*
 * Shows the product name and version, the licence status and this machine's serial number, and
 * lets the user register or open the licence transfer. Every value comes from the static Licenser,
 * so InitLicense has to have run before the form opens. After each action ShowLicense runs again,
 * so the label and the register button follow Licenser's new Status.
 */
namespace SalesVision
{
    using System;
    using System.Windows.Forms;
    using CalvaNo;
    using Application = global::SalesVision.Globals.Application;

    /// <summary>
    /// Shows the product, its version and licence, takes a registration number and opens the
    /// licence transfer.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            this.InitializeComponent();
            try
            {
                // If reading the version or the licence fails, the form still opens with its empty
                // layout, and the error is shown and recorded.
                this.productLbl.Text = Application.AssemblyProduct + " " + Application.FullAssemblyVersion;
                this.ShowLicense();
            }
            catch (Exception exc)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc);
            }
        }

        private void ShowLicense()
        {
            // Any status other than Registered or Trial falls through to the expired text.
            this.statusLbl.Text = Licenser.Status == LicenseStatus.Registered ? "Καταχωρημένη άδεια χρήσης"
                : Licenser.Status == LicenseStatus.Trial ? "Δοκιμαστική έκδοση" : "Η δοκιμαστική περίοδος έληξε";
            this.serialNumberTxtBox.Text = Licenser.SerialNumber;
            // The button comes back on after a transfer, because TransferLicense clears the
            // registration number and Status drops to Trial or Expired.
            this.registerBtn.Enabled = Licenser.Status != LicenseStatus.Registered;
        }

        private void registerBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Register trims and upper-cases the text itself and throws before saving on a
                // mismatch, so a wrong number leaves the state and Status unchanged.
                Licenser.Register(this.registrationNumberTxtBox.Text);
                this.ShowLicense();
            }
            catch (InvalidCodeException exc)
            {
                // A wrong number is a user error, so its own message is shown as a warning and it
                // is not recorded.
                MessageBox.Show(exc.Message, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception exc)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc);
            }
        }

        private void transferLicenseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks until the transfer form closes, so ShowLicense then shows
                // whatever that form changed in Licenser.
                new TransferLicenseForm().ShowDialog(this);
                this.ShowLicense();
            }
            catch (Exception exc)
            {
                MessageBox.Show(global::SalesVision.Properties.Resources.GeneralExceptionMessage, Application.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionHandler.RecordException(exc);
            }
        }
    }
}
