namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AboutForm
    {
        private IContainer components = null;
        private Label productLbl;
        private Label statusLbl;
        private Label label1;
        private TextBox serialNumberTxtBox;
        private Label label2;
        private TextBox registrationNumberTxtBox;
        private Button registerBtn;
        private Button transferLicenseBtn;
        private Button okBtn;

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
            this.productLbl = new Label();
            this.statusLbl = new Label();
            this.label1 = new Label();
            this.serialNumberTxtBox = new TextBox();
            this.label2 = new Label();
            this.registrationNumberTxtBox = new TextBox();
            this.registerBtn = new Button();
            this.transferLicenseBtn = new Button();
            this.okBtn = new Button();
            this.SuspendLayout();
            // 
            // productLbl
            // 
            this.productLbl.Font = new Font(this.Font, FontStyle.Bold);
            this.productLbl.Location = new Point(12, 12);
            this.productLbl.Name = "productLbl";
            this.productLbl.Size = new Size(463, 20);
            // 
            // statusLbl
            // 
            this.statusLbl.Location = new Point(12, 38);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Size = new Size(463, 20);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 70);
            this.label1.Text = "Serial Number:";
            // 
            // serialNumberTxtBox
            // 
            this.serialNumberTxtBox.Location = new Point(140, 67);
            this.serialNumberTxtBox.Name = "serialNumberTxtBox";
            this.serialNumberTxtBox.ReadOnly = true;
            this.serialNumberTxtBox.Size = new Size(240, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 100);
            this.label2.Text = "Registration Number:";
            // 
            // registrationNumberTxtBox
            // 
            this.registrationNumberTxtBox.CharacterCasing = CharacterCasing.Upper;
            this.registrationNumberTxtBox.Location = new Point(140, 97);
            this.registrationNumberTxtBox.MaxLength = 29;
            this.registrationNumberTxtBox.Name = "registrationNumberTxtBox";
            this.registrationNumberTxtBox.Size = new Size(240, 20);
            // 
            // registerBtn
            // 
            this.registerBtn.Location = new Point(386, 95);
            this.registerBtn.Name = "registerBtn";
            this.registerBtn.Size = new Size(89, 23);
            this.registerBtn.Text = "Καταχώρηση";
            this.registerBtn.Click += new System.EventHandler(this.registerBtn_Click);
            // 
            // transferLicenseBtn
            // 
            this.transferLicenseBtn.Location = new Point(12, 140);
            this.transferLicenseBtn.Name = "transferLicenseBtn";
            this.transferLicenseBtn.Size = new Size(180, 23);
            this.transferLicenseBtn.Text = "Μεταφορά Άδειας Χρήσης...";
            this.transferLicenseBtn.Click += new System.EventHandler(this.transferLicenseBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Location = new Point(400, 140);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "Ok";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okBtn;
            this.ClientSize = new Size(487, 175);
            this.Controls.AddRange(new Control[] { this.productLbl, this.statusLbl, this.label1, this.serialNumberTxtBox, this.label2, this.registrationNumberTxtBox, this.registerBtn, this.transferLicenseBtn, this.okBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Σχετικά με το SalesVision";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
