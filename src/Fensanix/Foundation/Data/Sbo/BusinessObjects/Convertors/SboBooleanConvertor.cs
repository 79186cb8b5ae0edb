using System;
using System.ComponentModel;
using System.Globalization;

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors
{
    public class SboBooleanConvertor : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            value is string text ? text == "Y" : base.ConvertFrom(context, culture, value);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
            value is bool flag && destinationType == typeof(string) ? (flag ? "Y" : "N") : base.ConvertTo(context, culture, value, destinationType);
    }
}
