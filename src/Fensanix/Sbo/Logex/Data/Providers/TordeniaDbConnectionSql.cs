using System.Data.Common;
using Fensanix.Foundation.Data.Sbo;
using Microsoft.Data.SqlClient;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    /// <summary>
    /// A SQL Server connection to the ExtraDB of an SBO connection string, with its server, database
    /// login and pool keys.
    /// </summary>
    public class TordeniaDbConnectionSql : TordeniaDbConnection
    {
        public TordeniaDbConnectionSql(string sboConnectionString)
            : base(new SqlConnection(ToSqlConnectionString(SboConnectionString.ParseStringToObject(sboConnectionString))))
        {
        }

        private static string ToSqlConnectionString(SboConnectionString cs)
        {
            // A key whose value is null is left out.
            var builder = new DbConnectionStringBuilder
            {
                ["Data Source"] = cs.Server,
                ["Initial Catalog"] = cs.ExtraDB,
                ["User ID"] = cs.DbUserName,
                ["Password"] = cs.DbPassword,
                ["Pooling"] = cs.Pooling,
                ["Min Pool Size"] = cs.MinPoolSize,
                ["Max Pool Size"] = cs.MaxPoolSize,
            };
            return builder.ConnectionString;
        }
    }
}
