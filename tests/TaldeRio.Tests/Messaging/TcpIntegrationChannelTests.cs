/*
 * Tests the TCP integration channel, with the test playing the integrating program on both ports.
 * The test connects to ListenPort to send JSON commands framed by @@@@ and $$$$, including one
 * written in two parts. Each command is expected to come back as a MoveApplicationMessage, caught
 * through RabbitMQChannelTests.Receive under the NetworkChannelMessage event. For replies, the
 * test listens on PeerPort, where the channel sends messages addressed to its destination. The
 * second test occupies ListenPort so the channel cannot open, then checks that a later
 * verification replaces the failed channel.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Minolor.Common;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Network;
using TaldeRio.Tests.Common;
using Xunit;

namespace TaldeRio.Tests.Messaging
{
    /// <summary>
    /// The integration channel from App.config's netChannel (listens on 127.0.0.1:18986, answers to
    /// 127.0.0.1:18568); the test plays the integration program on both ports.
    /// </summary>
    public class TcpIntegrationChannelTests
    {
        /// <summary>
        /// This is internal so the RabbitMQ tests can check that the port is closed after
        /// KillChannels.
        /// </summary>
        internal const int ListenPort = 18986;
        private const int PeerPort = 18568;

        [Fact]
        public void CommandReachesTheIntegrationHandlerAndTheReplyReachesThePeer()
        {
            CommonSetup.Init();
            Assert.True(ChannelFactory.VerifyTcpIntegrationChannel());
            // A second verification, with the channel already in place, must still succeed.
            Assert.True(ChannelFactory.VerifyTcpIntegrationChannel());
            var channel = (TcpChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel);
            // The listener may start after Verify returns, so the test polls until a connection is
            // accepted.
            Assert.True(RabbitMQChannelTests.Eventually(() => CanConnect(ListenPort)));

            // The test expects monitorid to map to ScreenId and the numeric top, left, width and
            // height to arrive as ints.
            var command = "@@@@{\"id\":\"12\",\"callertype\":\"vtm\",\"date\":\"20240101120000\",\"terminalcode\":\"t1\",\"commandcodelist\":"
                          + "[{\"title\":\"move\",\"parameters\":{\"monitorid\":\"2\"},\"top\":10,\"left\":20,\"width\":300,\"height\":200}]}$$$$";
            var move = RabbitMQChannelTests.Receive<MoveApplicationMessage, NetworkChannelMessage>(() =>
            {
                // Disposing the client closes the connection right after the write.
                using (var client = new TcpClient("127.0.0.1", ListenPort))
                {
                    var bytes = Encoding.UTF8.GetBytes(command);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
            });
            Assert.Equal(new object[] { "12", "vtm", "t1", "2", 10, 20, 300, 200 },
                         new object[] { move.RequestId, move.CallerType, move.TerminalCode, move.ScreenId, move.Top, move.Left, move.Width, move.Height });

            // A command that arrives in two parts is read whole.
            var split = RabbitMQChannelTests.Receive<MoveApplicationMessage, NetworkChannelMessage>(() =>
            {
                using (var client = new TcpClient("127.0.0.1", ListenPort))
                {
                    // The id is changed to 13 so this message cannot be mistaken for the first
                    // one.
                    var bytes = Encoding.UTF8.GetBytes(command.Replace("\"12\"", "\"13\""));
                    // The channel receives the first 40 bytes, then the rest 300 ms later, and
                    // must join them into one command.
                    client.GetStream().Write(bytes, 0, 40);
                    Thread.Sleep(300);
                    client.GetStream().Write(bytes, 40, bytes.Length - 40);
                }
            });
            Assert.Equal(new object[] { "13", 300 }, new object[] { split.RequestId, split.Width });

            // The peer must be listening before the send, because the channel connects to
            // DestinationUri on this port.
            var peer = new TcpListener(IPAddress.Loopback, PeerPort);
            peer.Start();
            try
            {
                var reply = TransmissionManager.ParseSelvotiaMessageToJson("12", new Dictionary<string, Dictionary<string, string>>
                {
                    { "getstate", new Dictionary<string, string> { { "state", "ready" } } }
                });
                channel.SendMessage(new ChannelMessage(reply, "", channel.Options.DestinationUri));
                // Polls for up to 10,000,000 microseconds (10 s) for a pending connection.
                Assert.True(peer.Server.Poll(10000000, SelectMode.SelectRead));
                using (var connection = peer.AcceptTcpClient())
                    Assert.Equal(reply, new StreamReader(connection.GetStream(), Encoding.UTF8).ReadToEnd());
            }
            finally
            {
                peer.Stop();
            }
        }

        [Fact]
        public void AChannelThatCouldNotOpenIsReplacedWhenVerifiedAgain()
        {
            CommonSetup.Init();
            // Removing the channels first makes the next verification create a new channel.
            ChannelFactory.KillChannels();
            // The holder binds ListenPort, so the new channel's listener cannot start and
            // verification returns false.
            var holder = new TcpListener(IPAddress.Loopback, ListenPort);
            holder.Start();
            try
            {
                Assert.False(ChannelFactory.VerifyTcpIntegrationChannel());
            }
            finally
            {
                holder.Stop();
            }

            // With the port released, verifying again must create a channel that opens.
            Assert.True(ChannelFactory.VerifyTcpIntegrationChannel());
            Assert.True(ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel).IsOpen);
        }

        internal static bool CanConnect(int port)
        {
            try
            {
                // The connection succeeds only if something is listening on the port; otherwise a
                // SocketException is thrown.
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
