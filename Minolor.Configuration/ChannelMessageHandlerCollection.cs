/*
 * Defines how a channel's message handlers are listed in configuration. Each handler entry pairs a
 * name with a handler Type. The surrounding collection, written with add, remove and clear tags,
 * is keyed by handler name and also records which handler name is the default.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace Minolor.Configuration
{
    public class ChannelMessageHandlerElement : ConfigurationElement
    {
        [ConfigurationProperty("name")]
        public string Name
        {
            set
            {
                this["name"] = value;
            }
            get
            {
                return (string)this["name"];
            }
        }

        /// <summary>
        /// The type attribute's text is turned into a Type by CustomTypeConverter when the element
        /// is read.
        /// </summary>
        [TypeConverter(typeof(CustomTypeConverter))]
        [ConfigurationProperty("type", IsRequired = true)]
        public Type HandlerType
        {
            get { return (Type)this["type"]; }
            set { this["type"] = value; }
        }
    }

    [ConfigurationCollection(typeof(ChannelMessageHandlerElement), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
    public class ChannelMessageHandlersElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Holds a handler name as plain text; nothing here checks that it matches an entry in the
        /// collection.
        /// </summary>
        [ConfigurationProperty("default")]
        public string DefaultHandlerName
        {
            set
            {
                this["default"] = value;
            }
            get
            {
                return (string)this["default"];
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ChannelMessageHandlerElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ChannelMessageHandlerElement)element).Name;
        }
    }
}
