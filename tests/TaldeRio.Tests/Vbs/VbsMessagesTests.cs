using Minolor.Common.Context;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using TaldeRio.Tests.Messaging;
using Xunit;

namespace TaldeRio.Tests.Vbs
{
    /// <summary>
    /// What the back end tells a client on its own arrives over the local broker at the channel the
    /// program opens for its signed-in number (ChannelFactory, App.config), read by VBSMessageHandler.
    /// </summary>
    public class VbsMessagesTests
    {
        private const string Sara = "98-9120000001", Reza = "98-9120000002";

        [Fact]
        public void AnInvitationReachesTheInviteeWithAnAccountOfItsOwnForTheOwnersRoom()
        {
            using (var vbs = VbsStandIn.Start())
            {
                ClientContext.Current.Session["AreaCode"] = "0098";
                ClientContext.Current.Session["mobile"] = "09120000002";
                Assert.True(ChannelFactory.VerifyRabbitMQChannel());
                var room = vbs.Service.JoinToOwnRoom(Sara, 1, 10).AssignedUser;

                var invite = RabbitMQChannelTests.Receive<InvitetoRoomMessage, MessageBase>(() => vbs.Service.Invite(new[] { Reza }, Sara, 10));
                Assert.Equal(new object[] { Sara, "Sara Ahmadi", room.RoomId, room.PortalUrl }, new object[] { invite.Sender, invite.SenderName, invite.RoomId, invite.PortalUrl });
                Assert.NotEqual(room.UserName, invite.UserName);
            }
        }
    }
}
