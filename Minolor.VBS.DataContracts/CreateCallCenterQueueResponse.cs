/*
 * Immutable result of creating a call center queue. It carries a success flag, a reason and the
 * new queue's id, all set by the constructor and read-only afterwards.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class CreateCallCenterQueueResponse : ModelBase<int>
    {
        public CreateCallCenterQueueResponse(bool success, CreateCallCenterQueueReason reason, long queueId)
        {
            Reason = reason;
            Success = success;
            CreatedQueueID = queueId;
        }


        public bool Success {get; private set;}
        public long CreatedQueueID { get; private set; }
        public CreateCallCenterQueueReason Reason { get; private set; }
    }
}
