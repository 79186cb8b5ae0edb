using System;
using System.Transactions;
using SAPbobsCOM;

namespace Fensanix.Foundation.Data.Sbo
{
    /// <summary>
    /// A connection to an ERP company through the DI API. Opened inside a TransactionScope it enlists
    /// and starts the ERP transaction, which the scope's commit or rollback ends; a connection
    /// disposed before that outcome disconnects once it is known.
    /// </summary>
    public class SboConnection : IDisposable, IEnlistmentNotification
    {
        private bool m_inTransaction;
        private bool m_disposed;

        public SboConnection(string connectionString)
        {
            ConnectionStringObject = SboConnectionString.ParseStringToObject(connectionString);
        }

        public SboConnectionString ConnectionStringObject { get; }

        public Company Company { get; private set; }

        public void Open()
        {
            SboConnectionString cs = ConnectionStringObject;
            Company = new Company
            {
                Server = cs.Server,
                CompanyDB = cs.CompanyDB,
                DbUserName = cs.DbUserName,
                DbPassword = cs.DbPassword,
                UserName = cs.UserName,
                Password = cs.Password,
                DbServerType = Enum.Parse<BoDataServerTypes>("dst_" + cs.ServerType, true),
                UseTrusted = cs.UseTrusted,
                LicenseServer = cs.LicenseServer,
            };
            CheckResult(Company.Connect(), $"Connecting to company {cs.CompanyDB} on {cs.Server}");

            if (Transaction.Current != null)
            {
                Transaction.Current.EnlistVolatile(this, EnlistmentOptions.None);
                Company.StartTransaction();
                m_inTransaction = true;
            }
        }

        internal void CheckResult(int result, string action)
        {
            if (result == 0)
                return;
            Company.GetLastError(out int errorCode, out string errorMessage);
            throw new InvalidOperationException($"{action} failed: ({errorCode}) {errorMessage}");
        }

        public void Dispose()
        {
            m_disposed = true;
            if (!m_inTransaction)
                Company?.Disconnect();
        }

        void IEnlistmentNotification.Prepare(PreparingEnlistment preparingEnlistment) => preparingEnlistment.Prepared();

        void IEnlistmentNotification.Commit(Enlistment enlistment) => EndTransaction(BoWfTransOpt.wf_Commit, enlistment);

        void IEnlistmentNotification.Rollback(Enlistment enlistment) => EndTransaction(BoWfTransOpt.wf_RollBack, enlistment);

        void IEnlistmentNotification.InDoubt(Enlistment enlistment) => EndTransaction(BoWfTransOpt.wf_RollBack, enlistment);

        private void EndTransaction(BoWfTransOpt endType, Enlistment enlistment)
        {
            Company.EndTransaction(endType);
            m_inTransaction = false;
            if (m_disposed)
                Company.Disconnect();
            enlistment.Done();
        }
    }
}
