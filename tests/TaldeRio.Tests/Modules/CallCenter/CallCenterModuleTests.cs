using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using Minolor.Common;
using Minolor.Common.Messaging;
using Minolor.Common.Network;
using Minolor.Common.Pluggin;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Module.CallCenter.Controllers;
using Minolor.Module.CallCenter.Integration.Behaviors;
using TaldeRio.Tests.Common;
using TaldeRio.Tests.Messaging;
using Xunit;

namespace TaldeRio.Tests.Modules.CallCenter
{
    /// <summary>
    /// The call-center plug-in. Mono has no WPF: HostBase.Deploy cannot list the types of an
    /// assembly holding views, and no class can implement IWindowHost (its ShowNotification names
    /// BitmapImage), so the strategies, which all start with the window host's busy indicator, do
    /// not run here.
    /// </summary>
    public class CallCenterModuleTests
    {
        /// <summary>
        /// What HostBase.CalculateAssembly asks of a plug-in (the identifier with a controller
        /// start type and a non-empty Guid) and what the main window and the strategies then look
        /// up (FindStringResource throws on a missing key): the caption, the image and the
        /// strategies' strings in the resources/language/{culture}/string.xaml that
        /// WPFResourceHelper loads.
        /// </summary>
        [Fact]
        public void ThePlugInCarriesItsIdentifierAndEveryResourceItLooksUpInEachLanguage()
        {
            var assembly = typeof(CallCenterController).Assembly;
            var plugin = (PlugginIdentifierAttribute)assembly.GetCustomAttributes(typeof(PlugginIdentifierAttribute), false).Single();
            var guid = (GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), false).Single();
            Assert.Equal("minolor.module.callcenter", assembly.GetName().Name.ToLower());
            Assert.Equal("CallCenterModuleCaption", plugin.CaptionResourceKey);
            Assert.True(typeof(IController).IsAssignableFrom(plugin.StartUpControllerType));
            Assert.NotEqual(Guid.Empty, Guid.Parse(guid.Value));

            var entries = PluginResources.Read(assembly);
            foreach (var culture in new[] { "fa-ir", "en-us" })
            {
                var baml = entries["resources/language/" + culture + "/string.baml"];
                foreach (var key in new[] { plugin.CaptionResourceKey, plugin.ImageResourceKey, "BriveNoEndConferenceCaption", "GCCQEmptyCaption",
                                            "GCCQExceptionErrorCaption", "GCCQInternalServerErrorErrorCaption", "InvalidCallerInfoCaption",
                                            "RabbitMQNotAvailableCameraCaption", "SendMuteCameraExceptionCaption", "SendMuteMicrophoneExceptionCaption" })
                    Assert.Contains(key, baml);
                Assert.Contains("component/resources/images/callcenter.png", baml);
            }
            Assert.True(entries.ContainsKey("resources/images/callcenter.png"));
        }

        /// <summary>
        /// The start-up behavior that the configuration's startup/behaviors names sends the "ready"
        /// state over the integration channel to the integrating program.
        /// </summary>
        [Fact]
        public void TheReadyBehaviorSendsTheReadyStateToTheIntegrationPeer()
        {
            CommonSetup.Init();
            Assert.True(ChannelFactory.VerifyTcpIntegrationChannel());
            var peer = new TcpListener(IPAddress.Loopback, 18568);
            peer.Start();
            try
            {
                IocContainer.Instance.Resolve<SendReadyMessageBehavior>(typeof(SendReadyMessageBehavior)).Do();
                Assert.True(peer.Server.Poll(10000000, SelectMode.SelectRead));
                using (var connection = peer.AcceptTcpClient())
                {
                    var sent = new StreamReader(connection.GetStream(), Encoding.UTF8).ReadToEnd();
                    Assert.StartsWith("@@@@{\"ID\":\"-1\",", sent);
                    Assert.Contains("{\"title\":\"getstate\",\"parameters\":{\"success\":\"true\",\"state\":\"ready\",\"helper\":\"\",\"start\":\"", sent);
                }
            }
            finally
            {
                peer.Stop();
            }
        }
    }
}
