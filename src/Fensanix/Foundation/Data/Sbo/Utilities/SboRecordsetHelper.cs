using System.Data.Common;
using System.Text.RegularExpressions;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Sbo.Logex.Data.Providers;

namespace Fensanix.Foundation.Data.Sbo.Utilities
{
    public static class SboRecordsetHelper
    {
        public static void RunSqlScript(ILog log, string script, TordeniaDbConnection conn)
        {
            foreach (string batch in Regex.Split(script, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (string.IsNullOrWhiteSpace(batch))
                    continue;
                log.Debug(batch);
                using (DbCommand cmd = conn.CreateCommand(batch))
                    cmd.ExecuteNonQuery();
            }
        }
    }
}
