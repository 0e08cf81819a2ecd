/*
 * Tests the RabbitMQ messaging channel against a local broker. Each test builds either the
 * program's channel (ProgramChannel fills the session and calls
 * ChannelFactory.VerifyRabbitMQChannel) or PeerClient channels on their own queues. It then
 * triggers a send and uses Receive to wait for the typed message on the shared event aggregator.
 * Receive subscribes before the send and unsubscribes in a finally block, so no subscriber
 * outlives its call. ChannelFactory keeps its channels in static state across tests, so each test
 * sets up its channels first. Two tests read RabbitMQChannel's private fields by reflection.
 * Eventually polls for broker-side effects that appear with a delay.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Event;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Messaging.MessageHandlers;
using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;
using TaldeRio.Tests.Common;
using Xunit;

namespace TaldeRio.Tests.Messaging
{
    /// <summary>
    /// Against the local broker (rabbitmq-server on 127.0.0.1:5672, guest): the program's channel is
    /// built by ChannelFactory from App.config for the signed-in "AreaCode-mobile"; a second client
    /// is a RabbitMQChannel of its own on another queue.
    /// </summary>
    public class RabbitMQChannelTests
    {
        /// <summary>
        /// The tests expect the program channel to use this name for its queue and exchange;
        /// ProgramChannel derives it from the session's area code and mobile number.
        /// </summary>
        private const string Me = "98-9120000002";
        private const string Peer = "98-9120000001";

        [Fact]
        public void PeerRequestsReachTheOtherClientAsTheirMessageTypes()
        {
            ProgramChannel();
            using (var peer = new PeerClient(Peer))
            {
                // Receive returns the first message of the given type, so other message types
                // published in between are skipped.
                Assert.False(Receive<AudioResponseMessage>(() => peer.Channel.SendMuteMicrophone(Me)).Allow);
                Assert.False(Receive<TalkRequestMessage>(() => peer.Channel.SendTalkRequest(Me)).IsCanceled);
                Assert.Equal(3, Receive<HandCountRequestMessage>(() => peer.Channel.SendHandCountRequest(Me, 3)).HandCount);

                // The question is sent Base64-encoded and must arrive decoded as plain text.
                var question = Convert.ToBase64String(Encoding.UTF8.GetBytes("Which day?"));
                // The empty middle option must be dropped on arrival, so three options sent become
                // two received.
                var vote = Receive<VoteRequestMessage>(() => peer.Channel.SendTestVoteRequest(Me, question, new[] { "Sat", "", "Sun" }));
                Assert.True(vote.IsTest);
                Assert.Equal("Which day?", vote.Question);
                Assert.Equal(new[] { "Sat", "Sun" }, vote.Options);
            }
        }

        [Fact]
        public void ChatMessagesArriveWithSenderAndText()
        {
            ProgramChannel();
            using (var peer = new PeerClient(Peer))
            {
                // The semicolon, comma and non-Latin letters check that the text survives
                // transport whole.
                var text = "سلام; hi, all";
                var pub = Receive<PublicChatMessage>(() => peer.Channel.SendPublicChatMessage(Me, "Sara", text));
                Assert.Equal(new[] { "Sara", text }, new[] { pub.SenderName, pub.Message });
                var pvt = Receive<PrivateChatMessage>(() => peer.Channel.SendPrivateChatMessage(Me, "Sara", text));
                // A private message also carries the sender's number, which is the peer's queue
                // name.
                Assert.Equal(new[] { Peer, "Sara", text }, new[] { pvt.Sender, pvt.SenderName, pvt.Message });
            }
        }

        /// <summary>A message to a number with no queue fails alone: the chat between connected clients goes on.</summary>
        [Fact]
        public void AfterAMessageToAnAbsentPeerChatStillArrivesBothWays()
        {
            ProgramChannel();
            var me = (RabbitMQChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ);
            // The peer gets a ConferenceMessageHandler so that messages reaching its queue are
            // published on the aggregator, which the last Receive waits on.
            using (var peer = new PeerClient(Peer, new ConferenceMessageHandler()))
            {
                // No queue exists for this number; the send must not break the channel for the
                // chats that follow.
                me.SendTalkRequest("98-9129999999");
                Assert.Equal(Peer, Receive<PrivateChatMessage>(() => peer.Channel.SendPrivateChatMessage(Me, "Sara", "hi")).Sender);
                Assert.Equal(Me, Receive<PrivateChatMessage>(() => me.SendPrivateChatMessage(Peer, "Ali", "hi")).Sender);
            }
        }

        /// <summary>
        /// A handled message is acknowledged, so recovering the unacknowledged ones delivers nothing
        /// again; opening a channel again closes the connection it replaces.
        /// </summary>
        [Fact]
        public void HandledMessagesAreAcknowledgedAndAReopenedChannelClosesItsFormerConnection()
        {
            // Both clients here are PeerClients, and the one on Me's queue has the handler that
            // publishes what it receives.
            CommonSetup.Init();
            var fields = BindingFlags.Instance | BindingFlags.NonPublic;
            using (var me = new PeerClient(Me, new ConferenceMessageHandler()))
            using (var peer = new PeerClient(Peer))
            {
                Assert.False(Receive<TalkRequestMessage>(() => peer.Channel.SendTalkRequest(Me)).IsCanceled);
                var model = (IModel)typeof(RabbitMQChannel).GetField("_rabbitMQModel", fields).GetValue(me.Channel);
                // BasicRecover(true) requeues every unacknowledged delivery; if the first talk
                // request had not been acknowledged, it would come back with IsCanceled false and
                // the next Receive would return it, failing the assertion.
                model.BasicRecover(true);
                Assert.True(Receive<TalkRequestMessage>(() => peer.Channel.SendCancelTalkRequest(Me)).IsCanceled);

                // The connection is read before Open so the test can check afterwards that the
                // reopened channel closed it.
                var former = (IConnection)typeof(RabbitMQChannel).GetField("rabbitMQConnection", fields).GetValue(me.Channel);
                me.Channel.Open();
                Assert.True(me.Channel.IsOpen);
                Assert.False(former.IsOpen);
            }
        }

        [Fact]
        public void ServerMessagesReachTheVbsHandlerWithTheirFields()
        {
            // The test plays the server: it connects to the broker with default credentials and
            // publishes as a separate client.
            ProgramChannel();
            using (var server = new ConnectionFactory { HostName = "127.0.0.1" }.CreateConnection())
            using (var model = server.CreateModel())
            {
                // Publishes raw comma-separated UTF-8 text to the exchange named Me with an empty
                // routing key, with no message properties.
                Action<string> publish = text => model.BasicPublish(Me, "", null, Encoding.UTF8.GetBytes(text));

                // The sender's number is the last field in the text; room and mapping ids arrive
                // as longs (42L, 7L).
                var invite = Receive<InvitetoRoomMessage>(() => publish("invite,Ali,vuser,vpass,http://127.0.0.1/portal,42,7,98-9120000003"));
                Assert.Equal(new object[] { "98-9120000003", "Ali", "vuser", "vpass", "http://127.0.0.1/portal", 42L, 7L },
                             new object[] { invite.Sender, invite.SenderName, invite.UserName, invite.Password, invite.PortalUrl, invite.RoomId, invite.UserMapID });

                var call = Receive<DirectCallResponseMessage>(() => publish("incoming call,98-9120000003,vuser,vpass,http://127.0.0.1/portal,9"));
                Assert.Equal(new object[] { "98-9120000003", "vuser", "vpass", "http://127.0.0.1/portal", 9L },
                             new object[] { call.SenderNumber, call.UserName, call.Password, call.PortalUrl, call.UserMappedId });

                // Here the ids arrive as ints, and OperatorId is "0" although the text carries no
                // operator field.
                var join = Receive<CallCenterJoinToOperatorMessage>(() => publish("callcenter,vuser,vpass,http://127.0.0.1/portal,42,7"));
                Assert.Equal(new object[] { "vuser", "vpass", "http://127.0.0.1/portal", 42, 7, "0" },
                             new object[] { join.VendorUser, join.VendorPassword, join.VendorURI, join.ConferenceId, join.UserMapId, join.OperatorId });
            }
        }

        [Fact]
        public void KillChannelsClosesTheConnections()
        {
            ProgramChannel();
            // The TCP channel is created as well, so KillChannels is checked on both channel
            // types.
            Assert.True(ChannelFactory.VerifyTcpIntegrationChannel());

            ChannelFactory.KillChannels();

            Assert.Null(ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQ));
            Assert.Null(ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel));
            // The queue is auto-deleted once the closed connection's consumer is gone.
            using (var probe = new ConnectionFactory { HostName = "127.0.0.1" }.CreateConnection())
                Assert.True(Eventually(() =>
                {
                    using (var model = probe.CreateModel())
                    {
                        // QueueDeclarePassive throws OperationInterruptedException once the queue
                        // is gone, and that closes the model, so each attempt opens a new one.
                        try { model.QueueDeclarePassive(Me); return false; }
                        catch (OperationInterruptedException) { return true; }
                    }
                }));
            // Nothing may accept connections on the integration port any more.
            Assert.False(TcpIntegrationChannelTests.CanConnect(TcpIntegrationChannelTests.ListenPort));
        }

        /// <summary>The signed-in client's channel, "98-9120000002", as the program builds it.</summary>
        private static void ProgramChannel()
        {
            CommonSetup.Init();
            // The area code and mobile number together determine the channel's name, Me.
            ClientContext.Current.Session["AreaCode"] = "0098";
            ClientContext.Current.Session["mobile"] = "09120000002";
            Assert.True(ChannelFactory.VerifyRabbitMQChannel());
        }

        /// <summary>Runs send and returns the first T published on the aggregator within 10 s.</summary>
        internal static T Receive<T, TBase>(Action send) where T : TBase where TBase : MessageBase
        {
            // Messages may be published on broker threads, so a blocking collection hands them to
            // the waiting test thread.
            var received = new BlockingCollection<TBase>();
            var composite = EventAggregatorManager.Current.GetEvent<CompositeMessage<TBase>>();
            // One delegate instance is kept so that UnSubscribe removes the same subscriber that
            // Subscribe added.
            Action<TBase> subscriber = received.Add;
            composite.Subscribe(subscriber);
            try
            {
                send();
                TBase message;
                // Each TryTake waits up to 10 s; a message of another type restarts the wait, so
                // the loop ends only after 10 s with nothing new.
                while (received.TryTake(out message, TimeSpan.FromSeconds(10)))
                    if (message is T)
                        return (T)message;
                throw new TimeoutException("no " + typeof(T).Name + " published");
            }
            finally
            {
                composite.UnSubscribe(subscriber);
            }
        }

        /// <summary>
        /// Shortcut for message types whose event is published as CompositeMessage of MessageBase.
        /// </summary>
        private static T Receive<T>(Action send) where T : MessageBase
        {
            return Receive<T, MessageBase>(send);
        }

        internal static bool Eventually(Func<bool> condition)
        {
            // Up to 100 checks, with a 100 ms sleep after each failed one, so it gives up after
            // about 10 s.
            for (var i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
                if (condition())
                    return true;
            return false;
        }

        /// <summary>Another client: a RabbitMQChannel on its own queue, with the given handlers.</summary>
        private sealed class PeerClient : IDisposable
        {
            public PeerClient(string queue, params IMessageHandler[] handlers)
            {
                // The queue name is given twice to the options, on the default port with the guest
                // account.
                Channel = new RabbitMQChannel(new RabbitMQChannelOptions(5672, "127.0.0.1", "guest", "guest", true, queue, queue),
                                              new ChannelMessageListener(handlers));
                Channel.Open();
                Assert.True(Channel.IsOpen);
            }

            public RabbitMQChannel Channel { get; private set; }

            public void Dispose()
            {
                // Closing the channel lets its connection go, so the next test can open the same
                // queue again.
                Channel.Close();
            }
        }
    }
}
