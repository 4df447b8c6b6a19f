using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Janus.Windows.Common;
using Janus.Windows.EditControls;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.Ribbon;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;

namespace SalesVision
{
    public partial class MainForm
    {
        /// <summary>
        /// Creates the window's controls: the ribbon, the navigation group (periods, customers,
        /// accounting), the data panels with their grids, and the seven forecast sheets whose boxes
        /// are bound to the forecast tables of the selected period's business.
        /// </summary>
        private void InitializeComponent()
        {
            string[] months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            string[] monthNames = { "Ιανουάριος", "Φεβρουάριος", "Μάρτιος", "Απρίλιος", "Μάιος", "Ιούνιος", "Ιούλιος", "Αύγουστος", "Σεπτέμβριος", "Οκτώβριος", "Νοέμβριος", "Δεκέμβριος" };
            string[] monthShortNames = { "Ιαν", "Φεβ", "Μαρ", "Απρ", "Μαΐ", "Ιουν", "Ιουλ", "Αυγ", "Σεπ", "Οκτ", "Νοε", "Δεκ" };
            int captionWidth = 100;

            // A column of captioned boxes: each caption and its box make one line (Group sizes it).
            FlowLayoutPanel Column()
            {
                return new FlowLayoutPanel();
            }

            // Puts a caption and a new box on a line of the column, binds the box's Value to the
            // column of the binding source (if any) and hooks the sheet's handler (if any).
            NumericEditBox Box(string name, FlowLayoutPanel column, string caption, BindingSource source, string member,
                               EventHandler changed = null, bool readOnly = false, Label label = null)
            {
                NumericEditBox box = new NumericEditBox { Name = name, ReadOnly = readOnly, TabStop = !readOnly, Width = 100 };
                label = label ?? new Label();
                label.Text = caption;
                label.Size = new Size(captionWidth, box.Height);
                label.TextAlign = ContentAlignment.MiddleLeft;
                column.Controls.Add(label);
                column.Controls.Add(box);
                column.SetFlowBreak(box, true);
                if (source != null)
                {
                    box.DataBindings.Add("Value", source, member, false, DataSourceUpdateMode.OnPropertyChanged);
                }

                if (changed != null)
                {
                    box.ValueChanged += changed;
                }

                return box;
            }

            // A line of text of its own in the column.
            Label Note(FlowLayoutPanel column, string text)
            {
                Label label = new Label { Text = text, AutoSize = true };
                column.Controls.Add(label);
                column.SetFlowBreak(label, true);
                return label;
            }

            // A line under the box above it for the comment the code writes on its indicator.
            Label Comment(FlowLayoutPanel column)
            {
                Label comment = new Label { Size = new Size(captionWidth + 106, 44), ForeColor = Color.DarkRed, UseMnemonic = false };
                column.Controls.Add(comment);
                column.SetFlowBreak(comment, true);
                return comment;
            }

            // A captioned group box around its contents (side by side), put in parent if one is given.
            // A column gets the size its lines take: Mono sizes a wrapping flow panel nested in
            // another one to the room it is offered, wrapping every caption above its box.
            UIGroupBox Group(string text, Control parent, params Control[] contents)
            {
                foreach (FlowLayoutPanel column in contents.OfType<FlowLayoutPanel>())
                {
                    column.Size = column.GetPreferredSize(Size.Empty);
                }

                UIGroupBox group = new UIGroupBox { Text = text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Location = new Point(6, 18) };
                row.Controls.AddRange(contents);
                row.Size = row.GetPreferredSize(Size.Empty);
                group.Controls.Add(row);
                parent?.Controls.Add(group);
                return group;
            }

            FlowLayoutPanel Body()
            {
                return new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            }

            // A forecasts tab page: a title on top and the body under it.
            UITabPage Page(string name, string text, string title, Control body, out Panel header, out Label titleLabel)
            {
                UITabPage page = new UITabPage { Name = name, Text = text };
                header = new Panel { Dock = DockStyle.Top, Height = 28 };
                titleLabel = new Label { Text = title, AutoSize = true, Location = new Point(6, 7), Font = new Font(Font, FontStyle.Bold) };
                header.Controls.Add(titleLabel);
                body.Dock = DockStyle.Fill;
                page.Controls.AddRange(new Control[] { body, header });
                forecastsTab.TabPages.Add(page);
                return page;
            }

            // A docking panel of the group, showing content in its inner container.
            UIPanel DockPanel(string name, string text, UIPanelGroup group, Control content, out UIPanelInnerContainer container)
            {
                UIPanel panel = new UIPanel { Name = name, Text = text };
                panel.InnerContainer = container = new UIPanelInnerContainer();
                container.Controls.Add(content);
                group.Controls.Add(panel);
                return panel;
            }

            GridEXColumn Col(string member, string caption = null, int width = 0, string format = "", bool visible = true, object tag = null, bool sum = false)
            {
                return new GridEXColumn { DataMember = member, Caption = caption, Width = width, FormatString = format, Visible = visible, Tag = tag, AggregateFunction = sum ? AggregateFunction.Sum : AggregateFunction.None };
            }

            GridEX Grid(string name, string key, BindingSource source, params GridEXColumn[] columns)
            {
                GridEX grid = new GridEX { Name = name, Dock = DockStyle.Fill };
                ((ISupportInitialize)grid).BeginInit();
                grid.RootTable.Key = key;
                grid.RootTable.Columns.AddRange(columns);
                grid.DataSource = source;
                ((ISupportInitialize)grid).EndInit();
                return grid;
            }

            // The twelve month columns of a monthly grid, summed in its total row.
            GridEXColumn[] MonthColumns()
            {
                GridEXColumn[] columns = new GridEXColumn[12];
                for (int i = 0; i < 12; i++)
                {
                    columns[i] = Col(months[i], monthShortNames[i], 62, "N2", tag: "Month", sum: true);
                }

                return columns;
            }

            RibbonContextMenu Menu(GridEX grid, params CommandBase[] commands)
            {
                RibbonContextMenu menu = new RibbonContextMenu(components);
                menu.Commands.AddRange(commands);
                grid.ContextMenuStrip = menu;
                return menu;
            }

            ExplorerBarItem Item(string key, string text)
            {
                return new ExplorerBarItem { Key = key, Text = text };
            }

            // The rows of a relation of the parent source's current row.
            BindingSource Related(BindingSource parent, string relation)
            {
                return new BindingSource(components) { DataSource = parent, DataMember = relation };
            }

            components = new Container();
            SuspendLayout();

            // Data: businesses follow the selected period, each forecast sheet follows the business.
            salesVisionDataSet = new SalesVisionDataSet();
            periodsBindingSource = new ChainedBindingSource { DataSource = salesVisionDataSet, DataMember = "Periods" };
            components.Add(periodsBindingSource);
            customersBindingSource = new BindingSource(components) { DataSource = salesVisionDataSet, DataMember = "Customers" };
            expensesBindingSource = new BindingSource(components) { DataSource = salesVisionDataSet, DataMember = "Expenses" };
            receiptsBindingSource = new BindingSource(components) { DataSource = salesVisionDataSet, DataMember = "Receipts" };
            businessesBindingSource = new ChainedBindingSource { DataSource = periodsBindingSource, DataMember = "FK_Periods_Businesses" };
            components.Add(businessesBindingSource);
            BindingSource hs = historicalSalesForecastBindingSource = Related(businessesBindingSource, "FK_Businesses_HistoricalSalesForecast");
            BindingSource ms = marketTrendSalesForecastBindingSource = Related(businessesBindingSource, "FK_Businesses_MarketTrendSalesForecast");
            BindingSource pc = productionCostForecastBindingSource = Related(businessesBindingSource, "FK_Businesses_ProductionCostForecast");
            BindingSource tc = totalCostForecastBindingSource = Related(businessesBindingSource, "FK_Businesses_TotalCostForecast");
            BindingSource pf = profitForecastBindingSource = Related(businessesBindingSource, "FK_Businesses_ProfitForecast");
            BindingSource ei = economicIndicatorsBindingSource = Related(businessesBindingSource, "FK_Businesses_EconomicIndicators");
            // The monthly grids come last: their totals give the profit sheet its turnover and cost of
            // sales, after its own boxes have taken the stored values.
            monthlyExpensesBindingSource = Related(businessesBindingSource, "FK_Businesses_MonthlyExpensesForecast");
            monthlyRevenuesBindingSource = Related(businessesBindingSource, "FK_Businesses_MonthlyRevenuesForecast");
            EventHandler sf1 = sf1MonthTxtBox_ValueChanged, sf2 = sf2MonthTxtBox_ValueChanged, pcChanged = productionCostForecastTxtBox_ValueChanged;
            EventHandler tcChanged = totalCostForecastTxtBox_ValueChanged, pfChanged = profitForecastTxtBox_ValueChanged, eiChanged = economicIndicatorsTxtBox_ValueChanged;

            // Ribbon
            visualStyleManager = new VisualStyleManager();
            components.Add(visualStyleManager);
            ribbon = new Ribbon { Name = "ribbon", Height = 92 };
            ribbonTab1 = new RibbonTab { Text = "Αρχική" };
            ribbon.TabPages.Add(ribbonTab1);
            newPeriodCommand = new ButtonCommand { Key = "NewPeriod", Text = "Νέα περίοδος" };
            newCustomerCommand = new ButtonCommand { Key = "NewCustomer", Text = "Νέος πελάτης" };
            newExpenseCommand = new ButtonCommand { Key = "NewExpense", Text = "Νέο έξοδο" };
            newReceiptCommand = new ButtonCommand { Key = "NewReceipt", Text = "Νέα είσπραξη" };
            separatorCommand1 = new SeparatorCommand();
            editCommand = new ButtonCommand { Key = "Edit", Text = "Επεξεργασία" };
            deleteCommand = new ButtonCommand { Key = "Delete", Text = "Διαγραφή" };
            newEditRibbonGroup = new RibbonGroup { Text = "Νέο" };
            newEditRibbonGroup.Commands.AddRange(newPeriodCommand, new ButtonCommand { Key = "NewBusiness", Text = "Νέα επιχείρηση" }, newCustomerCommand,
                                                 newExpenseCommand, newReceiptCommand, separatorCommand1, editCommand, deleteCommand);
            saveDataCommand = new ButtonCommand { Key = "SaveData", Text = "Αποθήκευση" };
            refreshDataCommand = new ButtonCommand { Key = "RefreshData", Text = "Ανανέωση" };
            dataRibbonGroup = new RibbonGroup { Text = "Δεδομένα" };
            dataRibbonGroup.Commands.AddRange(saveDataCommand, refreshDataCommand);
            reportCommand = new ButtonCommand { Key = "Report", Text = "Αναφορά φύλλου" };
            reportsRibbonGroup = new RibbonGroup { Text = "Αναφορές" };
            reportsRibbonGroup.Commands.Add(reportCommand);
            clearFiltersCommand = new ButtonCommand { Key = "ClearFilters", Text = "Καθαρισμός φίλτρων" };
            filtersRibbonGroup = new RibbonGroup { Text = "Φίλτρα" };
            filtersRibbonGroup.Commands.AddRange(clearFiltersCommand, new ButtonCommand { Key = "EditColumns", Text = "Στήλες" });
            reportsDataCommand = new ButtonCommand { Key = "ReportsData", Text = "Στοιχεία αναφορών" };
            backupCommand = new ButtonCommand { Key = "Backup", Text = "Αντίγραφα ασφαλείας" };
            changeDatabaseCommand = new ButtonCommand { Key = "ChangeDatabase", Text = "Αλλαγή βάσης" };
            optionsRibbonGroup = new RibbonGroup { Text = "Ρυθμίσεις" };
            optionsRibbonGroup.Commands.AddRange(reportsDataCommand, backupCommand, changeDatabaseCommand,
                                                 new ButtonCommand { Key = "ResetGridSettings", Text = "Επαναφορά πινάκων" });
            aboutAppCommand = new ButtonCommand { Key = "AboutApp", Text = "Σχετικά" };
            otherRibbonGroup = new RibbonGroup { Text = "Βοήθεια" };
            otherRibbonGroup.Commands.Add(aboutAppCommand);
            ribbonTab1.Groups.AddRange(newEditRibbonGroup, dataRibbonGroup, reportsRibbonGroup, filtersRibbonGroup, optionsRibbonGroup, otherRibbonGroup);

            // Status bar and clock
            statusBar = new RibbonStatusBar { Name = "statusBar" };
            infoCommand = new Janus.Windows.Ribbon.StatusBarPanel { Key = "Info" };
            clockCommand = new ButtonCommand { Key = "Clock" };
            statusBar.Commands.AddRange(infoCommand, clockCommand);
            clockTimer = new Timer(components) { Interval = 1000, Enabled = true };

            // Grids
            periodsGrid = Grid("periodsGrid", "Periods", periodsBindingSource,
                               Col("PeriodName", "Περίοδος", 140), Col("PeriodID", visible: false), Col("IsDefault", "Προεπιλογή", 70));
            customersGrid = Grid("customersGrid", "Customers", customersBindingSource,
                                 Col("CustomerID", "Α/Α εγγραφής", visible: false), Col("CustomID", "Κωδικός", 70), Col("LastName", "Επώνυμο", 120),
                                 Col("FirstName", "Όνομα", 100), Col("FatherFirstName", "Πατρώνυμο", 100), Col("Email", "E-mail", 150),
                                 Col("MobilePhone", "Κινητό"), Col("HomePhone", "Τηλ. οικίας"), Col("HomeAddress", "Διεύθυνση οικίας", 150),
                                 Col("HomePostalCode", "Τ.Κ. οικίας"), Col("HomeCity", "Πόλη οικίας"), Col("HomeCountry", "Χώρα οικίας"),
                                 Col("WorkPhone", "Τηλ. εργασίας"), Col("WorkAddress", "Διεύθυνση εργασίας", 150), Col("WorkPostalCode", "Τ.Κ. εργασίας"),
                                 Col("WorkCity", "Πόλη εργασίας"), Col("WorkCountry", "Χώρα εργασίας"));
            customersGrid.FilterRow = true;
            expensesGrid = Grid("expensesGrid", "Expenses", expensesBindingSource,
                                Col("ExpenseID", "Α/Α εγγραφής", visible: false), Col("ExpenseDate", "Ημερομηνία", 90, "d"), Col("documentNo", "Αρ. παραστατικού", 110),
                                Col("ExpenseCategoryName", "Κατηγορία", 150), Col("Description", "Περιγραφή", 250), Col("Amount", "Ποσό", 90, "N2"));
            expensesGrid.FilterRow = true;
            receiptsGrid = Grid("receiptsGrid", "Receipts", receiptsBindingSource,
                                Col("ReceiptID", "Α/Α εγγραφής", visible: false), Col("SerialNumber", "Α/Α", 60), Col("PaymentDate", "Ημερομηνία", 90, "d"),
                                Col("CustomerName", "Πελάτης", 180), Col("ReceiptCategoryName", "Κατηγορία", 150), Col("Description", "Περιγραφή", 200),
                                Col("Amount", "Ποσό", 90, "N2"));
            receiptsGrid.FilterRow = true;
            List<GridEXColumn> monthly = new List<GridEXColumn> { Col("ExpenseDescription", "Περιγραφή εξόδου", 180) };
            monthly.AddRange(MonthColumns());
            monthly.Add(Col("RowTotal", "Σύνολο", 90, "N2", sum: true));
            monthlyExpensesGrid = Grid("monthlyExpensesGrid", "MonthlyExpensesForecast", monthlyExpensesBindingSource, monthly.ToArray());
            monthly = new List<GridEXColumn> { Col("RevenueDescription", "Περιγραφή εσόδου", 180), Col("UnitPrice", "Τιμή μονάδας", 80, "N2", tag: "UnitPrice") };
            monthly.AddRange(MonthColumns());
            monthlyRevenuesGrid = Grid("monthlyRevenuesGrid", "MonthlyRevenuesForecast", monthlyRevenuesBindingSource, monthly.ToArray());
            foreach (GridEX grid in new[] { monthlyExpensesGrid, monthlyRevenuesGrid })
            {
                grid.AllowEdit = true;
                grid.AllowAddNew = true;
                grid.TotalRow = true;
            }

            // Context menus
            deleteMonthlyRevenueCommand = new ButtonCommand { Key = "DeleteMonthlyRevenue", Text = "Διαγραφή εσόδου" };
            monthlyRevenuesCtxMenu = Menu(monthlyRevenuesGrid, deleteMonthlyRevenueCommand);
            editCustomerCommand = new ButtonCommand { Key = "Edit", Text = "Επεξεργασία" };
            deleteCustomerCommand = new ButtonCommand { Key = "Delete", Text = "Διαγραφή" };
            editCustomersColumnsCommand = new ButtonCommand { Key = "EditColumns", Text = "Στήλες" };
            customersContextMenu = Menu(customersGrid, editCustomerCommand, deleteCustomerCommand, editCustomersColumnsCommand);
            editExpenseCommand = new ButtonCommand { Key = "Edit", Text = "Επεξεργασία" };
            deleteExpenseCommand = new ButtonCommand { Key = "Delete", Text = "Διαγραφή" };
            editExpensesColumnsCommand = new ButtonCommand { Key = "EditColumns", Text = "Στήλες" };
            expensesContextMenu = Menu(expensesGrid, editExpenseCommand, deleteExpenseCommand, editExpensesColumnsCommand);
            editReceiptCommand = new ButtonCommand { Key = "Edit", Text = "Επεξεργασία" };
            deleteReceiptCommand = new ButtonCommand { Key = "Delete", Text = "Διαγραφή" };
            editReceiptsColumnsCommand = new ButtonCommand { Key = "EditColumns", Text = "Στήλες" };
            receiptsContextMenu = Menu(receiptsGrid, editReceiptCommand, deleteReceiptCommand, editReceiptsColumnsCommand);

            // Explorer bars
            customersExplorerBar = new ExplorerBar { Name = "customersExplorerBar", Dock = DockStyle.Fill };
            ExplorerBarGroup customerTasks = new ExplorerBarGroup { Text = "Πελάτες" };
            customersExplorerBar.Groups.Add(customerTasks);
            customerTasks.Items.AddRange(Item("CustomerReport", "Καρτέλα πελάτη"), Item("CustomersLabelsReport", "Ετικέτες πελατών"),
                                         Item("SendEmail", "Αποστολή e-mail"));
            accountingExplorerBar = new ExplorerBar { Name = "accountingExplorerBar", Dock = DockStyle.Fill };
            ExplorerBarGroup lists = new ExplorerBarGroup { Text = "Κατάλογοι" };
            ExplorerBarGroup reports = new ExplorerBarGroup { Text = "Αναφορές" };
            accountingExplorerBar.Groups.AddRange(lists, reports);
            lists.Items.AddRange(Item("ExpensesList", "Έξοδα"), Item("ReceiptsList", "Εισπράξεις"));
            reports.Items.AddRange(Item("ExpensesReport", "Αναφορά εξόδων"), Item("ReceiptsReport", "Αναφορά εισπράξεων"),
                                   Item("ReceiptReport", "Απόδειξη είσπραξης"));

            // Navigation group on the left: periods, customers, accounting
            panelManager = new UIPanelManager();
            components.Add(panelManager);
            navigationPanel = new UIPanelGroup { Name = "navigationPanel", Dock = DockStyle.Left, Width = 260 };
            periodsNavigationPanel = DockPanel("periodsNavigationPanel", "Περίοδοι", navigationPanel, periodsGrid, out periodsNavigationPanelContainer);
            customersNavigationPanel = DockPanel("customersNavigationPanel", "Πελάτες", navigationPanel, customersExplorerBar, out customersNavigationPanelContainer);
            accountingNavigationPanel = DockPanel("accountingNavigationPanel", "Λογιστική", navigationPanel, accountingExplorerBar, out accountingNavigationPanelContainer);
            navigationPanel.Navigation = true;
            navigationPanel.SelectedPanel = periodsNavigationPanel;

            // Data panels: customers, accounting (expenses or receipts), business (the forecasts)
            customersPanel = new UIPanelGroup { Name = "customersPanel", Dock = DockStyle.Fill };
            customersDataPanel = DockPanel("customersDataPanel", "Πελάτες", customersPanel, customersGrid, out customersDataPanelContainer);
            accountingPanel = new UIPanelGroup { Name = "accountingPanel", Dock = DockStyle.Fill };
            expensesDataPanel = DockPanel("expensesDataPanel", "Έξοδα", accountingPanel, expensesGrid, out expensesDataPanelContainer);
            receiptsDataPanel = DockPanel("receiptsDataPanel", "Εισπράξεις", accountingPanel, receiptsGrid, out receiptsDataPanelContainer);
            forecastsTab = new UITab { Name = "forecastsTab" };
            businessPanel = new UIPanelGroup { Name = "businessPanel", Dock = DockStyle.Fill };
            forecastsPanel = DockPanel("forecastsPanel", "Προβλέψεις", businessPanel, forecastsTab, out forecastsPanelContainer);
            forecastsTab.Dock = DockStyle.Fill;
            historicalSalesForecast = DockPanel("historicalSalesForecast", "Ιστορικές πωλήσεις", businessPanel, new Label(), out historicalSalesForecastContainer);
            marketTrendSalesForecastPanel = DockPanel("marketTrendSalesForecastPanel", "Τάση αγοράς", businessPanel, new Label(), out marketTrendSalesForecastPanelContainer);
            historicalSalesForecast.Closed = true;
            marketTrendSalesForecastPanel.Closed = true;
            panelManager.Add(navigationPanel, customersPanel, accountingPanel, businessPanel);

            // 1. Historical sales: quarters are the means of their months, forecasts smooth them
            captionWidth = 90;
            flowLayoutPanel1 = Body();
            historicalSalesForecastTabPage = Page("historicalSalesForecastTabPage", "Ιστορικές πωλήσεις",
                                                  "Πρόβλεψη πωλήσεων από τις πωλήσεις δύο ετών (εκθετική εξομάλυνση)", flowLayoutPanel1, out panel1, out label1);
            flowLayoutPanel2 = Column();
            sf1AJanuaryTxtBox = Box(nameof(sf1AJanuaryTxtBox), flowLayoutPanel2, monthNames[0], hs, "AJanuary", sf1);
            sf1AFebruaryTxtBox = Box(nameof(sf1AFebruaryTxtBox), flowLayoutPanel2, monthNames[1], hs, "AFebruary", sf1);
            sf1AMarchTxtBox = Box(nameof(sf1AMarchTxtBox), flowLayoutPanel2, monthNames[2], hs, "AMarch", sf1);
            sf1AAprilTxtBox = Box(nameof(sf1AAprilTxtBox), flowLayoutPanel2, monthNames[3], hs, "AApril", sf1);
            sf1AMayTxtBox = Box(nameof(sf1AMayTxtBox), flowLayoutPanel2, monthNames[4], hs, "AMay", sf1);
            sf1AJuneTxtBox = Box(nameof(sf1AJuneTxtBox), flowLayoutPanel2, monthNames[5], hs, "AJune", sf1);
            sf1AJulyTxtBox = Box(nameof(sf1AJulyTxtBox), flowLayoutPanel2, monthNames[6], hs, "AJuly", sf1);
            sf1AAugustTxtBox = Box(nameof(sf1AAugustTxtBox), flowLayoutPanel2, monthNames[7], hs, "AAugust", sf1);
            sf1ASeptemberTxtBox = Box(nameof(sf1ASeptemberTxtBox), flowLayoutPanel2, monthNames[8], hs, "ASeptember", sf1);
            sf1AOctoberTxtBox = Box(nameof(sf1AOctoberTxtBox), flowLayoutPanel2, monthNames[9], hs, "AOctober", sf1);
            sf1ANovemberTxtBox = Box(nameof(sf1ANovemberTxtBox), flowLayoutPanel2, monthNames[10], hs, "ANovember", sf1);
            sf1ADecemberTxtBox = Box(nameof(sf1ADecemberTxtBox), flowLayoutPanel2, monthNames[11], hs, "ADecember", sf1);
            flowLayoutPanel3 = Column();
            sf1ATrimester1TxtBox = Box(nameof(sf1ATrimester1TxtBox), flowLayoutPanel3, "1ο τρίμηνο", hs, "ATrimester1", readOnly: true);
            sf1ATrimester2TxtBox = Box(nameof(sf1ATrimester2TxtBox), flowLayoutPanel3, "2ο τρίμηνο", hs, "ATrimester2", readOnly: true);
            sf1ATrimester3TxtBox = Box(nameof(sf1ATrimester3TxtBox), flowLayoutPanel3, "3ο τρίμηνο", hs, "ATrimester3", readOnly: true);
            sf1ATrimester4TxtBox = Box(nameof(sf1ATrimester4TxtBox), flowLayoutPanel3, "4ο τρίμηνο", hs, "ATrimester4", readOnly: true);
            sf1ATrimestersAvgTxtBox = Box(nameof(sf1ATrimestersAvgTxtBox), flowLayoutPanel3, "Μέσος όρος", hs, "ATrimestersAvg", readOnly: true);
            uiGroupBox1 = Group("Πωλήσεις έτους Α", flowLayoutPanel1, flowLayoutPanel2, flowLayoutPanel3);
            flowLayoutPanel5 = Column();
            sf1BJanuaryTxtBox = Box(nameof(sf1BJanuaryTxtBox), flowLayoutPanel5, monthNames[0], hs, "BJanuary", sf1);
            sf1BFebruaryTxtBox = Box(nameof(sf1BFebruaryTxtBox), flowLayoutPanel5, monthNames[1], hs, "BFebruary", sf1);
            sf1BMarchTxtBox = Box(nameof(sf1BMarchTxtBox), flowLayoutPanel5, monthNames[2], hs, "BMarch", sf1);
            sf1BAprilTxtBox = Box(nameof(sf1BAprilTxtBox), flowLayoutPanel5, monthNames[3], hs, "BApril", sf1);
            sf1BMayTxtBox = Box(nameof(sf1BMayTxtBox), flowLayoutPanel5, monthNames[4], hs, "BMay", sf1);
            sf1BJuneTxtBox = Box(nameof(sf1BJuneTxtBox), flowLayoutPanel5, monthNames[5], hs, "BJune", sf1);
            sf1BJulyTxtBox = Box(nameof(sf1BJulyTxtBox), flowLayoutPanel5, monthNames[6], hs, "BJuly", sf1);
            sf1BAugustTxtBox = Box(nameof(sf1BAugustTxtBox), flowLayoutPanel5, monthNames[7], hs, "BAugust", sf1);
            sf1BSeptemberTxtBox = Box(nameof(sf1BSeptemberTxtBox), flowLayoutPanel5, monthNames[8], hs, "BSeptember", sf1);
            sf1BOctoberTxtBox = Box(nameof(sf1BOctoberTxtBox), flowLayoutPanel5, monthNames[9], hs, "BOctober", sf1);
            sf1BNovemberTxtBox = Box(nameof(sf1BNovemberTxtBox), flowLayoutPanel5, monthNames[10], hs, "BNovember", sf1);
            sf1BDecemberTxtBox = Box(nameof(sf1BDecemberTxtBox), flowLayoutPanel5, monthNames[11], hs, "BDecember", sf1);
            flowLayoutPanel4 = Column();
            sf1BTrimester1TxtBox = Box(nameof(sf1BTrimester1TxtBox), flowLayoutPanel4, "1ο τρίμηνο", hs, "BTrimester1", readOnly: true);
            sf1BTrimester2TxtBox = Box(nameof(sf1BTrimester2TxtBox), flowLayoutPanel4, "2ο τρίμηνο", hs, "BTrimester2", readOnly: true);
            sf1BTrimester3TxtBox = Box(nameof(sf1BTrimester3TxtBox), flowLayoutPanel4, "3ο τρίμηνο", hs, "BTrimester3", readOnly: true);
            sf1BTrimester4TxtBox = Box(nameof(sf1BTrimester4TxtBox), flowLayoutPanel4, "4ο τρίμηνο", hs, "BTrimester4", readOnly: true);
            sf1BTrimestersAvgTxtBox = Box(nameof(sf1BTrimestersAvgTxtBox), flowLayoutPanel4, "Μέσος όρος", hs, "BTrimestersAvg", readOnly: true);
            uiGroupBox2 = Group("Πωλήσεις έτους Β", flowLayoutPanel1, flowLayoutPanel5, flowLayoutPanel4);
            captionWidth = 140;
            flowLayoutPanel6 = Column();
            sf1ATrimester1ForecastTxtBox = Box(nameof(sf1ATrimester1ForecastTxtBox), flowLayoutPanel6, "Πρόβλεψη 1ου τριμήνου", hs, "ATrimester1Forecast", readOnly: true);
            sf1ATrimester2ForecastTxtBox = Box(nameof(sf1ATrimester2ForecastTxtBox), flowLayoutPanel6, "Πρόβλεψη 2ου τριμήνου", hs, "ATrimester2Forecast", readOnly: true);
            sf1ATrimester3ForecastTxtBox = Box(nameof(sf1ATrimester3ForecastTxtBox), flowLayoutPanel6, "Πρόβλεψη 3ου τριμήνου", hs, "ATrimester3Forecast", readOnly: true);
            sf1ATrimester4ForecastTxtBox = Box(nameof(sf1ATrimester4ForecastTxtBox), flowLayoutPanel6, "Πρόβλεψη 4ου τριμήνου", hs, "ATrimester4Forecast", readOnly: true);
            sf1Chart = new C1Chart { Name = "sf1Chart", Size = new Size(360, 240) };
            Group("Πρόβλεψη επόμενου έτους", flowLayoutPanel1, flowLayoutPanel6, sf1Chart);

            // 2. Market-trend sales: simple smoothing, then smoothing with a trend
            captionWidth = 90;
            flowLayoutPanel9 = Body();
            marketTrendSalesForecastTabPage = Page("marketTrendSalesForecastTabPage", "Τάση αγοράς",
                                                   "Πρόβλεψη πωλήσεων με την τάση της αγοράς (εκθετική εξομάλυνση με τάση)", flowLayoutPanel9, out panel2, out label22);
            flowLayoutPanel8 = Column();
            sf2AJanuaryTxtBox = Box(nameof(sf2AJanuaryTxtBox), flowLayoutPanel8, monthNames[0], ms, "AJanuary", sf2);
            sf2AFebruaryTxtBox = Box(nameof(sf2AFebruaryTxtBox), flowLayoutPanel8, monthNames[1], ms, "AFebruary", sf2);
            sf2AMarchTxtBox = Box(nameof(sf2AMarchTxtBox), flowLayoutPanel8, monthNames[2], ms, "AMarch", sf2);
            sf2AAprilTxtBox = Box(nameof(sf2AAprilTxtBox), flowLayoutPanel8, monthNames[3], ms, "AApril", sf2);
            sf2AMayTxtBox = Box(nameof(sf2AMayTxtBox), flowLayoutPanel8, monthNames[4], ms, "AMay", sf2);
            sf2AJuneTxtBox = Box(nameof(sf2AJuneTxtBox), flowLayoutPanel8, monthNames[5], ms, "AJune", sf2);
            sf2AJulyTxtBox = Box(nameof(sf2AJulyTxtBox), flowLayoutPanel8, monthNames[6], ms, "AJuly", sf2);
            sf2AAugustTxtBox = Box(nameof(sf2AAugustTxtBox), flowLayoutPanel8, monthNames[7], ms, "AAugust", sf2);
            sf2ASeptemberTxtBox = Box(nameof(sf2ASeptemberTxtBox), flowLayoutPanel8, monthNames[8], ms, "ASeptember", sf2);
            sf2AOctoberTxtBox = Box(nameof(sf2AOctoberTxtBox), flowLayoutPanel8, monthNames[9], ms, "AOctober", sf2);
            sf2ANovemberTxtBox = Box(nameof(sf2ANovemberTxtBox), flowLayoutPanel8, monthNames[10], ms, "ANovember", sf2);
            sf2ADecemberTxtBox = Box(nameof(sf2ADecemberTxtBox), flowLayoutPanel8, monthNames[11], ms, "ADecember", sf2);
            flowLayoutPanel7 = Column();
            sf2ATrimester1TxtBox = Box(nameof(sf2ATrimester1TxtBox), flowLayoutPanel7, "1ο τρίμηνο", ms, "ATrimester1", readOnly: true);
            sf2ATrimester2TxtBox = Box(nameof(sf2ATrimester2TxtBox), flowLayoutPanel7, "2ο τρίμηνο", ms, "ATrimester2", readOnly: true);
            sf2ATrimester3TxtBox = Box(nameof(sf2ATrimester3TxtBox), flowLayoutPanel7, "3ο τρίμηνο", ms, "ATrimester3", readOnly: true);
            sf2ATrimester4TxtBox = Box(nameof(sf2ATrimester4TxtBox), flowLayoutPanel7, "4ο τρίμηνο", ms, "ATrimester4", readOnly: true);
            sf2ATrimestersAvgTxtBox = Box(nameof(sf2ATrimestersAvgTxtBox), flowLayoutPanel7, "Μέσος όρος", ms, "ATrimestersAvg", readOnly: true);
            uiGroupBox3 = Group("Πωλήσεις έτους Α", flowLayoutPanel9, flowLayoutPanel8, flowLayoutPanel7);
            flowLayoutPanel11 = Column();
            sf2BJanuaryTxtBox = Box(nameof(sf2BJanuaryTxtBox), flowLayoutPanel11, monthNames[0], ms, "BJanuary", sf2);
            sf2BFebruaryTxtBox = Box(nameof(sf2BFebruaryTxtBox), flowLayoutPanel11, monthNames[1], ms, "BFebruary", sf2);
            sf2BMarchTxtBox = Box(nameof(sf2BMarchTxtBox), flowLayoutPanel11, monthNames[2], ms, "BMarch", sf2);
            sf2BAprilTxtBox = Box(nameof(sf2BAprilTxtBox), flowLayoutPanel11, monthNames[3], ms, "BApril", sf2);
            sf2BMayTxtBox = Box(nameof(sf2BMayTxtBox), flowLayoutPanel11, monthNames[4], ms, "BMay", sf2);
            sf2BJuneTxtBox = Box(nameof(sf2BJuneTxtBox), flowLayoutPanel11, monthNames[5], ms, "BJune", sf2);
            sf2BJulyTxtBox = Box(nameof(sf2BJulyTxtBox), flowLayoutPanel11, monthNames[6], ms, "BJuly", sf2);
            sf2BAugustTxtBox = Box(nameof(sf2BAugustTxtBox), flowLayoutPanel11, monthNames[7], ms, "BAugust", sf2);
            sf2BSeptemberTxtBox = Box(nameof(sf2BSeptemberTxtBox), flowLayoutPanel11, monthNames[8], ms, "BSeptember", sf2);
            sf2BOctoberTxtBox = Box(nameof(sf2BOctoberTxtBox), flowLayoutPanel11, monthNames[9], ms, "BOctober", sf2);
            sf2BNovemberTxtBox = Box(nameof(sf2BNovemberTxtBox), flowLayoutPanel11, monthNames[10], ms, "BNovember", sf2);
            sf2BDecemberTxtBox = Box(nameof(sf2BDecemberTxtBox), flowLayoutPanel11, monthNames[11], ms, "BDecember", sf2);
            flowLayoutPanel10 = Column();
            sf2BTrimester1TxtBox = Box(nameof(sf2BTrimester1TxtBox), flowLayoutPanel10, "1ο τρίμηνο", ms, "BTrimester1", readOnly: true);
            sf2BTrimester2TxtBox = Box(nameof(sf2BTrimester2TxtBox), flowLayoutPanel10, "2ο τρίμηνο", ms, "BTrimester2", readOnly: true);
            sf2BTrimester3TxtBox = Box(nameof(sf2BTrimester3TxtBox), flowLayoutPanel10, "3ο τρίμηνο", ms, "BTrimester3", readOnly: true);
            sf2BTrimester4TxtBox = Box(nameof(sf2BTrimester4TxtBox), flowLayoutPanel10, "4ο τρίμηνο", ms, "BTrimester4", readOnly: true);
            sf2BTrimestersAvgTxtBox = Box(nameof(sf2BTrimestersAvgTxtBox), flowLayoutPanel10, "Μέσος όρος", ms, "BTrimestersAvg", readOnly: true);
            uiGroupBox4 = Group("Πωλήσεις έτους Β", flowLayoutPanel9, flowLayoutPanel11, flowLayoutPanel10);
            captionWidth = 140;
            flowLayoutPanel12 = Column();
            sf2ATrimester1ForecastTxtBox = Box(nameof(sf2ATrimester1ForecastTxtBox), flowLayoutPanel12, "Πρόβλεψη 1ου τριμήνου", ms, "Trimester1Forecast", readOnly: true);
            sf2ATrimester2ForecastTxtBox = Box(nameof(sf2ATrimester2ForecastTxtBox), flowLayoutPanel12, "Πρόβλεψη 2ου τριμήνου", ms, "Trimester2Forecast", readOnly: true);
            sf2ATrimester3ForecastTxtBox = Box(nameof(sf2ATrimester3ForecastTxtBox), flowLayoutPanel12, "Πρόβλεψη 3ου τριμήνου", ms, "Trimester3Forecast", readOnly: true);
            sf2ATrimester4ForecastTxtBox = Box(nameof(sf2ATrimester4ForecastTxtBox), flowLayoutPanel12, "Πρόβλεψη 4ου τριμήνου", ms, "Trimester4Forecast", readOnly: true);
            uiGroupBox6 = Group("Πρόβλεψη ανά τρίμηνο", null, flowLayoutPanel12);
            sf2Chart1 = new C1Chart { Name = "sf2Chart1", Size = new Size(320, 220) };
            uiGroupBox5 = Group("Απλή εκθετική εξομάλυνση", flowLayoutPanel9, uiGroupBox6, sf2Chart1);
            captionWidth = 70;
            FlowLayoutPanel levels = Column();
            sf2InitialForecastStTxtBox = Box(nameof(sf2InitialForecastStTxtBox), levels, "Αρχικό", ms, "InitialForecastSt", readOnly: true);
            sf2ForecastSt1TxtBox = Box(nameof(sf2ForecastSt1TxtBox), levels, "1ο τρίμηνο", ms, "ForecastSt1", readOnly: true);
            sf2ForecastSt2TxtBox = Box(nameof(sf2ForecastSt2TxtBox), levels, "2ο τρίμηνο", ms, "ForecastSt2", readOnly: true);
            sf2ForecastSt3TxtBox = Box(nameof(sf2ForecastSt3TxtBox), levels, "3ο τρίμηνο", ms, "ForecastSt3", readOnly: true);
            sf2ForecastSt4TxtBox = Box(nameof(sf2ForecastSt4TxtBox), levels, "4ο τρίμηνο", ms, "ForecastSt4", readOnly: true);
            uiGroupBox8 = Group("Επίπεδο (St)", null, levels);
            FlowLayoutPanel trends = Column();
            sf2InitialTrendTxtBox = Box(nameof(sf2InitialTrendTxtBox), trends, "Αρχική", ms, "InitialTrend", sf2);
            sf2Trend1TxtBox = Box(nameof(sf2Trend1TxtBox), trends, "1ο τρίμηνο", ms, "Trend1", readOnly: true);
            sf2Trend2TxtBox = Box(nameof(sf2Trend2TxtBox), trends, "2ο τρίμηνο", ms, "Trend2", readOnly: true);
            sf2Trend3TxtBox = Box(nameof(sf2Trend3TxtBox), trends, "3ο τρίμηνο", ms, "Trend3", readOnly: true);
            sf2Trend4TxtBox = Box(nameof(sf2Trend4TxtBox), trends, "4ο τρίμηνο", ms, "Trend4", readOnly: true);
            uiGroupBox7 = Group("Τάση (Tt)", null, trends);
            FlowLayoutPanel trendForecasts = Column();
            sf2TrendForecastTrimester1TxtBox = Box(nameof(sf2TrendForecastTrimester1TxtBox), trendForecasts, "1ο τρίμηνο", ms, "TrendForecast1", readOnly: true);
            sf2TrendForecastTrimester2TxtBox = Box(nameof(sf2TrendForecastTrimester2TxtBox), trendForecasts, "2ο τρίμηνο", ms, "TrendForecast2", readOnly: true);
            sf2TrendForecastTrimester3TxtBox = Box(nameof(sf2TrendForecastTrimester3TxtBox), trendForecasts, "3ο τρίμηνο", ms, "TrendForecast3", readOnly: true);
            sf2TrendForecastTrimester4TxtBox = Box(nameof(sf2TrendForecastTrimester4TxtBox), trendForecasts, "4ο τρίμηνο", ms, "TrendForecast4", readOnly: true);
            label69 = Note(trendForecasts, "Πρόβλεψη = St + Tt");
            uiGroupBox9 = Group("Πρόβλεψη με τάση", null, trendForecasts);
            sf2Chart2 = new C1Chart { Name = "sf2Chart2", Size = new Size(280, 220) };
            Group("Εκθετική εξομάλυνση με τάση", flowLayoutPanel9, uiGroupBox8, uiGroupBox7, uiGroupBox9, sf2Chart2);

            // 3. Production cost: materials (total 1) and conversion (total 2)
            captionWidth = 150;
            FlowLayoutPanel productionBody = Body();
            productionCostForecastTabPage = Page("productionCostForecastTabPage", "Κόστος παραγωγής", "Πρόβλεψη κόστους παραγωγής",
                                                 productionBody, out panel3, out label70);
            FlowLayoutPanel materials = Column();
            rawMaterialsNumericEditBox = Box(nameof(rawMaterialsNumericEditBox), materials, "Πρώτες ύλες", pc, "RawMaterials", pcChanged);
            supportingMaterialsNumericEditBox = Box(nameof(supportingMaterialsNumericEditBox), materials, "Βοηθητικές ύλες", pc, "SupportingMaterials", pcChanged);
            packingMaterialsPurchaseNumericEditBox = Box(nameof(packingMaterialsPurchaseNumericEditBox), materials, "Υλικά συσκευασίας", pc, "PackingMaterialsPurchase", pcChanged);
            materialsPurchaseTxtBox = Box(nameof(materialsPurchaseTxtBox), materials, "Σύνολο αγορών", pc, "MaterialsPurchase", readOnly: true, label: label72 = new Label());
            uiGroupBox11 = Group("Αγορές υλικών", null, materials);
            FlowLayoutPanel specialCosts = Column();
            transportationTxtBox = Box(nameof(transportationTxtBox), specialCosts, "Μεταφορικά", pc, "Transportation", pcChanged);
            weightingTxtBox = Box(nameof(weightingTxtBox), specialCosts, "Ζυγιστικά", pc, "Weighting", pcChanged);
            insuranceTxtBox = Box(nameof(insuranceTxtBox), specialCosts, "Ασφάλιστρα", pc, "Insurance", pcChanged);
            specialCostsTxtBox = Box(nameof(specialCostsTxtBox), specialCosts, "Σύνολο ειδικών εξόδων", pc, "SpecialCosts", readOnly: true, label: label73 = new Label());
            uiGroupBox12 = Group("Ειδικά έξοδα αγορών", null, specialCosts);
            FlowLayoutPanel total1 = Column();
            maintenanceExpensesTxtBox = Box(nameof(maintenanceExpensesTxtBox), total1, "Έξοδα συντήρησης", pc, "MaintenanceExpenses", pcChanged);
            pcfTotal1TxtBox = Box(nameof(pcfTotal1TxtBox), total1, "Σύνολο 1", pc, "Total1", readOnly: true, label: label71 = new Label());
            uiGroupBox10 = Group("Κόστος υλικών", productionBody, uiGroupBox11, uiGroupBox12, total1);
            FlowLayoutPanel work = Column();
            regularFeesTxtBox = Box(nameof(regularFeesTxtBox), work, "Τακτικές αμοιβές", pc, "RegularFees", pcChanged);
            exceptionalFeesTxtBox = Box(nameof(exceptionalFeesTxtBox), work, "Έκτακτες αμοιβές", pc, "ExceptionalFees", pcChanged);
            workCostTxtBox = Box(nameof(workCostTxtBox), work, "Σύνολο εργασίας", pc, "WorkCost", readOnly: true, label: label75 = new Label());
            uiGroupBox14 = Group("Κόστος εργασίας", null, work);
            FlowLayoutPanel industry = Column();
            deprecationTxtBox = Box(nameof(deprecationTxtBox), industry, "Αποσβέσεις", pc, "Deprecation", pcChanged);
            maintenanceRepairTxtBox = Box(nameof(maintenanceRepairTxtBox), industry, "Συντήρηση - επισκευές", pc, "MaintenanceRepair", pcChanged);
            useRightsTxtBox = Box(nameof(useRightsTxtBox), industry, "Δικαιώματα χρήσης", pc, "UseRights", pcChanged);
            industryExpensesTxtBox = Box(nameof(industryExpensesTxtBox), industry, "Σύνολο βιομ. εξόδων", pc, "IndustryExpenses", readOnly: true, label: label76 = new Label());
            uiGroupBox15 = Group("Γενικά βιομηχανικά έξοδα", null, industry);
            FlowLayoutPanel total2 = Column();
            pcfTotal2TxtBox = Box(nameof(pcfTotal2TxtBox), total2, "Σύνολο 2", pc, "Total2", readOnly: true);
            uiGroupBox13 = Group("Κόστος μετατροπής", productionBody, uiGroupBox14, uiGroupBox15, total2);
            FlowLayoutPanel finalTotal = Column();
            pcfFinalTotalTxtBox = Box(nameof(pcfFinalTotalTxtBox), finalTotal, "Σύνολο 1 + Σύνολο 2", pc, "FinalTotal", readOnly: true, label: label80 = new Label());
            Group("Κόστος παραγωγής", productionBody, finalTotal);

            // 4. Monthly analysis: revenue and expense lines per month, and their difference
            captionWidth = 90;
            panel8 = new Panel();
            monthlyAnalysisTabPage = Page("monthlyAnalysisTabPage", "Μηνιαία ανάλυση", "Μηνιαία ανάλυση εσόδων και εξόδων", panel8, out panel4, out label81);
            uiGroupBox17 = new UIGroupBox { Text = "Μηνιαία έσοδα (ποσότητες ανά μήνα)", Dock = DockStyle.Top, Height = 210 };
            uiGroupBox17.Controls.Add(monthlyRevenuesGrid);
            uiGroupBox16 = new UIGroupBox { Text = "Μηνιαία έξοδα", Dock = DockStyle.Top, Height = 210 };
            uiGroupBox16.Controls.Add(monthlyExpensesGrid);
            flowLayoutPanel14 = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            panel8.Controls.AddRange(new Control[] { flowLayoutPanel14, uiGroupBox16, uiGroupBox17 });
            monthlyAnalysisFLPanel = Column();
            monthlyAnalysisFLPanel.Name = "monthlyAnalysisFLPanel";
            label95 = Note(monthlyAnalysisFLPanel, "Έσοδα μείον έξοδα");
            monthlyAnalysisJanuaryTxtBox = Box(nameof(monthlyAnalysisJanuaryTxtBox), monthlyAnalysisFLPanel, monthNames[0], null, null, readOnly: true);
            monthlyAnalysisFebruaryTxtBox = Box(nameof(monthlyAnalysisFebruaryTxtBox), monthlyAnalysisFLPanel, monthNames[1], null, null, readOnly: true);
            monthlyAnalysisMarchTxtBox = Box(nameof(monthlyAnalysisMarchTxtBox), monthlyAnalysisFLPanel, monthNames[2], null, null, readOnly: true);
            monthlyAnalysisAprilTxtBox = Box(nameof(monthlyAnalysisAprilTxtBox), monthlyAnalysisFLPanel, monthNames[3], null, null, readOnly: true);
            monthlyAnalysisMayTxtBox = Box(nameof(monthlyAnalysisMayTxtBox), monthlyAnalysisFLPanel, monthNames[4], null, null, readOnly: true);
            monthlyAnalysisJuneTxtBox = Box(nameof(monthlyAnalysisJuneTxtBox), monthlyAnalysisFLPanel, monthNames[5], null, null, readOnly: true);
            monthlyAnalysisJulyTxtBox = Box(nameof(monthlyAnalysisJulyTxtBox), monthlyAnalysisFLPanel, monthNames[6], null, null, readOnly: true);
            monthlyAnalysisAugustTxtBox = Box(nameof(monthlyAnalysisAugustTxtBox), monthlyAnalysisFLPanel, monthNames[7], null, null, readOnly: true);
            monthlyAnalysisSeptemberTxtBox = Box(nameof(monthlyAnalysisSeptemberTxtBox), monthlyAnalysisFLPanel, monthNames[8], null, null, readOnly: true);
            monthlyAnalysisOctoberTxtBox = Box(nameof(monthlyAnalysisOctoberTxtBox), monthlyAnalysisFLPanel, monthNames[9], null, null, readOnly: true);
            monthlyAnalysisNovemberTxtBox = Box(nameof(monthlyAnalysisNovemberTxtBox), monthlyAnalysisFLPanel, monthNames[10], null, null, readOnly: true);
            monthlyAnalysisDecemberTxtBox = Box(nameof(monthlyAnalysisDecemberTxtBox), monthlyAnalysisFLPanel, monthNames[11], null, null, readOnly: true);
            // Each month box shows the month column its Tag names.
            NumericEditBox[] monthBoxes = { monthlyAnalysisJanuaryTxtBox, monthlyAnalysisFebruaryTxtBox, monthlyAnalysisMarchTxtBox, monthlyAnalysisAprilTxtBox,
                                            monthlyAnalysisMayTxtBox, monthlyAnalysisJuneTxtBox, monthlyAnalysisJulyTxtBox, monthlyAnalysisAugustTxtBox,
                                            monthlyAnalysisSeptemberTxtBox, monthlyAnalysisOctoberTxtBox, monthlyAnalysisNovemberTxtBox, monthlyAnalysisDecemberTxtBox };
            for (int i = 0; i < 12; i++)
            {
                monthBoxes[i].Tag = months[i];
            }

            Group("Αποτέλεσμα ανά μήνα", flowLayoutPanel14, monthlyAnalysisFLPanel);
            FlowLayoutPanel chart = Column();
            label96 = Note(chart, "Έσοδα μείον έξοδα ανά μήνα");
            monthlyAnalysisChart = new C1Chart { Name = "monthlyAnalysisChart", Size = new Size(520, 300) };
            chart.Controls.Add(monthlyAnalysisChart);
            Group("Γράφημα", flowLayoutPanel14, chart);

            // 5. Total cost: administration (total 4), selling (total 5), extraordinary (total 6)
            captionWidth = 160;
            FlowLayoutPanel totalCostBody = Body();
            totalCostForecastTabPage = Page("totalCostForecastTabPage", "Συνολικό κόστος", "Πρόβλεψη συνολικού κόστους", totalCostBody, out panel5, out label97);
            FlowLayoutPanel fees = Column();
            tcfAccountingTxtBox = Box(nameof(tcfAccountingTxtBox), fees, "Λογιστήριο", tc, "Accounting", tcChanged);
            tcfComputerizationTxtBox = Box(nameof(tcfComputerizationTxtBox), fees, "Μηχανογράφηση", tc, "Computerization", tcChanged);
            tcfHeadshipTxtBox = Box(nameof(tcfHeadshipTxtBox), fees, "Διεύθυνση", tc, "Headship", tcChanged);
            tcfExternalPartnersFeesTxtBox = Box(nameof(tcfExternalPartnersFeesTxtBox), fees, "Εξωτερικοί συνεργάτες", tc, "ExternalPartnersFees", tcChanged);
            tcfTotalFeesTxtBox = Box(nameof(tcfTotalFeesTxtBox), fees, "Σύνολο αμοιβών", tc, "TotalFees", readOnly: true);
            uiGroupBox19 = Group("Αμοιβές", null, fees);
            FlowLayoutPanel command = Column();
            tcfDEHTxtBox = Box(nameof(tcfDEHTxtBox), command, "ΔΕΗ", tc, "DEH", tcChanged);
            tcfOTETxtBox = Box(nameof(tcfOTETxtBox), command, "ΟΤΕ", tc, "OTE", tcChanged);
            tcfWateringTxtBox = Box(nameof(tcfWateringTxtBox), command, "Ύδρευση", tc, "Watering", tcChanged);
            tcfHeatingTxtBox = Box(nameof(tcfHeatingTxtBox), command, "Θέρμανση", tc, "Heating", tcChanged);
            tcfCleaningTxtBox = Box(nameof(tcfCleaningTxtBox), command, "Καθαριότητα", tc, "Cleaning", tcChanged);
            tcfTotalCommandExpensesTxtBox = Box(nameof(tcfTotalCommandExpensesTxtBox), command, "Σύνολο λειτουργίας", tc, "TotalCommandExpenses", readOnly: true);
            uiGroupBox20 = Group("Έξοδα λειτουργίας", null, command);
            FlowLayoutPanel administration = Column();
            tcfEmployeesInsurance1TxtBox = Box(nameof(tcfEmployeesInsurance1TxtBox), administration, "Ασφάλιση υπαλλήλων", tc, "EmployeesInsurance1", tcChanged);
            tcfTotalOperationalCommandExpensesTxtBox = Box(nameof(tcfTotalOperationalCommandExpensesTxtBox), administration, "Σύνολο διοίκησης", tc, "TotalOperationalCommandExpenses", readOnly: true);
            uiGroupBox18 = Group("Έξοδα διοικητικής λειτουργίας", totalCostBody, uiGroupBox19, uiGroupBox20, administration);
            FlowLayoutPanel promotion = Column();
            tcfSellersFeesTxtBox = Box(nameof(tcfSellersFeesTxtBox), promotion, "Αμοιβές πωλητών", tc, "SellersFees", tcChanged);
            tcfMarketingServicesTxtBox = Box(nameof(tcfMarketingServicesTxtBox), promotion, "Υπηρεσίες μάρκετινγκ", tc, "MarketingServices", tcChanged);
            tcfDistributionServicesTxtBox = Box(nameof(tcfDistributionServicesTxtBox), promotion, "Υπηρεσίες διανομής", tc, "DistributionServices", tcChanged);
            tcfPromotionStaffWagesTxtBox = Box(nameof(tcfPromotionStaffWagesTxtBox), promotion, "Σύνολο προσωπικού", tc, "PromotionStaffWages", readOnly: true);
            uiGroupBox22 = Group("Προσωπικό προώθησης", null, promotion);
            FlowLayoutPanel selling = Column();
            tcfDistributionTransportaionExpensesTxtBox = Box(nameof(tcfDistributionTransportaionExpensesTxtBox), selling, "Μεταφορικά διανομής", tc, "DistributionTransportaionExpenses", tcChanged);
            tcfWarehousesOfficesRentsTxtBox = Box(nameof(tcfWarehousesOfficesRentsTxtBox), selling, "Ενοίκια αποθηκών, γραφείων", tc, "WarehousesOfficesRents", tcChanged);
            tcfPromotionExpensesTxtBox = Box(nameof(tcfPromotionExpensesTxtBox), selling, "Έξοδα προβολής", tc, "PromotionExpenses", tcChanged);
            tcfEmployeesInsurance2TxtBox = Box(nameof(tcfEmployeesInsurance2TxtBox), selling, "Ασφάλιση υπαλλήλων", tc, "EmployeesInsurance2", tcChanged);
            tcfSellingExpensesTxtBox = Box(nameof(tcfSellingExpensesTxtBox), selling, "Σύνολο διάθεσης", tc, "SellingExpenses", readOnly: true);
            uiGroupBox21 = Group("Έξοδα λειτουργίας διάθεσης", totalCostBody, uiGroupBox22, selling);
            FlowLayoutPanel extraordinary = Column();
            tcfMachineDamageTxtBox = Box(nameof(tcfMachineDamageTxtBox), extraordinary, "Ζημιές μηχανημάτων", tc, "MachineDamage", tcChanged);
            tcfVehiclesDamageTxtBox = Box(nameof(tcfVehiclesDamageTxtBox), extraordinary, "Ζημιές οχημάτων", tc, "VehiclesDamage", tcChanged);
            tcfFinesTxtBox = Box(nameof(tcfFinesTxtBox), extraordinary, "Πρόστιμα", tc, "Fines", tcChanged);
            tcfCharityPurposesTxtBox = Box(nameof(tcfCharityPurposesTxtBox), extraordinary, "Δωρεές", tc, "CharityPurposes", tcChanged);
            tcfFinancialPenaltiesTxtBox = Box(nameof(tcfFinancialPenaltiesTxtBox), extraordinary, "Χρηματικές ποινές", tc, "FinancialPenalties", tcChanged);
            tcfJudicialExpensesTxtBox = Box(nameof(tcfJudicialExpensesTxtBox), extraordinary, "Δικαστικά έξοδα", tc, "JudicialExpenses", tcChanged);
            tcfExtraordinaryExpensesTxtBox = Box(nameof(tcfExtraordinaryExpensesTxtBox), extraordinary, "Σύνολο έκτακτων", tc, "ExtraordinaryExpenses", readOnly: true);
            uiGroupBox23 = Group("Έκτακτα έξοδα", totalCostBody, extraordinary);
            FlowLayoutPanel totals = Column();
            // Totals 1 to 3 come from the production cost sheet (bound to its boxes in the constructor).
            tcfTotal1TxtBox = Box(nameof(tcfTotal1TxtBox), totals, "Σύνολο 1 (υλικά)", null, null, readOnly: true);
            tcfTotal2TxtBox = Box(nameof(tcfTotal2TxtBox), totals, "Σύνολο 2 (μετατροπή)", null, null, readOnly: true);
            tcfTotal3TxtBox = Box(nameof(tcfTotal3TxtBox), totals, "Σύνολο 3 (παραγωγή)", null, null, tcChanged, true);
            tcfTotal4TxtBox = Box(nameof(tcfTotal4TxtBox), totals, "Σύνολο 4 (διοίκηση)", tc, "Total4", readOnly: true);
            tcfTotal5TxtBox = Box(nameof(tcfTotal5TxtBox), totals, "Σύνολο 5 (διάθεση)", tc, "Total5", readOnly: true);
            tcfTotal6TxtBox = Box(nameof(tcfTotal6TxtBox), totals, "Σύνολο 6 (έκτακτα)", tc, "Total6", readOnly: true);
            tcfFinalTotalTxtBox = Box(nameof(tcfFinalTotalTxtBox), totals, "Συνολικό κόστος", tc, "FinalTotal", readOnly: true, label: label131 = new Label());
            uiGroupBox24 = Group("Σύνολα", totalCostBody, totals);

            // 6. Profit: turnover and costs come from the monthly analysis and total cost sheets
            captionWidth = 160;
            FlowLayoutPanel profitBody = Body();
            profitForecastTabPage = Page("profitForecastTabPage", "Κέρδη", "Πρόβλεψη αποτελεσμάτων", profitBody, out panel6, out label132);
            FlowLayoutPanel profit = Column();
            pfTurnoverTxtBox = Box(nameof(pfTurnoverTxtBox), profit, "Κύκλος εργασιών", pf, "Turnover", pfChanged, true);
            pfSalesCostTxtBox = Box(nameof(pfSalesCostTxtBox), profit, "Κόστος πωλήσεων", pf, "SalesCost", pfChanged, true);
            pfGrossProfitTxtBox = Box(nameof(pfGrossProfitTxtBox), profit, "Μικτό κέρδος", pf, "GrossProfit", readOnly: true);
            pfAdministrativeExpensesTxtBox = Box(nameof(pfAdministrativeExpensesTxtBox), profit, "Έξοδα διοίκησης", pf, "AdministrativeExpenses", pfChanged, true);
            pfsellingExpensesTxtBox = Box(nameof(pfsellingExpensesTxtBox), profit, "Έξοδα διάθεσης", pf, "SellingExpenses", pfChanged, true);
            pfExceptionalIncomesTxtBox = Box(nameof(pfExceptionalIncomesTxtBox), profit, "Έκτακτα έσοδα", pf, "ExceptionalIncomes", pfChanged);
            pfExceptionalExpensesTxtBox = Box(nameof(pfExceptionalExpensesTxtBox), profit, "Έκτακτα έξοδα", pf, "ExceptionalExpenses", pfChanged, true);
            pfFinalTotalTxtBox = Box(nameof(pfFinalTotalTxtBox), profit, "Καθαρό κέρδος", pf, "FinalTotal", readOnly: true);
            Group("Αποτελέσματα χρήσης", profitBody, profit);
            FlowLayoutPanel monthlyTotals = Column();
            monthlyAnalysisTotalRevenueTxtBox = Box(nameof(monthlyAnalysisTotalRevenueTxtBox), monthlyTotals, "Σύνολο εσόδων", null, null, readOnly: true, label: label137 = new Label());
            monthlyAnalysisTotalExpensesTxtBox = Box(nameof(monthlyAnalysisTotalExpensesTxtBox), monthlyTotals, "Σύνολο εξόδων", null, null, readOnly: true, label: label138 = new Label());
            Group("Μηνιαία ανάλυση", profitBody, monthlyTotals);

            // 7. Economic indicators: twelve ratios of the inputs, each with its comment
            captionWidth = 190;
            FlowLayoutPanel indicatorsBody = Body();
            economicIndicatorsTabPage = Page("economicIndicatorsTabPage", "Οικονομικοί δείκτες", "Αριθμοδείκτες", indicatorsBody, out panel7, out label143);
            FlowLayoutPanel balance = Column();
            currentAssetsNumericEditBox = Box(nameof(currentAssetsNumericEditBox), balance, "Κυκλοφορούν ενεργητικό", ei, "CurrentAssets", eiChanged);
            shortTermObligationsNumericEditBox = Box(nameof(shortTermObligationsNumericEditBox), balance, "Βραχυπρόθεσμες υποχρεώσεις", ei, "ShortTermObligations", eiChanged);
            stocksTxtBox = Box(nameof(stocksTxtBox), balance, "Αποθέματα", ei, "Stocks", eiChanged);
            averageStocksNumericEditBox = Box(nameof(averageStocksNumericEditBox), balance, "Μέσο απόθεμα", ei, "AverageStocks", eiChanged);
            employeedFundsNumericEditBox = Box(nameof(employeedFundsNumericEditBox), balance, "Απασχολούμενα κεφάλαια", ei, "EmployeedFunds", eiChanged);
            ownFundsNumericEditBox = Box(nameof(ownFundsNumericEditBox), balance, "Ίδια κεφάλαια", ei, "OwnFunds", eiChanged);
            totalObligationsNumericEditBox = Box(nameof(totalObligationsNumericEditBox), balance, "Σύνολο υποχρεώσεων", ei, "TotalObligations", eiChanged);
            passiveTotalNumericEditBox = Box(nameof(passiveTotalNumericEditBox), balance, "Σύνολο παθητικού", ei, "PassiveTotal", eiChanged);
            averageCustomersBalanceNumericEditBox = Box(nameof(averageCustomersBalanceNumericEditBox), balance, "Μέσο υπόλοιπο πελατών", ei, "AverageCustomersBalance", eiChanged);
            FlowLayoutPanel results = Column();
            salesNumericEditBox = Box(nameof(salesNumericEditBox), results, "Πωλήσεις", ei, "Sales", eiChanged);
            soldCostNumericEditBox = Box(nameof(soldCostNumericEditBox), results, "Κόστος πωληθέντων", ei, "SoldCost", eiChanged);
            grossProfitNumericEditBox = Box(nameof(grossProfitNumericEditBox), results, "Μικτά κέρδη", ei, "GrossProfit", eiChanged);
            profitBeforeInterestsNumericEditBox = Box(nameof(profitBeforeInterestsNumericEditBox), results, "Κέρδη προ τόκων και φόρων", ei, "ProfitBeforeInterests", eiChanged);
            profitBeforeTaxesNumericEditBox = Box(nameof(profitBeforeTaxesNumericEditBox), results, "Κέρδη προ φόρων", ei, "ProfitBeforeTaxes", eiChanged);
            annualCreditSalesNumericEditBox = Box(nameof(annualCreditSalesNumericEditBox), results, "Ετήσιες πωλήσεις με πίστωση", ei, "AnnualCreditSales", eiChanged);
            annualCreditPurchasesNumericEditBox = Box(nameof(annualCreditPurchasesNumericEditBox), results, "Ετήσιες αγορές με πίστωση", ei, "AnnualCreditPurchases", eiChanged);
            averageSuppliersBalanceNumericEditBox = Box(nameof(averageSuppliersBalanceNumericEditBox), results, "Μέσο υπόλοιπο προμηθευτών", ei, "AverageSuppliersBalance", eiChanged);
            Group("Στοιχεία ισολογισμού και αποτελεσμάτων", indicatorsBody, balance, results);
            captionWidth = 230;
            FlowLayoutPanel liquidity = Column();
            ei1TxtBox = Box(nameof(ei1TxtBox), liquidity, "Γενική ρευστότητα", ei, "Indicator1", readOnly: true);
            ei1Lbl = Comment(liquidity);
            ei2TxtBox = Box(nameof(ei2TxtBox), liquidity, "Άμεση ρευστότητα", ei, "Indicator2", readOnly: true);
            ei2Lbl = Comment(liquidity);
            uiGroupBox25 = Group("Δείκτες ρευστότητας", indicatorsBody, liquidity);
            FlowLayoutPanel activity = Column();
            ei3TxtBox = Box(nameof(ei3TxtBox), activity, "Ημέρες παραμονής αποθεμάτων", ei, "Indicator3", readOnly: true);
            ei3Lbl = Comment(activity);
            ei4TxtBox = Box(nameof(ei4TxtBox), activity, "Κυκλοφοριακή ταχύτητα αποθεμάτων", ei, "Indicator4", readOnly: true);
            ei4Lbl = Comment(activity);
            ei5TxtBox = Box(nameof(ei5TxtBox), activity, "Ταχύτητα είσπραξης απαιτήσεων", ei, "Indicator5", readOnly: true);
            ei5Lbl = Comment(activity);
            ei6TxtBox = Box(nameof(ei6TxtBox), activity, "Ταχύτητα εξόφλησης υποχρεώσεων", ei, "Indicator6", readOnly: true);
            ei6Lbl = Comment(activity);
            uiGroupBox26 = Group("Δείκτες δραστηριότητας", indicatorsBody, activity);
            FlowLayoutPanel profitability = Column();
            ei7TxtBox = Box(nameof(ei7TxtBox), profitability, "Καθαρό περιθώριο κέρδους", ei, "Indicator7", readOnly: true);
            ei7Lbl = Comment(profitability);
            ei8TxtBox = Box(nameof(ei8TxtBox), profitability, "Μικτό περιθώριο κέρδους", ei, "Indicator8", readOnly: true);
            ei8Lbl = Comment(profitability);
            ei9TxtBox = Box(nameof(ei9TxtBox), profitability, "Αποδοτικότητα απασχολ. κεφαλαίων", ei, "Indicator9", readOnly: true);
            ei9Lbl = Comment(profitability);
            ei10TxtBox = Box(nameof(ei10TxtBox), profitability, "Αποδοτικότητα ιδίων κεφαλαίων", ei, "Indicator10", readOnly: true);
            ei10Lbl = Comment(profitability);
            uiGroupBox27 = Group("Δείκτες αποδοτικότητας", indicatorsBody, profitability);
            FlowLayoutPanel debt = Column();
            ei11TxtBox = Box(nameof(ei11TxtBox), debt, "Ξένα προς ίδια κεφάλαια", ei, "Indicator11", readOnly: true);
            ei11Lbl = Comment(debt);
            ei12TxtBox = Box(nameof(ei12TxtBox), debt, "Ξένα κεφάλαια προς σύνολο παθητικού", ei, "Indicator12", readOnly: true);
            ei12Lbl = Comment(debt);
            uiGroupBox28 = Group("Δείκτες δανειακής επιβάρυνσης", indicatorsBody, debt);
            // Events, hooked once every control exists
            Load += MainForm_Load;
            Shown += MainForm_Shown;
            FormClosing += MainForm_FormClosing;
            ribbon.CommandClick += ribbon_CommandClick;
            foreach (RibbonContextMenu menu in new[] { monthlyRevenuesCtxMenu, customersContextMenu, expensesContextMenu, receiptsContextMenu })
            {
                menu.CommandClick += ribbon_CommandClick;
            }

            clockTimer.Tick += clockTimer_Tick;
            panelManager.GroupSelectedPanelChanging += panelManager_GroupSelectedPanelChanging;
            panelManager.GroupSelectedPanelChanged += panelManager_GroupSelectedPanelChanged;
            forecastsTab.ChangingSelectedTab += forecastsTab_ChangingSelectedTab;
            forecastsTab.SelectedTabChanged += forecastsTab_SelectedTabChanged;
            customersExplorerBar.ItemClick += customersExplorerBar_ItemClick;
            accountingExplorerBar.ItemClick += accountingExplorerBar_ItemClick;
            historicalSalesForecastBindingSource.CurrentItemChanged += historicalSalesForecastBindingSource_CurrentItemChanged;
            foreach (GridEX grid in new[] { periodsGrid, customersGrid, expensesGrid, receiptsGrid, monthlyExpensesGrid, monthlyRevenuesGrid })
            {
                grid.CurrentLayoutChanging += grid_CurrentLayoutChanging;
                grid.RecordsDeleted += grid_RecordsDeleted;
                if (grid != periodsGrid)
                {
                    grid.DeletingRecords += grid_DeletingRecords;
                }
            }

            foreach (GridEX grid in new[] { periodsGrid, customersGrid, expensesGrid, receiptsGrid })
            {
                grid.RowDoubleClick += grid_RowDoubleClick;
                grid.RowCountChanged += grid_RowCountChanged;
                if (grid != periodsGrid)
                {
                    grid.SelectionChanged += grid_SelectionChanged;
                }
            }

            periodsGrid.DeletingRecords += periodsGrid_DeletingRecords;
            periodsGrid.SelectionChanged += periodsGrid_SelectionChanged;
            periodsGrid.CurrentCellChanging += periodsGrid_CurrentCellChanging;
            monthlyExpensesGrid.FormattingRow += monthlyExpensesGrid_FormattingRow;
            monthlyExpensesGrid.LoadingRow += monthlyExpensesGrid_LoadingRow;
            monthlyExpensesGrid.CellEdited += monthlyExpensesGrid_CellEdited;
            monthlyRevenuesGrid.FormattingRow += monthlyRevenuesGrid_FormattingRow;
            monthlyRevenuesGrid.CellEdited += monthlyRevenuesGrid_CellEdited;
            monthlyRevenuesGrid.AddingRecord += monthlyRevenuesGrid_AddingRecord;

            // The window
            ClientSize = new Size(1200, 800);
            Controls.AddRange(new Control[] { businessPanel, customersPanel, accountingPanel, navigationPanel, ribbon, statusBar });
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
