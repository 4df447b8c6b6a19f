namespace SalesVision
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class TransferLicenseForm
    {
        /// <summary>Erforderliche Designervariable.</summary>
        private IContainer components = null;
        private Label message1Lbl;
        private Label label2;
        private Label label3;
        private TextBox othersSerialNumberTxtBox;
        private Button transferLicenseBtn;
        private Label message2Lbl;
        private Label label5;
        private TextBox othersRegistrationNumberTxtBox;
        private Button okBtn;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode muss nicht
        /// mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferLicenseForm));
            this.message1Lbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.othersSerialNumberTxtBox = new System.Windows.Forms.TextBox();
            this.transferLicenseBtn = new System.Windows.Forms.Button();
            this.message2Lbl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.othersRegistrationNumberTxtBox = new System.Windows.Forms.TextBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // message1Lbl
            // 
            this.message1Lbl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.message1Lbl.ForeColor = System.Drawing.Color.Red;
            this.message1Lbl.Location = new System.Drawing.Point(12, 13);
            this.message1Lbl.Name = "message1Lbl";
            this.message1Lbl.Size = new System.Drawing.Size(443, 51);
            this.message1Lbl.TabIndex = 0;
            this.message1Lbl.Text = resources.GetString("message1Lbl.Text");
            this.message1Lbl.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(339, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Βεβαιωθείτε ότι έχετε εισάγει σωστά το Serial Number παρακάτω.";
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Serial Number:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label3.UseCompatibleTextRendering = true;
            // 
            // othersSerialNumberTxtBox
            // 
            this.othersSerialNumberTxtBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.othersSerialNumberTxtBox.Location = new System.Drawing.Point(124, 92);
            this.othersSerialNumberTxtBox.MaxLength = 29;
            this.othersSerialNumberTxtBox.Name = "othersSerialNumberTxtBox";
            this.othersSerialNumberTxtBox.Size = new System.Drawing.Size(189, 20);
            this.othersSerialNumberTxtBox.TabIndex = 3;
            this.othersSerialNumberTxtBox.TextChanged += new System.EventHandler(this.othersSerialNumberTxtBox_TextChanged);
            // 
            // transferLicenseBtn
            // 
            this.transferLicenseBtn.Enabled = false;
            this.transferLicenseBtn.Location = new System.Drawing.Point(319, 90);
            this.transferLicenseBtn.Name = "transferLicenseBtn";
            this.transferLicenseBtn.Size = new System.Drawing.Size(75, 23);
            this.transferLicenseBtn.TabIndex = 4;
            this.transferLicenseBtn.Text = "Μεταφορά";
            this.transferLicenseBtn.UseCompatibleTextRendering = true;
            this.transferLicenseBtn.UseVisualStyleBackColor = true;
            this.transferLicenseBtn.Click += new System.EventHandler(this.transferLicenseBtn_Click);
            // 
            // message2Lbl
            // 
            this.message2Lbl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.message2Lbl.Location = new System.Drawing.Point(12, 139);
            this.message2Lbl.Name = "message2Lbl";
            this.message2Lbl.Size = new System.Drawing.Size(443, 33);
            this.message2Lbl.TabIndex = 5;
            this.message2Lbl.Text = "Το παρακάτω Registration Number θα πρέπει να το εισάγετε στο Registration Number" +
    " της εφαρμογής {0} που βρίσκεται στον άλλον υπολογιστή.";
            this.message2Lbl.UseCompatibleTextRendering = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 181);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "Registration Number:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label5.UseCompatibleTextRendering = true;
            // 
            // othersRegistrationNumberTxtBox
            // 
            this.othersRegistrationNumberTxtBox.Location = new System.Drawing.Point(124, 178);
            this.othersRegistrationNumberTxtBox.Name = "othersRegistrationNumberTxtBox";
            this.othersRegistrationNumberTxtBox.ReadOnly = true;
            this.othersRegistrationNumberTxtBox.Size = new System.Drawing.Size(189, 20);
            this.othersRegistrationNumberTxtBox.TabIndex = 7;
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(380, 219);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 8;
            this.okBtn.Text = "Ok";
            this.okBtn.UseCompatibleTextRendering = true;
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // TransferLicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 254);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.othersRegistrationNumberTxtBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.message2Lbl);
            this.Controls.Add(this.transferLicenseBtn);
            this.Controls.Add(this.othersSerialNumberTxtBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.message1Lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferLicenseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Μεταφορά Άδειας Χρήσης";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
