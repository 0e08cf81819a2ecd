/*
 * Immutable result of assigning a user to a meeting. It holds a success flag, a reason, the
 * AssignUser model and whether the assigned user is an admin, all set by the constructor and
 * read-only afterwards.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class MeetingAssignUserResponse : ModelBase<int>
    {
        public MeetingAssignUserResponse(bool success, MeetingAssignUserReason reason, AssignUser assignedUser, bool isAdmin)
        {
            Reason = reason;
            IsAdmin = isAdmin;
            Success = success;
            AssignedUser = assignedUser;
        }


        public bool Success {get; private set;}
        public bool IsAdmin { get; private set; }
        public AssignUser AssignedUser {get; private set;}
        public MeetingAssignUserReason Reason { get; private set; }
    }
}
