/*
 * Carries whether a sender may record. The handler builds it from "record" responses (true) and
 * "cancelrecord" responses (false).
 */
namespace Minolor.Common.Messaging.Actions
{
    public class RecordResponseMessage:MessageBase
    {
        public RecordResponseMessage(string sender,bool canRecord)
        {
            Sender = sender;
            CanRecord = canRecord;
        }

        public string Sender { get; private set; }
        public bool CanRecord { get; private set; }
    }
}
