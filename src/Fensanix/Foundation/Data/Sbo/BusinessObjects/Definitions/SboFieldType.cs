namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions
{
    public enum SboFieldType
    {
        SBO_FT_ALPHANUMERIC,
    }
}
