using System;
using System.Configuration;

namespace Minolor.Configuration
{
    /// <summary>
    /// This class represents an element in the Behaviors collection section of the Application configuration file.
    /// </summary>
    public class BehaviorElement : ConfigurationElement
    {
        /// <summary>
        /// There is no default, so a behavior without an "enable" attribute reads as false.
        /// </summary>
        [ConfigurationProperty("enable")]
        public bool Enabled
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        /// <summary>
        /// This property defines the Behaviors type
        /// </summary>
        [ConfigurationProperty("type")]
        public string BehaviorType
        {
            // This value is also the collection key, so each behavior type may appear only once.
            get { return this["type"] as string; }
            set { this["type"] = value; }
        }
    }

    /// <summary>
    /// This Class represents the behavior collection element in the configuration file.
    /// </summary>
    [ConfigurationCollection(typeof(BehaviorElement), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class BehaviorElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Child elements must be written as &lt;behavior&gt;, because IsElementName matches only
        /// this name.
        /// </summary>
        private const string ELEMENT_NAME = "behavior";

        /// <summary>
        /// This property defines the Behavior collection type.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            // With BasicMapAlternate, elements are not written with add, remove and clear tags.
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        /// <summary>
        /// Returns the name used to identify this collection of elements in the configuration file.
        /// </summary>
        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }

        /// <summary>
        /// Returns "true" if the element name matches the element that is
        /// configured in this collection.
        /// </summary>
        /// <param name="elementName">The name of the element to compare.</param>
        /// <returns></returns>
        protected override bool IsElementName(string elementName)
        {
            // The comparison is ordinal and case-sensitive, so "Behavior" is not recognized as an
            // element.
            return ELEMENT_NAME.Equals(elementName);
        }

        /// <summary>
        /// Creates a new element.
        /// </summary>
        /// <returns>new element instance</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new BehaviorElement() as ConfigurationElement;
        }

        /// <summary>
        /// Returns the element key for a specified configuration element.
        /// </summary>
        /// <param name="element">The element to return the key for.</param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // Two behaviors with the same type share one key.
            return (element as BehaviorElement).BehaviorType;
        }

        /// <summary>
        /// Returning false lets code change the collection after the file has been loaded.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }
    }
}
