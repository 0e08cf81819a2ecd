/*
 * Conference options under the vendor element: a required participant limit, toolbar visibility, a
 * share-behavior string and a monitor-sharing child.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class VendorConferenceElement : ConfigurationElement
    {
        [ConfigurationProperty("participantLimit", IsRequired = true, DefaultValue = 8)]
        public int ParticipantLimit
        {
            get
            {
                return (int)this["participantLimit"];
            }
            set 
            {
                this["participantLimit"] = value;
            }
        }

        [ConfigurationProperty("showToolBar", DefaultValue = true)]
        public bool ShowToolBar
        {
            get
            {
                return (bool)this["showToolBar"];
            }
            set
            {
                this["showToolBar"] = value;
            }
        }

        /// <summary>
        /// Any string is accepted, since nothing here limits it to known values; an absent
        /// attribute gives "first".
        /// </summary>
        [ConfigurationProperty("shareBehavior", DefaultValue = "first")]
        public string ShareBehavior
        {
            get
            {
                return (string)this["shareBehavior"];
            }
            set
            {
                this["shareBehavior"] = value;
            }
        }

        [ConfigurationProperty("monitorSharing")]
        public MonitorSharingElement MonitorSharing
        {
            get
            {
                // The value is read through as, so a value that is not a MonitorSharingElement
                // would give null rather than throw, and there is no setter.
                return base["monitorSharing"] as MonitorSharingElement;
            }
        }
    }
}
