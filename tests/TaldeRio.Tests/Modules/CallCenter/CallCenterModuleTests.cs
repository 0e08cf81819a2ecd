using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Minolor.Common.Messaging;
using Minolor.Common.ServiceLocators;
using Minolor.Module.CallCenter.Integration.Behaviors;
using TaldeRio.Tests.Common;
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
