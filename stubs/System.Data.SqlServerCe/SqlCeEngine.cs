// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which no registry here serves.
// It hands on to SQLite through Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum VerifyOption
    {
        Default,
        Enhanced
    }

    /// <summary>
    /// Checks and compacts a database file.
    /// </summary>
    public class SqlCeEngine : IDisposable
    {
        private string ConnectionString;

        public SqlCeEngine(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// True when the file opens and SQLite's integrity check answers ok.
        /// </summary>
        public bool Verify(VerifyOption option)
        {
            try
            {
                return (string)Execute("PRAGMA integrity_check") == "ok";
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        /// <summary>
        /// Compacts the file in place; a destination is not supported.
        /// </summary>
        public void Compact(string connectionString)
        {
            if (connectionString != null)
            {
                throw new NotSupportedException("Compact to another file is not supported.");
            }
            try
            {
                Execute("VACUUM");
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public void Dispose()
        {
        }

        private object Execute(string sql)
        {
            using (SqlCeConnection connection = new SqlCeConnection(ConnectionString))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }
    }
}
