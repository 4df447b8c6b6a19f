/*
 * Loads and saves the dataset's tables over OleDb, using SQL built at run time from each table's
 * schema. Each adapter subclass names one table. InitTableAdapter reads that table's columns and
 * key from a fresh SalesVisionDataSet, builds the four commands and binds them to the connection;
 * it must run before Fill or Update. TableAdapterManager opens the connection, wraps every
 * adapter's Update in one transaction, and closes the connection again only if it opened it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace SalesVision.SalesVisionDataSetTableAdapters
{
    /// <summary>
    /// Loads one table of SalesVisionDataSet and posts its changes. The commands are derived from
    /// the table's columns (expression columns left out) and its one AutoNumber primary key.
    /// </summary>
    internal class TableAdapter
    {
        private OleDbConnection connection;
        private OleDbCommand selectCommand, insertCommand, updateCommand, deleteCommand;
        /// <summary>
        /// key is the primary key column. columns are the stored (non-expression) columns in SELECT
        /// order. values are the same columns without the key, in the order of the insert and
        /// update parameters.
        /// </summary>
        private string key;
        private string[] columns, values;

        protected TableAdapter(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; private set; }

        public OleDbConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                // Commands not yet built are skipped, so setting Connection before
                // InitTableAdapter only stores it.
                foreach (OleDbCommand command in new[] { selectCommand, insertCommand, updateCommand, deleteCommand }.Where(c => c != null))
                    command.Connection = value;
            }
        }

        public void InitTableAdapter(OleDbConnection connection)
        {
            // A new dataset instance serves only as the schema. Only the first primary key column
            // is used, and a table without a primary key throws here.
            DataTable table = new SalesVisionDataSet().Tables[TableName];
            key = table.PrimaryKey[0].ColumnName;
            columns = table.Columns.Cast<DataColumn>().Where(c => c.Expression == "").Select(c => c.ColumnName).ToArray();
            values = columns.Where(c => c != key).ToArray();
            // For columns ID, Name and Amount with key ID, this gives SELECT ID, Name, Amount FROM
            // T; INSERT INTO T (Name, Amount) VALUES (?, ?); UPDATE T SET Name=?, Amount=? WHERE
            // ID=?; DELETE FROM T WHERE ID=?. OleDb binds each ? by position, so parameters must
            // be added in this order.
            selectCommand = new OleDbCommand { CommandText = "SELECT " + string.Join(", ", columns) + " FROM " + TableName + ";" };
            insertCommand = new OleDbCommand { CommandText = "INSERT INTO " + TableName + " (" + string.Join(", ", values) + ") VALUES (" + string.Join(", ", values.Select(c => "?")) + ");" };
            updateCommand = new OleDbCommand { CommandText = "UPDATE " + TableName + " SET " + string.Join(", ", values.Select(c => c + "=?")) + " WHERE " + key + "=?;" };
            deleteCommand = new OleDbCommand { CommandText = "DELETE FROM " + TableName + " WHERE " + key + "=?;" };
            Connection = connection;
        }

        /// <summary>
        /// Adds the stored rows to the table as unchanged rows. An open connection is left open.
        /// </summary>
        public int Fill(DataTable table)
        {
            // opened tells whether this call opened the connection, so the finally block closes
            // only a connection it opened.
            bool opened = Open();
            try
            {
                OleDbDataReader reader = selectCommand.ExecuteReader();
                int count = 0;
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < columns.Length; i++)
                        row[columns[i]] = reader.GetValue(i);
                    table.Rows.Add(row);
                    // Marks the loaded row Unchanged, so a later Update does not post it back as
                    // an insert.
                    row.AcceptChanges();
                    count++;
                }
                reader.Close();
                return count;
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        /// <summary>
        /// Posts the table's rows in the given states. An inserted row gets its AutoNumber key
        /// back, and the dataset's cascading relations pass it on to the row's children.
        /// </summary>
        internal int Update(DataTable table, DataRowState states)
        {
            int count = 0;
            // The matching rows are copied to an array first, so the loop runs over a fixed set.
            // The connection must already be open, because this method does not open it.
            foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => (r.RowState & states) != 0).ToArray())
            {
                OleDbCommand command = row.RowState == DataRowState.Added ? insertCommand : row.RowState == DataRowState.Deleted ? deleteCommand : updateCommand;
                // The commands are shared across rows, so the previous row's parameters are
                // cleared first.
                command.Parameters.Clear();
                // A deleted row's current values cannot be read, so the delete command gets only
                // the key.
                if (command != deleteCommand)
                    foreach (string column in values)
                        command.Parameters.AddWithValue(column, row[column]);
                // The key comes from the Original version, which an added row lacks. For an
                // update, this finds the stored row even if the key changed in memory.
                if (command != insertCommand)
                    command.Parameters.AddWithValue(key, row[key, DataRowVersion.Original]);
                count += command.ExecuteNonQuery();
                if (command == insertCommand)
                    row[key] = Convert.ToInt32(new OleDbCommand { CommandText = "SELECT @@IDENTITY;", Connection = connection }.ExecuteScalar());
            }
            return count;
        }

        private bool Open()
        {
            // Any state other than Closed counts as in use, so the caller leaves the connection
            // alone.
            if (connection.State != ConnectionState.Closed)
                return false;
            connection.Open();
            return true;
        }
    }

    /// <summary>
    /// Each subclass only fixes the table name, which must match a table of SalesVisionDataSet.
    /// </summary>
    internal class SettingsTableAdapter : TableAdapter { public SettingsTableAdapter() : base("Settings") { } }
    internal class PeriodsTableAdapter : TableAdapter { public PeriodsTableAdapter() : base("Periods") { } }
    internal class CustomersTableAdapter : TableAdapter { public CustomersTableAdapter() : base("Customers") { } }
    internal class BusinessesTableAdapter : TableAdapter { public BusinessesTableAdapter() : base("Businesses") { } }
    internal class HistoricalSalesForecastTableAdapter : TableAdapter { public HistoricalSalesForecastTableAdapter() : base("HistoricalSalesForecast") { } }
    internal class MarketTrendSalesForecastTableAdapter : TableAdapter { public MarketTrendSalesForecastTableAdapter() : base("MarketTrendSalesForecast") { } }
    internal class ProductionCostForecastTableAdapter : TableAdapter { public ProductionCostForecastTableAdapter() : base("ProductionCostForecast") { } }
    internal class MonthlyExpensesForecastTableAdapter : TableAdapter { public MonthlyExpensesForecastTableAdapter() : base("MonthlyExpensesForecast") { } }
    internal class MonthlyRevenuesForecastTableAdapter : TableAdapter { public MonthlyRevenuesForecastTableAdapter() : base("MonthlyRevenuesForecast") { } }
    internal class TotalCostForecastTableAdapter : TableAdapter { public TotalCostForecastTableAdapter() : base("TotalCostForecast") { } }
    internal class ProfitForecastTableAdapter : TableAdapter { public ProfitForecastTableAdapter() : base("ProfitForecast") { } }
    internal class EconomicIndicatorsTableAdapter : TableAdapter { public EconomicIndicatorsTableAdapter() : base("EconomicIndicators") { } }
    internal class ExpensesTableAdapter : TableAdapter { public ExpensesTableAdapter() : base("Expenses") { } }
    internal class ReceiptsTableAdapter : TableAdapter { public ReceiptsTableAdapter() : base("Receipts") { } }
    internal class ExpenseCategoriesTableAdapter : TableAdapter { public ExpenseCategoriesTableAdapter() : base("ExpenseCategories") { } }
    internal class ReceiptCategoriesTableAdapter : TableAdapter { public ReceiptCategoriesTableAdapter() : base("ReceiptCategories") { } }

    /// <summary>
    /// Saves every table's changes in one transaction: inserts and updates parents before
    /// children, then deletes children before parents. On a failure nothing is kept.
    /// </summary>
    internal class TableAdapterManager
    {
        public OleDbConnection Connection { get; set; }
        public SettingsTableAdapter SettingsTableAdapter { get; set; }
        public PeriodsTableAdapter PeriodsTableAdapter { get; set; }
        public CustomersTableAdapter CustomersTableAdapter { get; set; }
        public BusinessesTableAdapter BusinessesTableAdapter { get; set; }
        public HistoricalSalesForecastTableAdapter HistoricalSalesForecastTableAdapter { get; set; }
        public MarketTrendSalesForecastTableAdapter MarketTrendSalesForecastTableAdapter { get; set; }
        public ProductionCostForecastTableAdapter ProductionCostForecastTableAdapter { get; set; }
        public MonthlyExpensesForecastTableAdapter MonthlyExpensesForecastTableAdapter { get; set; }
        public MonthlyRevenuesForecastTableAdapter MonthlyRevenuesForecastTableAdapter { get; set; }
        public TotalCostForecastTableAdapter TotalCostForecastTableAdapter { get; set; }
        public ProfitForecastTableAdapter ProfitForecastTableAdapter { get; set; }
        public EconomicIndicatorsTableAdapter EconomicIndicatorsTableAdapter { get; set; }
        public ExpensesTableAdapter ExpensesTableAdapter { get; set; }
        public ReceiptsTableAdapter ReceiptsTableAdapter { get; set; }
        public ExpenseCategoriesTableAdapter ExpenseCategoriesTableAdapter { get; set; }
        public ReceiptCategoriesTableAdapter ReceiptCategoriesTableAdapter { get; set; }

        public int UpdateAll(SalesVisionDataSet dataSet)
        {
            // This order is the save order for inserts and updates, and its reverse is the order
            // for deletes. Every adapter property must be set and initialised; a null one throws,
            // which rolls back the save.
            TableAdapter[] adapters =
            {
                SettingsTableAdapter, PeriodsTableAdapter, CustomersTableAdapter, ExpenseCategoriesTableAdapter,
                ReceiptCategoriesTableAdapter, BusinessesTableAdapter, HistoricalSalesForecastTableAdapter,
                MarketTrendSalesForecastTableAdapter, ProductionCostForecastTableAdapter, MonthlyExpensesForecastTableAdapter,
                MonthlyRevenuesForecastTableAdapter, TotalCostForecastTableAdapter, ProfitForecastTableAdapter,
                EconomicIndicatorsTableAdapter, ExpensesTableAdapter, ReceiptsTableAdapter
            };
            // opened records whether this call opened the connection, so a connection that was
            // already open stays open afterwards.
            bool opened = Connection.State == ConnectionState.Closed;
            if (opened)
                Connection.Open();
            try
            {
                // The transaction is begun and ended with SQL on this Connection. The adapters'
                // commands run inside it only when they use this same connection.
                Execute("BEGIN TRANSACTION;");
                int count = 0;
                foreach (TableAdapter adapter in adapters)
                    count += adapter.Update(dataSet.Tables[adapter.TableName], DataRowState.Added | DataRowState.Modified);
                foreach (TableAdapter adapter in adapters.Reverse())
                    count += adapter.Update(dataSet.Tables[adapter.TableName], DataRowState.Deleted);
                Execute("COMMIT;");
                return count;
            }
            catch
            {
                // Undoes whatever this save wrote, then rethrows the original exception to the
                // caller. Row states and keys already changed in the dataset are not reverted
                // here.
                Execute("ROLLBACK;");
                throw;
            }
            finally
            {
                if (opened)
                    Connection.Close();
            }
        }

        /// <summary>
        /// Runs one statement with no result on the manager's Connection, which must be open.
        /// </summary>
        private void Execute(string sql)
        {
            new OleDbCommand { CommandText = sql, Connection = Connection }.ExecuteNonQuery();
        }
    }
}
