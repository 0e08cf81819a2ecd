using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using Minolor.Common.Collections;
using Minolor.Common.Pluggin;
using Minolor.Core.Host;
using Minolor.VBS.DataContracts;
using TaldeRio.Tests.Vbs;
using Xunit;

namespace TaldeRio.Tests.Modules.OrganizationalMeeting
{
    /// <summary>
    /// The organizational meeting plug-in. Mono has no WPF: HostBase.Deploy cannot list the types
    /// of the plug-in assemblies (their views derive from WPF controls), and the module's view
    /// model, which every job of its controller works on, holds WPF brushes, so neither the
    /// controller nor its jobs run here (its type does not even initialise: a field is a WPF
    /// collection view). What runs is what the host reads from the plug-in and the group calls
    /// the controller makes.
    /// </summary>
    public class OrganizationalMeetingModuleTests
    {
        /// <summary>
        /// The plug-ins are loaded by name: under Mono a test method that names this plug-in's
        /// controller type fails when it is compiled (JIT).
        /// </summary>
        private const string OrganizationalMeetingAssembly = "Minolor.Module.OranizatinalMeeting";

        /// <summary>
        /// What HostBase.CalculateAssembly asks of the plug-in (the identifier with a controller
        /// start type, a non-empty Guid) and what the main window then looks up in the plug-in's
        /// resources/language/{culture}/string.xaml: the caption and the image.
        /// </summary>
        [Fact]
        public void ThePlugInCarriesItsIdentifierAndTheCaptionAndImageItNames()
        {
            var assembly = Assembly.Load(OrganizationalMeetingAssembly);
            var plugin = ReadPlugin(assembly);
            Assert.Equal("minolor.module.oranizatinalmeeting", assembly.GetName().Name.ToLower());
            Assert.Equal("OrganizationalMeetingModuleCaption", plugin.CaptionResourceKey);
            Assert.Equal("Minolor.Module.OranizatinalMeeting.Controllers.OrganizationalMeetingModuleController", plugin.StarterControllerType.FullName);
            Assert.NotEqual(Guid.Empty, plugin.Id);

            var entries = PluginResources.Read(assembly);
            foreach (var culture in new[] { "fa-ir", "en-us" })
            {
                var baml = entries["resources/language/" + culture + "/string.baml"];
                Assert.Contains(plugin.CaptionResourceKey, baml);
                Assert.Contains(plugin.ImageResourceKey, baml);
                Assert.Contains("/Minolor.Module.OranizatinalMeeting;component/resources/images/organizationalmeeting.png", baml);
            }
            Assert.True(entries.ContainsKey("resources/images/organizationalmeeting.png"));
        }

        /// <summary>
        /// Once the third plug-in is found, the host sorts the three: organizational meeting,
        /// meeting, call center, whatever order the files were found in.
        /// </summary>
        [Fact]
        public void TheHostOffersOrganizationalMeetingThenMeetingThenCallCenter()
        {
            var host = new TestHost();
            host.Pluggins.Add(ReadPlugin(Assembly.Load("Minolor.Module.CallCenter")));
            host.Pluggins.Add(ReadPlugin(Assembly.Load("Minolor.Modules.Meeting")));
            host.Pluggins.Add(ReadPlugin(Assembly.Load(OrganizationalMeetingAssembly)));

            typeof(HostBase).GetMethod("SortPluggins", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, new object[] { host.Pluggins });

            Assert.Equal(new[] { "OrganizationalMeetingModuleCaption", "MeetingModuleCaption", "CallCenterModuleCaption" },
                host.Pluggins.Select(p => p.CaptionResourceKey));
        }

        /// <summary>
        /// The group admin's calls for an unknown number, as SearchUserAction and SaveUserAction make
        /// them on the VBS stand-in (group 10 of seed.xml has one free five-seat room): the search
        /// finds nobody, the user is registered, then added to the group with a five-seat room.
        /// </summary>
        [Fact]
        public void TheAdminRegistersAnUnknownNumberAndAddsItWithItsSeat()
        {
            const string mobile = "98-9120000009";
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                Assert.Null(s.SearchMinolorUser(mobile));

                Assert.True(s.SaveMinolorUser("Leila", "Karimi", mobile, "leila@example.com", 10, 0).Success);
                Assert.True(s.AddMemberNew(mobile, 10, 5).Success);

                var member = s.GetGroupMembers(10).Single(m => m.MobileNumber == mobile);
                Assert.Equal("Leila Karimi", member.DisplayName);
                Assert.True(member.Is5Seat);
                Assert.Equal("Karimi", s.SearchMinolorUser(mobile).LastName);
                Assert.Equal(SaveMinolorUserReason.UserExists, s.SaveMinolorUser("Leila", "Karimi", mobile, "leila@example.com", 10, 0).Reason);
            }
        }

        /// <summary>
        /// The plug-in as HostBase.CalculateAssembly builds it from the assembly's attributes.
        /// </summary>
        private static Plugin ReadPlugin(Assembly assembly)
        {
            var identifier = (PlugginIdentifierAttribute)assembly.GetCustomAttributes(typeof(PlugginIdentifierAttribute), false).Single();
            var guid = (GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), false).Single();
            return new Plugin
            {
                Id = Guid.Parse(guid.Value),
                ImageResourceKey = identifier.ImageResourceKey,
                CaptionResourceKey = identifier.CaptionResourceKey,
                StarterControllerType = identifier.StartUpControllerType
            };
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
