/*
 * Business object for one row of TORDENIA_RR_RELU, registered by its class attributes as a master
 * data table and as a user-defined object with a default form. Each property binds to a column
 * through a name constant of TordeniaReservedLUIDRRTable and is declared with CanBeNull false. The
 * internal key columns come from the TordeniaDataInternalKey base class.
 */
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Description;
using Fensanix.Sbo.Logex.Data.BusinessObjects;
using Fensanix.Sbo.Logex.Data.BusinessObjects.Configuration;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects
{
    /// <summary>
    /// Reserved LUID
    /// </summary>
    [SboTableDefinition(TordeniaReservedLUIDRRTable.NAME, TordeniaReservedLUIDRRTable.DESCR, SboUserTableType.MasterDataObject)]
    [SboUserDefinedObject(TordeniaReservedLUIDRRTable.NAME, TordeniaReservedLUIDRRTable.DESCR, CanCreateDefaultForm = true)]
    public class TordeniaReservedLUIDRR : TordeniaDataInternalKey
    {
        /// <summary>
        /// Holds up to 100 characters in the table definition.
        /// </summary>
        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.SupplierLogisticUnitID.NAME, CanBeNull = false)]
        public string SupplierLogisticUnitID { get; set; }

        /// <summary>
        /// The document type of te link
        /// </summary>
        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.BaseType.NAME, CanBeNull = false)]
        public string BaseType { get; set; }

        /// <summary>
        /// The document entry of te link
        /// </summary>
        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.BaseEntry.NAME, CanBeNull = false)]
        public int BaseEntry { get; set; }

        /// <summary>
        /// Typed int, as the INTEGER LUID column is.
        /// </summary>
        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.LUID.NAME, CanBeNull = false)]
        public int LUID { get; set; }

        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.BaseDocNum.NAME, CanBeNull = false)]
        public int BaseDocNum { get; set; }

        /// <summary>
        /// Warehouse and ZoneType each hold up to 50 characters in the table definition.
        /// </summary>
        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.Warehouse.NAME, CanBeNull = false)]
        public string Warehouse { get; set; }

        [SboColumnDefinition(TordeniaReservedLUIDRRTable.Columns.ZoneType.NAME, CanBeNull = false)]
        public string ZoneType { get; set; }
    }
}
