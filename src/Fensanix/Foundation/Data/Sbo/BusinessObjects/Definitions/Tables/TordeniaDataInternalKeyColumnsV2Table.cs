namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// The internal key that the tables of the extra database inherit as their first column.
    /// </summary>
    public class TordeniaDataInternalKeyColumnsV2Table
    {
        public class Columns
        {
            /// <summary>
            /// INTEGER and the primary key in TableDefXml.
            /// </summary>
            public class InternalKey
            {
                public const string NAME = "InternalKey";
                public const string DESCR = "The internal key of the line.";
            }
        }

        public const string TableDefXml = @"<TableDefXml name=""TordeniaDataInternalKeyColumnsV2"" descr=""Internal key columns""><columnDef name=""InternalKey"" type=""INTEGER"" primaryKey=""true"" propertyName=""InternalKey"" descr=""The internal key of the line."" /></TableDefXml>";
    }
}
