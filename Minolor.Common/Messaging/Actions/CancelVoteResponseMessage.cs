/*
 * Signals that a sender cancelled a vote. The handler builds it from a "cancelvote" response.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class CancelVoteResponseMessage : MessageBase
    {
        public CancelVoteResponseMessage(string sender)
        {
            Sender = sender;
        }

        public string Sender { get; private set; }
    }
}
