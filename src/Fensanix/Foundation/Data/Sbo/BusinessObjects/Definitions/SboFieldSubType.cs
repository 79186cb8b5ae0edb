namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions
{
    public enum SboFieldSubType
    {
        SBO_FST_NONE,
    }
}
