using System;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SboTableDefinitionAttribute : Attribute
    {
        public SboTableDefinitionAttribute(string name, string descr, SboUserTableType tableType)
        {
            Name = name;
            Description = descr;
            TableType = tableType;
        }

        public string Name { get; }
        public string Description { get; }
        public SboUserTableType TableType { get; }
    }
}
