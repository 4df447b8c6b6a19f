namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ReceiptForm
    {
        private IContainer components = null;
        private Label label1;
        private NumericUpDown serialNumberNumUpDown;
        private Label label2;
        private DateTimePicker paymentDateDtPicker;
        private Label label3;
        private ComboBox customerCmbBox;
        private Label label4;
        private ComboBox categoryCmbBox;
        private Label label5;
        private TextBox descriptionTxtBox;
        private Label label6;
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
            this.serialNumberNumUpDown = new NumericUpDown();
            this.label2 = new Label();
            this.paymentDateDtPicker = new DateTimePicker();
            this.label3 = new Label();
            this.customerCmbBox = new ComboBox();
            this.label4 = new Label();
            this.categoryCmbBox = new ComboBox();
            this.label5 = new Label();
            this.descriptionTxtBox = new TextBox();
            this.label6 = new Label();
            this.amountNumUpDown = new NumericUpDown();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            ((ISupportInitialize)this.serialNumberNumUpDown).BeginInit();
            ((ISupportInitialize)this.amountNumUpDown).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Αύξων αριθμός:";
            // 
            // serialNumberNumUpDown
            // 
            this.serialNumberNumUpDown.Location = new Point(150, 12);
            this.serialNumberNumUpDown.Maximum = 1000000000;
            this.serialNumberNumUpDown.Minimum = 1;
            this.serialNumberNumUpDown.Name = "serialNumberNumUpDown";
            this.serialNumberNumUpDown.Size = new Size(120, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Text = "Ημερομηνία πληρωμής:";
            // 
            // paymentDateDtPicker
            // 
            this.paymentDateDtPicker.Format = DateTimePickerFormat.Short;
            this.paymentDateDtPicker.Location = new Point(150, 42);
            this.paymentDateDtPicker.Name = "paymentDateDtPicker";
            this.paymentDateDtPicker.Size = new Size(120, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 75);
            this.label3.Text = "Πελάτης:";
            // 
            // customerCmbBox
            // 
            this.customerCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.customerCmbBox.Location = new Point(150, 72);
            this.customerCmbBox.Name = "customerCmbBox";
            this.customerCmbBox.Size = new Size(250, 21);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 105);
            this.label4.Text = "Κατηγορία:";
            // 
            // categoryCmbBox
            // 
            this.categoryCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.categoryCmbBox.Location = new Point(150, 102);
            this.categoryCmbBox.Name = "categoryCmbBox";
            this.categoryCmbBox.Size = new Size(250, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 135);
            this.label5.Text = "Περιγραφή:";
            // 
            // descriptionTxtBox
            // 
            this.descriptionTxtBox.Location = new Point(150, 132);
            this.descriptionTxtBox.Name = "descriptionTxtBox";
            this.descriptionTxtBox.Size = new Size(250, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 165);
            this.label6.Text = "Ποσό:";
            // 
            // amountNumUpDown
            // 
            this.amountNumUpDown.DecimalPlaces = 2;
            this.amountNumUpDown.Location = new Point(150, 162);
            this.amountNumUpDown.Maximum = 1000000000;
            this.amountNumUpDown.Name = "amountNumUpDown";
            this.amountNumUpDown.Size = new Size(120, 20);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(244, 200);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(325, 200);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // ReceiptForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(412, 235);
            this.Controls.AddRange(new Control[] { this.label1, this.serialNumberNumUpDown, this.label2, this.paymentDateDtPicker, this.label3, this.customerCmbBox, this.label4, this.categoryCmbBox, this.label5, this.descriptionTxtBox, this.label6, this.amountNumUpDown, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceiptForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Απόδειξη είσπραξης";
            ((ISupportInitialize)this.serialNumberNumUpDown).EndInit();
            ((ISupportInitialize)this.amountNumUpDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
