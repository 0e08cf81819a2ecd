/*
 * Key/value pairs read from a configuration collection: each entry is keyed by its key attribute,
 * and the collection takes add, remove and clear child elements.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class BehaviorParameterElement :  ConfigurationElement
    {
        /// <summary>
        /// This property gets or sets the key of the element.
        /// </summary>
        [ConfigurationProperty("key")]
        public string Key
        {
            get
            {
                return this["key"] as string;
            }
            set
            {
                this["key"] = value;
            }
        }

        /// <summary>
        /// This property gets or sets the value of the element.
        /// </summary>
        [ConfigurationProperty("value")]
        public string Value
        {
            get
            {
                return this["value"] as string;
            }
            set
            {
                this["value"] = value;
            }
        }

    }

    /// <summary>
    /// Entries are matched by Key, so a remove element with a key drops the earlier add of that
    /// key, and clear empties the entries defined before it.
    /// </summary>
    [ConfigurationCollection(typeof(BehaviorParameterElement), AddItemName = "add", RemoveItemName = "remove", ClearItemsName = "clear")]
    public class BehaviorParameterElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new BehaviorParameterElement() as ConfigurationElement;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // CreateNewElement only makes BehaviorParameterElement instances, so this as-cast does
            // not yield null for elements this collection built.
            return (element as BehaviorParameterElement).Key;
        }
    }
}
