namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PrintPreviewForm
    {
        private IContainer components = null;
        private Panel buttonsPanel;
        private Button printBtn;
        private Button closeBtn;
        private PrintPreviewControl previewControl;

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
            this.buttonsPanel = new Panel();
            this.printBtn = new Button();
            this.closeBtn = new Button();
            this.previewControl = new PrintPreviewControl();
            this.SuspendLayout();
            this.buttonsPanel.Controls.AddRange(new Control[] { this.printBtn, this.closeBtn });
            this.buttonsPanel.Dock = DockStyle.Top;
            this.buttonsPanel.Height = 30;
            this.printBtn.Location = new Point(4, 4);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new Size(90, 23);
            this.printBtn.Text = "Εκτύπωση";
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            this.closeBtn.DialogResult = DialogResult.Cancel;
            this.closeBtn.Location = new Point(100, 4);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(90, 23);
            this.closeBtn.Text = "Κλείσιμο";
            this.previewControl.Dock = DockStyle.Fill;
            this.previewControl.Name = "previewControl";
            this.previewControl.UseAntiAlias = true;
            this.CancelButton = this.closeBtn;
            this.ClientSize = new Size(800, 700);
            this.Controls.AddRange(new Control[] { this.previewControl, this.buttonsPanel });
            this.Name = "PrintPreviewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Προεπισκόπηση εκτύπωσης";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
