/*
 * Checks that the ConfigurationManager getters return the values of the minolor section in the
 * test's configuration, and fall back when that section is absent. The fallback case runs in a new
 * AppDomain given its own configuration file, since the test domain's configuration already has
 * the section. SectionReader is marshalled by reference, so its getters run inside that domain and
 * only the joined string comes back.
 */
using System;
using System.IO;
using Xunit;
using ConfigurationManager = Minolor.Configuration.ConfigurationManager;

namespace TaldeRio.Tests.Setup
{
    public class ConfigurationTests
    {
        [Fact]
        public void GettersReadTheMinolorSection()
        {
            Assert.Equal("TaldeRio", ConfigurationManager.GetApplicationName());
            Assert.Equal("1395/02/10", ConfigurationManager.GetProductReleaseDate());
            Assert.True(ConfigurationManager.GetCheckUpdate());
            Assert.Equal(8, ConfigurationManager.GetVendorElement().Conference.ParticipantLimit);
        }

        /// <summary>
        /// Without the section the getters fall back to defaults.
        /// Run in a domain of its own whose configuration file has no minolor section.
        /// </summary>
        [Fact]
        public void WithoutTheSectionGettersFallBack()
        {
            var config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            // A configuration root with no sections, so each getter in the new domain has to use
            // its fallback.
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration></configuration>");
            var domain = AppDomain.CreateDomain("config", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                var reader = (SectionReader)domain.CreateInstanceAndUnwrap(typeof(SectionReader).Assembly.FullName, typeof(SectionReader).FullName);
                // The three fallback values are joined with pipes, so one comparison checks all of
                // them.
                Assert.Equal("Normal|50|", reader.Fallbacks());
            }
            finally
            {
                // Runs even when the assertion fails, so neither a failed nor a passed run leaves
                // the domain loaded.
                AppDomain.Unload(domain);
            }
        }

        public class SectionReader : MarshalByRefObject
        {
            public string Fallbacks()
            {
                return ConfigurationManager.GetRenderingMode() + "|" + ConfigurationManager.GetCheckMacTime().TotalSeconds + "|" + ConfigurationManager.GetVbsPortalUrl();
            }
        }
    }
}
