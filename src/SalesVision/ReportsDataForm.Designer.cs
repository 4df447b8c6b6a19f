namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ReportsDataForm
    {
        private IContainer components = null;
        private TableLayoutPanel fieldsPanel;
        private PictureBox logoPictureBox;
        private Button logoBtn;
        private Button clearLogoBtn;
        private OpenFileDialog openFileDialog;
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
            this.fieldsPanel = new TableLayoutPanel();
            this.logoPictureBox = new PictureBox();
            this.logoBtn = new Button();
            this.clearLogoBtn = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // The form adds a caption and a box per column.
            this.fieldsPanel.AutoSize = true;
            this.fieldsPanel.ColumnCount = 2;
            this.fieldsPanel.Location = new Point(12, 12);
            this.logoPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.logoPictureBox.Location = new Point(390, 15);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Size(180, 135);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.logoBtn.Location = new Point(390, 156);
            this.logoBtn.Name = "logoBtn";
            this.logoBtn.Size = new Size(180, 23);
            this.logoBtn.Text = "Λογότυπο...";
            this.logoBtn.Click += new System.EventHandler(this.logoBtn_Click);
            this.clearLogoBtn.Location = new Point(390, 185);
            this.clearLogoBtn.Name = "clearLogoBtn";
            this.clearLogoBtn.Size = new Size(180, 23);
            this.clearLogoBtn.Text = "Χωρίς λογότυπο";
            this.clearLogoBtn.Click += delegate { this.ShowLogo(null); };
            this.openFileDialog.Filter = "Εικόνες|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            this.okBtn.Location = new Point(414, 300);
            this.okBtn.Name = "okBtn";
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(495, 300);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Text = "Άκυρο";
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(582, 335);
            this.Controls.AddRange(new Control[] { this.fieldsPanel, this.logoPictureBox, this.logoBtn, this.clearLogoBtn, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Στοιχεία επιχείρησης στις αναφορές";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
