using System;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo.Attributes;
using SAPbobsCOM;

namespace Fensanix.Foundation.Data.Sbo.Providers
{
    /// <summary>
    /// Adds or updates the ERP user fields of business objects: every property whose
    /// SboColumnDefinition gives a field type is a field of the class's table.
    /// </summary>
    public class SboUserFieldMDProvider
    {
        private readonly SboConnection m_conn;

        public SboUserFieldMDProvider(SboConnection conn)
        {
            m_conn = conn;
        }

        public void AddUpdateUserFields(params Type[] types)
        {
            foreach (Type type in types)
            {
                // The ERP adds the @ of a user table and the U_ of a field itself.
                string tableName = type.GetCustomAttribute<SboTableDefinitionAttribute>(true).Name.TrimStart('@');
                foreach (PropertyInfo property in type.GetProperties())
                {
                    SboColumnDefinitionAttribute column = property.GetCustomAttribute<SboColumnDefinitionAttribute>(true);
                    if (column?.FieldType == null)
                        continue;
                    string fieldName = column.Name.StartsWith("U_") ? column.Name.Substring(2) : column.Name;
                    UserFieldsMD field = (UserFieldsMD)m_conn.Company.GetBusinessObject(BoObjectTypes.oUserFields);
                    int? fieldId = FindFieldId(tableName, fieldName);
                    bool exists = fieldId.HasValue && field.GetByKey(tableName, fieldId.Value);
                    if (!exists)
                    {
                        field.TableName = tableName;
                        field.Name = fieldName;
                        // SboFieldType and SboFieldSubType list their members in the DI API's order.
                        field.Type = (BoFieldTypes)column.FieldType.Value;
                        field.SubType = (BoFldSubTypes)column.SubType;
                    }
                    field.Description = column.Description;
                    field.EditSize = column.Size;
                    m_conn.CheckResult(exists ? field.Update() : field.Add(), $"Saving user field {fieldName} of {tableName}");
                }
            }
        }

        /// <summary>
        /// The field's id, found by its alias. The DI API's recordset takes no parameters, so the rows
        /// are matched here.
        /// </summary>
        private int? FindFieldId(string tableName, string fieldName)
        {
            Recordset recordset = (Recordset)m_conn.Company.GetBusinessObject(BoObjectTypes.BoRecordset);
            recordset.DoQuery("SELECT TableID, FieldID, AliasID FROM CUFD");
            for (; !recordset.EoF; recordset.MoveNext())
            {
                if (((string)recordset.Fields.Item("TableID").Value).TrimStart('@') == tableName && (string)recordset.Fields.Item("AliasID").Value == fieldName)
                    return Convert.ToInt32(recordset.Fields.Item("FieldID").Value);
            }
            return null;
        }
    }
}
