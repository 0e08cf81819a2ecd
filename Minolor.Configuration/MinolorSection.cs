/*
 * Maps the application's root configuration section. It holds scalar attributes such as product
 * details, update checks, certificate checking and rendering mode, plus nested elements for the
 * vendor, channels, timers, retries and other modules. Every property reads and writes through the
 * ConfigurationElement indexer, keyed by the name in its ConfigurationProperty attribute, so the
 * key string in each getter must match that name exactly. The configuration system fills the
 * values when it loads the section. Properties with a DefaultValue return that default when the
 * attribute is absent, and a missing element marked IsRequired makes loading fail.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;

namespace Minolor.Configuration
{
    /// <summary>
    /// Minolor section
    /// </summary>
    public class MinolorSection : ConfigurationSection
    {
        /// <summary>
        /// This read-only property gets the name of the product.
        /// </summary>
        [ConfigurationProperty("productName", IsRequired = true, DefaultValue = "Minolor Desktop")]
        public string ProductName
        {
            // It is marked as required, but a default of "Minolor Desktop" is also given.
            get 
            {
                return (string)this["productName"];
            }
        }

        /// <summary>
        /// This read-only property gets the version of the product
        /// </summary>
        [ConfigurationProperty("productVersion", DefaultValue="1.0.0.1")]
        public string ProductVersion
        {
            get
            {
                // There is no setter, so callers can only read the value from the file or the
                // default.
                return (string)this["productVersion"];
            }
        }

        /// <summary>
        /// The default is a plain string used when the portalUrl attribute is absent, and no
        /// validator checks the format of whatever the file supplies.
        /// </summary>
        [ConfigurationProperty("portalUrl", DefaultValue = "https://192.168.7.30:8082/admin")]
        public string PortalUrl
        {
            get
            {
                return (string)this["portalUrl"];
            }
            set
            {
                this["portalUrl"] = value;
            }
        }

        [ConfigurationProperty("theme", DefaultValue = "Default")]
        public string Theme
        {
            get
            {
                return (string)this["theme"];
            }
            set
            {
                this["theme"] = value;
            }
        }

        /// <summary>
        /// The string default is converted with the TimeSpan converter, so an absent attribute
        /// gives one hour; values in the file use the same hh:mm:ss form, e.g. 00:30:00 for thirty
        /// minutes.
        /// </summary>
        [ConfigurationProperty("checkUpdateTimeout", DefaultValue = "01:00:00")]
        public TimeSpan CheckUpdateTimeout
        {
            get { return (TimeSpan)this["checkUpdateTimeout"]; }
            set { this["checkUpdateTimeout"] = value; }
        }

        /// <summary>
        /// The conversion works as above, so an absent checkMacTime gives 50 seconds.
        /// </summary>
        [ConfigurationProperty("checkMacTime", DefaultValue = "00:00:50")]
        public TimeSpan CheckMacTime
        {
            get { return (TimeSpan)this["checkMacTime"]; }
            set { this["checkMacTime"] = value; }
        }


        /// <summary>
        /// This read-only property indicates whether application should check for udpates on startup or not
        /// </summary>
        [ConfigurationProperty("checkUpdate", DefaultValue = "false")]
        public bool CheckUpdate
        {
            get
            {
                // The default is the string "false", which the configuration system converts to
                // the bool false before this unboxing cast, so the cast does not fail.
                return (bool)this["checkUpdate"];
            }
            set { this["checkUpdate"] = value; }
        }

        /// <summary>
        /// This read-write property indicates auto bugtrack report mail sending
        /// </summary>
        [ConfigurationProperty("autoBugReport", DefaultValue = "false")]
        public bool AutoBugReport
        {
            get
            {
                return (bool)this["autoBugReport"];
            }
            set { this["autoBugReport"] = value; }
        }

        /// <summary>
        /// This read-write property indicates whether application should check for valid certificate for host or not
        /// </summary>
        [ConfigurationProperty("checkCert", DefaultValue = true)]
        public bool CheckCertificate
        {
            get
            {
                // The default here is a bool literal, so with no checkCert attribute certificate
                // checking stays on (true).
                return (bool)this["checkCert"];
            }
            set { this["checkCert"] = value; }
        }

        /// <summary>
        /// This read-only property defines the rendering mode
        /// </summary>
        [ConfigurationProperty("rendering", DefaultValue = "Normal")]
        public RenderingMode RenderingMode
        {
            get
            {
                // The text is parsed into a RenderingMode member by name, so "Normal" becomes
                // RenderingMode.Normal; a name that matches no member makes loading the section
                // fail.
                return (RenderingMode)this["rendering"];
            }
        }

        /// <summary>
        /// This read-only property defines the product release date
        /// </summary>
        [ConfigurationProperty("releaseDate", DefaultValue = "1394/11/01")]
        public string ProductReleaseDate
        {
            get
            {
                return (string)this["releaseDate"];
            }
        }

        /// <summary>
        /// This read-only property defines the product update server
        /// </summary>
        [ConfigurationProperty("updateServer", DefaultValue = "")]
        public string ProductUpdateServer
        {
            // An absent updateServer yields an empty string rather than null, so callers need to
            // test for empty.
            get
            {
                return (string)this["updateServer"];
            }
        }

        /// <summary>
        /// This read-only property defines the product release description
        /// </summary>
        [ConfigurationProperty("releaseDesc", DefaultValue = "")]
        public string ProductReleaseDescription
        {
            get
            {
                return (string)this["releaseDesc"];
            }
        }

        /// <summary>
        /// This property gets or sets the diagnostics module configuration element
        /// </summary>
        [ConfigurationProperty("diagnostics")]
        [ConfigurationCollection(typeof(Diagnostics), AddItemName = "add",
            ClearItemsName = "clear",
            RemoveItemName = "remove")]
        public Diagnostics Diagnostics
        {
            // Diagnostics is read and replaced through the indexer; the ConfigurationCollection
            // attribute fixes add, clear and remove as its child element names.
            get
            {
                return (Diagnostics)base["diagnostics"];
            }
            set
            {
                base["diagnostics"] = value;
            }
        }
        
        [ConfigurationProperty("exceptions")]
        [ConfigurationCollection(typeof(Exceptions), AddItemName = "add",
            ClearItemsName = "clear",
            RemoveItemName = "remove")]
        public Exceptions Exceptions
        {
            // Exceptions has no setter, so its entries come only from the exceptions element of
            // the file.
            get
            {
                return (Exceptions)base["exceptions"];
            }
        }

        /// <summary>
        /// Application directory configuration element
        /// </summary>
        [ConfigurationProperty("directories")]
        [ConfigurationCollection(typeof(AppDirectory), AddItemName = "add",
            ClearItemsName = "clear",
            RemoveItemName = "remove")]
        public AppDirectory Directories
        {
            get
            {
                // Like Exceptions, this is read-only; add, clear and remove children edit its
                // entries.
                return (AppDirectory)base["directories"];
            }
        }

        /// <summary>
        /// Injecty configuration element
        /// </summary>
        [ConfigurationProperty("container", IsRequired = true)]
        public Container Container
        {
            get
            {
                // This element is required: if the container element is missing, reading the
                // section throws instead of returning an empty element.
                return (Container)base["container"];
            }
        
        }

        /// <summary>
        /// Event aggregator configuration element
        /// </summary>
        [ConfigurationProperty("aggregator", IsRequired = true)]
        public EventAggregator EventAggregator
        {
            get
            {
                // This one is also required, as are vendor and resourceManager below.
                return (EventAggregator)base["aggregator"];
            }
        }

        /// <summary>
        /// Vendor configuration element
        /// </summary>
        [ConfigurationProperty("vendor", IsRequired = true)]
        public VendorElement Vendor
        {
            get
            {
                // VendorElement itself requires name, path and a conference child, so a vendor
                // element that lacks any of them also fails to load.
                return (VendorElement)base["vendor"];
            }
        }

        /// <summary>
        /// Resource manager element
        /// </summary>
        [ConfigurationProperty("resourceManager", IsRequired = true)]
        public ResourceManagerElement ResourceManager
        {
            get
            {
                return (ResourceManagerElement)base["resourceManager"];
            }
        }

        /// <summary>
        /// rabbitMQFactory
        /// </summary>
        [ConfigurationProperty("channels")]
        public ChannelElementCollection MessageQueueChannelFactory
        {
            get
            {
                // This element is not required: without a channels element the property still
                // returns a collection object, just one with no entries.
                return (ChannelElementCollection)base["channels"];
            }
        }

        /// <summary>
        /// media configuration element
        /// </summary>
        [ConfigurationProperty("media")]
        public MediaConferenceElement Media
        {
            get
            {
                return (MediaConferenceElement)base["media"];
            }
        }

        /// <summary>
        /// Call center configuration element
        /// </summary>
        [ConfigurationProperty("callCenter")]
        public CallCenterElement CallCenter
        {
            get
            {
                return (CallCenterElement)base["callCenter"];
            }
        }

        /// <summary>
        /// Network server configuration element
        /// </summary>
        [ConfigurationProperty("network")]
        public NetworkElement Network
        {
            get
            {
                // Network, Startup, Meeting, ActionBar and Timers have setters that assign a whole
                // replacement element under the same key.
                return (NetworkElement)base["network"];
            }
            set
            {
                base["network"] = value;
            }
        }

        /// <summary>
        /// Startup configuration element
        /// </summary>
        [ConfigurationProperty("startup")]
        public StartupElement Startup
        {
            get
            {
                // Startup holds the module element and the behaviors collection, whose entries are
                // keyed by their type attribute.
                return (StartupElement)base["startup"];
            }
            set
            {
                base["startup"] = value;
            }
        }

        [ConfigurationProperty("meeting")]
        public MeetingElement Meeting
        {
            get
            {
                return (MeetingElement)base["meeting"];
            }
            set
            {
                base["meeting"] = value;
            }
        }

        [ConfigurationProperty("actionBar")]
        public ActionBarElement ActionBar
        {
            get
            {
                return (ActionBarElement)base["actionBar"];
            }
            set
            {
                base["actionBar"] = value;
            }
        }

        [ConfigurationProperty("timers")]
        public TimerElement Timers
        {
            get
            {
                // TimerElement gives TimeSpan intervals, each defaulting to some seconds or a
                // minute when its attribute is left out.
                return (TimerElement)base["timers"];
            }
            set
            {
                base["timers"] = value;
            }
        }

        [ConfigurationProperty("retryActions")]
        public RetryActions RetryActions
        {
            // RetryActions mixes counts and millisecond waits: a wait default of Second*2 is 2000
            // ms, while directCallBusyWaitDelay defaults to a plain 5.
            get { return (RetryActions)this["retryActions"]; }
            set { this["retryActions"] = value; }
        }

        [ConfigurationProperty("hasSecurity", DefaultValue = true)]
        public bool HasSecurity
        {
            // Because the default is a bool literal, this reads true when there is no hasSecurity
            // attribute.
            get { return (bool)this["hasSecurity"]; }
            set { this["hasSecurity"] = value; }            
        }
    }
}
