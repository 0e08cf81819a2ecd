using System.Configuration;
using System.Xml.Serialization;

namespace Minolor.Configuration
{
    /// <summary>
    /// Retry counts and wait intervals for startup and call actions, read from the retryActions
    /// element.
    /// </summary>
    public class RetryActions : ConfigurationElement
    {
        /// <summary>
        /// Milliseconds in one second, for scaling wait intervals given in seconds.
        /// </summary>
        public const int Second = 1000;
        /// <summary>
        /// initializtion rabbitMQ will retry
        /// </summary>
        [ConfigurationProperty("rabbitMQInitializationRetryNumber", DefaultValue = 3)]
        public int RabbitMQInitializationRetryNumber
        {
            // Defaults to 3 attempts when the attribute is absent.
            get { return (int)this["rabbitMQInitializationRetryNumber"]; }
            set { this["rabbitMQInitializationRetryNumber"] = value; }
        }

        /// <summary>
        /// initializtion rabbitMQ wait to start action
        /// </summary>
        [ConfigurationProperty("rabbitMQInitializationRetryWaitInterval", DefaultValue = Second*2)]
        public int RabbitMQInitializationRetryWaitInterval
        {
            // The default 1000*2 is read back as 2000, a value in milliseconds.
            get { return (int)this["rabbitMQInitializationRetryWaitInterval"]; }
            set { this["rabbitMQInitializationRetryWaitInterval"] = value; }
        }

        /// <summary>
        /// create a log will retry (insert or update log)
        /// </summary>
        [ConfigurationProperty("logCreationRetryNumber", DefaultValue = 3)]
        public int LogCreationRetryNumber
        {
            get { return (int)this["logCreationRetryNumber"]; }
            set { this["logCreationRetryNumber"] = value; }
        }

        /// <summary>
        /// dalmevel login will retry
        /// </summary>
        [ConfigurationProperty("dalmevelLoginRetryNumber", DefaultValue = 3)]
        public int DalmevelLoginRetryNumber
        {
            get { return (int)this["dalmevelLoginRetryNumber"]; }
            set { this["dalmevelLoginRetryNumber"] = value; }
        }

        /// <summary>
        /// dalmevel redial will be
        /// </summary>
        [ConfigurationProperty("dalmevelRedialNumber", DefaultValue = 3)]
        public int DalmevelRedialNumber
        {
            get { return (int)this["dalmevelRedialNumber"]; }
            set { this["dalmevelRedialNumber"] = value; }
        }

        /// <summary>
        /// dalmevel login wait to start action
        /// </summary>
        [ConfigurationProperty("dalmevelLoginRetryWaitInterval", DefaultValue = Second*3)]
        public int DalmevelLoginRetryWaitInterval
        {
            // The default 1000*3 is read back as 3000 milliseconds.
            get { return (int)this["dalmevelLoginRetryWaitInterval"]; }
            set { this["dalmevelLoginRetryWaitInterval"] = value; }
        }

        /// <summary>
        /// direct call busy retry
        /// </summary>
        [ConfigurationProperty("directCallBusyRetryNumber", DefaultValue = 2)]
        public int DirectCallBusyRetryNumber
        {
            // Defaults to 2 retries when the remote side answers busy.
            get { return (int)this["directCallBusyRetryNumber"]; }
            set { this["directCallBusyRetryNumber"] = value; }
        }

        /// <summary>
        ///  direct call busy wait to start action
        /// </summary>
        [ConfigurationProperty("directCallBusyRetryWaitInterval", DefaultValue = Second*2)]
        public int DirectCallBusyRetryWaitInterval
        {
            // The default 1000*2 is read back as 2000 milliseconds.
            get { return (int)this["directCallBusyRetryWaitInterval"]; }
            set { this["directCallBusyRetryWaitInterval"] = value; }
        }

        /// <summary>
        ///  seconds to wait before a busy direct call is dialed again
        /// </summary>
        [ConfigurationProperty("directCallBusyWaitDelay", DefaultValue = 5)]
        public int DirectCallBusyWaitDelay
        {
            get { return (int)this["directCallBusyWaitDelay"]; }
            set { this["directCallBusyWaitDelay"] = value; }
        }
    }
}
