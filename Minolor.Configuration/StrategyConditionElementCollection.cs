/*
 * Reads a list of condition tags into ConditionElement entries keyed by their key attribute. As a
 * basic map, entries are written as condition tags directly rather than through add, remove or
 * clear tags.
 */
using System;
using System.Configuration;

namespace Minolor.Configuration
{
    [ConfigurationCollection(typeof(ConditionElement), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class StrategyConditionElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Tag name for each entry, matched case-insensitively by IsElementName and reported
        /// through ElementName.
        /// </summary>
        private string ELEMENT_KEY = "condition";

        protected override ConfigurationElement CreateNewElement()
        {
            return new ConditionElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Entries with the same key text share one key in the collection.
            return ((ConditionElement)element).key;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        public override bool IsReadOnly()
        {
            return false;
        }

        protected override bool IsElementName(string elementName)
        {
            return elementName.ToLower().Equals(this.ELEMENT_KEY.ToLower());
        }

        protected override string ElementName
        {
            get
            {
                return this.ELEMENT_KEY;
            }
        }
    }
}
