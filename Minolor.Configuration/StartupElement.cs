/*
 * Groups the startup settings: a module element naming a controller type, and a behaviors
 * collection whose entries are keyed by their type attribute and can each be enabled or disabled.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class StartupElement : ConfigurationElement
    {
        [ConfigurationProperty("module")]
        public ModuleElement Module
        {
            get 
            {
                return (ModuleElement)this["module"];
            }
            set 
            {
                this["module"] = value;
            }
        }

        [ConfigurationProperty("behaviors")]
        public BehaviorElementCollection Behaviors
        {
            get
            {
                return (BehaviorElementCollection)this["behaviors"];
            }
            set
            {
                this["behaviors"] = value;
            }
        }
    }
}
