/*
 * Carries a waiting count from a "waitinglist" response. The constructor's source argument is
 * stored as Sender.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class WaitingListResponseMessage : MessageBase
    {
        public WaitingListResponseMessage(string source, int count)
        {
            Sender = source;
            WaitingCount = count;
        }

        public string Sender { get; private set; }
        public int WaitingCount { get; private set; }
    }
}
