// Stand-in for the ERP's DI API (the COM library SAPbobsCOM), with only the members that the product
// calls. It keeps what the ERP keeps in the company database, on PostgreSQL: the user tables in OUTB,
// their fields in CUFD, the user-defined objects in OUDO, and each user table with its U_ columns.
// It checks no licence and contacts no licence server: LicenseServer is only kept.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace SAPbobsCOM
{
    public enum BoDataServerTypes { dst_MSSQL2012 }
    public enum BoWfTransOpt { wf_Commit, wf_RollBack }
    /// <summary>
    /// These enums are numbered from 0 upward by their order here, not with the DI API's values, so
    /// code that casts or stores the numbers sees other values than it would against the ERP.
    /// </summary>
    public enum BoObjectTypes { oUserTables, oUserFields, oUserObjectsMD, BoRecordset }
    public enum BoUTBTableType { bott_MasterData }
    public enum BoFieldTypes { db_Alpha }
    public enum BoFldSubTypes { st_None }
    public enum BoUDOObjType { boud_MasterData }
    public enum BoYesNoEnum { tNO, tYES }

    public class Company
    {
        private NpgsqlConnection m_conn;
        private NpgsqlTransaction m_tx;
        private string m_lastError = "";

        public string Server { get; set; }
        public string CompanyDB { get; set; }
        public string DbUserName { get; set; }
        public string DbPassword { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public BoDataServerTypes DbServerType { get; set; }
        public bool UseTrusted { get; set; }
        public string LicenseServer { get; set; }

        public int Connect() => Run(() =>
        {
            // Only the database user logs on here: UserName, Password, UseTrusted and DbServerType
            // go unused, where the DI API also signs in the ERP user with them.
            m_conn = new NpgsqlConnection(new NpgsqlConnectionStringBuilder { Host = Server, Database = CompanyDB, Username = DbUserName, Password = DbPassword, Enlist = false }.ConnectionString);
            m_conn.Open();
            Execute(@"CREATE TABLE IF NOT EXISTS OUTB (TableName VARCHAR(20) PRIMARY KEY, Descr VARCHAR(100), ObjectType VARCHAR(30));
CREATE TABLE IF NOT EXISTS CUFD (TableID VARCHAR(21), FieldID INTEGER, AliasID VARCHAR(50), Descr VARCHAR(100), TypeID VARCHAR(30), EditType VARCHAR(30), EditSize INTEGER, PRIMARY KEY (TableID, FieldID));
CREATE TABLE IF NOT EXISTS OUDO (Code VARCHAR(20) PRIMARY KEY, Name VARCHAR(100), TableName VARCHAR(20), TYPE VARCHAR(30), CanDefForm VARCHAR(5), CanFind VARCHAR(5), FormColumns TEXT)");
        });

        public void Disconnect()
        {
            m_tx?.Dispose();
            m_tx = null;
            m_conn?.Dispose();
            m_conn = null;
        }

        public void GetLastError(out int errCode, out string errMsg)
        {
            // Every failure gives errCode -1 here, where the DI API reports a distinct code for
            // each kind of error.
            errCode = m_lastError.Length == 0 ? 0 : -1;
            errMsg = m_lastError;
        }

        public void StartTransaction() => m_tx = m_conn.BeginTransaction();

        public void EndTransaction(BoWfTransOpt endType)
        {
            if (endType == BoWfTransOpt.wf_Commit)
                m_tx.Commit();
            else
                m_tx.Rollback();
            m_tx = null;
        }

        public object GetBusinessObject(BoObjectTypes objectType) => objectType switch
        {
            BoObjectTypes.oUserTables => new UserTablesMD { Company = this },
            BoObjectTypes.oUserFields => new UserFieldsMD { Company = this },
            BoObjectTypes.oUserObjectsMD => new UserObjectsMD { Company = this },
            _ => new Recordset { Company = this },
        };

        internal int Run(Action action)
        {
            try
            {
                action();
                return 0;
            }
            catch (Exception ex) when (ex is DbException || ex is InvalidOperationException)
            {
                m_lastError = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Add of a key that exists, or Update of one that does not, fails as the ERP's does.
        /// </summary>
        internal int Save(bool add, string what, string existsSql, object[] key, Action action) => Run(() =>
        {
            if (Query(existsSql, key).Count > 0 == add)
                throw new InvalidOperationException($"{what} {string.Join(" ", key)} {(add ? "already exists" : "does not exist")}");
            action();
        });

        internal void Execute(string sql, params object[] values) => Query(sql, values);

        internal List<object[]> Query(string sql, params object[] values) => Query(out _, sql, values);

        internal List<object[]> Query(out string[] names, string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var cmd = new NpgsqlCommand(sql, m_conn, m_tx))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        internal string TableId(string tableName) => Query("SELECT 1 FROM OUTB WHERE TableName = @p0", tableName).Count > 0 ? "@" + tableName : tableName;
    }

    public class UserTablesMD
    {
        internal Company Company;

        public string TableName { get; set; }
        public string TableDescription { get; set; }
        public BoUTBTableType TableType { get; set; }

        public bool GetByKey(string tableName)
        {
            object[] row = Company.Query("SELECT TableName, Descr, ObjectType FROM OUTB WHERE TableName = @p0", tableName).FirstOrDefault();
            if (row == null)
                return false;
            (TableName, TableDescription, TableType) = ((string)row[0], (string)row[1], Enum.Parse<BoUTBTableType>((string)row[2]));
            return true;
        }

        public int Add() => Save(true, () =>
        {
            Company.Execute("INSERT INTO OUTB (TableName, Descr, ObjectType) VALUES (@p0, @p1, @p2)", TableName, TableDescription, TableType.ToString());
            // Only Code and Name columns are created, whatever TableType says; the ERP gives
            // master-data tables further system columns such as DocEntry.
            Company.Execute($"CREATE TABLE \"@{TableName}\" (\"Code\" VARCHAR(50) PRIMARY KEY, \"Name\" VARCHAR(100))");
        });

        public int Update() => Save(false, () =>
            Company.Execute("UPDATE OUTB SET Descr = @p1, ObjectType = @p2 WHERE TableName = @p0", TableName, TableDescription, TableType.ToString()));

        private int Save(bool add, Action action) => Company.Save(add, "User table", "SELECT 1 FROM OUTB WHERE TableName = @p0", new object[] { TableName }, action);
    }

    public class UserFieldsMD
    {
        internal Company Company;

        public string TableName { get; set; }
        public int FieldID { get; private set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public BoFieldTypes Type { get; set; }
        public BoFldSubTypes SubType { get; set; }
        public int EditSize { get; set; }

        public bool GetByKey(string tableName, int fieldID)
        {
            object[] row = Company.Query("SELECT AliasID, Descr, TypeID, EditType, EditSize FROM CUFD WHERE TableID = @p0 AND FieldID = @p1", Company.TableId(tableName), fieldID).FirstOrDefault();
            if (row == null)
                return false;
            (TableName, FieldID, Name, Description) = (tableName, fieldID, (string)row[0], (string)row[1]);
            (Type, SubType, EditSize) = (Enum.Parse<BoFieldTypes>((string)row[2]), Enum.Parse<BoFldSubTypes>((string)row[3]), (int)row[4]);
            return true;
        }

        /// <summary>
        /// Adds the field and its U_ column, of type db_Alpha, the one type the product asks for.
        /// </summary>
        public int Add()
        {
            string tableId = Company.TableId(TableName);
            return Company.Save(true, "Field", "SELECT 1 FROM CUFD WHERE TableID = @p0 AND AliasID = @p1", new object[] { tableId, Name }, () =>
            {
                FieldID = (int)Company.Query("SELECT COALESCE(MAX(FieldID) + 1, 0) FROM CUFD WHERE TableID = @p0", tableId)[0][0];
                Company.Execute("INSERT INTO CUFD (TableID, FieldID, AliasID, Descr, TypeID, EditType, EditSize) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                    tableId, FieldID, Name, Description, Type.ToString(), SubType.ToString(), EditSize);
                Company.Execute($"ALTER TABLE \"{tableId}\" ADD \"U_{Name}\" VARCHAR({EditSize})");
            });
        }

        public int Update()
        {
            string tableId = Company.TableId(TableName);
            return Company.Save(false, "Field", "SELECT 1 FROM CUFD WHERE TableID = @p0 AND FieldID = @p1", new object[] { tableId, FieldID }, () =>
                Company.Execute("UPDATE CUFD SET Descr = @p2 WHERE TableID = @p0 AND FieldID = @p1", tableId, FieldID, Description));
        }
    }

    public class UserObjectsMD
    {
        internal Company Company;

        public string Code { get; set; }
        public string Name { get; set; }
        public string TableName { get; set; }
        public BoUDOObjType ObjectType { get; set; }
        public BoYesNoEnum CanCreateDefaultForm { get; set; }
        public BoYesNoEnum CanFind { get; set; }
        public UserObjectMD_FormColumns FormColumns { get; } = new UserObjectMD_FormColumns();

        public bool GetByKey(string code)
        {
            object[] row = Company.Query("SELECT Code, Name, TableName, TYPE, CanDefForm, CanFind, FormColumns FROM OUDO WHERE Code = @p0", code).FirstOrDefault();
            if (row == null)
                return false;
            (Code, Name, TableName, ObjectType) = ((string)row[0], (string)row[1], (string)row[2], Enum.Parse<BoUDOObjType>((string)row[3]));
            (CanCreateDefaultForm, CanFind) = (Enum.Parse<BoYesNoEnum>((string)row[4]), Enum.Parse<BoYesNoEnum>((string)row[5]));
            FormColumns.Aliases.AddRange(((string)row[6]).Split(',', StringSplitOptions.RemoveEmptyEntries));
            return true;
        }

        public int Add() => Save(true, () =>
            Company.Execute("INSERT INTO OUDO (Code, Name, TableName, TYPE, CanDefForm, CanFind, FormColumns) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", Values()));

        public int Update() => Save(false, () =>
            Company.Execute("UPDATE OUDO SET Name = @p1, TableName = @p2, TYPE = @p3, CanDefForm = @p4, CanFind = @p5, FormColumns = @p6 WHERE Code = @p0", Values()));

        private int Save(bool add, Action action) => Company.Save(add, "User-defined object", "SELECT 1 FROM OUDO WHERE Code = @p0", new object[] { Code }, action);

        private object[] Values() => new object[] { Code, Name, TableName, ObjectType.ToString(), CanCreateDefaultForm.ToString(), CanFind.ToString(),
            string.Join(",", FormColumns.Aliases.Where(a => !string.IsNullOrEmpty(a))) };
    }

    /// <summary>
    /// The form columns of a user-defined object: Add appends a line and makes it the current one.
    /// </summary>
    public class UserObjectMD_FormColumns
    {
        internal readonly List<string> Aliases = new List<string>();
        private int m_current;

        public int Count => Aliases.Count;

        public void SetCurrentLine(int lineNum) => m_current = lineNum;

        public string FormColumnAlias { get => Aliases[m_current]; set => Aliases[m_current] = value; }

        public void Add()
        {
            Aliases.Add("");
            m_current = Aliases.Count - 1;
        }
    }

    public class Recordset
    {
        internal Company Company;
        private List<object[]> m_rows = new List<object[]>();
        private string[] m_names;
        private int m_index;

        public bool EoF => m_index >= m_rows.Count;

        public Fields Fields => new Fields { Item = index => new Field { Value = m_rows[m_index][index is int i ? i
            : Array.FindIndex(m_names, n => string.Equals(n, (string)index, StringComparison.OrdinalIgnoreCase))] } };

        /// <summary>
        /// The query text runs on PostgreSQL as given, so it must be PostgreSQL SQL, where the DI
        /// API runs it on the company's own database server.
        /// </summary>
        public void DoQuery(string queryStr)
        {
            m_rows = Company.Query(out m_names, queryStr);
            m_index = 0;
        }

        public void MoveNext() => m_index++;
    }

    public class Fields
    {
        public Func<object, Field> Item { get; internal set; }
    }

    public class Field
    {
        public object Value { get; internal set; }
    }
}
