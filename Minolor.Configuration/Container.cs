/*
 * Names the dependency container to use: a name attribute and a Type read from the type attribute.
 * Both must appear in the file.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Minolor.Configuration
{

    public class Container : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, DefaultValue = "container")]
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

        /// <summary>
        /// CustomTypeConverter turns the attribute's text into the Type.
        /// </summary>
        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type ContainerType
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
    }
}
