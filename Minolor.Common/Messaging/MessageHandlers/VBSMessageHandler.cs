/*
 * Splits a comma-separated signal, picks one of three layouts by its first field compared in lower
 * case, and publishes one typed event for it on the shared event aggregator. Handle returns true
 * once an event is published. It returns false for input it does not recognise, so other handlers
 * can try it. The checks run in order (call-centre, invite, incoming call), and at most one of
 * them can match a given type.
 */
using System.Linq;
using Minolor.Common.Event;
using Minolor.Common.Log;
using Minolor.Common.Messaging.Actions;

namespace Minolor.Common.Messaging.MessageHandlers
{
    /// <summary>
    /// Parses comma-separated signals for call-centre join, room invitation and incoming direct
    /// calls.
    /// </summary>
    public class VBSMessageHandler : MessageHandlerBase
    {
        protected override bool Handle(IMessage message)
        {
           
            // Fields are split on commas, so no field value may contain a comma.
            string[] splittedMessage = message.Value.Split(',');

            // A value with no comma splits into one element and is not treated as a signal here.
            if (splittedMessage == null || splittedMessage.Count() == 1)
                return false;

            var messageType = splittedMessage[0];
            LogManager.Instance.LogInfo(new LogData("vbs", "پیغام از وی بی اس دریافت شد"));
            // Example: "callcenter,a,b,c,5,9" has 6 fields, so the event gets operator id "0"; the
            // same signal with a seventh field uses that field instead.
            int count = splittedMessage.Length;
            // Call-centre signals must have exactly 6 or 7 fields. Field 6, when present, is the
            // operator id; otherwise "0" is used.
            if (messageType.ToLower().Equals("callcenter") && (count == 6 || count == 7))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", "پیغام ورود به جلسه مرکز تماس از وی بی اس دریافت شد"));
                if (splittedMessage.Length == 7)
                {
                    // Fields 4 and 5 go through int.Parse, so a non-numeric value throws out of
                    // Handle rather than returning false.
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CallCenterJoinToOperatorMessage(
                    messageType,
                    splittedMessage[1],
                    splittedMessage[2],
                    splittedMessage[3],
                    int.Parse(splittedMessage[4]),
                    int.Parse(splittedMessage[5]),
                    splittedMessage[6]
                    ));
                }
                else
                {
                    EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new CallCenterJoinToOperatorMessage(
                    messageType,
                    splittedMessage[1],
                    splittedMessage[2],
                    splittedMessage[3],
                    int.Parse(splittedMessage[4]),
                    int.Parse(splittedMessage[5]),
                    "0"
                    ));
                }

                return true;

            }

            // An invite needs 8 fields; fields 5 and 6 are parsed as long.
            if (messageType.ToLower().Equals("invite"))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", "پیغام دعوت به جلسه از وی بی اس دریافت شد"));
                // A shorter invite throws IndexOutOfRangeException when a missing field is read.
                // Fields past index 7 are ignored, and field 7 becomes the event's source.
                string senderName = splittedMessage[1];
                string userName = splittedMessage[2];
                string password = splittedMessage[3];
                string url = splittedMessage[4];
                long roomId = long.Parse(splittedMessage[5]);
                long userMappId = long.Parse(splittedMessage[6]);
                string source = splittedMessage[7];
                EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new InvitetoRoomMessage(source, senderName, roomId, userName, password, url, userMappId));
                return true;

            }

            // The type is matched in lower case, including its space. Fields 1 to 5 are read, and
            // field 5 is parsed as long.
            if (messageType.ToLower().Equals("incoming call"))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", "پیغام تماس ورودی از وی بی اس دریافت شد"));
                string senderName = splittedMessage[1];
                string userName = splittedMessage[2];
                string password = splittedMessage[3];
                string url = splittedMessage[4];
                long userMappedId = long.Parse(splittedMessage[5]);
                // The event's source is empty because this layout carries no source field.
                EventAggregatorManager.Current.GetEvent<CompositeMessage<MessageBase>>().Publish(new DirectCallResponseMessage(string.Empty, senderName, userName, password, url, userMappedId));
                return true;
            }
            // Reached for unknown types and for call-centre signals with a field count other than
            // 6 or 7.
            LogManager.Instance.LogInfo(new LogData("vbs", "پیغام مربوط به وی بی اس نبود"));
            return false;
        }


    }
}
