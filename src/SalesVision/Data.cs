/*
 * Keeps one shared typed dataset, one OLE DB connection to a local .mdb file and one table adapter
 * per table as static state, all built by the static constructor through InitializeMembers before
 * any member of Data is used. GetAllData clears the dataset and refills every table over that
 * connection. SaveAllData posts pending row changes through the TableAdapterManager and then
 * accepts them. Setting DatabaseFilePath stores a new folder and builds a new connection, which
 * the Connection setter hands to every adapter and to the manager. The nested classes run small
 * count or max queries straight against the same connection to tell whether a value is already
 * stored.
 */
namespace SalesVision
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;
    using System.Management;

    /// <summary>
    /// Every member is static, so the whole program shares one dataset, one connection and one set
    /// of adapters.
    /// </summary>
    internal class Data
    {
        #region Static Properties
        /// <summary>
        /// Gets or sets the datasets file path
        /// </summary>
        public static string DatabaseFilePath
        {
            // Reads the folder from DatabaseFilePath.txt in the application data folder on every
            // call, so the value is whatever text that file holds at the time. If the file is
            // missing, the read throws. Because InitializeMembers reads this property inside the
            // static constructor, a missing file makes the whole Data type fail to initialize.
            get
            {
                return System.IO.File.ReadAllText(Globals.Application.DataPath + "DatabaseFilePath.txt");
            }
            // Writes the new folder to the text file first, then builds the connection string by
            // reading it back through the getter, so the stored text and the live connection
            // agree.
            set
            {
                System.IO.File.WriteAllText(Globals.Application.DataPath + "DatabaseFilePath.txt", value);
                // The resource file name is appended to the folder with no separator, so the
                // stored folder must end with one: C:\Data\ plus the file name gives a full path,
                // while C:\Data would run the two together. Assigning through the Connection
                // property rather than the field is what rebinds every adapter and the manager.
                Connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + DatabaseFilePath +Properties.Resources.DatabaseFileName +"\";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER");
            }
        }
        
        /// <summary>
        /// Gets or sets the dataset
        /// </summary>
        public static SalesVisionDataSet DataSet { get { return ds; } set { ds = value; } }
        /// <summary>
        /// Gets or sets datasets underlying OleDbConnection to local .mdb file
        /// </summary>
        public static OleDbConnection Connection
        {
            get { return connection; }
            // The static constructor has created all adapters before this setter can be reached,
            // so none of the fields below is null here. Every adapter must share this object
            // because GetAllData, SaveAllData and the checks open and close only this connection.
            set
            {
                connection = value;
                settingsTA.Connection = connection;
                periodsTA.Connection = connection;
                customersTA.Connection = connection;
                businessesTA.Connection = connection;
                historicalSalesForecastTA.Connection = connection;
                marketTrendSalesForecastTA.Connection = connection;
                productionCostForecastTA.Connection = connection;
                monthlyExpensesForecastTA.Connection = connection;
                monthlyRevenuesForecastTA.Connection = connection;
                totalCostForecastTA.Connection = connection;
                profitForecastTA.Connection = connection;
                economicIndicatorsTA.Connection = connection;
                receiptsTA.Connection = connection;
                expensesTA.Connection = connection;
                receiptCategoriesTA.Connection = connection;
                expenseCategoriesTA.Connection = connection;
                // The manager gets the connection too, since SaveAllData posts changes through its
                // UpdateAll.
                taManager.Connection = connection;
            }
        }
        #endregion

        #region Static Fields
        /// <summary>
        /// Created once in InitializeMembers, then cleared and refilled in place by GetAllData, so
        /// a reference taken through DataSet stays current across reloads unless the DataSet setter
        /// swaps in another object.
        /// </summary>
        private static SalesVisionDataSet ds;
        /// <summary>
        /// Kept closed between operations. GetAllData and SaveAllData close it in finally, and the
        /// check methods close it only when they were the ones that opened it.
        /// </summary>
        private static OleDbConnection connection;
        /// <summary>
        /// Holds every adapter below so one UpdateAll call in SaveAllData covers all tables.
        /// </summary>
        private static SalesVisionDataSetTableAdapters.TableAdapterManager taManager;
        /// <summary>
        /// One adapter per dataset table. Each is bound to the shared connection in
        /// InitializeMembers and again whenever Connection is set.
        /// </summary>
        private static SalesVisionDataSetTableAdapters.SettingsTableAdapter settingsTA;
        private static SalesVisionDataSetTableAdapters.PeriodsTableAdapter periodsTA;
        private static SalesVisionDataSetTableAdapters.CustomersTableAdapter customersTA;
        private static SalesVisionDataSetTableAdapters.BusinessesTableAdapter businessesTA;
        private static SalesVisionDataSetTableAdapters.HistoricalSalesForecastTableAdapter historicalSalesForecastTA;
        private static SalesVisionDataSetTableAdapters.MarketTrendSalesForecastTableAdapter marketTrendSalesForecastTA;
        private static SalesVisionDataSetTableAdapters.ProductionCostForecastTableAdapter productionCostForecastTA;
        private static SalesVisionDataSetTableAdapters.MonthlyExpensesForecastTableAdapter monthlyExpensesForecastTA;
        private static SalesVisionDataSetTableAdapters.MonthlyRevenuesForecastTableAdapter monthlyRevenuesForecastTA;
        private static SalesVisionDataSetTableAdapters.TotalCostForecastTableAdapter totalCostForecastTA;
        private static SalesVisionDataSetTableAdapters.ProfitForecastTableAdapter profitForecastTA;
        private static SalesVisionDataSetTableAdapters.EconomicIndicatorsTableAdapter economicIndicatorsTA;
        private static SalesVisionDataSetTableAdapters.ExpenseCategoriesTableAdapter expenseCategoriesTA;
        private static SalesVisionDataSetTableAdapters.ReceiptCategoriesTableAdapter receiptCategoriesTA;
        private static SalesVisionDataSetTableAdapters.ExpensesTableAdapter expensesTA;
        private static SalesVisionDataSetTableAdapters.ReceiptsTableAdapter receiptsTA;
        #endregion

        #region Static Constructor

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Data()
        {
            // Runs once, before the first use of any Data member. A failure is logged and
            // rethrown, and the runtime then reports a type initialization error on this and every
            // later access to Data.
            try
            {
                // Settings are reloaded from storage first, replacing any unsaved in-memory
                // setting values.
                Properties.Settings.Default.Reload();

                // members initialization
                InitializeMembers();
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
                throw;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds the dataset, gives columns defaults, creates the connection and wires every
        /// adapter to it and to the manager. Any earlier connection is closed and disposed before
        /// the new one is created. The only caller here is the static constructor.
        /// </summary>
        private static void InitializeMembers()
        {
            try
            {
                // A fresh, empty typed dataset; no rows exist until GetAllData runs.
                ds = new SalesVisionDataSet();

                // set default null values
                foreach (DataColumn dc in ds.Businesses.Columns)
                {
                    // Without a default, any column a caller leaves unset on a new row holds
                    // DBNull. Here string columns start as "" and double columns as 0, so a new
                    // Businesses row with only a name set still has text and numbers elsewhere.
                    // The column type decides which default applies.
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                // Customers and the forecast tables that follow use the same per-type rule: text
                // gets "" and double gets 0.
                foreach (DataColumn dc in ds.Customers.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.HistoricalSalesForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.MarketTrendSalesForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.ProductionCostForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.MonthlyExpensesForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.MonthlyRevenuesForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.TotalCostForecast.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                // ProfitForecast and EconomicIndicators only get numeric defaults. Their other
                // columns keep whatever default the schema gives them.
                foreach (DataColumn dc in ds.ProfitForecast.Columns)
                {
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                foreach (DataColumn dc in ds.EconomicIndicators.Columns)
                {
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                // Periods also defaults boolean columns to false, so a new period's flags read as
                // false instead of DBNull.
                foreach (DataColumn dc in ds.Periods.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(bool))
                    {
                        dc.DefaultValue = false;
                    }
                }
                // Expenses covers decimal columns as well as double; both start at 0.
                foreach (DataColumn dc in ds.Expenses.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                    if (dc.DataType == typeof(decimal))
                    {
                        dc.DefaultValue = 0;
                    }
                    if (dc.DataType == typeof(double))
                    {
                        dc.DefaultValue = 0;
                    }
                }
                // The loop for Receipts sets only text defaults. The amount column is given 0 on
                // its own right after, and other numeric Receipts columns keep their schema
                // defaults.
                foreach (DataColumn dc in ds.Receipts.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                }
                ds.Receipts.AmountColumn.DefaultValue = 0;
                // The two category tables get text defaults only.
                foreach (DataColumn dc in ds.ReceiptCategories.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                }
                foreach (DataColumn dc in ds.ExpenseCategories.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        dc.DefaultValue = "";
                    }
                }

                // release open connection (if any)
                if (connection != null)
                {
                    connection.Close(); // close connection
                    connection.Dispose(); // release underlying connection object
                    connection = null; // make space for the garbage collector
                }
                // open connection
                connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + DatabaseFilePath + Properties.Resources.DatabaseFileName + "\";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER");

                // The connection built just above starts closed and is opened only by the load,
                // save and check methods. The manager starts empty and receives its connection and
                // adapters at the end of this method.
                taManager = new SalesVisionDataSetTableAdapters.TableAdapterManager();

                // Each adapter is created, handed the shared connection through InitTableAdapter,
                // and then has its Connection property set to the same object, so all of them read
                // and write through one connection.
                settingsTA = new SalesVisionDataSetTableAdapters.SettingsTableAdapter();
                settingsTA.InitTableAdapter(connection);
                settingsTA.Connection = connection;
                periodsTA = new SalesVisionDataSetTableAdapters.PeriodsTableAdapter();
                periodsTA.InitTableAdapter(connection);
                periodsTA.Connection = connection;
                customersTA = new SalesVisionDataSetTableAdapters.CustomersTableAdapter();
                customersTA.InitTableAdapter(connection);
                customersTA.Connection = connection;
                businessesTA = new SalesVisionDataSetTableAdapters.BusinessesTableAdapter();
                businessesTA.InitTableAdapter(connection);
                businessesTA.Connection = connection;
                historicalSalesForecastTA = new SalesVisionDataSetTableAdapters.HistoricalSalesForecastTableAdapter();
                historicalSalesForecastTA.InitTableAdapter(connection);
                historicalSalesForecastTA.Connection = connection;
                marketTrendSalesForecastTA = new SalesVisionDataSetTableAdapters.MarketTrendSalesForecastTableAdapter();
                marketTrendSalesForecastTA.InitTableAdapter(connection);
                marketTrendSalesForecastTA.Connection = connection;
                productionCostForecastTA = new SalesVisionDataSetTableAdapters.ProductionCostForecastTableAdapter();
                productionCostForecastTA.InitTableAdapter(connection);
                productionCostForecastTA.Connection = connection;
                monthlyExpensesForecastTA = new SalesVisionDataSetTableAdapters.MonthlyExpensesForecastTableAdapter();
                monthlyExpensesForecastTA.InitTableAdapter(connection);
                monthlyExpensesForecastTA.Connection = connection;
                monthlyRevenuesForecastTA = new SalesVisionDataSetTableAdapters.MonthlyRevenuesForecastTableAdapter();
                monthlyRevenuesForecastTA.InitTableAdapter(connection);
                monthlyRevenuesForecastTA.Connection = connection;
                totalCostForecastTA = new SalesVisionDataSetTableAdapters.TotalCostForecastTableAdapter();
                totalCostForecastTA.InitTableAdapter(connection);
                totalCostForecastTA.Connection = connection;
                profitForecastTA = new SalesVisionDataSetTableAdapters.ProfitForecastTableAdapter();
                profitForecastTA.InitTableAdapter(connection);
                profitForecastTA.Connection = connection;
                economicIndicatorsTA = new SalesVisionDataSetTableAdapters.EconomicIndicatorsTableAdapter();
                economicIndicatorsTA.InitTableAdapter(connection);
                economicIndicatorsTA.Connection = connection;
                expensesTA = new SalesVisionDataSetTableAdapters.ExpensesTableAdapter();
                expensesTA.InitTableAdapter(connection);
                expensesTA.Connection = connection;
                receiptsTA = new SalesVisionDataSetTableAdapters.ReceiptsTableAdapter();
                receiptsTA.InitTableAdapter(connection);
                receiptsTA.Connection = connection;
                expenseCategoriesTA = new SalesVisionDataSetTableAdapters.ExpenseCategoriesTableAdapter();
                expenseCategoriesTA.InitTableAdapter(connection);
                expenseCategoriesTA.Connection = connection;
                receiptCategoriesTA = new SalesVisionDataSetTableAdapters.ReceiptCategoriesTableAdapter();
                receiptCategoriesTA.InitTableAdapter(connection);
                receiptCategoriesTA.Connection = connection;

                // Registering each adapter with the manager lets SaveAllData post changes for
                // every table with one UpdateAll call.
                taManager.Connection = connection;
                taManager.SettingsTableAdapter = settingsTA;
                taManager.PeriodsTableAdapter = periodsTA;
                taManager.CustomersTableAdapter = customersTA;
                taManager.BusinessesTableAdapter = businessesTA;
                taManager.HistoricalSalesForecastTableAdapter = historicalSalesForecastTA;
                taManager.MarketTrendSalesForecastTableAdapter = marketTrendSalesForecastTA;
                taManager.ProductionCostForecastTableAdapter = productionCostForecastTA;
                taManager.MonthlyExpensesForecastTableAdapter = monthlyExpensesForecastTA;
                taManager.MonthlyRevenuesForecastTableAdapter = monthlyRevenuesForecastTA;
                taManager.TotalCostForecastTableAdapter = totalCostForecastTA;
                taManager.ProfitForecastTableAdapter = profitForecastTA;
                taManager.EconomicIndicatorsTableAdapter = economicIndicatorsTA;
                taManager.ReceiptsTableAdapter = receiptsTA;
                taManager.ExpensesTableAdapter = expensesTA;
                taManager.ReceiptCategoriesTableAdapter = receiptCategoriesTA;
                taManager.ExpenseCategoriesTableAdapter = expenseCategoriesTA;
            }
            catch (Exception ex)
            {
                // A failure here is logged and rethrown to the static constructor, which logs it a
                // second time before rethrowing.
                ExceptionHandler.RecordException(ex);
                throw;
            }            
        }
        #region " Load methods "

        /// <summary>
        /// Load all tables.
        /// </summary>
        public static void GetAllData()
        {
            // There is no catch here, so a failure reaches the caller without being logged, while
            // finally still closes the connection.
            try
            {
                // empty data set first
                ds.Clear();

                // Opening once before the fills keeps the connection open across all of them,
                // because a data adapter that finds its connection already open leaves it open.
                // Open throws on a connection that is already open, so the connection must be
                // closed on entry.
                connection.Open();
                // The dataset was cleared first, so each Fill adds rows to an empty table rather
                // than merging with earlier rows. The tables are filled one at a time in this
                // order.
                settingsTA.Fill(ds.Settings);
                periodsTA.Fill(ds.Periods);
                expenseCategoriesTA.Fill(ds.ExpenseCategories);
                receiptCategoriesTA.Fill(ds.ReceiptCategories);
                customersTA.Fill(ds.Customers);
                businessesTA.Fill(ds.Businesses);
                historicalSalesForecastTA.Fill(ds.HistoricalSalesForecast);
                marketTrendSalesForecastTA.Fill(ds.MarketTrendSalesForecast);
                productionCostForecastTA.Fill(ds.ProductionCostForecast);
                monthlyExpensesForecastTA.Fill(ds.MonthlyExpensesForecast);
                monthlyRevenuesForecastTA.Fill(ds.MonthlyRevenuesForecast);
                totalCostForecastTA.Fill(ds.TotalCostForecast);
                profitForecastTA.Fill(ds.ProfitForecast);
                economicIndicatorsTA.Fill(ds.EconomicIndicators);
                expensesTA.Fill(ds.Expenses);
                receiptsTA.Fill(ds.Receipts);
            }
            finally
            {
                // close connection
                connection.Close();
            }
        }
        #endregion

        #region " Save methods "

        /// <summary>
        /// Save data changes
        /// </summary>
        public static void SaveAllData()
        {
            // Unlike the load method, this one logs on failure rather than letting the finally
            // block be the only handling.
            try
            {
                // open connection
                if (connection.State == ConnectionState.Closed) connection.Open();
                // post changes                
                if (ds.GetChanges() != null)
                    taManager.UpdateAll(ds);

                // Runs after a successful UpdateAll, or directly when GetChanges found nothing. It
                // marks every row unchanged and drops deleted rows, so the next save posts only
                // newer edits.
                ds.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Logged here and then rethrown, so the caller still sees the failure.
                ExceptionHandler.RecordException(ex);
                // On failure the pending edits stay in the dataset, so the user can save again.
                throw;
            }
            finally
            {
                // close connection
                connection.Close();
            }
        }
        #endregion
        #endregion

        #region Classes
                    #region Periods
        /// <summary>
        /// Queries the database directly rather than the dataset, so rows added or edited but not
        /// yet saved are not counted.
        /// </summary>
        public class Periods
        {            
            /// <summary>
            /// Counts stored periods with this name whose PeriodID differs from periodID, so a
            /// period being edited does not count as its own duplicate. With name Q1 and id 5, it
            /// counts Q1 rows other than row 5, and any count of 1 or more returns true. A null
            /// name is sent as "". A null id sends -33, so every stored period with that name
            /// counts unless its ID is -33.
            /// </summary>
            public static bool CheckPeriodExistence(string periodName, int? periodID)
            {
                // Records whether this call opened the connection, so finally closes it only in
                // that case and leaves a caller's open connection alone.
                bool openedConn = false;
                OleDbDataReader r;
                int count = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    // OLE DB binds ? placeholders by position, not by name. The parameters must
                    // therefore be added in placeholder order, name first and then ID; the names
                    // given to AddWithValue are labels only.
                    OleDbCommand cmd = new OleDbCommand() { CommandText = "SELECT Count(*) AS Result FROM Periods WHERE [Periods.PeriodName]=? AND NOT Periods.PeriodID=?;", Connection = connection };
                    cmd.Parameters.AddWithValue("PeriodName", periodName ?? "");
                    cmd.Parameters.AddWithValue("PeriodID", periodID != null ? periodID.Value : -33);
                    r = cmd.ExecuteReader();
                    if (r == null) throw new Exception("variable reader=null");
                    // A Count(*) query returns exactly one row, so Read is called once and column
                    // 0 holds the count.
                    r.Read();
                    count = r.GetInt32(0);
                    r.Close();
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return count >= 1;
            }
        }
        #endregion
                    #region Customers
        public class Customers
        {
            /// <summary>
            /// Returns true when at least one stored customer has exactly this last name and this
            /// first name; both must match. A null name is sent as "".
            /// </summary>
            public static bool CheckCustomerExistence(string lastName, string firstName)
            {
                bool openedConn = false;
                OleDbDataReader r;
                int count = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    // Two positional parameters, added in placeholder order: last name first, then
                    // first name.
                    OleDbCommand cmd = new OleDbCommand() { CommandText = "SELECT Count(*) AS Result FROM Customers WHERE [Customers.LastName]=? AND Customers.FirstName=?;", Connection = connection };
                    cmd.Parameters.AddWithValue("LastName", lastName ?? "");
                    cmd.Parameters.AddWithValue("FirstName", firstName ?? "");
                    r = cmd.ExecuteReader();
                    if (r == null) throw new Exception("variable reader=null");
                    r.Read();
                    count = r.GetInt32(0);
                    r.Close();
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return count >= 1;
            }
            /// <summary>
            /// Checks whether any stored customer already has this custom ID. No ID is excluded, so
            /// a customer already saved with this value finds its own row. A null value is sent as
            /// "".
            /// </summary>
            public static bool CheckCustomerCustomIDExistence(string customID)
            {
                bool openedConn = false;
                OleDbDataReader r;
                int count = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    OleDbCommand cmd = new OleDbCommand() { CommandText = "SELECT Count(*) AS Result FROM Customers WHERE [Customers.CustomID]=?;", Connection = connection };
                    cmd.Parameters.AddWithValue("CustomID", customID ?? "");
                    r = cmd.ExecuteReader();
                    if (r == null) throw new Exception("variable reader=null");
                    r.Read();
                    count = r.GetInt32(0);
                    r.Close();
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return count >= 1;
            }
        }
        #endregion
                    #region Receipts
        public class Receipts
        {
            /// <summary>
            /// Returns true if any stored receipt has this serial number, counting only rows
            /// already in the database.
            /// </summary>
            public static bool CheckReceiptSerialNumberExistence(int serialNumber)
            {
                bool openedConn = false;
                OleDbDataReader r;
                int count = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    // The serial number is an int, so it goes into the SQL text directly rather
                    // than as a parameter. The command is built and executed and its reader is
                    // kept, all in one expression.
                    r = new OleDbCommand() { CommandText = "SELECT Count(*) AS Result FROM Receipts WHERE [Receipts.SerialNumber]=" + serialNumber.ToString() + ";", Connection = connection }.ExecuteReader();
                    if (r == null) throw new Exception("variable reader=null");
                    r.Read();
                    count = r.GetInt32(0);
                    r.Close();
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return count >= 1;
            }
            /// <summary>
            /// Returns the largest stored serial number, or 0 when the table has no rows; stored
            /// serials 1, 2 and 7 give 7.
            /// </summary>
            public static int GetMaxSerialNumber()
            {
                bool openedConn = false;
                int maxNo = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    // ExecuteScalar returns the first column of the first row. MAX over an empty
                    // table yields NULL, which arrives as DBNull.Value and becomes 0 below.
                    object result = new OleDbCommand() { CommandText = "SELECT MAX(SerialNumber) AS Result FROM Receipts;", Connection = connection }.ExecuteScalar();
                    if (result == null || result == DBNull.Value)
                    {
                        maxNo = 0;
                    }
                    else
                    {
                        // Going through ToString and int.Parse accepts whichever numeric type the
                        // provider returns for the column.
                        maxNo = int.Parse(result.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the existence checks, this method logs a failure before rethrowing
                    // it.
                    ExceptionHandler.RecordException(ex);
                    throw;
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return maxNo;
            }
        }
        #endregion
                    #region Expenses
        public class Expenses
        {
            /// <summary>
            /// Returns true if any stored expense already has this document number. A null value is
            /// sent as "", and unsaved rows in the dataset are not seen.
            /// </summary>
            public static bool CheckExpenseDocumentNoExistence(string documentNo)
            {
                bool openedConn = false;
                OleDbDataReader r;
                int count = 0;
                try
                {
                    // open connection
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                        openedConn = true;
                    }
                    // A single positional parameter fills the one placeholder.
                    OleDbCommand cmd = new OleDbCommand() { CommandText = "SELECT Count(*) AS Result FROM Expenses WHERE [Expenses.documentNo]=?;", Connection = connection };
                    cmd.Parameters.AddWithValue("documentNo", documentNo ?? "");
                    r = cmd.ExecuteReader();
                    if (r == null) throw new Exception("variable reader=null");
                    r.Read();
                    count = r.GetInt32(0);
                    r.Close();
                }
                finally
                {
                    if (openedConn)
                        connection.Close();
                }
                return count >= 1;
            }
        }
        #endregion

        #endregion
    }
}
