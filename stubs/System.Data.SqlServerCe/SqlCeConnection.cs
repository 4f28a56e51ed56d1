// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe), which no registry here serves.
// It hands on to SQLite through Microsoft.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to an existing database file. As with SQL Server Compact, a missing file is
    /// not created.
    /// </summary>
    public class SqlCeConnection : SqliteConnection
    {
        public SqlCeConnection(string connectionString) : base(ToSqlite(connectionString))
        {
        }

        /// <summary>
        /// Reads the file from "Data Source", expands |DataDirectory| (the AppDomain's
        /// "DataDirectory" data, else the application's base folder) and takes "\" as the folder
        /// separator. Pooling is off, so no file stays open after Close, as with SQL Server
        /// Compact.
        /// </summary>
        internal static string ToSqlite(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            string file = given["Data Source"].ToString();
            if (file.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                string folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(folder))
                {
                    folder = AppDomain.CurrentDomain.BaseDirectory;
                }
                file = folder + "\\" + file.Substring("|DataDirectory|".Length);
            }
            file = file.Replace('\\', Path.DirectorySeparatorChar);

            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = Path.GetFullPath(file);
            sqlite.Mode = SqliteOpenMode.ReadWrite;
            sqlite.Pooling = false;
            return sqlite.ToString();
        }
    }

    /// <summary>
    /// Fills and updates DataTables through SqlCeConnection's commands.
    /// </summary>
    public class SqlCeDataAdapter : DbDataAdapter
    {
    }

    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
