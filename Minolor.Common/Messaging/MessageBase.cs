/*
 * Defines a change-notifying message base and the connection settings for message channels.
 * MessageBase has an int key and a virtual Value whose base version is an empty string.
 * ChannelOptions holds host, port and credentials. TcpChannelOptions adds a destination URI, and
 * RabbitMQChannelOptions adds queue, exchange, auto-delete and SSL settings. All option values are
 * set only through the constructors, and the private setters keep them fixed afterwards.
 */
using Minolor.Common.Data;
using Minolor.Common.Data.Model;

namespace Minolor.Common.Messaging
{
    public class MessageBase : ModelBase<int>, IMessage
    {
        /// <summary>
        /// Derived messages override this to supply their text; the base always returns an empty
        /// string.
        /// </summary>
        public virtual string Value
        {
            get { return string.Empty; }
        }
    }

    public class ChannelOptions
    {
        /// <summary>
        /// The port comes before the host in the parameter list, and all arguments are stored
        /// without checks, so null or empty strings pass through as given.
        /// </summary>
        public ChannelOptions(int port, string host, string userName, string password)
        {
            Host = host;
            PortNumber = port;
            UserName = userName;
            Password = password;
        }

        public string Host { get; private set; }

        public int PortNumber { get; private set; }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }

    public class TcpChannelOptions : ChannelOptions
    {
        public TcpChannelOptions(int port, string host, string userName, string password, string destinationUri)
            : base(port, host, userName, password)
        {
            DestinationUri = destinationUri;
        }

        public string DestinationUri { get; private set; }
    }

    public class RabbitMQChannelOptions : ChannelOptions
    {
        /// <summary>
        /// Chains to the full constructor with SSL disabled and both the SSL type and subject name
        /// set to empty strings.
        /// </summary>
        public RabbitMQChannelOptions(int port, string host, string userName, string password, bool autoDelete, string queueName, string exchangeName)
            : this(port, host, userName, password, autoDelete, queueName, exchangeName, false, string.Empty, string.Empty)
        {
        }

        public RabbitMQChannelOptions(int port, string host, string userName, string password, bool autoDelete, string queueName, string exchangeName, bool sslEnabled, string sslType, string sslSubjectName)
            : base(port, host, userName, password)
        {
            // The SSL values are stored as given even when sslEnabled is false.
            SslType = sslType;
            QueueName = queueName;
            AutoDelete = autoDelete;
            SslEnabled = sslEnabled;
            ExchangeName = exchangeName;
            SslSubjectName = sslSubjectName;
        }

        public string SslType { get; private set; }

        public bool AutoDelete { get; private set; }

        public bool SslEnabled { get; private set; }

        public string QueueName { get; private set; }

        public string ExchangeName { get; private set; }

        public string SslSubjectName { get; private set; }
    }
}
