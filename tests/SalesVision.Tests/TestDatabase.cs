using System;
using System.IO;
using Mono.Data.Sqlite;
using Application = SalesVision.Globals.Application;

namespace SalesVision.Tests
{
    /// <summary>
    /// A new database for a test, made from SalesVisionData.sql (copied beside the tests) in a
    /// temporary folder of its own, and loaded through Data the way the program loads it.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// Makes the database, points Data at it and loads it; returns its folder (ending in a
        /// separator, as Data.DatabaseFilePath wants).
        /// </summary>
        public static string Create()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sv-db-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            Execute(folder, File.ReadAllText(Application.DataPath + "SalesVisionData.sql"));
            // Data's static constructor opens the database this file names, on first use of Data.
            File.WriteAllText(Application.DataPath + "DatabaseFilePath.txt", folder);
            // The exceptions timer checks the network every 60 ms, which these tests do not need.
            ExceptionHandler.Enabled = false;
            Data.DatabaseFilePath = folder;
            Data.GetAllData();
            return folder;
        }

        /// <summary>
        /// Runs SQL on the database file in the folder directly, outside Data; returns the first
        /// value it selects, if any.
        /// </summary>
        public static object Execute(string folder, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + folder + Properties.Resources.DatabaseFileName))
            {
                connection.Open();
                return new SqliteCommand(sql, connection).ExecuteScalar();
            }
        }
    }
}
