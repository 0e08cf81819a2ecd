/*
 * Outcome codes for assigning a user in a meeting; values run 1 to 7 and then 11 and 12, leaving 8
 * to 10 unused.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum MeetingAssignUserReason
    {
        Success = 1,
        NotMappedUser = 2,
        NullInputParameters = 3,
        UserNotInMeeting = 4,
        NotFoundFreeDalmevelUser = 5,
        LocationTagNotFound = 6,
        ContractIsFinished =7,
        Exception = 11,
        InternalServerError = 12
    }
}
