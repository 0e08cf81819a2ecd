/*
 * Lists the outcome codes for assigning a user to a direct call. Each number from 1 to 23 has one
 * name except 20, which is absent, and 1 is the only success.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Numbered codes sent to the client; add new values, never renumber existing ones.
    /// </summary>
    public enum AssignUserDirectCallReason
    {
        Success = 1,
        CalleeNotFound = 2,
        InputParametersNull = 3,
        UserCalleeOfflineBusy = 4,
        DalmevelUserNotFree = 5,
        CalleeNotInGroup = 6,
        CallerNotFound = 7,
        CallerIsNotGroupMember = 8,
        LocationTagNotFound = 9,
        ContractIsFinished = 10,
        Exception = 11,
        InternalServerError = 12,
        CalledUserBusy = 13,
        CalleeGroupNotExist = 14,
        CalleeIsNotAvailable = 15,
        CalleeUserTypeIsNotSupported = 16,
        CallerTypeIsNotDirectCallEnable = 17,
        CannotAssignWrongLangue = 18,
        EquivalentGroupNotFound = 19,
        /// <summary>
        /// No member has the value 20, so casting 20 to this enum gives an unnamed value.
        /// </summary>
        GroupNotRunning = 21,
        InternalError = 22,
        WasNotInteractionStartedByConference = 23
    }
}
