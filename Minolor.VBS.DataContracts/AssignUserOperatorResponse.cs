/*
 * Immutable outcome of assigning a user to an operator: a success flag, the AssignUser model and a
 * reason, all fixed at construction.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class AssignUserOperatorResponse : ModelBase<int>
    {
        /// <summary>
        /// Parameter order puts assignedUser before reason, which is the reverse of the direct-call
        /// response.
        /// </summary>
        public AssignUserOperatorResponse(bool success, AssignUser assignedUser, AssignUserOperatorReason reason)
        {
            Reason = reason;
            Success = success;
            AssignedUser = assignedUser;
        }


        public bool Success {get; private set;}
        public AssignUser AssignedUser {get; private set;}
        public AssignUserOperatorReason Reason { get; private set; }
    }
}
