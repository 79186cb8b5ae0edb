namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions
{
    public enum SboUserTableType
    {
        MasterDataObject,
    }
}
