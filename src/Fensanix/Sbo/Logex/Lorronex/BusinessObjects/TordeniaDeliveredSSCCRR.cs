/*
 * Business object for one row of TORDENIA_RR_SSCC. Its class attributes register the table as
 * master data and as a user-defined object with a default form. Each property maps to a column
 * through the name constants of TordeniaDeliveredSSCCRRTable. The internal key columns come from
 * the TordeniaDataInternalKey base class.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Description;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables;
using System;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects
{
    /// <summary>
    /// Lorronex Delivered SSCC
    /// </summary>
    [SboTableDefinition(TordeniaDeliveredSSCCRRTable.NAME, TordeniaDeliveredSSCCRRTable.DESCR, SboUserTableType.MasterDataObject)]
    [SboUserDefinedObject(TordeniaDeliveredSSCCRRTable.NAME, TordeniaDeliveredSSCCRRTable.DESCR, CanCreateDefaultForm = true)]
    public class TordeniaDeliveredSSCCRR : TordeniaDataInternalKey
    {
        /// <summary>
        /// The SSCC code
        /// </summary>
        [SboColumnDefinition(TordeniaDeliveredSSCCRRTable.Columns.SSCC.NAME, CanBeNull = false)]
        public String SSCC { get; set; }

        /// <summary>
        /// The document type of te link
        /// </summary>
        [SboColumnDefinition(TordeniaDeliveredSSCCRRTable.Columns.BaseType.NAME, CanBeNull = false)]
        public String BaseType { get; set; }

        /// <summary>
        /// The document entry of te link
        /// </summary>
        [SboColumnDefinition(TordeniaDeliveredSSCCRRTable.Columns.BaseEntry.NAME, CanBeNull = false)]
        public int BaseEntry { get; set; }

        /// <summary>
        /// Declared not nullable and typed int, as the INTEGER LUID column is.
        /// </summary>
        [SboColumnDefinition(TordeniaDeliveredSSCCRRTable.Columns.LUID.NAME, CanBeNull = false)]
        public int LUID { get; set; }

        [SboColumnDefinition(TordeniaDeliveredSSCCRRTable.Columns.BaseDocNum.NAME, CanBeNull = false)]
        public int BaseDocNum { get; set; }
    }
}
