using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using Minolor.Common.Pluggin;
using Minolor.Modules.Meeting.Controllers;
using Xunit;

namespace TaldeRio.Tests.Modules.Meeting
{
    /// <summary>
    /// Mono has no WPF: HostBase.Deploy cannot list the types of the plug-in (its views derive from
    /// WPF controls), and no class can implement the IWindowHost the meeting controller starts with.
    /// What HostBase.CalculateAssembly and the main window read off the plug-in is checked here.
    /// </summary>
    public class MeetingPluginTests
    {
        /// <summary>
        /// The identifier and Guid that make the assembly a plug-in, and the strings the main window
        /// and the controller look up (FindStringResource throws on a missing key) in each language
        /// dictionary that WPFResourceHelper.ChangeLanguage merges from the plug-in.
        /// </summary>
        [Fact]
        public void ThePlugInCarriesItsIdentifierAndEveryStringItLooksUpInEachLanguage()
        {
            var assembly = typeof(IMeetingModuleController).Assembly;
            var plugin = (PlugginIdentifierAttribute)assembly.GetCustomAttributes(typeof(PlugginIdentifierAttribute), false).Single();
            var guid = (GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), false).Single();
            Assert.Equal("minolor.modules.meeting", assembly.GetName().Name.ToLower());
            Assert.Equal("MeetingModuleCaption", plugin.CaptionResourceKey);
            // The start type itself cannot be laid out here: its fields name WPF types.
            Assert.Equal("Minolor.Modules.Meeting.Controllers.MeetingModuleController", plugin.StartUpControllerType.FullName);
            Assert.NotEqual(Guid.Empty, Guid.Parse(guid.Value));

            var keys = new[]
            {
                plugin.CaptionResourceKey, plugin.ImageResourceKey, "component/resources/images/meeting.png",
                "MeetingExpiredCaption", "MeetingTimeRemainingFormatCaption", "SearchParticipantEmptyNameCaption",
                "SendVoteGeneralErrorCaption", "SessionNotStart", "TimeConferenceIsFinished", "SaveRollCallTitle",
                "SaveRollCallErrorMessage", "ExNothExpiredErrorCaption", "ExExceptionErrorCaption"
            };
            var entries = PluginResources.Read(assembly);
            Assert.True(entries.ContainsKey("resources/images/meeting.png"));
            foreach (var culture in new[] { "fa-ir", "en-us" })
            {
                var baml = entries["resources/language/" + culture + "/string.baml"];
                Assert.Equal(new string[0], keys.Where(key => !baml.Contains(key)).ToArray());
            }
        }
    }
}
