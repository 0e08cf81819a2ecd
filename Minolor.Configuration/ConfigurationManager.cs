/*
 * Gives the rest of the program typed access to the minolor section. Each static getter asks
 * System.Configuration for the section by MINOLOR_SECTION_NAME, casts it to MinolorSection and
 * returns one value, child element or collection from it. The class keeps no state of its own, so
 * getters can be called in any order. Three boolean getters have no fallback at all and need the
 * section to exist.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Minolor.Configuration
{
    /// <summary>
    /// Static facade over the "minolor" section. Each call reads the section again through
    /// System.Configuration, which caches it after the first load. When the section is absent, most
    /// getters fall back to null, an empty value or a fixed default instead of throwing.
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// Name under which the section must be registered in the configuration file; every getter
        /// looks the section up by this name.
        /// </summary>
        public const string MINOLOR_SECTION_NAME = "minolor";

        public static IEnumerable<LogElement> GetLoggers()
        {
            
            // Spelled out in full because inside this namespace the short name
            // ConfigurationManager resolves to this class itself. GetSection returns object, and
            // the cast throws InvalidCastException if the section is registered under another
            // handler type.
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // An absent section yields an empty sequence, so callers can enumerate without a null
            // check. The diagnostics enabled flag is not consulted here.
            return minolorConfigurationSection == null ? Enumerable.Empty<LogElement>() : minolorConfigurationSection.Diagnostics.GetLogElements();
        }

        public static IEnumerable<Directory> GetAppDirectories()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Returns the configured Directory entries even when the directories element has
            // enabled set to false; checking that flag is left to the caller.
            return minolorConfigurationSection == null ? Enumerable.Empty<Directory>() : minolorConfigurationSection.Directories.GetDirectories();
        }

        public static Container GetContainer()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Null here means there is no section, so callers must check before reading the
            // container's type.
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Container;
        }

        public static EventAggregator GetAggregator()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.EventAggregator;
        }

        public static VendorElement GetVendorElement()
        {
            var minolorConfigurationSection =
                 (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Vendor;
        }

        public static RenderingMode GetRenderingMode()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? RenderingMode.Normal : minolorConfigurationSection.RenderingMode;
        }

        public static string GetApplicationName()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // The application name comes from the section's ProductName property.
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ProductName;
        }

        public static string GetProductVersion()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Version, release date and release description are returned as the raw strings from
            // the section, or null without it.
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ProductVersion;
        }

        public static string GetProductReleaseDate()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ProductReleaseDate;
        }

        public static string GetVbsPortalUrl()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Unlike the other string getters, this falls back to an empty string rather than
            // null.
            return minolorConfigurationSection == null ? string.Empty : minolorConfigurationSection.PortalUrl;
        }

        public static string GetProductReleaseDescription()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ProductReleaseDescription;
        }

        public static string GetProductUpdateServerUrl()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ProductUpdateServer;
        }

        public static System.TimeSpan GetCheckMacTime()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // The fallback is fifty seconds: TimeSpan.Parse reads hh:mm:ss, so "00:00:50" is 0
            // hours, 0 minutes and 50 seconds.
            return minolorConfigurationSection == null ? System.TimeSpan.Parse("00:00:50") : minolorConfigurationSection.CheckMacTime;
        }

        public static System.TimeSpan GetUpdateInterval()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // The fallback is one hour, parsed from "01:00:00". The configured value comes from
            // the section's CheckUpdateTimeout property.
            return minolorConfigurationSection == null ? System.TimeSpan.Parse("01:00:00") : minolorConfigurationSection.CheckUpdateTimeout;
        }

        public static bool GetCheckUpdate()
        {
            // Requires the section to be registered. The result of GetSection is dereferenced
            // directly, so a missing section ends in a NullReferenceException instead of a
            // default.
            return ((MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME)).CheckUpdate;
        }
        
        public static bool GetAutoBugReport()
        {
            // Same precondition as GetCheckUpdate: there is no fallback when the section is
            // absent.
            return ((MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME)).AutoBugReport;
        }

        public static bool GetCheckCertificate()
        {
            // Also requires the section; there is no default value here.
            return ((MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME)).CheckCertificate;
        }

        public static ResourceManagerElement GetResourceManager()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.ResourceManager;
        }

        public static IEnumerable<ExceptionLogElement> GetExceptionLoggers()
        {
            var minolorConfigurationSection =
              (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Differs from GetLoggers: an absent section yields null, not an empty sequence, so
            // callers enumerating the result must test for null first.
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Exceptions.GetExceptions();
        }

        public static IEnumerable<ChannelElement> GetChannels()
        {
            var minolorConfigurationSection =
              (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // The collection is viewed through the non-generic IEnumerable so that OfType can
            // filter it. Entries that are not ChannelElement instances are skipped instead of
            // throwing, while a missing section still yields null.
            return minolorConfigurationSection == null
                       ? null
                       : ((System.Collections.IEnumerable)minolorConfigurationSection.MessageQueueChannelFactory).OfType<ChannelElement>();
        }

        public static CallCenterElement GetCallCenter()
        {
            var minolorConfigurationSection =
               (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // The returned element carries the nested strategies collection, so call-center
            // strategies are reached through this getter.
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.CallCenter;
        }

        public static NetworkElement GetNetworkSetting()
        {
            var minolorConfigurationSection =
              (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Network;
        }

        public static StartupElement GetStartupElement()
        {
            var minolorConfigurationSection =
             (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Startup;
        }

        public static MeetingElement GetMeetingElement()
        {
            var minolorConfigurationSection =
            (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Meeting;
        }

        public static TimerElement GetTimers()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Timers;
        }

        public static RetryActions GetRetryActions()
        {
            var minolorConfigurationSection =
                (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.RetryActions;
        }

        public static ActionBarElement GetActionBar()
        {
           var minolorConfigurationSection =
                 (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
           // Action bar flags all default to enabled, but a missing section gives null here, so
           // callers decide what a null action bar means.
           return minolorConfigurationSection == null ? null : minolorConfigurationSection.ActionBar;
        }

        public static string GetApplicationTheme()
        {
            var minolorConfigurationSection =
              (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            return minolorConfigurationSection == null ? null : minolorConfigurationSection.Theme;
        }

        public static bool HasSecurity()
        {
            var minolorConfigurationSection =
               (MinolorSection)System.Configuration.ConfigurationManager.GetSection(MINOLOR_SECTION_NAME);
            // Treats a missing section as having no security.
            return minolorConfigurationSection == null ? false : minolorConfigurationSection.HasSecurity;
        }
    }
}
