using System;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SboUserDefinedObjectAttribute : Attribute
    {
        public SboUserDefinedObjectAttribute(string name, string descr)
        {
            Name = name;
            Description = descr;
        }

        public string Name { get; }
        public string Description { get; }
        public bool CanCreateDefaultForm { get; set; }
        public bool CanFind { get; set; }
    }
}
