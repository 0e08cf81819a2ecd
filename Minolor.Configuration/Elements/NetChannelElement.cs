using System.Configuration;

namespace Minolor.Configuration.Elements
{
    /// <summary>
    /// NetChannel element
    /// </summary>
    public class NetChannelElement : ChannelElement
    {
        /// <summary>
        /// Gets or sets the destination host address
        /// </summary>
        [ConfigurationProperty("destUri", IsRequired = true, DefaultValue = "")]
        public string DestinationUri
        {
            // Required, but with an empty text as the default.
            get { return (string)this["destUri"]; }
            set { this["destUri"] = value; }
        }

        /// <summary>
        /// Gets or sets the destination port number
        /// </summary>
        [ConfigurationProperty("destPort", IsRequired = true, DefaultValue = 0)]
        public int DestinationPort
        {
            // Required, with a default of 0.
            get { return (int)this["destPort"]; }
            set { this["destPort"] = value; }
        }

        /// <summary>
        /// Gets the network channel type
        /// </summary>
        public override ChannelType ChannelType
        {
            // Fixed to Network, whatever the configuration file says.
            get { return ChannelType.Network; }
        }
    }
}
