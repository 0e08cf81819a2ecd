using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;

namespace Minolor.Configuration
{
    /// <summary>
    /// Turns a type name from the configuration file ("Namespace.Type, Assembly") into a Type and back.
    /// </summary>
    public class CustomTypeConverter : ConfigurationConverterBase
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var name = value as string;
            return string.IsNullOrEmpty(name) ? null : Type.GetType(name, false);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var type = value as Type;
            return type == null ? null : type.AssemblyQualifiedName;
        }
    }
}
