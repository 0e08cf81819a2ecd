/*
 * Describes call-center settings: a required logo URL, an optional integration flag that defaults
 * to false, and a nested strategies collection of StrategyElement items keyed by their type text.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class CallCenterElement : ConfigurationElement
    {
        [ConfigurationProperty("logoUrl", IsRequired = true)]
        public string LogoUrl
        {
            get
            {
                return (string)this["logoUrl"];
            }
            set
            {
                this["logoUrl"] = value;
            }
        }

        /// <summary>
        /// Backed by the strategies child tag rather than an attribute, since its type is a
        /// collection.
        /// </summary>
        [ConfigurationProperty("strategies")]
        public StrategyElementCollection Strategies
        {
            get
            {
                return (StrategyElementCollection)this["strategies"];
            }
            set
            {
                this["strategies"] = value;
            }
        }

        [ConfigurationProperty("integration", DefaultValue = false)]
        public bool HasIntegration
        {
            get
            {
                return (bool)this["integration"];
            }
            set
            {
                this["integration"] = value;
            }
        }
    }
}
