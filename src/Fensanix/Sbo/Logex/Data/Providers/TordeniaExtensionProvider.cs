/*
 * Ties TordeniaExtension to the shared provider base on a connection, giving the base the column
 * name Code.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    public class TordeniaExtensionProvider : TordeniaDbBOProvider<TordeniaExtension>
    {
        public TordeniaExtensionProvider(TordeniaDbConnection conn)
            : base(conn, "Code")
        {
        }
    }
}
