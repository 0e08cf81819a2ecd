using System;
using System.Collections.Concurrent;
using Minolor.Common.Event;
using Minolor.Common.Network;
using TaldeRio.Network;
using TaldeRio.Tests.Common;
using Xunit;

namespace TaldeRio.Tests.App
{
    /// <summary>
    /// The network checker the host starts: after its first 40 s wait it probes the portal and the
    /// broker of the configured provider (the test configuration's "custom" one: ports on 127.0.0.1
    /// where nothing listens) and publishes both as unavailable, under the host names that
    /// MainController's network handler compares.
    /// </summary>
    public class NetworkManagerTests
    {
        [Fact]
        public void TheCheckerReportsTheUnreachablePortalAndBrokerUnderTheNamesTheHandlerCompares()
        {
            CommonSetup.Init();
            var events = new BlockingCollection<NetworkStatusBase>();
            Action<NetworkStatusBase> handler = events.Add;
            var networkStatus = EventAggregatorManager.Current.GetEvent<NetworkStatusEvent>();
            networkStatus.Subscribe(handler);
            try
            {
                NetworkManager.Instance.StartNetworkChecker();

                NetworkStatusBase portal, broker;
                Assert.True(events.TryTake(out portal, TimeSpan.FromSeconds(90)));
                Assert.True(events.TryTake(out broker, TimeSpan.FromSeconds(60)));
                Assert.Equal("portal.vendor-net.example", portal.RequestedUrl);
                Assert.False(portal.IsAvailable);
                Assert.Equal("portal.vendor-net.example.rabbitmq", broker.RequestedUrl);
                Assert.False(broker.IsAvailable);
            }
            finally
            {
                networkStatus.UnSubscribe(handler);
            }
        }
    }
}
