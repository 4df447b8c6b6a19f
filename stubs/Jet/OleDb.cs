// Stands in for the Jet OLE DB provider (Access .mdb files), which Mono lacks: Mono's
// System.Data.OleDb throws NotImplementedException. These internal classes take the place of
// System.Data.OleDb's in SalesVision.exe, with only the members the program calls. The database is
// kept in the file the connection string's Data Source names, as an SQLite database, through Mono's
// Mono.Data.Sqlite. Only the Jet SQL the program writes is translated: [Table.Column] becomes
// Table.Column and @@IDENTITY becomes last_insert_rowid(); ? parameters stay positional. The
// connection string's password is left as written and not used (SQLite files have none).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            string file = Regex.Match(connectionString, "Data Source=\"([^\"]*)\"").Groups[1].Value;
            // Like Jet, opening a missing file fails instead of creating an empty database.
            Inner = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    internal class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// Parameters are positional, as in Jet: the name is not used, only the order.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value ?? DBNull.Value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    internal class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get { return parameters; } }

        private SqliteCommand Build()
        {
            string sql = Regex.Replace(CommandText, @"\[(\w+)\.(\w+)\]", "$1.$2").Replace("@@IDENTITY", "last_insert_rowid()");
            SqliteCommand command = new SqliteCommand(sql, Connection.Inner);
            foreach (object value in parameters.Values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Build().ExecuteReader());
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Build())
                return command.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
                return command.ExecuteNonQuery();
        }
    }

    internal class OleDbDataReader
    {
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public object GetValue(int ordinal)
        {
            return inner.GetValue(ordinal);
        }

        /// <summary>
        /// SQLite gives whole numbers, Count(*) included, as long; Jet's callers read them as int.
        /// </summary>
        public int GetInt32(int ordinal)
        {
            return Convert.ToInt32(inner.GetValue(ordinal));
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
