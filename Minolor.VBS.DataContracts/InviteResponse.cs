/*
 * Immutable result of an invite call: a success flag and a reason, both set once by the
 * constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class InviteResponse : ModelBase<int>
    {
        public InviteResponse(bool success, InviteReason reason)
        {
            Success = success;
            Reason = reason;
        }


        public bool Success {get; private set;}
        public InviteReason Reason { get; private set; }
    }
}
