/*
 * Holds one strategy condition as three optional text attributes, key, value and customValue. The
 * key attribute is what StrategyConditionElementCollection uses to tell entries apart.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class ConditionElement : ConfigurationElement
    {
        [ConfigurationProperty("key")]
        public string key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }
        
        [ConfigurationProperty("value")]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }

        [ConfigurationProperty("customValue")]
        public string CustomValue
        {
            get { return (string)this["customValue"]; }
            set { this["customValue"] = value; }
        }
    }
}
