/*
 * Defines call-center strategies. StrategyElement pairs a type string with a nested collection of
 * conditions. StrategyElementCollection reads a list of strategy tags into StrategyElement entries
 * keyed by that type string.
 */
using System;
using System.Configuration;

namespace Minolor.Configuration
{
    public class StrategyElement : ConfigurationElement
    {
        /// <summary>
        /// Plain text, not converted to a Type; it also serves as the entry's key in
        /// StrategyElementCollection.
        /// </summary>
        [ConfigurationProperty("type")]
        public string StrategyType
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("conditions")]
        public StrategyConditionElementCollection Conditions
        {
            get { return (StrategyConditionElementCollection)this["conditions"]; }
            set { this["conditions"] = value; }
        }
    }

    [ConfigurationCollection(typeof(StrategyElement), CollectionType = ConfigurationElementCollectionType.BasicMapAlternate)]
    public class StrategyElementCollection : ConfigurationElementCollection
    {
        private string ELEMENT_KEY = "strategy";

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }
        public override bool IsReadOnly()
        {
            return false;
        }
        /// <summary>
        /// Matching ignores case, so Strategy and strategy tags are both accepted as entries.
        /// </summary>
        protected override bool IsElementName(string elementName)
        {
            return elementName.ToLower().Equals(this.ELEMENT_KEY.ToLower());
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new StrategyElement();
        }

        protected override string ElementName
        {
            get
            {
                return this.ELEMENT_KEY;
            }
        }

        /// <summary>
        /// Keyed by the type text, so distinct strategies need distinct type values to be told
        /// apart.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((StrategyElement)element).StrategyType;
        }
    }
}
