/*
 * Describes message-queue channels in configuration. ChannelElement holds one channel's connection
 * settings, an optional listener type and its required handlers collection. In
 * ChannelElementCollection, each entry's tag name, rabbitChannel or netChannel, picks the concrete
 * element class that is created. Entries are keyed by the channel kind each element reports rather
 * than by name.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;

namespace Minolor.Configuration
{
    public class ChannelElement : ConfigurationElement
    {
        [ConfigurationProperty("enable", IsRequired = true, DefaultValue = false)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("name", IsRequired = true, DefaultValue = "")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
        
        [ConfigurationProperty("uri", IsRequired = false, DefaultValue = "portal.example")]
        public string HostUri
        {
            get { return (string)this["uri"]; }
            set { this["uri"] = value; }
        }

        [ConfigurationProperty("port", IsRequired = false, DefaultValue = 5672)]
        public int PortNumber
        {
            get { return (int)this["port"]; }
            set { this["port"] = value; }
        }

        [ConfigurationProperty("user", IsRequired = false, DefaultValue = "channeluser")]
        public string UserName
        {
            get { return (string)this["user"]; }
            set { this["user"] = value; }
        }

        [ConfigurationProperty("pass", IsRequired = false, DefaultValue = "CHANNEL_PASSWORD_PLACEHOLDER")]
        public string Password
        {
            get { return (string)this["pass"]; }
            set { this["pass"] = value; }
        }

        /// <summary>
        /// Not read from configuration: the base returns RabbitMQ and, being virtual, can be
        /// overridden. The collection uses this value as each entry's key.
        /// </summary>
        public virtual ChannelType ChannelType
        {
            get { return ChannelType.RabbitMQ; }
        }

        /// <summary>
        /// Optional: when the attribute is absent the property is null; otherwise
        /// CustomTypeConverter turns its text into a Type.
        /// </summary>
        [ConfigurationProperty("listener", DefaultValue = null)]
        [TypeConverter(typeof(CustomTypeConverter))]
        public Type ListenerType
        {
            get { return (Type)this["listener"]; }
            set { this["listener"] = value; }
        }

        /// <summary>
        /// Exposed without a setter, so code reaches the nested handler collection only through
        /// this getter. The handlers child tag must be present.
        /// </summary>
        [ConfigurationProperty("handlers", IsRequired = true, DefaultValue = null)]
        public ChannelMessageHandlersElementCollection Handlers
        {
            get
            {
                return (ChannelMessageHandlersElementCollection)this["handlers"];
            }
        }
    }

    [ConfigurationCollection(typeof(ChannelElement), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class ChannelElementCollection : ConfigurationElementCollection
    {
        private string[] ELEMENT_NAMES = { "rabbitChannel", "netChannel" };

        private const string ELEMENT_NAME = "channel";

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        /// <summary>
        /// Empty because entries are recognised by IsElementName against several tag names rather
        /// than by one fixed name.
        /// </summary>
        protected override string ElementName
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool IsReadOnly()
        {
            return false;
        }

        protected override bool IsElementName(string elementName)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                return true;
            }
            // Both sides are lower-cased, so RabbitChannel and rabbitchannel both count as
            // entries.
            return ELEMENT_NAMES.Any(s => s.ToLower().Equals(elementName.ToLower()));
        }

        protected override ConfigurationElement CreateNewElement(string elementName)
        {
            // Lower-casing lets, say, RabbitChannel and rabbitchannel both create a RabbitMQ
            // element. Any other name falls to the default branch and returns null.
            switch (elementName.ToLower().Trim())
            {
                case "rabbitchannel":
                    return new Elements.RabbitMQChannelElement();
                case "netchannel":
                    return new Elements.NetChannelElement();
                default:
                    return null;
            }
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Keyed by ChannelType, so entries whose elements report the same channel type share
            // one key.
            return (element as ChannelElement).ChannelType;
        }

        /// <summary>
        /// Hides the base indexer so callers get a ChannelElement; the as cast yields null for an
        /// entry of any other type.
        /// </summary>
        public new ChannelElement this[int index]
        {
            get
            {
                return this.BaseGet(index) as ChannelElement;
            }
        }

        /// <summary>
        /// Returns null; entries read from the file are built by the overload that receives the tag
        /// name.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return null;
        }
    }
}
