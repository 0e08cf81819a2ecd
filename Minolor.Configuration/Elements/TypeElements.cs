using System;
using System.ComponentModel;
using System.Configuration;

namespace Minolor.Configuration
{
    /// <summary>
    /// A logger of the diagnostics collection: its name and the ILogger type to create.
    /// </summary>
    public class LogElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type Type
        {
            get { return (Type)this["type"]; }
            set { this["type"] = value; }
        }
    }

    /// <summary>
    /// An exception logger of the exceptions collection: its name and the IExceptionHandler type.
    /// </summary>
    public class ExceptionLogElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type ExceptionLoggerType
        {
            get { return (Type)this["type"]; }
            set { this["type"] = value; }
        }
    }

    /// <summary>
    /// A folder of the application, relative to its base folder.
    /// </summary>
    public class Directory : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("path", DefaultValue = "")]
        public string Path
        {
            get { return (string)this["path"]; }
            set { this["path"] = value; }
        }
    }

    /// <summary>
    /// The event aggregator type (an IEventAggregator) that EventAggregatorManager creates.
    /// </summary>
    public class EventAggregator : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type AggregatorType
        {
            get { return (Type)this["type"]; }
            set { this["type"] = value; }
        }
    }

    /// <summary>
    /// The resource helper type (an IResourceHelper) that ResourceManager creates.
    /// </summary>
    public class ResourceManagerElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type ResourceManagerType
        {
            get { return (Type)this["type"]; }
            set { this["type"] = value; }
        }
    }
}
