/*
 * Wraps a single UserMessageType value, chosen at construction and not changeable afterwards.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class UserMessageEvent : VendorEventBase
    {
        public UserMessageEvent(UserMessageType messageType)
        {
            MessageType = messageType;
        }

        public UserMessageType MessageType { get; private set; }
    }
}
