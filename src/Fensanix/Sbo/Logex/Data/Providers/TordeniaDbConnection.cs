using System;
using System.Data.Common;
using System.Transactions;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    public abstract class TordeniaDbConnection : IDisposable
    {
        protected TordeniaDbConnection(DbConnection connection)
        {
            Connection = connection;
            DbTool = new DbTool(this);
        }

        private DbConnection Connection { get; }

        public DbTool DbTool { get; }

        /// <summary>
        /// A scope of its own, read committed, whatever scope is around it.
        /// </summary>
        public static TransactionScope GetNewTransactionScope() =>
            new TransactionScope(TransactionScopeOption.RequiresNew, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted });

        public void Open() => Connection.Open();

        public void EnlistTransaction(Transaction transaction) => Connection.EnlistTransaction(transaction);

        public void Dispose() => Connection.Dispose();

        internal DbCommand CreateCommand(string commandText, params (string Name, object Value)[] parameters)
        {
            DbCommand cmd = Connection.CreateCommand();
            cmd.CommandText = commandText;
            foreach ((string name, object value) in parameters)
            {
                DbParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }
    }
}
