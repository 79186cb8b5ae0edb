using System;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    /// <summary>
    /// The column behind a business object's property. With a field type it is a user field that
    /// the ERP adds to the table. SboBOColumnConverterType is a TypeConverter to the column's value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SboColumnDefinitionAttribute : Attribute
    {
        public SboColumnDefinitionAttribute(string name)
        {
            Name = name;
        }

        public SboColumnDefinitionAttribute(string name, string descr, SboFieldType fieldType, int size, SboFieldSubType subType)
            : this(name)
        {
            Description = descr;
            FieldType = fieldType;
            Size = size;
            SubType = subType;
        }

        public string Name { get; }
        public string Description { get; }
        public SboFieldType? FieldType { get; }
        public int Size { get; }
        public SboFieldSubType SubType { get; }
        public bool CanBeNull { get; set; }

        public Type SboBOColumnConverterType { get; set; }
    }
}
