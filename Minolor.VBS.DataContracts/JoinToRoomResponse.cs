/*
 * Immutable result of joining another member's room. It exposes a success flag, a
 * JoinToMemberRoomReason, and the resulting AssignUser as AssignedUserModel, all fixed at
 * construction.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class JoinToRoomResponse : ModelBase<int>
    {
        public JoinToRoomResponse(bool success, JoinToMemberRoomReason reason, AssignUser assignedUser)
        {
            Reason = reason;
            Success = success;
            AssignedUserModel = assignedUser;
        }


        public bool Success {get; private set;}
        public AssignUser AssignedUserModel {get; private set;}
        public JoinToMemberRoomReason Reason { get; private set; }
    }
}
