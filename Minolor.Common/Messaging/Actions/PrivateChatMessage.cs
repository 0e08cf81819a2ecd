/*
 * Carries a private chat text with its sender and sender name. The handler fills Message with the
 * Base64-decoded field, or with "error" when decoding fails.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class PrivateChatMessage : MessageBase
    {
        public PrivateChatMessage(string sender, string senderName, string message)
        {
            Sender = sender;
            Message = message;
            SenderName = senderName;
        }

        public string Sender { get; private set; }
        public string Message { get; private set; }
        public string SenderName { get; private set; }
    }
}
