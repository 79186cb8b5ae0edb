using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Fensanix.Foundation.Data.Sbo
{
    /// <summary>
    /// The keys of an SBO connection string (Server=...;CompanyDB=...;ExtraDb=...), one property per
    /// key; keys are case-insensitive.
    /// </summary>
    public class SboConnectionString
    {
        private readonly DbConnectionStringBuilder m_values = new DbConnectionStringBuilder();

        public string Server { get => Get(); set => Set(value); }
        public string CompanyDB { get => Get(); set => Set(value); }
        public string ExtraDB { get => Get(); set => Set(value); }
        public bool UseTrusted { get => bool.TryParse(Get(), out bool useTrusted) && useTrusted; set => Set(value.ToString()); }
        public string DbUserName { get => Get(); set => Set(value); }
        public string DbPassword { get => Get(); set => Set(value); }
        public string UserName { get => Get(); set => Set(value); }
        public string Password { get => Get(); set => Set(value); }
        public string Pooling { get => Get(); set => Set(value); }
        public string MinPoolSize { get => Get(); set => Set(value); }
        public string MaxPoolSize { get => Get(); set => Set(value); }
        public string ServerType { get => Get(); set => Set(value); }
        public string DBCultureInfo { get => Get(); set => Set(value); }
        public string LicenseServer { get => Get(); set => Set(value); }

        public static SboConnectionString ParseStringToObject(string connectionString)
        {
            var result = new SboConnectionString();
            result.m_values.ConnectionString = connectionString;
            return result;
        }

        public string ToString(bool includePasswords)
        {
            var values = new DbConnectionStringBuilder { ConnectionString = m_values.ConnectionString };
            if (!includePasswords)
            {
                values.Remove(nameof(DbPassword));
                values.Remove(nameof(Password));
            }
            return values.ConnectionString;
        }

        private string Get([CallerMemberName] string key = null) => m_values.TryGetValue(key, out object value) ? (string)value : null;

        private void Set(string value, [CallerMemberName] string key = null) => m_values[key] = value;
    }
}
