namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ExpenseForm
    {
        private IContainer components = null;
        private Label label1;
        private DateTimePicker expenseDateDtPicker;
        private Label label2;
        private TextBox documentNoTxtBox;
        private Label label3;
        private ComboBox categoryCmbBox;
        private Label label4;
        private TextBox descriptionTxtBox;
        private Label label5;
        private NumericUpDown amountNumUpDown;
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
            this.expenseDateDtPicker = new DateTimePicker();
            this.label2 = new Label();
            this.documentNoTxtBox = new TextBox();
            this.label3 = new Label();
            this.categoryCmbBox = new ComboBox();
            this.label4 = new Label();
            this.descriptionTxtBox = new TextBox();
            this.label5 = new Label();
            this.amountNumUpDown = new NumericUpDown();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            ((ISupportInitialize)this.amountNumUpDown).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Ημερομηνία:";
            // 
            // expenseDateDtPicker
            // 
            this.expenseDateDtPicker.Format = DateTimePickerFormat.Short;
            this.expenseDateDtPicker.Location = new Point(140, 12);
            this.expenseDateDtPicker.Name = "expenseDateDtPicker";
            this.expenseDateDtPicker.Size = new Size(120, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Text = "Αρ. παραστατικού:";
            // 
            // documentNoTxtBox
            // 
            this.documentNoTxtBox.Location = new Point(140, 42);
            this.documentNoTxtBox.Name = "documentNoTxtBox";
            this.documentNoTxtBox.Size = new Size(120, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 75);
            this.label3.Text = "Κατηγορία:";
            // 
            // categoryCmbBox
            // 
            this.categoryCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.categoryCmbBox.Location = new Point(140, 72);
            this.categoryCmbBox.Name = "categoryCmbBox";
            this.categoryCmbBox.Size = new Size(250, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 105);
            this.label4.Text = "Περιγραφή:";
            // 
            // descriptionTxtBox
            // 
            this.descriptionTxtBox.Location = new Point(140, 102);
            this.descriptionTxtBox.Name = "descriptionTxtBox";
            this.descriptionTxtBox.Size = new Size(250, 20);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 135);
            this.label5.Text = "Ποσό:";
            // 
            // amountNumUpDown
            // 
            this.amountNumUpDown.DecimalPlaces = 2;
            this.amountNumUpDown.Location = new Point(140, 132);
            this.amountNumUpDown.Maximum = 1000000000;
            this.amountNumUpDown.Name = "amountNumUpDown";
            this.amountNumUpDown.Size = new Size(120, 20);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(234, 170);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(315, 170);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // ExpenseForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(402, 205);
            this.Controls.AddRange(new Control[] { this.label1, this.expenseDateDtPicker, this.label2, this.documentNoTxtBox, this.label3, this.categoryCmbBox, this.label4, this.descriptionTxtBox, this.label5, this.amountNumUpDown, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpenseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Έξοδο";
            ((ISupportInitialize)this.amountNumUpDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
