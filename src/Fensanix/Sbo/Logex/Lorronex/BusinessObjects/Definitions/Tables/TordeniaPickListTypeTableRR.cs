/*
 * Extends the pick list type table definition with one user field, UseInDropShipment, stored as
 * U_TORDENIA_RR_UDRS: alphanumeric, size 1, no subtype. The new Columns class hides the inherited
 * one but derives from it, so TordeniaPickListTypeTableRR.Columns reaches both the base columns
 * and this field.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables
{
    [SboCertificationDocGenColumnDescr(typeof(SboUserTableMasterDataColumns))]
    public class TordeniaPickListTypeTableRR : Data.BusinessObjects.Definitions.Tables.TordeniaPickListTypeTable
    {
        public new class Columns : Data.BusinessObjects.Definitions.Tables.TordeniaPickListTypeTable.Columns
        {
            public static class UseInDropShipment
            {
                public const string NAME = "U_TORDENIA_RR_UDRS";
                public const string DESCR = "Use in drop shipment";
                public const SboFieldType TYPE = SboFieldType.SBO_FT_ALPHANUMERIC;
                public const int SIZE = 1;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.SBO_FST_NONE;
            }
        }
    }
}
