using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Minolor.Common.Collections;
using Minolor.Common.Pluggin;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Xunit;

namespace TaldeRio.Tests.Modules
{
    /// <summary>
    /// The three plug-ins as HostBase.Deploy and the main window take them. Mono has no WPF:
    /// Deploy cannot list the types of the plug-in assemblies (their views derive from WPF
    /// controls), so CalculateAssembly's checks are made here on the loaded assemblies, which are
    /// loaded by name (under Mono a test method that names the organizational meeting's controller
    /// type fails when it is compiled).
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// Each assembly passes Deploy's and CalculateAssembly's checks (named minolor.module*, an
        /// identifier whose start type is a controller of that assembly, whose name the main window
        /// picks the module's on/off image by, and a non-empty Guid); once the three are in, the
        /// host offers organizational meeting, meeting, call center, whatever order they were
        /// found in. The main window and the controllers then look up the caption, the image and
        /// the strings they show (FindStringResource throws on a missing key) in each language
        /// dictionary that WPFResourceHelper merges from the plug-in, and the images the
        /// dictionary names are compiled into the plug-in.
        /// </summary>
        [Fact]
        public void TheHostOffersThePlugInsInItsOrderWithEveryResourceTheyLookUpInEachLanguage()
        {
            var strings = new Dictionary<string, string[]>
            {
                { "Minolor.Module.CallCenter", new[] { "BriveNoEndConferenceCaption", "GCCQEmptyCaption", "GCCQExceptionErrorCaption",
                    "GCCQInternalServerErrorErrorCaption", "InvalidCallerInfoCaption", "RabbitMQNotAvailableCameraCaption",
                    "SendMuteCameraExceptionCaption", "SendMuteMicrophoneExceptionCaption" } },
                { "Minolor.Modules.Meeting", new[] { "MeetingExpiredCaption", "MeetingTimeRemainingFormatCaption",
                    "SearchParticipantEmptyNameCaption", "SendVoteGeneralErrorCaption", "SessionNotStart", "TimeConferenceIsFinished",
                    "SaveRollCallTitle", "SaveRollCallErrorMessage", "ExNothExpiredErrorCaption", "ExExceptionErrorCaption" } },
                { "Minolor.Module.OranizatinalMeeting", new string[0] }
            };
            var host = new TestHost();
            foreach (var name in strings.Keys)
            {
                var assembly = Assembly.Load(name);
                var identifier = (PlugginIdentifierAttribute)assembly.GetCustomAttributes(typeof(PlugginIdentifierAttribute), false).Single();
                var id = Guid.Parse(((GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), false).Single()).Value);
                Assert.StartsWith("minolor.module", name.ToLower());
                Assert.Contains(typeof(IController), identifier.StartUpControllerType.GetInterfaces());
                Assert.Same(assembly, identifier.StartUpControllerType.Assembly);
                Assert.NotEqual(Guid.Empty, id);
                host.Pluggins.Add(new Plugin { Id = id, ImageResourceKey = identifier.ImageResourceKey,
                    CaptionResourceKey = identifier.CaptionResourceKey, StarterControllerType = identifier.StartUpControllerType });

                var entries = Read(assembly);
                foreach (var culture in new[] { "fa-ir", "en-us" })
                {
                    var baml = entries["resources/language/" + culture + "/string.baml"];
                    var keys = strings[name].Concat(new[] { identifier.CaptionResourceKey, identifier.ImageResourceKey });
                    Assert.Equal(new string[0], keys.Where(key => !baml.Contains(key)).ToArray());
                    var images = Regex.Matches(baml, "/" + Regex.Escape(name) + @";component/([\w/]+\.png)").Cast<Match>().Select(m => m.Groups[1].Value.ToLower());
                    Assert.NotEmpty(images);
                    Assert.All(images, image => Assert.Contains(image, entries.Keys));
                }
            }

            typeof(HostBase).GetMethod("SortPluggins", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, new object[] { host.Pluggins });
            Assert.Equal(new[] { "OrganizationalMeetingModuleCaption", "MeetingModuleCaption", "CallCenterModuleCaption" },
                host.Pluggins.Select(p => p.CaptionResourceKey));
        }

        /// <summary>
        /// A plug-in's WPF resources (its g.resources: compiled XAML dictionaries and images) by key,
        /// each read as text, so a language dictionary can be searched for the keys the code looks up.
        /// </summary>
        internal static Dictionary<string, string> Read(Assembly assembly)
        {
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
            {
                return reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => ReadAll((Stream)e.Value));
            }
        }

        private static string ReadAll(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return Encoding.UTF8.GetString(memory.ToArray());
            }
        }

        private class TestHost : HostBase
        {
            public ObservableCollection<Plugin> Pluggins
            {
                get { return CurrentPluggins; }
            }
        }
    }
}
