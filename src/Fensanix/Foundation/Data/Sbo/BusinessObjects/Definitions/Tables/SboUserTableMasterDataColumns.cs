namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables
{
    public class SboUserTableMasterDataColumns
    {
        public class Code
        {
            public const string NAME = "Code";
            public const string DESCR = "The code of the record.";
        }

        public class Name
        {
            public const string NAME = "Name";
            public const string DESCR = "The name of the record.";
        }
    }
}
