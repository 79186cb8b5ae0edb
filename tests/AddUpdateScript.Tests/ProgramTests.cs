/*
 * Runs the AddUpdateScript program and the classes it uses against a local PostgreSQL, then checks
 * what they leave in the databases. The constructor clears Npgsql's pools and drops and recreates
 * TEST_COMPANY and TEST_EXTRA, so each test starts from empty databases. RunMain invokes the
 * program's entry point in-process with the console captured. Sql reads single values back over
 * unpooled connections for the assertions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Transactions;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Sbo.Logex.Data.Providers;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables;
using Npgsql;
using Xunit;

namespace AddUpdateScript.Tests
{
    // On the PostgreSQL of stubs/postgres.sh, in databases of its own made afresh for each test.
    public class ProgramTests
    {
        /// <summary>
        /// The connection string is in the program's own format; its CompanyDB and ExtraDb name the
        /// two databases the constructor recreates, and tests alter parts of it with Replace.
        /// </summary>
        private const string CS = "Server=localhost;CompanyDB=TEST_COMPANY;ExtraDb=TEST_EXTRA;DbUserName=sa;DbPassword=Local-Sa-1;Pooling=True;MinPoolSize=2;MaxPoolSize=10;ServerType=MSSQL2012";

        public ProgramTests()
        {
            // Pooled connections from an earlier test would keep sessions open on these databases;
            // clearing the pools, together with WITH (FORCE), lets DROP DATABASE go through.
            NpgsqlConnection.ClearAllPools();
            foreach (string db in new[] { "TEST_COMPANY", "TEST_EXTRA" })
            {
                Sql("postgres", $"DROP DATABASE IF EXISTS \"{db}\" WITH (FORCE)");
                Sql("postgres", $"CREATE DATABASE \"{db}\"");
            }
        }

        [Fact]
        public void MainInstallsEverythingAndUpdatesItOnASecondRun()
        {
            // The second run goes over what the first installed, and string_agg would show any
            // second row, so each exact match below also proves a rerun adds no duplicates.
            for (int run = 0; run < 2; run++)
            {
                string output = RunMain(CS);
                Assert.Contains("Done ...", output);
                Assert.DoesNotContain("ERROR", output);
                Assert.Equal("TORDENIA_PLTY", Sql("TEST_COMPANY", "SELECT string_agg(TableName, ',') FROM OUTB"));
                // TableID carries the @ prefix because the field belongs to a registered user
                // table; the single row is the TORDENIA_RR_UDRS field of length 1.
                Assert.Equal("@TORDENIA_PLTY TORDENIA_RR_UDRS db_Alpha 1", Sql("TEST_COMPANY", "SELECT string_agg(concat_ws(' ', TableID, AliasID, TypeID, EditSize), ',') FROM CUFD"));
                Assert.Equal("U_TORDENIA_RR_UDRS", Sql("TEST_COMPANY", "SELECT column_name FROM information_schema.columns WHERE table_name = '@TORDENIA_PLTY' AND column_name LIKE 'U_%'"));
                Assert.Equal("TORDENIA_PLTY TORDENIA_PLTY tYES tYES U_TORDENIA_RR_UDRS", Sql("TEST_COMPANY", "SELECT string_agg(concat_ws(' ', Code, TableName, CanDefForm, CanFind, FormColumns), ',') FROM OUDO"));
                // Each column prints as name, type, length, nullability and default, in ordinal
                // order; both tables start with these four.
                const string common = "InternalKey integer NO,BaseType character varying 20 NO,BaseEntry integer YES,BaseDocNum character varying 20 NO,";
                Assert.Equal(common + "SSCC character varying 18 NO,Status character 1 NO 'R'::bpchar,LUID integer NO", Columns("TORDENIA_RR_SSCC"));
                Assert.Equal(common + "SupplierLogisticUnitID character varying 100 NO,Status character 1 NO 'R'::bpchar,LUID integer NO,"
                    + "Warehouse character varying 50 YES,ZoneType character varying 50 YES", Columns("TORDENIA_RR_RELU"));
            }
        }

        [Fact]
        public void MainLogsAFailedConnectAndReturns()
        {
            // A wrong password must be logged and Main must end normally; an exception escaping
            // Main would surface from RunMain instead.
            string output = RunMain(CS.Replace("DbPassword=Local-Sa-1", "DbPassword=wrong"));
            Assert.Contains("ERROR AddUpdateScript.Program", output);
            Assert.Contains("password authentication failed", output);
            Assert.DoesNotContain("Done ...", output);
        }

        [Fact]
        public void AScopeThatIsNotCompletedKeepsNothingOfTheErpChanges()
        {
            // The scope is disposed without Complete, so both the table registration and the @
            // table must be gone afterwards; to_regclass gives null for a missing table.
            using (TordeniaDbConnection.GetNewTransactionScope())
            using (var conn = new SboConnection(CS))
            {
                conn.Open();
                new TordeniaDbVersionUpdaterProvider(conn).AddUpdateUserDefinedTable(typeof(TordeniaPickListTypeRR));
            }
            Assert.Equal("0", Sql("TEST_COMPANY", "SELECT count(*) FROM OUTB"));
            Assert.Null(Sql("TEST_COMPANY", "SELECT to_regclass('\"@TORDENIA_PLTY\"')::text"));
        }

        [Fact]
        public void AnExistingTableGetsTheColumnItLacksAndKeepsItsRows()
        {
            CreateUpdateSscc();
            // This seeds one row in column order, then drops Status, so the second call must add
            // it back; the row survives and takes the default R, which gives "1 S R".
            Sql("TEST_EXTRA", "INSERT INTO \"TORDENIA_RR_SSCC\" VALUES (1, 'T', 2, '3', 'S', 'D', 4); ALTER TABLE \"TORDENIA_RR_SSCC\" DROP COLUMN \"Status\"");
            CreateUpdateSscc();
            Assert.Equal("1 S R", Sql("TEST_EXTRA", "SELECT concat_ws(' ', \"InternalKey\", \"SSCC\", \"Status\") FROM \"TORDENIA_RR_SSCC\""));
        }

        [Fact]
        public void ConnectionStringKeysAreCaseInsensitiveAndPasswordsShownOnlyWhenAsked()
        {
            // EXTRADB in capitals still fills ExtraDB; the round trip through ToString(true) must
            // give back the password that ToString(false) leaves out.
            SboConnectionString cs = SboConnectionString.ParseStringToObject(CS.Replace("ExtraDb", "EXTRADB"));
            Assert.Equal("TEST_EXTRA", cs.ExtraDB);
            Assert.DoesNotContain("Local-Sa-1", cs.ToString(false));
            Assert.Equal("Local-Sa-1", SboConnectionString.ParseStringToObject(cs.ToString(true)).DbPassword);
        }

        private static void CreateUpdateSscc()
        {
            using (TransactionScope scope = TordeniaDbConnection.GetNewTransactionScope())
            using (var conn = new TordeniaDbConnectionSql(CS))
            {
                conn.Open();
                conn.DbTool.CreateUpdateTable(typeof(TordeniaDeliveredSSCCRRTable));
                scope.Complete();
            }
        }

        private static string RunMain(string connectionString)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Main takes string[], so the args array is wrapped once more as the single Invoke
                // argument; exceptions come out wrapped in TargetInvocationException.
                Assembly.Load("AddUpdateScript").EntryPoint.Invoke(null, new object[] { new[] { connectionString } });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        private static string Columns(string table) => Sql("TEST_EXTRA", "SELECT string_agg(concat_ws(' ', column_name, data_type, character_maximum_length, is_nullable, column_default), ','"
            + " ORDER BY ordinal_position) FROM information_schema.columns WHERE table_name = @p0", table);

        private static string Sql(string db, string sql, params object[] values)
        {
            using (var conn = new NpgsqlConnection($"Host=localhost;Database={db};Username=sa;Password=Local-Sa-1;Pooling=false"))
            {
                conn.Open();
                var cmd = new NpgsqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                object result = cmd.ExecuteScalar();
                // Null stands for both no row and SQL NULL, which the to_regclass assert relies
                // on.
                return result == null || result is DBNull ? null : result.ToString();
            }
        }
    }
}
