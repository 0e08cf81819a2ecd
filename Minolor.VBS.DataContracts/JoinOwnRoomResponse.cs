/*
 * Immutable result of joining one's own room: a success flag, a reason, and the AssignUser model
 * describing the assignment, all set once in the constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class JoinOwnRoomResponse : ModelBase<int>
    {
        public JoinOwnRoomResponse(bool success, JoinOwnRoomReason reason, AssignUser assignedUser)
        {
            Reason = reason;
            Success = success;
            AssignedUser = assignedUser;
        }


        public bool Success {get; private set;}
        public AssignUser AssignedUser {get; private set;}
        public JoinOwnRoomReason Reason { get; private set; }
    }
}
