/*
 * Registers one service for lookup: a name, a Type converted from the type attribute's text by
 * CustomTypeConverter, and an isStatic flag. All three are required in the file.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Minolor.Configuration
{
    public class ServiceLocatorElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type ServiceType
        {
            get
            {
                return (Type)this["type"];
            }
            set
            {
                this["type"] = value;
            }
        }

        /// <summary>
        /// Required with no default, so the attribute must be written out even when its value is
        /// false.
        /// </summary>
        [ConfigurationProperty("isStatic", IsRequired = true)]
        public bool IsStatic
        {
            get
            {
                return (bool)this["isStatic"];
            }
            set
            {
                this["isStatic"] = value;
            }
        }
    }
}
