namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ChangeDatabaseForm
    {
        private IContainer components = null;
        private Label mandatoryLbl;
        private Label label1;
        private TextBox currentFolderTxtBox;
        private Label label2;
        private TextBox folderTxtBox;
        private Button browseBtn;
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
            this.mandatoryLbl = new Label();
            this.label1 = new Label();
            this.currentFolderTxtBox = new TextBox();
            this.label2 = new Label();
            this.folderTxtBox = new TextBox();
            this.browseBtn = new Button();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // mandatoryLbl
            // 
            this.mandatoryLbl.ForeColor = Color.DarkRed;
            this.mandatoryLbl.Location = new Point(12, 9);
            this.mandatoryLbl.Name = "mandatoryLbl";
            this.mandatoryLbl.Size = new Size(460, 30);
            this.mandatoryLbl.Text = "Η βάση δεδομένων δεν βρέθηκε. Επιλέξτε το φάκελό της για να συνεχίσετε· με Άκυρο το πρόγραμμα κλείνει.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 48);
            this.label1.Text = "Τρέχων φάκελος:";
            // 
            // currentFolderTxtBox
            // 
            this.currentFolderTxtBox.Location = new Point(120, 45);
            this.currentFolderTxtBox.Name = "currentFolderTxtBox";
            this.currentFolderTxtBox.ReadOnly = true;
            this.currentFolderTxtBox.Size = new Size(352, 20);
            this.currentFolderTxtBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 78);
            this.label2.Text = "Νέος φάκελος:";
            // 
            // folderTxtBox
            // 
            this.folderTxtBox.Location = new Point(120, 75);
            this.folderTxtBox.Name = "folderTxtBox";
            this.folderTxtBox.Size = new Size(316, 20);
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new Point(442, 73);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new Size(30, 23);
            this.browseBtn.Text = "...";
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(316, 112);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(397, 112);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(75, 23);
            this.cancelBtn.Text = "Άκυρο";
            // 
            // ChangeDatabaseForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(484, 147);
            this.Controls.AddRange(new Control[] { this.mandatoryLbl, this.label1, this.currentFolderTxtBox, this.label2, this.folderTxtBox, this.browseBtn, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeDatabaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Αλλαγή βάσης δεδομένων";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
