using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
    [SboTableDefinition("TORDENIA_EXT", "Fensanix extensions.", SboUserTableType.MasterDataObject)]
    public class TordeniaExtension : TordeniaDataInternalKey
    {
        [SboColumnDefinition("Code")]
        public string Code { get; set; }

        [SboColumnDefinition("Name")]
        public string Name { get; set; }

        [SboColumnDefinition("ExtensionTypeCode")]
        public string ExtensionTypeCode { get; set; }

        [SboColumnDefinition("Type")]
        public string Type { get; set; }
    }
}
