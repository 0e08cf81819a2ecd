/*
 * Parses incoming conference commands of the form kind;source;action;req;extras. Each one becomes
 * a typed message published on the shared CompositeMessage<MessageBase> event from
 * EventAggregatorManager.Current. Handle splits the text on ';', logs receipt, and routes on the
 * first field to HandlResponse or HandlRequests. Those two switch on the lower-cased action, read
 * the extras by fixed position, and build the matching message class. Handle returns true as soon
 * as the kind is "req" or "res", even when the action matches no case and nothing is published.
 */
using System.Linq;
using Minolor.Common.Event;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging.Actions;

namespace Minolor.Common.Messaging.MessageHandlers
{
    public class ConferenceMessageHandler : MessageHandlerBase
    {
        protected override bool Handle(IMessage message)
        {
            string[] splitedMessage = message.Value.Split(';');
            // Text with no ';' splits into a single field and is rejected here, before anything is
            // logged.
            if (splitedMessage.Count() == 1)
                return false;

            // Receipt is logged twice with the same text, once through LogManager and once through
            // Log.SetInfolog. Each branch below logs again with its own text.
            LogManager.Instance.LogInfo(new LogData("vbs", "پیغام کنفرانس از ربیط دریافت شد"));
            Common.Loggers.Log.SetInfolog(11111, "پیغام کنفرانس از ربیط دریافت شد", WhoisLog.Support, CategoryLog.Information, "پیغام کنفرانس از ربیط دریافت شد");

            var messageType = splitedMessage[0];
            // Only an exact, case-sensitive "req" or "res" in field 0 is accepted. Any other value
            // returns false after the general receipt log.
            if (messageType.Equals("req"))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", "پیغام درخواست کنفرانس از ربیط دریافت شد"));
                Common.Loggers.Log.SetInfolog(11111, "پیغام درخواست کنفرانس از ربیط دریافت شد", WhoisLog.Support, CategoryLog.Information, "پیغام درخواست کنفرانس از ربیط دریافت شد");
                HandlRequests(splitedMessage);
                return true;
            }
            else if (messageType.Equals("res"))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", "پیغام پاسخ کنفرانس از ربیط دریافت شد"));
                Common.Loggers.Log.SetInfolog(11111, "پیغام پاسخ کنفرانس از ربیط دریافت شد", WhoisLog.Support, CategoryLog.Information, "پیغام پاسخ کنفرانس از ربیط دریافت شد");
                HandlResponse(splitedMessage);
                return true;
            }
            return false;
        }

        private void HandlResponse(string[] splitedMessage)
        {
            // Lower-casing makes the action match case-insensitive, and the source is passed on in
            // lower case. An action with no matching case publishes nothing.
            var source = splitedMessage[1].ToLower();
            var action = splitedMessage[2].ToLower();
            var req = splitedMessage[3].ToLower();

            switch (action)
            {
                // Each action pair maps to one message type with a bool: the plain action gives
                // true and its "cancel" form gives false.
                case "talk":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new TalkResponseMessage(source, true));
                    break;
                case "canceltalk":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new TalkResponseMessage(source, false));
                    break;

                case "record":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new RecordResponseMessage(source, true));
                    break;
                case "cancelrecord":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new RecordResponseMessage(source, false));
                    break;
                case "throwout":
                    // The destination is empty. The published message's Value rebuilds the same
                    // "res;source;throwout;req" text.
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new ThrowOutParticipantMessage(source, string.Empty));
                    break;
                case "video":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CameraResponseMessage(source, true));
                    break;
                case "cancelvideo":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CameraResponseMessage(source, false));
                    break;
                case "share":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new ShareResponseMessage(source, true));
                    break;
                case "cancelshare":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new ShareResponseMessage(source, false));
                    break;
                case "audio":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new AudioResponseMessage(source, true));
                    break;
                case "cancelaudio":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new AudioResponseMessage(source, false));
                    break;
                case "permission":
                    var handCount = splitedMessage[3].Length;
                    // Field 4 is a status string. Characters 0 to 3 are the audio, video, share
                    // and record flags, where '1' means true and anything else means false.
                    // Character 4 is parsed with int.Parse and cast to HandStatus. For example,
                    // "10112" gives audio true, video false, share true, record true and status
                    // (HandStatus)2. A field shorter than five characters throws.
                    var hasAudio = splitedMessage[4][0].Equals('1');
                    var hasVideo = splitedMessage[4][1].Equals('1');
                    var hasShare = splitedMessage[4][2].Equals('1');
                    var hasRecord = splitedMessage[4][3].Equals('1');

                    var stat = HandStatus.Silent;
                    var statSource = splitedMessage[4][4].ToString();
                    if (string.IsNullOrEmpty(statSource))
                    {
                        stat = HandStatus.Silent;
                    }
                    else
                    {
                        stat = (HandStatus)int.Parse(statSource);
                    }

                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new HandCountResponseMessage(source, hasAudio, hasVideo, hasShare, hasRecord, stat));
                    break;
                case "voter":
                    VoteReplyResponseMessage vote = null;
                    // If field 4 is "1", this is a test vote, and field 5 is a comma list: "a,c"
                    // becomes ["a", "c"]. Any other value wraps field 5 as a single answer. The
                    // answers are not Base64-decoded.
                    bool isTestVote = splitedMessage[4].Equals("1");
                    string[] ans = null;
                    if (isTestVote)
                        ans = splitedMessage[5].Split(',');
                    else
                        ans = new string[] { splitedMessage[5] };
                    vote = new VoteReplyResponseMessage(source, isTestVote, ans);
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(vote);
                    break;
                case "bye":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new ParticipantLeavedRespnseMessage(source));
                    break;
                case "cancelvote":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CancelVoteResponseMessage(source));
                    break;
                case "waitinglist":
                    var waiting = 0;
                    // If the count field is missing or not a number, the bare catch sets the count
                    // to 0 instead of letting the exception escape.
                    try
                    {
                        waiting = int.Parse(splitedMessage[4]);
                    }
                    catch
                    {
                        waiting = 0;
                    }
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new WaitingListResponseMessage(source, waiting));
                    break;
                case "pvm":
                    // Field 4 is the sender name and field 5 is Base64-encoded UTF-8 text. Bad
                    // Base64, or a missing field 5, is caught and gives "error" as the message.
                    string senderMobile1 = splitedMessage[4];
                    string msg1 = string.Empty;
                    try
                    {
                        msg1 = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(splitedMessage[5]));
                    }
                    catch
                    {
                        msg1 = "error";
                    }
                    PrivateChatMessage privateMessage = new PrivateChatMessage(source, senderMobile1, msg1);
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(privateMessage);
                    break;
                case "pbm":
                    // Decoded the same way as "pvm", but published as a public chat message.
                    string senderMobile2 = splitedMessage[4];
                    string msg2 = string.Empty;
                    try
                    {
                        msg2 = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(splitedMessage[5]));
                    }
                    catch
                    {
                        msg2 = "error";
                    }
                    PublicChatMessage pbm = new PublicChatMessage(source, senderMobile2, msg2);
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(pbm);
                    break;
            }
        }

        /// <summary>
        /// Request layout matches responses: [1] source, [2] action, [3] the "req" marker, [4]
        /// onward are extras.
        /// </summary>
        private void HandlRequests(string[] splitedMessage)
        {
            var source = splitedMessage[1].ToLower();
            var action = splitedMessage[2].ToLower();
            var req = splitedMessage[3].ToLower();
            // A request action with no matching case publishes nothing.
            switch (action)
            {
                case "talk":
                    // The request side reverses the response flag: "talk" gives IsCanceled false
                    // and "canceltalk" gives IsCanceled true.
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new TalkRequestMessage(source, false));
                    break;
                case "canceltalk":
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new TalkRequestMessage(source, true));
                    break;
                case "handcount":
                    // Field 4 carries the requested count; an empty or non-numeric value gives 0.
                    string count = splitedMessage[4];
                    int reqCount = 0;
                    if (!string.IsNullOrEmpty(count))
                    {
                        try
                        {
                            reqCount = int.Parse(count);
                        }
                        catch
                        {
                            reqCount = 0;
                        }
                    }

                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new HandCountRequestMessage(source, reqCount));
                    break;
                case "vote":
                    // If field 4 is "1", this is a test vote with comma-separated options in field
                    // 6. An empty field 4 is treated as "0", and any value other than "1" gives a
                    // descriptive vote with null options. For example,
                    // "req;u1;vote;req;1;<base64>;a,b" gives options ["a", "b"].
                    var isTest = splitedMessage[4];
                    // Field 5 is decoded before the vote type is checked. A decode failure here is
                    // not caught, so it leaves Handle as an exception.
                    var question = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(splitedMessage[5]));
                    if (string.IsNullOrEmpty(isTest))
                    {
                        isTest = "0";
                    }

                    VoteRequestMessage vote = null;
                    string[] options = null;

                    bool isTestq = false;

                    if (isTest.Equals("1"))
                    {
                        isTestq = true;
                        options = splitedMessage[6].Split(',');
                    }

                    vote = new VoteRequestMessage(source, isTestq, question, options);
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(vote);
                    break;
                case "callme":
                    // The published request carries no data, and the source is not passed on.
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CallMeRequestMessage());
                    break;
            }
        }
    }
}
