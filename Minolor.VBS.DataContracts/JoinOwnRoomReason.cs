/*
 * Outcome codes for joining one's own room, numbered 1 to 9 without gaps; the default value 0
 * matches no member.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum JoinOwnRoomReason
    {
        Success = 1,
        UserNotFound = 2,
        NullInputParameters = 3,
        UserNotInGroup = 4,
        NotFoundFreeUser = 5,
        LocationTagNotFound = 6,
        ContractIsFinished = 7,
        Exception = 8,
        JoinToMemberRoomException = 9
    }
}
