namespace Fensanix.Sbo.Logex.Data.BusinessObjects
{
    /// <summary>
    /// The pick list type, a master data user table of the ERP; its parts add their fields to it.
    /// </summary>
    public class TordeniaPickListType
    {
    }
}

namespace Fensanix.Sbo.Logex.Data.BusinessObjects.Configuration
{
}
