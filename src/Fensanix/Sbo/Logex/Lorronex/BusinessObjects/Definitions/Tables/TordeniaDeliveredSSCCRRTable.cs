/*
 * Schema constants for the TORDENIA_RR_SSCC table. Each nested column class carries the column's
 * name and description, plus its length and default where it has them. TableDefXml describes the
 * same table as XML, built on the TordeniaDataInternalKeyColumnsV2 columns.
 * TordeniaDeliveredSSCCRR takes its table and column names from these constants, and the update
 * program passes this type to CreateUpdateTable. Lengths and defaults are written both in the
 * constants and in the XML, so a change to one needs the same change in the other.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Fensanix TordeniaDeliveredSSCCRRTable
    /// </summary>
    [SboCertificationDocGenColumnDescr(typeof(Foundation.Data.Sbo.BusinessObjects.Definitions.Tables.TordeniaDataInternalKeyColumnsV2Table.Columns))]
    public class TordeniaDeliveredSSCCRRTable
    {
        /// <summary>
        /// Derives from the base key columns class, so the inherited column classes are also
        /// reachable through this Columns; the same base is named by InheritedType and by the
        /// inherits element of TableDefXml.
        /// </summary>
        public class Columns : Foundation.Data.Sbo.BusinessObjects.Definitions.Tables.TordeniaDataInternalKeyColumnsV2Table.Columns
        {
            public class BaseType
            {
                /// <summary>
                /// The name of the column
                /// </summary>
                public const string NAME = "BaseType";
                /// <summary>
                /// The description of the column
                /// </summary>
                public const string DESCR = "The type of the document this line is linking to.";
                /// <summary>
                /// The length of the column
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// No length constant, because TableDefXml declares this column INTEGER and nullable.
            /// </summary>
            public class BaseEntry
            {
                public const string NAME = "BaseEntry";
                public const string DESCR = "The docentry of the document this line is linking to.";
            }

            /// <summary>
            /// Declared NVARCHAR with length 20 in TableDefXml.
            /// </summary>
            public class BaseDocNum
            {
                /// <summary>
                /// The name of the column
                /// </summary>
                public const string NAME = "BaseDocNum";
                /// <summary>
                /// The description of the column
                /// </summary>
                public const string DESCR = "The docnum of the document this line is linking to.";
                /// <summary>
                /// The length of the column
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// 18 characters, the length of a GS1 SSCC; TableDefXml declares NVARCHAR of length 18.
            /// </summary>
            public class SSCC
            {
                public const string NAME = "SSCC";
                public const string DESCR = "SSCC code assigned to the sales order";
                public const int LENGTH = 18;
            }

            /// <summary>
            /// One character, default R, as in TableDefXml; the codes match
            /// TordeniaLUIDStatusColumnValuesRR.
            /// </summary>
            public class Status
            {
                public const string NAME = "Status";
                public const string DESCR = "The status. D - Delivered, R - Received";
                public const int LENGTH = 1;
                public const string DEFAULT_VALUE = "R";
            }

            /// <summary>
            /// INTEGER without a length, and not marked nullable in TableDefXml.
            /// </summary>
            public class LUID
            {
                public const string NAME = "LUID";
                public const string DESCR = "Logistic unit identification key.";
            }
        }

        /// <summary>
        /// The name of the table
        /// </summary>
        public const string NAME = "TORDENIA_RR_SSCC";

        /// <summary>
        /// The description of the table
        /// </summary>
        public const string DESCR = "Lorronex Delivered SSCC";

        /// <summary>
        /// XML form of the same definition: the table name, the object name
        /// TordeniaDeliveredSSCCRR, an inherits element, and one columnDef per Columns class in
        /// declaration order. Each columnDef gives the SQL type, length, nullability and default.
        /// </summary>
        public const string TableDefXml = @"<TableDefXml name=""TORDENIA_RR_SSCC"" objectName=""TordeniaDeliveredSSCCRR"" descr=""Lorronex Delivered SSCC""><inherits>TordeniaDataInternalKeyColumnsV2</inherits><columnDef name=""BaseType"" type=""NVARCHAR"" length=""20"" propertyName=""BaseType"" descr=""The type of the document this line is linking to."" /><columnDef name=""BaseEntry"" type=""INTEGER"" nullable=""true"" propertyName=""BaseEntry"" descr=""The docentry of the document this line is linking to."" /><columnDef name=""BaseDocNum"" type=""NVARCHAR"" length=""20"" propertyName=""BaseDocNum"" descr=""The docnum of the document this line is linking to."" /><columnDef name=""SSCC"" type=""NVARCHAR"" length=""18"" propertyName=""SSCC"" descr=""SSCC code assigned to the sales order"" /><columnDef name=""Status"" type=""CHAR"" length=""1"" default=""R"" propertyName=""Status"" descr=""The status. D - Delivered, R - Received"" /><columnDef name=""LUID"" type=""INTEGER"" propertyName=""LUID"" descr=""Logistic unit identification key."" /></TableDefXml>";
        /// <summary>
        /// Type handle for the base column set that the inherits element of TableDefXml names.
        /// </summary>
        public static System.Type InheritedType = typeof(Foundation.Data.Sbo.BusinessObjects.Definitions.Tables.TordeniaDataInternalKeyColumnsV2Table);
    }
}
