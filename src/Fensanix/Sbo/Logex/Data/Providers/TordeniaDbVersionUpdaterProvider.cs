using System;
using System.Linq;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.Providers;
using SAPbobsCOM;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    /// <summary>
    /// Adds, or updates when they exist, the ERP user tables, fields and user-defined objects that a
    /// business object's attributes describe. The ERP adds the @ of a user table itself.
    /// </summary>
    public class TordeniaDbVersionUpdaterProvider
    {
        private readonly SboConnection m_conn;

        public TordeniaDbVersionUpdaterProvider(SboConnection conn)
        {
            m_conn = conn;
        }

        public void AddUpdateUserDefinedTable(Type type)
        {
            SboTableDefinitionAttribute tableDef = type.GetCustomAttribute<SboTableDefinitionAttribute>(true);
            string tableName = tableDef.Name.TrimStart('@');
            UserTablesMD table = (UserTablesMD)m_conn.Company.GetBusinessObject(BoObjectTypes.oUserTables);
            bool exists = table.GetByKey(tableName);
            table.TableName = tableName;
            table.TableDescription = tableDef.Description;
            // SboUserTableType lists its members in the DI API's order.
            table.TableType = (BoUTBTableType)tableDef.TableType;
            m_conn.CheckResult(exists ? table.Update() : table.Add(), $"Saving user table {tableDef.Name}");

            new SboUserFieldMDProvider(m_conn).AddUpdateUserFields(type);
        }

        public void AddUpdateUserDefinedObject(Type type)
        {
            SboUserDefinedObjectAttribute objectDef = type.GetCustomAttribute<SboUserDefinedObjectAttribute>(true);
            SboTableDefinitionAttribute tableDef = type.GetCustomAttribute<SboTableDefinitionAttribute>(true);
            string code = objectDef.Name.TrimStart('@');
            UserObjectsMD udo = (UserObjectsMD)m_conn.Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            bool exists = udo.GetByKey(code);
            udo.Code = code;
            udo.Name = objectDef.Description;
            udo.TableName = tableDef.Name.TrimStart('@');
            udo.ObjectType = (BoUDOObjType)tableDef.TableType;
            udo.CanCreateDefaultForm = objectDef.CanCreateDefaultForm ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
            udo.CanFind = objectDef.CanFind ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

            UserObjectMD_FormColumns formColumns = udo.FormColumns;
            var aliases = Enumerable.Range(0, formColumns.Count).Select(line =>
            {
                formColumns.SetCurrentLine(line);
                return formColumns.FormColumnAlias;
            }).ToList();
            foreach (PropertyInfo property in type.GetProperties().Where(p => p.IsDefined(typeof(SboUserDefinedObjectFieldAttribute), true)))
            {
                string alias = property.GetCustomAttribute<SboColumnDefinitionAttribute>(true).Name;
                if (aliases.Contains(alias))
                    continue;
                formColumns.Add();
                formColumns.FormColumnAlias = alias;
            }
            m_conn.CheckResult(exists ? udo.Update() : udo.Add(), $"Saving user-defined object {objectDef.Name}");
        }
    }
}
