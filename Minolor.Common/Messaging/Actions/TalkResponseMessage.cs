/*
 * Carries whether a sender may talk. The value is true for a "talk" response and false for a
 * "canceltalk" response.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class TalkResponseMessage:MessageBase
    {
        public TalkResponseMessage(string sender,bool allow)
        {
            Allow = allow;
            Sender = sender;
        }

        public bool Allow { get; private set; }
        public string Sender { get; private set; }
    }
}
