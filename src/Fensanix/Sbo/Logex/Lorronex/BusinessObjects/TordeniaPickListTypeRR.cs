/*
 * Extends the pick list type business object with a drop shipment flag. It registers
 * @TORDENIA_PLTY as a master data table and as a user-defined object with a default form and
 * CanFind set. The update program's first scope hands this type to both AddUpdateUserDefinedTable
 * and AddUpdateUserDefinedObject.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Description;
using Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects
{
    [SboTableDefinition("@TORDENIA_PLTY", "Fensanix PickList types.", SboUserTableType.MasterDataObject)]
    [SboUserDefinedObject("@TORDENIA_PLTY", "Fensanix PickList types.", CanCreateDefaultForm = true, CanFind = true)]
    public class TordeniaPickListTypeRR : Fensanix.Sbo.Logex.Data.BusinessObjects.TordeniaPickListType
    {
        /// <summary>
        /// SboBooleanConvertor converts between the bool property and the one-character
        /// alphanumeric column; the name, type, size and subtype all come from
        /// TordeniaPickListTypeTableRR.
        /// </summary>
        [SboUserDefinedObjectField(isNewLine: true)]
        [SboColumnDefinition(TordeniaPickListTypeTableRR.Columns.UseInDropShipment.NAME, TordeniaPickListTypeTableRR.Columns.UseInDropShipment.DESCR
            , TordeniaPickListTypeTableRR.Columns.UseInDropShipment.TYPE, TordeniaPickListTypeTableRR.Columns.UseInDropShipment.SIZE, TordeniaPickListTypeTableRR.Columns.UseInDropShipment.SUB_TYPE
            , SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool UseInDropShipment { get; set; }
    }
}
