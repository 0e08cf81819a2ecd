/*
 * Describes the vendor component: a required name and path, a port, a login timeout, a handler
 * type and a required conference child. Each property is a thin wrapper over the
 * ConfigurationElement indexer, and only PortNumber, LoginTimeout and VendorHandler can be absent
 * without failing the section load.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Minolor.Configuration
{
    public class VendorElement : ConfigurationElement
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
        [ConfigurationProperty("path", IsRequired = true)]
        public string Path
        {
            get
            {
                return (string)this["path"];
            }
            set
            {
                this["path"] = value;
            }
        }

        [ConfigurationProperty("port", IsRequired = false, DefaultValue = 43467)]
        public int PortNumber
        {
            get
            {
                return (int)this["port"];
            }
            set { this["port"] = value; }
        }

        /// <summary>
        /// The default is 25 seconds, from the TimeSpan conversion of the string.
        /// </summary>
        [ConfigurationProperty("loginTimeout", DefaultValue = "00:00:25")]
        public TimeSpan LoginTimeout
        {
            get
            {
                return (TimeSpan)this["loginTimeout"];
            }
            set
            {
                this["loginTimeout"] = value;
            }
        }

        /// <summary>
        /// The handler text is turned into a Type by the converter named in the TypeConverter
        /// attribute, which the configuration system applies before the indexer returns, so the
        /// getter only casts.
        /// </summary>
        [ConfigurationProperty("handler")]
        [TypeConverter(typeof (CustomTypeConverter))]
        public Type VendorHandler
        {
            get
            {
                return (Type) this["handler"];
            }
            set
            {
                this["handler"] = value;
            }
        }

        [ConfigurationProperty("conference", IsRequired = true)]
        public VendorConferenceElement Conference
        {
            get
            {
                return base["conference"] as VendorConferenceElement;
            }
        }
    }
}
