/*
 * Signals that a sender has left. The handler builds it from a "bye" response.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class ParticipantLeavedRespnseMessage : MessageBase
    {
        public ParticipantLeavedRespnseMessage(string sender)
        {
            Sender = sender;
        }

        public string Sender { get; private set; }
    }
}
