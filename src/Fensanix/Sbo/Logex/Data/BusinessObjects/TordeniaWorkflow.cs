using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Logex.Data.BusinessObjects
{
    [SboTableDefinition("TORDENIA_WF", "Fensanix workflows.", SboUserTableType.MasterDataObject)]
    public class TordeniaWorkflow : TordeniaDataInternalKey
    {
        [SboColumnDefinition("Name")]
        public string Name { get; set; }

        [SboColumnDefinition("ObjType")]
        public string ObjType { get; set; }
    }
}
