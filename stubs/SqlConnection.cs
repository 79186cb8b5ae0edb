// Stand-in for the SQL Server client (Microsoft.Data.SqlClient): a SqlConnection that hands every
// call on to an NpgsqlConnection on this machine's PostgreSQL, translating the SqlClient keys that
// Npgsql names otherwise.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Transactions;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    public class SqlConnection : DbConnection
    {
        private static readonly Dictionary<string, string> s_npgsqlKeys = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            ["Data Source"] = "Host",
            ["Initial Catalog"] = "Database",
            ["User ID"] = "Username",
            ["Min Pool Size"] = "Minimum Pool Size",
            ["Max Pool Size"] = "Maximum Pool Size",
        };

        private readonly NpgsqlConnection m_inner = new NpgsqlConnection();
        private string m_connectionString;

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => m_connectionString;
            set
            {
                m_connectionString = value;
                var sql = new DbConnectionStringBuilder { ConnectionString = value };
                var npgsql = new NpgsqlConnectionStringBuilder();
                foreach (string key in sql.Keys)
                    npgsql[s_npgsqlKeys.GetValueOrDefault(key, key)] = sql[key];
                m_inner.ConnectionString = npgsql.ConnectionString;
            }
        }

        public override string Database => m_inner.Database;
        public override string DataSource => m_inner.DataSource;
        /// <summary>
        /// This reports the PostgreSQL server's version, not a SQL Server one.
        /// </summary>
        public override string ServerVersion => m_inner.ServerVersion;
        public override ConnectionState State => m_inner.State;

        public override void Open() => m_inner.Open();
        public override void Close() => m_inner.Close();
        public override void ChangeDatabase(string databaseName) => m_inner.ChangeDatabase(databaseName);
        public override void EnlistTransaction(Transaction transaction) => m_inner.EnlistTransaction(transaction);
        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel) => m_inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => m_inner.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
