/*
 * Carries whether a sender may share. The handler builds it from "share" responses (true) and
 * "cancelshare" responses (false).
 */
namespace Minolor.Common.Messaging.Actions
{
    public class ShareResponseMessage : MessageBase
    {
        public ShareResponseMessage(string sender, bool canShare)
        {
            Sender = sender;
            CanShare = canShare;
        }

        public string Sender { get; private set; }
        public bool CanShare { get; private set; }
    }
}
