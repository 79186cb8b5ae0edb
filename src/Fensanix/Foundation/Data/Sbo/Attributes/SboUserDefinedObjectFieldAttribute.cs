using System;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SboUserDefinedObjectFieldAttribute : Attribute
    {
        public SboUserDefinedObjectFieldAttribute(bool isNewLine)
        {
            IsNewLine = isNewLine;
        }

        public bool IsNewLine { get; }
    }
}
