/*
 * Groups network settings: nested mail and security elements, plus attributes for the portal and
 * RabbitMQ hosts and ports, a keep-alive count and a provider name. Each attribute has a declared
 * default.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class NetworkElement : ConfigurationElement
    {
        /// <summary>
        /// A child tag rather than an attribute; when it is absent, System.Configuration still
        /// supplies an element carrying its own defaults.
        /// </summary>
        [ConfigurationProperty("mail")]
        public MailSettingElement MailSetting
        {
            get { return (MailSettingElement)this["mail"]; }
            set { this["mail"] = value; }
        }

        [ConfigurationProperty("security")]
        public SecurityElement Security
        {
            get { return (SecurityElement)this["security"]; }
            set { this["security"] = value; }
        }

        [ConfigurationProperty("keepAliveCount", DefaultValue = 3)]
        public int KeepAliveCount
        {
            get { return (int)this["keepAliveCount"]; }
            set { this["keepAliveCount"] = value; }
        }

        /// <summary>
        /// The portal and RabbitMQ hosts default to the same string, so leaving both unset points
        /// both at one host.
        /// </summary>
        [ConfigurationProperty("portal", DefaultValue = "portal.example")]
        public string PortalUrl
        {
            get { return (string)this["portal"]; }
            set { this["portal"] = value; }
        }

        [ConfigurationProperty("rabbitMQ", DefaultValue = "portal.example")]
        public string RabbitMQUrl
        {
            get { return (string)this["rabbitMQ"]; }
            set { this["rabbitMQ"] = value; }
        }

        /// <summary>
        /// PortalPort defaults to 80 and RabbitMQPort to 5672; ChannelElement declares the same
        /// 5672 default for its own port.
        /// </summary>
        [ConfigurationProperty("portalPort", DefaultValue = 80)]
        public int PortalPort
        {
            get { return (int)this["portalPort"]; }
            set { this["portalPort"] = value; }
        }

        [ConfigurationProperty("rabbitMQPort", DefaultValue = 5672)]
        public int RabbitMQPort
        {
            get { return (int)this["rabbitMQPort"]; }
            set { this["rabbitMQPort"] = value; }
        }

        [ConfigurationProperty("provider", DefaultValue = "default")]
        public string Provider
        {
            get { return (string)this["provider"]; }
            set { this["provider"] = value; }
        }
    }
}
