namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CustomerForm
    {
        private IContainer components = null;
        private TableLayoutPanel fieldsPanel;
        private TextBox customIDTxtBox;
        private TextBox emailTxtBox;
        private TextBox lastNameTxtBox;
        private TextBox firstNameTxtBox;
        private TextBox fatherFirstNameTxtBox;
        private TextBox mobilePhoneTxtBox;
        private TextBox homeAddressTxtBox;
        private TextBox workAddressTxtBox;
        private TextBox homePostalCodeTxtBox;
        private TextBox workPostalCodeTxtBox;
        private TextBox homeCityTxtBox;
        private TextBox workCityTxtBox;
        private TextBox homeCountryTxtBox;
        private TextBox workCountryTxtBox;
        private TextBox homePhoneTxtBox;
        private TextBox workPhoneTxtBox;
        private Button okBtn;
        private Button cancelBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static Label Caption(string text)
        {
            return new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = text };
        }

        private static TextBox Box(string name)
        {
            return new TextBox { Name = name, Size = new Size(180, 20) };
        }

        private void InitializeComponent()
        {
            this.fieldsPanel = new TableLayoutPanel();
            this.customIDTxtBox = Box("customIDTxtBox");
            this.emailTxtBox = Box("emailTxtBox");
            this.lastNameTxtBox = Box("lastNameTxtBox");
            this.firstNameTxtBox = Box("firstNameTxtBox");
            this.fatherFirstNameTxtBox = Box("fatherFirstNameTxtBox");
            this.mobilePhoneTxtBox = Box("mobilePhoneTxtBox");
            this.homeAddressTxtBox = Box("homeAddressTxtBox");
            this.workAddressTxtBox = Box("workAddressTxtBox");
            this.homePostalCodeTxtBox = Box("homePostalCodeTxtBox");
            this.workPostalCodeTxtBox = Box("workPostalCodeTxtBox");
            this.homeCityTxtBox = Box("homeCityTxtBox");
            this.workCityTxtBox = Box("workCityTxtBox");
            this.homeCountryTxtBox = Box("homeCountryTxtBox");
            this.workCountryTxtBox = Box("workCountryTxtBox");
            this.homePhoneTxtBox = Box("homePhoneTxtBox");
            this.workPhoneTxtBox = Box("workPhoneTxtBox");
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.fieldsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldsPanel: a caption and its box, two to a row
            // 
            this.fieldsPanel.AutoSize = true;
            this.fieldsPanel.ColumnCount = 4;
            this.fieldsPanel.Controls.AddRange(new Control[] {
                Caption("Κωδικός:"), this.customIDTxtBox, Caption("E-mail:"), this.emailTxtBox,
                Caption("Επώνυμο:"), this.lastNameTxtBox, Caption("Όνομα:"), this.firstNameTxtBox,
                Caption("Πατρώνυμο:"), this.fatherFirstNameTxtBox, Caption("Κινητό τηλέφωνο:"), this.mobilePhoneTxtBox,
                Caption("Διεύθυνση οικίας:"), this.homeAddressTxtBox, Caption("Διεύθυνση εργασίας:"), this.workAddressTxtBox,
                Caption("Τ.Κ. οικίας:"), this.homePostalCodeTxtBox, Caption("Τ.Κ. εργασίας:"), this.workPostalCodeTxtBox,
                Caption("Πόλη οικίας:"), this.homeCityTxtBox, Caption("Πόλη εργασίας:"), this.workCityTxtBox,
                Caption("Χώρα οικίας:"), this.homeCountryTxtBox, Caption("Χώρα εργασίας:"), this.workCountryTxtBox,
                Caption("Τηλέφωνο οικίας:"), this.homePhoneTxtBox, Caption("Τηλέφωνο εργασίας:"), this.workPhoneTxtBox });
            this.fieldsPanel.Location = new Point(9, 9);
            this.fieldsPanel.Name = "fieldsPanel";
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(476, 236);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "Ok";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(557, 236);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // CustomerForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(644, 271);
            this.Controls.AddRange(new Control[] { this.fieldsPanel, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Πελάτης";
            this.fieldsPanel.ResumeLayout(false);
            this.fieldsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
