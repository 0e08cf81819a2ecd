/*
 * Immutable outcome of a direct-call user assignment: a success flag, a reason, and the AssignUser
 * model describing the assignment, all set once in the constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class AssignUserDirectCallResponse : ModelBase<int>
    {
        /// <summary>
        /// assignedUser is stored exactly as given, with no null check.
        /// </summary>
        public AssignUserDirectCallResponse(bool success, AssignUserDirectCallReason reason, AssignUser assignedUser)
        {
            Reason = reason;
            Success = success;
            AssignedUserModel = assignedUser;
        }


        public bool Success {get; private set;}
        public AssignUser AssignedUserModel {get; private set;}
        public AssignUserDirectCallReason Reason { get; private set; }
    }
}
