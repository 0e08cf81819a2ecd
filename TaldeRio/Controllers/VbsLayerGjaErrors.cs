using Minolor.VBS.DataContracts;

namespace TaldeRio.Controllers
{
    /// <summary>
    /// The numbers a failed direct-call assignment shows before its message: the server's own
    /// reason code.
    /// </summary>
    public enum VbsLayerGjaErrors
    {
        /// <summary>
        /// Each member's value equals its AssignUserDirectCallReason counterpart, so a reason casts
        /// straight to this enum and back. New members must keep that one-to-one value match.
        /// </summary>
        PendingUserAssign_CalleIsNotAvailable = AssignUserDirectCallReason.CalleeIsNotAvailable,
        PendingUserAssign_CalledUserBusy = AssignUserDirectCallReason.CalledUserBusy,
        PendingUserAssign_CalleeGroupNotExist = AssignUserDirectCallReason.CalleeGroupNotExist,
        PendingUserAssign_InternalError = AssignUserDirectCallReason.InternalError,
        PendingUserAssign_CallerTypeIsNotDirectCallEnable = AssignUserDirectCallReason.CallerTypeIsNotDirectCallEnable,
        PendingUserAssign_CalleeUserTypeIsNotSupported = AssignUserDirectCallReason.CalleeUserTypeIsNotSupported,
        PendingUserAssign_GroupNotRunning = AssignUserDirectCallReason.GroupNotRunning,
        PendingUserAssign_WasNotInteractionStartedByConference = AssignUserDirectCallReason.WasNotInteractionStartedByConference,
        PendingUserAssign_EquivalentGroupNotFound = AssignUserDirectCallReason.EquivalentGroupNotFound,
        PendingUserAssign_CannotAssignWrongLangue = AssignUserDirectCallReason.CannotAssignWrongLangue
    }
}
