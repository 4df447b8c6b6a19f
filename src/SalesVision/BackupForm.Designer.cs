namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class BackupForm
    {
        private IContainer components = null;
        private Label label1;
        private Button backupBtn;
        private Button restoreBtn;
        private Button cancelBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.backupBtn = new Button();
            this.restoreBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 9);
            this.label1.Size = new Size(376, 48);
            this.label1.Text = "Αποθηκεύστε ένα αντίγραφο ασφαλείας της βάσης δεδομένων, ή αντικαταστήστε τα τρέχοντα δεδομένα με ένα αντίγραφο ασφαλείας.";
            // 
            // backupBtn
            // 
            this.backupBtn.Location = new Point(12, 66);
            this.backupBtn.Name = "backupBtn";
            this.backupBtn.Size = new Size(180, 23);
            this.backupBtn.Text = "Δημιουργία αντιγράφου...";
            this.backupBtn.Click += new System.EventHandler(this.backupBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new Point(208, 66);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new Size(180, 23);
            this.restoreBtn.Text = "Επαναφορά αντιγράφου...";
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(313, 106);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Κλείσιμο";
            // 
            // BackupForm
            // 
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(400, 141);
            this.Controls.AddRange(new Control[] { this.label1, this.backupBtn, this.restoreBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Αντίγραφα ασφαλείας";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
