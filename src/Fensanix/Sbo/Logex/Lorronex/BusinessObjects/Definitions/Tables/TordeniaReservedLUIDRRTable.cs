/*
 * Schema constants for the TORDENIA_RR_RELU table, which holds a reserved LUID with the document
 * it links to, the supplier's logistic unit ID, a status, a warehouse and a zone. Each nested
 * column class gives the column's name and description, plus the length for text columns.
 * TableDefXml repeats the definition as XML on top of TordeniaDataInternalKeyColumnsV2.
 * TordeniaReservedLUIDRR uses these constants in its attributes, and the update program passes
 * this type to CreateUpdateTable. Lengths and defaults appear both here and in the XML, so a
 * change to one needs the same change in the other.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using System;

namespace Fensanix.Sbo.Logex.Lorronex.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Fensanix TordeniaReservedLUIDRR
    /// </summary>
    [SboCertificationDocGenColumnDescr(typeof(Foundation.Data.Sbo.BusinessObjects.Definitions.Tables.TordeniaDataInternalKeyColumnsV2Table.Columns))]
    public class TordeniaReservedLUIDRRTable
    {
        /// <summary>
        /// Derives from the base key columns class, so the inherited column classes are reachable
        /// through this Columns too; InheritedType and the inherits element name the same base.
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
            /// INTEGER and nullable in TableDefXml, hence no length constant.
            /// </summary>
            public class BaseEntry
            {
                public const string NAME = "BaseEntry";
                public const string DESCR = "The docentry of the document this line is linking to.";
            }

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
            /// NVARCHAR(100) in TableDefXml, the widest text column of this table.
            /// </summary>
            public class SupplierLogisticUnitID
            {
                public const string NAME = "SupplierLogisticUnitID";
                public const string DESCR = "SupplierLogisticUnitID code assigned to the sales order";
                public const int LENGTH = 100;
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
            /// INTEGER and not nullable in TableDefXml.
            /// </summary>
            public class LUID
            {
                public const string NAME = "LUID";
                public const string DESCR = "Logistic unit identification key.";
            }

            /// <summary>
            /// NVARCHAR(50) and nullable in TableDefXml.
            /// </summary>
            public class Warehouse
            {
                public const string NAME = "Warehouse";
                public const string DESCR = "The TORDENIA warehouse code";
                public const int LENGTH = 50;
            }

            /// <summary>
            /// NVARCHAR(50) and nullable in TableDefXml, like Warehouse.
            /// </summary>
            public class ZoneType
            {
                public const string NAME = "ZoneType";
                public const string DESCR = "The TORDENIA zone code";
                public const int LENGTH = 50;
            }
        }

        /// <summary>
        /// The name of the table
        /// </summary>
        public const string NAME = "TORDENIA_RR_RELU";

        /// <summary>
        /// The description of the table
        /// </summary>
        public const string DESCR = "LorroNex Reserved LUID for receiving.";

        /// <summary>
        /// Same shape as the delivered SSCC definition, with two changes: SupplierLogisticUnitID
        /// replaces SSCC, and the nullable Warehouse and ZoneType columns follow LUID. The
        /// objectName here is TordeniaReservedLUIDRR.
        /// </summary>
        public const string TableDefXml = @"<TableDefXml name=""TORDENIA_RR_RELU"" objectName=""TordeniaReservedLUIDRR"" descr=""LorroNex Reserved LUID for receiving.""><inherits>TordeniaDataInternalKeyColumnsV2</inherits><columnDef name=""BaseType"" type=""NVARCHAR"" length=""20"" propertyName=""BaseType"" descr=""The type of the document this line is linking to."" /><columnDef name=""BaseEntry"" type=""INTEGER"" nullable=""true"" propertyName=""BaseEntry"" descr=""The docentry of the document this line is linking to."" /><columnDef name=""BaseDocNum"" type=""NVARCHAR"" length=""20"" propertyName=""BaseDocNum"" descr=""The docnum of the document this line is linking to."" /><columnDef name=""SupplierLogisticUnitID"" type=""NVARCHAR"" length=""100"" propertyName=""SupplierLogisticUnitID"" descr=""SupplierLogisticUnitID code assigned to the sales order"" /><columnDef name=""Status"" type=""CHAR"" length=""1"" default=""R"" propertyName=""Status"" descr=""The status. D - Delivered, R - Received"" /><columnDef name=""LUID"" type=""INTEGER"" propertyName=""LUID"" descr=""Logistic unit identification key."" /><columnDef name=""Warehouse"" type=""NVARCHAR"" length=""50"" nullable=""true"" propertyName=""Warehouse"" descr=""The TORDENIA warehouse code"" /><columnDef name=""ZoneType"" type=""NVARCHAR"" length=""50"" nullable=""true"" propertyName=""ZoneType"" descr=""The TORDENIA zone code"" /></TableDefXml>";
        /// <summary>
        /// Type handle for the base column set that the inherits element of TableDefXml names.
        /// </summary>
        public static System.Type InheritedType = typeof(Foundation.Data.Sbo.BusinessObjects.Definitions.Tables.TordeniaDataInternalKeyColumnsV2Table);
    }
}
