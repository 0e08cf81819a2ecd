/*
 * Carries a talk request. IsCanceled is false for a "talk" request and true for a "canceltalk"
 * request.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class TalkRequestMessage:MessageBase
    {
        public TalkRequestMessage(string sender,bool isCanceled)
        {
            Sender = sender;
            IsCanceled = isCanceled;
        }

        public string Sender { get; private set; }
        public bool IsCanceled { get; private set; }
    }
}
