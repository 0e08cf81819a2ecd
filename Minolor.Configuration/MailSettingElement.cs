/*
 * Carries outgoing-mail settings as attributes: server, port, sender, recipient, password and an
 * SSL flag, none of them required.
 */
using System.Configuration;

namespace Minolor.Configuration
{
    public class MailSettingElement : ConfigurationElement
    {
        
        /// <summary>
        /// With no default declared, a missing string attribute here reads back from
        /// System.Configuration as an empty string, not null.
        /// </summary>
        [ConfigurationProperty("smtp")]
        public string SmptAddress
        {
            get
            {
                return (string)this["smtp"];
            }
            set
            {
                this["smtp"] = value;
            }
        }

        /// <summary>
        /// No default is declared, so a missing port reads as 0, the int default.
        /// </summary>
        [ConfigurationProperty("port")]
        public int Port
        {
            get
            {
                return (int)this["port"];
            }
            set
            {
                this["port"] = value;
            }
        }

        [ConfigurationProperty("from")]
        public string From
        {
            get
            {
                return (string)this["from"];
            }
            set
            {
                this["from"] = value;
            }
        }

        [ConfigurationProperty("to")]
        public string To
        {
            get
            {
                return (string)this["to"];
            }
            set
            {
                this["to"] = value;
            }
        }

        /// <summary>
        /// The password is kept as attribute text and returned unchanged.
        /// </summary>
        [ConfigurationProperty("pass")]
        public string Password
        {
            get
            {
                return (string)this["pass"];
            }
            set
            {
                this["pass"] = value;
            }
        }

        /// <summary>
        /// Likewise, a missing ssl attribute reads as false.
        /// </summary>
        [ConfigurationProperty("ssl")]
        public bool Ssl
        {
            get
            {
                return (bool)this["ssl"];
            }
            set
            {
                this["ssl"] = value;
            }
        }
    }
}
