using Minolor.Common;
using Minolor.Common.Context;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using TaldeRio.Tests.Common;
using TaldeRio.Tests.Messaging;
using Xunit;

namespace TaldeRio.Tests.Modules.Meeting
{
    /// <summary>
    /// The meeting's replies over the local broker, sent as MeetingModuleController sends them and
    /// arriving as the message types its handler reads: a participant's vote replies (the admin
    /// tallies them) and a participant's permissions with its hand (the admin's list follows them).
    /// </summary>
    public class MeetingMessagesTests
    {
        private const string Admin = "98-9120000002";
        private const string Participant = "98-9120000003";

        [Fact]
        public void VoteRepliesAndPermissionsReachTheAdminAsTheModuleReadsThem()
        {
            CommonSetup.Init();
            ClientContext.Current.Session["AreaCode"] = "0098";
            ClientContext.Current.Session["mobile"] = "09120000002";
            Assert.True(ChannelFactory.VerifyRabbitMQChannel());
            var participant = new RabbitMQChannel(new RabbitMQChannelOptions(5672, "127.0.0.1", "guest", "guest", true, Participant, Participant),
                                                  new ChannelMessageListener(new IMessageHandler[0]));
            participant.Open();
            try
            {
                // A test vote's reply is one flag per option, comma-joined (ReplyToVoteTestRequestAction).
                var test = RabbitMQChannelTests.Receive<VoteReplyResponseMessage, MessageBase>(() => participant.SendTestVoteReplyResponse(Admin, "1,0,1"));
                Assert.Equal(new object[] { Participant, true, "1", "0", "1" }, new object[] { test.Sender, test.IsTest, test.Answers[0], test.Answers[1], test.Answers[2] });

                // A descriptive answer stays whole, commas included.
                var text = RabbitMQChannelTests.Receive<VoteReplyResponseMessage, MessageBase>(() => participant.SendDescriptiveVoteReplyResponse(Admin, "بله, دوشنبه"));
                Assert.False(text.IsTest);
                Assert.Equal(new[] { "بله, دوشنبه" }, text.Answers);

                // Microphone, camera, share, recorder flags and the hand: "2" is a talk in progress (SendHandCountResponse).
                var hand = RabbitMQChannelTests.Receive<HandCountResponseMessage, MessageBase>(() => participant.SendHandCountResponse(Admin, "10112"));
                Assert.Equal(new object[] { true, false, true, true, HandStatus.Talking },
                             new object[] { hand.HasAudio, hand.HasVideo, hand.HasShare, hand.HasRecord, hand.HandStatus });
            }
            finally
            {
                participant.Close();
            }
        }
    }
}
