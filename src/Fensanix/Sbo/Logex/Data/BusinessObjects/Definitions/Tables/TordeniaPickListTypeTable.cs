using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Logex.Data.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// The pick list type table; its parts extend Columns with their fields.
    /// </summary>
    public class TordeniaPickListTypeTable
    {
        public class Columns : SboUserTableMasterDataColumns
        {
        }
    }
}
