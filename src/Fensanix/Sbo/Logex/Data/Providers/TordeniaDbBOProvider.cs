using System;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    /// <summary>
    /// Reads, adds and updates business objects of the extra database by a key column: the
    /// [SboColumnDefinition] properties of the [SboTableDefinition] class are the columns, through
    /// the column's converter where one is set. A new TordeniaDataInternalKey gets the next free key.
    /// </summary>
    public class TordeniaDbBOProvider<T> where T : new()
    {
        private readonly TordeniaDbConnection m_conn;
        private readonly string m_keyColumn;
        private readonly string m_table = $"\"{typeof(T).GetCustomAttribute<SboTableDefinitionAttribute>(true).Name}\"";
        private readonly (PropertyInfo Property, string Name, TypeConverter Converter)[] m_columns = typeof(T).GetProperties()
            .Select(p => (Property: p, Column: p.GetCustomAttribute<SboColumnDefinitionAttribute>(true))).Where(c => c.Column != null)
            .Select(c => (c.Property, $"\"{c.Column.Name}\"", c.Column.SboBOColumnConverterType == null ? null : (TypeConverter)Activator.CreateInstance(c.Column.SboBOColumnConverterType)))
            .ToArray();

        public TordeniaDbBOProvider(TordeniaDbConnection conn, string keyColumn)
        {
            m_conn = conn;
            m_keyColumn = keyColumn;
        }

        public T GetBO(object key) => GetBOByColumn(m_keyColumn, key);

        public T GetNewBO() => new T();

        public void AddBO(T bo)
        {
            if (bo is TordeniaDataInternalKey keyed && keyed.InternalKey == 0)
            {
                using (DbCommand cmd = m_conn.CreateCommand($"SELECT COALESCE(MAX(\"{TordeniaDataInternalKeyColumnsV2Table.Columns.InternalKey.NAME}\"), 0) + 1 FROM {m_table}"))
                    keyed.InternalKey = Convert.ToInt32(cmd.ExecuteScalar());
            }
            Execute($"INSERT INTO {m_table} ({string.Join(", ", m_columns.Select(c => c.Name))}) VALUES ({string.Join(", ", m_columns.Select((c, i) => "@p" + i))})", bo);
        }

        public void UpdateBO(T bo) => Execute($"UPDATE {m_table} SET {string.Join(", ", m_columns.Select((c, i) => $"{c.Name} = @p{i}"))}"
            + $" WHERE \"{m_keyColumn}\" = @p{Array.FindIndex(m_columns, c => c.Name == $"\"{m_keyColumn}\"")}", bo);

        protected T GetBOByColumn(string column, object value)
        {
            using (DbCommand cmd = m_conn.CreateCommand($"SELECT {string.Join(", ", m_columns.Select(c => c.Name))} FROM {m_table} WHERE \"{column}\" = @value", ("@value", value)))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                if (!reader.Read())
                    return default;
                T bo = new T();
                for (int i = 0; i < m_columns.Length; i++)
                {
                    object dbValue = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    m_columns[i].Property.SetValue(bo, m_columns[i].Converter == null || dbValue == null ? dbValue : m_columns[i].Converter.ConvertFrom(dbValue));
                }
                return bo;
            }
        }

        private void Execute(string sql, T bo)
        {
            using (DbCommand cmd = m_conn.CreateCommand(sql, m_columns.Select((c, i) => ("@p" + i, c.Converter == null
                ? c.Property.GetValue(bo) : c.Converter.ConvertTo(c.Property.GetValue(bo), typeof(string)))).ToArray()))
                cmd.ExecuteNonQuery();
        }
    }
}
