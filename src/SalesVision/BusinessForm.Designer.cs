namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class BusinessForm
    {
        private IContainer components = null;
        private Label label1;
        private ComboBox periodCmbBox;
        private Label label2;
        private TextBox businessNameTxtBox;
        private Label label3;
        private TextBox descriptionTxtBox;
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

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.periodCmbBox = new ComboBox();
            this.label2 = new Label();
            this.businessNameTxtBox = new TextBox();
            this.label3 = new Label();
            this.descriptionTxtBox = new TextBox();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Περίοδος:";
            // 
            // periodCmbBox
            // 
            this.periodCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.periodCmbBox.Location = new Point(130, 12);
            this.periodCmbBox.Name = "periodCmbBox";
            this.periodCmbBox.Size = new Size(260, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Text = "Επωνυμία:";
            // 
            // businessNameTxtBox
            // 
            this.businessNameTxtBox.Location = new Point(130, 42);
            this.businessNameTxtBox.Name = "businessNameTxtBox";
            this.businessNameTxtBox.Size = new Size(260, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 75);
            this.label3.Text = "Περιγραφή:";
            // 
            // descriptionTxtBox
            // 
            this.descriptionTxtBox.Location = new Point(130, 72);
            this.descriptionTxtBox.Multiline = true;
            this.descriptionTxtBox.Name = "descriptionTxtBox";
            this.descriptionTxtBox.ScrollBars = ScrollBars.Vertical;
            this.descriptionTxtBox.Size = new Size(260, 80);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(234, 166);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "Ok";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(315, 166);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // BusinessForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(402, 201);
            this.Controls.AddRange(new Control[] { this.label1, this.periodCmbBox, this.label2, this.businessNameTxtBox, this.label3, this.descriptionTxtBox, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BusinessForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Επιχείρηση";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
