/*
 * Console tool that brings a company database's user-defined schema up to date. Main can take a
 * different connection string from the command line, sets the console log threshold and runs
 * Execute. Any exception is logged rather than left to end the process. Execute works in two
 * separate transaction scopes: first the pick list type user table and object are registered over
 * an SboConnection, then two tables are created or updated over a TordeniaDbConnectionSql. The
 * other private helpers each take an open connection from the caller and add or update one
 * extension, workflow script, user field set or embedded SQL script.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Foundation.Reflection;
using Fensanix.Foundation.Resources;
using Fensanix.Sbo.Logex.Lorronex;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Sbo.Logex.Data.Providers;
using System.Transactions;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables;

namespace AddUpdateScript
{
    class Program
    {
        /// <summary>
        /// Settings string that both connections in Execute are built from; it is static and not
        /// readonly so Main can replace it before Execute runs.
        /// </summary>
        private static string CONNECTION_STRING = "Server=dbserver.example;CompanyDB=SBODemo_US_51;ExtraDb=TORDENIA_SBODemo_US_51;UseTrusted=False;DbUserName=sa;DbPassword=<DB_PASSWORD>;UserName=manager;Password=<SBO_PASSWORD>;Pooling=True;MinPoolSize=2;MaxPoolSize=10;ServerType=MSSQL2012;DBCultureInfo=en-US;LicenseServer=dbserver.example:30000";

        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        static void Main(string[] args)
        {
            // The first argument, when one is given, points the program at another server.
            if (args.Length > 0)
                CONNECTION_STRING = args[0];

            try
            {
                // Only WARN and above reach the console appender; the progress lines in Execute
                // use Console directly and still show.
                LogProvider.SetConsoleAppender("WARN");
                Execute();
            }
            catch (Exception ex)
            {
                // Any failure, including one that made a scope roll back, is logged with an empty
                // message, and the process still ends with exit code 0.
                s_log.Error("", ex);
            }

            if (Debugger.IsAttached)
            {
                Console.WriteLine("Press <Enter>");
                Console.ReadLine();
            }
        }

        private static void Execute()
        {
            SboConnectionString sboConnectionString = null;
            // If either registration throws, this scope is disposed without Complete, and
            // System.Transactions rolls back any work enlisted in it.
            using (TransactionScope trans = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (SboConnection conn = new SboConnection(CONNECTION_STRING))
                {
                    conn.Open();

                    Console.WriteLine("Connection is open to database");
                    // TordeniaPickListTypeRR carries both an SboTableDefinition and an
                    // SboUserDefinedObject attribute for @TORDENIA_PLTY, so the same type is
                    // handed to both calls, table first.
                    TordeniaDbVersionUpdaterProvider tordeniaDbVersionUpdaterProvider = new TordeniaDbVersionUpdaterProvider(conn);
                    tordeniaDbVersionUpdaterProvider.AddUpdateUserDefinedTable(typeof(TordeniaPickListTypeRR));
                    tordeniaDbVersionUpdaterProvider.AddUpdateUserDefinedObject(typeof(TordeniaPickListTypeRR));

                    sboConnectionString = SboConnectionString.ParseStringToObject(conn.ConnectionStringObject.ToString(true));
                    sboConnectionString.CompanyDB = sboConnectionString.ExtraDB;
                }
                // Reached only if both registrations succeeded; without it, disposing the scope
                // rolls the transaction back.
                trans.Complete();
            }

            // A separate scope, so a failure while creating the tables rolls back only this step
            // and leaves the first scope's commit in place.
            using (TransactionScope trans = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (TordeniaDbConnectionSql conn = new TordeniaDbConnectionSql(CONNECTION_STRING))
                {
                    conn.Open();

                    Console.WriteLine("Tables");
                    conn.EnlistTransaction(Transaction.Current);
                    conn.DbTool.CreateUpdateTable(typeof(TordeniaDeliveredSSCCRRTable));
                    conn.EnlistTransaction(Transaction.Current);
                    conn.DbTool.CreateUpdateTable(typeof(TordeniaReservedLUIDRRTable));

                    // Complete sits inside the connection's using block here; the commit still
                    // happens only when the scope is disposed, after the connection has been
                    // closed.
                    trans.Complete();
                }
            }

            Console.WriteLine("Done ...");
        }

        /// <summary>
        /// Upsert keyed on code: GetBO returns null for an unknown code, and a new object with that
        /// code is then added; otherwise the loaded one is updated. Name, extension type code and
        /// type string are overwritten either way. The object is disposed in finally even when
        /// AddBO or UpdateBO throws.
        /// </summary>
        private static void AddUpdateExtension(string code, string name, Type type, string extensionTypeCode, TordeniaDbConnectionSql conn)
        {
            TordeniaExtensionProvider tordeniaExtensionProvider = new TordeniaExtensionProvider(conn);
            TordeniaExtension ext = null;
            try
            {
                bool isNew = false;
                ext = tordeniaExtensionProvider.GetBO(code);
                if (ext == null)
                {
                    isNew = true;
                    ext = tordeniaExtensionProvider.GetNewBO();
                    ext.Code = code;
                }

                ext.Name = name;
                ext.ExtensionTypeCode = extensionTypeCode;
                ext.Type = ReflectionHelper.GetTypeAndAssemblyName(type);

                if (isNew)
                    tordeniaExtensionProvider.AddBO(ext);
                else
                    tordeniaExtensionProvider.UpdateBO(ext);
            }
            finally
            {
                if (ext != null)
                    ext.Dispose();
            }
        }

        /// <summary>
        /// A new workflow script is created when the name is unknown; an existing workflow is only
        /// updated when its object type is TORDENIA_WFSC, any other type is left alone.
        /// </summary>
        private static void AddUpdateWorkflowScript(string executionType, string name, string sourceFilePath, TordeniaDbConnectionSql sqlConn)
        {
            TordeniaWorkflowProvider tordeniaWorkflowProvider = new TordeniaWorkflowProvider(sqlConn);
            // The workflow is looked up by name through the general workflow provider; its ObjType
            // decides the branch, and its InternalKey loads the script record.
            Fensanix.Sbo.Logex.Data.BusinessObjects.TordeniaWorkflow workflowData = tordeniaWorkflowProvider.GetWorkflowByName(name);

            TordeniaWorkflowScriptProvider tordeniaWorkflowScriptProvider = new TordeniaWorkflowScriptProvider(sqlConn);
            Fensanix.Sbo.Logex.Data.BusinessObjects.TordeniaWorkflowScript workflow = null;
            if (workflowData == null)
            {
                workflow = tordeniaWorkflowScriptProvider.GetNewBO();
                workflow.Name = name;
                tordeniaWorkflowScriptProvider.AddBO(workflow);
            }
            else if (workflowData.ObjType == "TORDENIA_WFSC")
            {
                workflow = tordeniaWorkflowScriptProvider.GetBO(workflowData.InternalKey);
            }

            if (workflow != null)
            {
                workflow.ExecutionType = executionType;
                tordeniaWorkflowScriptProvider.UpdateSourceFromFileAndCompile(workflow, sourceFilePath, sqlConn);
            }
        }

        private static void RunTableSqlScript(string tableScript, TordeniaDbConnection conn)
        {
            // The resource is read from the assembly that defines SboCommands, under that type's
            // namespace; a tableScript of Pick.sql is looked up as that namespace followed by
            // .Scripts.Tables.Pick.sql.
            string query = ResourceHelper.ReadResourceContentAsString(Assembly.GetAssembly(typeof(SboCommands)), $"{typeof(SboCommands).Namespace}.Scripts.Tables.{tableScript}");
            SboRecordsetHelper.RunSqlScript(s_log, query, conn);
        }

        private static void AddUpdateUserFieldsNotInTransaction(SboConnection conn, params Type[] types)
        {
            SboUserFieldMDProvider provider = new SboUserFieldMDProvider(conn);
            try
            {
                provider.AddUpdateUserFields(types);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void RunStoredProcedureSqlScript(string spScript, TordeniaDbConnection conn)
        {
            string query = ResourceHelper.ReadResourceContentAsString(Assembly.GetAssembly(typeof(SboCommands)), $"{typeof(SboCommands).Namespace}.Scripts.StoredProcedures.{spScript}");
            SboRecordsetHelper.RunSqlScript(s_log, query, conn);
        }
    }
}
