namespace SalesVision
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ReportsForm
    {
        private IContainer components = null;
        private FlowLayoutPanel mainPanel;
        private FlowLayoutPanel actionPanel;
        private Panel datesPanel;
        private Label fromLbl;
        private DateTimePicker fromDtPicker;
        private Label toLbl;
        private DateTimePicker toDtPicker;
        private CheckBox showMonthlyGroupChkBox;
        private FlowLayoutPanel labelsPanel;
        private CheckBox selectedCustomersOnlyChkBox;
        private CheckBox printHomeDataChkBox;
        private CheckBox includeFatherNameChkBox;
        private ComboBox labelsFormatCmbBox;
        private Button fontBtn;
        private FontDialog fontDialog;
        private TableLayoutPanel customLabelPanel;
        private FlowLayoutPanel buttonsPanel;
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
            this.mainPanel = new FlowLayoutPanel();
            this.actionPanel = new FlowLayoutPanel();
            this.datesPanel = new Panel();
            this.fromLbl = new Label();
            this.fromDtPicker = new DateTimePicker();
            this.toLbl = new Label();
            this.toDtPicker = new DateTimePicker();
            this.showMonthlyGroupChkBox = new CheckBox();
            this.labelsPanel = new FlowLayoutPanel();
            this.selectedCustomersOnlyChkBox = new CheckBox();
            this.printHomeDataChkBox = new CheckBox();
            this.includeFatherNameChkBox = new CheckBox();
            this.labelsFormatCmbBox = new ComboBox();
            this.fontBtn = new Button();
            this.fontDialog = new FontDialog();
            this.customLabelPanel = new TableLayoutPanel();
            this.buttonsPanel = new FlowLayoutPanel();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // The panels stack; those of other reports are hidden and take no room.
            this.mainPanel.AutoSize = true;
            this.mainPanel.Controls.AddRange(new Control[] { this.actionPanel, this.datesPanel, this.labelsPanel, this.buttonsPanel });
            this.mainPanel.FlowDirection = FlowDirection.TopDown;
            this.mainPanel.Location = new Point(6, 6);
            this.mainPanel.WrapContents = false;
            // The form adds a radio button per choice, in three rows.
            this.actionPanel.FlowDirection = FlowDirection.TopDown;
            this.actionPanel.Size = new Size(400, 78);
            this.datesPanel.Controls.AddRange(new Control[] { this.fromLbl, this.fromDtPicker, this.toLbl, this.toDtPicker, this.showMonthlyGroupChkBox });
            this.datesPanel.Size = new Size(400, 56);
            this.fromLbl.AutoSize = true;
            this.fromLbl.Location = new Point(3, 6);
            this.fromLbl.Text = "Από:";
            this.fromDtPicker.Format = DateTimePickerFormat.Short;
            this.fromDtPicker.Location = new Point(50, 3);
            this.fromDtPicker.Name = "fromDtPicker";
            this.fromDtPicker.Size = new Size(130, 20);
            this.toLbl.AutoSize = true;
            this.toLbl.Location = new Point(210, 6);
            this.toLbl.Text = "Έως:";
            this.toDtPicker.Format = DateTimePickerFormat.Short;
            this.toDtPicker.Location = new Point(257, 3);
            this.toDtPicker.Name = "toDtPicker";
            this.toDtPicker.Size = new Size(130, 20);
            this.showMonthlyGroupChkBox.AutoSize = true;
            this.showMonthlyGroupChkBox.Location = new Point(3, 32);
            this.showMonthlyGroupChkBox.Name = "showMonthlyGroupChkBox";
            this.showMonthlyGroupChkBox.Text = "Σύνολα ανά μήνα";
            this.labelsPanel.AutoSize = true;
            this.labelsPanel.Controls.AddRange(new Control[] { this.selectedCustomersOnlyChkBox, this.printHomeDataChkBox, this.includeFatherNameChkBox, this.labelsFormatCmbBox, this.fontBtn, this.customLabelPanel });
            this.labelsPanel.FlowDirection = FlowDirection.TopDown;
            this.labelsPanel.WrapContents = false;
            this.selectedCustomersOnlyChkBox.AutoSize = true;
            this.selectedCustomersOnlyChkBox.Name = "selectedCustomersOnlyChkBox";
            this.selectedCustomersOnlyChkBox.Text = "Μόνο οι επιλεγμένοι πελάτες (αλλιώς όλοι)";
            this.printHomeDataChkBox.AutoSize = true;
            this.printHomeDataChkBox.Name = "printHomeDataChkBox";
            this.printHomeDataChkBox.Text = "Διεύθυνση κατοικίας (αλλιώς εργασίας)";
            this.includeFatherNameChkBox.AutoSize = true;
            this.includeFatherNameChkBox.Name = "includeFatherNameChkBox";
            this.includeFatherNameChkBox.Text = "Με το αρχικό του πατρώνυμου";
            this.labelsFormatCmbBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelsFormatCmbBox.Items.AddRange(new object[] { "Ετικέτες Zweckform 3474", "Ετικέτες προσαρμοσμένες (mm)" });
            this.labelsFormatCmbBox.Name = "labelsFormatCmbBox";
            this.labelsFormatCmbBox.Size = new Size(250, 21);
            this.fontBtn.AutoSize = true;
            this.fontBtn.Name = "fontBtn";
            this.fontBtn.Click += new System.EventHandler(this.fontBtn_Click);
            // The form adds a caption and a box per custom label setting.
            this.customLabelPanel.AutoSize = true;
            this.customLabelPanel.ColumnCount = 4;
            this.buttonsPanel.Controls.AddRange(new Control[] { this.cancelBtn, this.okBtn });
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Size = new Size(400, 30);
            this.okBtn.Name = "okBtn";
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Text = "Άκυρο";
            this.AcceptButton = this.okBtn;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cancelBtn;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsForm";
            this.Padding = new Padding(6);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Αναφορά";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
