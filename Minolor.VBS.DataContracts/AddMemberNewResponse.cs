/*
 * Immutable result of adding a member: a success flag and a reason, both set once by the
 * constructor and read-only afterwards.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class AddMemberNewResponse : ModelBase<int>
    {
        /// <summary>
        /// Reason defaults to Success, even when success is passed as false.
        /// </summary>
        public AddMemberNewResponse(bool success, AddMemberNewReason reason = AddMemberNewReason.Success)
        {
            Reason = reason;
            Success = success;
        }

        public bool Success {get; private set;}
        public AddMemberNewReason Reason {get; private set;}
    }
}
