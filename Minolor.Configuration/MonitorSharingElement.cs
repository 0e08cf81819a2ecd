/*
 * Holds one integer monitorId for conference monitor sharing; the attribute is required, and 0 is
 * its declared default.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class MonitorSharingElement : ConfigurationElement
    {
        [ConfigurationProperty("monitorId", IsRequired = true, DefaultValue = 0)]
        public int MonitorId
        {
            get { return (int)this["monitorId"]; }
            set { this["monitorId"] = value; }
        }
    }
}
