/*
 * Reads five on/off flags for action bar entries from the attributes of one configuration element.
 * Each flag defaults to true, so an element that omits an attribute, or has no attributes at all,
 * leaves that entry enabled.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class ActionBarElement : ConfigurationElement
    {
        [ConfigurationProperty("logout", DefaultValue = true)]
        public bool CanLogout
        {
            get { return (bool)this["logout"]; }
            set { this["logout"] = value; }
        }

        [ConfigurationProperty("setting", DefaultValue = true)]
        public bool CanSetting
        {
            get { return (bool)this["setting"]; }
            set { this["setting"] = value; }
        }

        /// <summary>
        /// Backed by the hardware attribute, not by an attribute named after the property, so the
        /// file must use hardware to switch this entry off.
        /// </summary>
        [ConfigurationProperty("hardware", DefaultValue = true)]
        public bool CanTest
        {
            get { return (bool)this["hardware"]; }
            set { this["hardware"] = value; }
        }

        [ConfigurationProperty("report", DefaultValue = true)]
        public bool CanReport
        {
            get { return (bool)this["report"]; }
            set { this["report"] = value; }
        }

        [ConfigurationProperty("help", DefaultValue = true)]
        public bool CanHelp
        {
            get { return (bool)this["help"]; }
            set { this["help"] = value; }
        }
    }
}
