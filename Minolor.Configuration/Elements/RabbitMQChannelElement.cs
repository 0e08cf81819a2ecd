using System.Configuration;

namespace Minolor.Configuration.Elements
{
    /// <summary>
    /// RabbitMQChannel element
    /// </summary>
    public class RabbitMQChannelElement : ChannelElement
    {
        /// <summary>
        /// Gets or sets a boolean value indicating whether the exchange should close when using it is over
        /// </summary>
        [ConfigurationProperty("autoDelete", DefaultValue = true)]
        public bool AutoDelete
        {
            // Defaults to true, so the exchange is set to be removed once it is no longer in use.
            get { return (bool)this["autoDelete"]; }
            set { this["autoDelete"] = value; }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether ssl should be used when connection to rabbitMQ broker.
        /// </summary>
        [ConfigurationProperty("sslEnabled", DefaultValue = false)]
        public bool SslEnabled
        {
            // SSL is off unless the file turns it on; the sslType, sslSubject and provider values
            // go with it.
            get { return (bool)this["sslEnabled"]; }
            set { this["sslEnabled"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating what is the sslType when connection to rabbitMQ broker: client/server/default.
        /// </summary>
        [ConfigurationProperty("sslType", DefaultValue = "default")]
        public string SslType
        {
            // The value is free text with no check; the default is "default".
            get { return (string)this["sslType"]; }
            set { this["sslType"] = value; }
        }

        /// <summary>
        /// Subject of certificate provided by the broker when using client x509 certificate. Used for client self authentication.
        /// Example: CN=client1.example
        /// </summary>
        [ConfigurationProperty("sslSubject")]
        public string SslSubject
        {
            // There is no default, so the value is absent unless the file sets it.
            get { return (string)this["sslSubject"]; }
            set { this["sslSubject"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating what ssl client provider (aka encription layer) to use when connection to rabbitMQ broker.
        /// </summary>
        [ConfigurationProperty("provider", DefaultValue = "default")]
        public string Provider
        {
            // The value is free text with no check; the default is "default".
            get { return (string)this["provider"]; }
            set { this["provider"] = value; }
        }

        /// <summary>
        /// Gets the rabbitMQ channel type
        /// </summary>
        public override ChannelType ChannelType
        {
            // Fixed to RabbitMQ, whatever the configuration file says.
            get { return ChannelType.RabbitMQ; }
        }
    }
}
