/*
 * One-character codes for the LUID Status columns; each nested class pairs the stored VALUE with a
 * display DESCR. R, the Received code, is the column default in both RR table definitions.
 */
namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables
{
    public class TordeniaLUIDStatusColumnValuesRR
    {
        public class Received
        {
            public const string VALUE = "R";
            public const string DESCR = "Received";
        }

        public class InTransit
        {
            public const string VALUE = "T";
            public const string DESCR = "In Transit";
        }

        public class New
        {
            public const string VALUE = "N";
            public const string DESCR = "New";
        }

        public class Delivered
        {
            public const string VALUE = "D";
            public const string DESCR = "Delivered";
        }
    }
}
