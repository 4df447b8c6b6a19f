namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PeriodForm
    {
        private IContainer components = null;
        private Label label1;
        private TextBox periodNameTxtBox;
        private CheckBox isDefaultChkBox;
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
            this.periodNameTxtBox = new TextBox();
            this.isDefaultChkBox = new CheckBox();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Όνομα περιόδου:";
            // 
            // periodNameTxtBox
            // 
            this.periodNameTxtBox.Location = new Point(130, 12);
            this.periodNameTxtBox.Name = "periodNameTxtBox";
            this.periodNameTxtBox.Size = new Size(220, 20);
            // 
            // isDefaultChkBox
            // 
            this.isDefaultChkBox.AutoSize = true;
            this.isDefaultChkBox.Location = new Point(130, 42);
            this.isDefaultChkBox.Name = "isDefaultChkBox";
            this.isDefaultChkBox.Text = "Επιλέγεται κατά την εκκίνηση";
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(194, 76);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "Ok";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(275, 76);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // PeriodForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(362, 111);
            this.Controls.AddRange(new Control[] { this.label1, this.periodNameTxtBox, this.isDefaultChkBox, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PeriodForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Περίοδος";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
