/*
 * Holds one flag from the toolbar attribute; with no default declared, an absent attribute reads
 * as false.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class MediaConferenceElement : ConfigurationElement
    {

        [ConfigurationProperty("toolbar")]
        public bool IsActiveToolbar
        {
            get { return (bool)this["toolbar"]; }
            set { this["toolbar"] = value; }
        }
    }
}
