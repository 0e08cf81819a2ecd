/*
 * Carries the requested count from a "handcount" request. The handler sets the count to 0 when the
 * field is empty or not a number.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class HandCountRequestMessage:MessageBase
    {
        public HandCountRequestMessage(string sender, int handCount)
        {
            Sender = sender;
            HandCount = handCount;
        }

        public string Sender { get; private set; }
        public int HandCount { get; private set; }
    }
}
