using System;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SboCertificationDocGenColumnDescrAttribute : Attribute
    {
        public SboCertificationDocGenColumnDescrAttribute(Type columnDescrType)
        {
            ColumnDescrType = columnDescrType;
        }

        public Type ColumnDescrType { get; }
    }
}

namespace Fensanix.Foundation.Description
{
}
