/*
 * Lists the outcome codes for joining another member's room. Codes 2, 4 and 6 concern the room
 * owner, 7 and 8 concern the user, and the value 20 is unused.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Numbered codes sent to the client; check owner codes and user codes separately.
    /// </summary>
    public enum JoinToMemberRoomReason
    {
        Success = 1,
        InvalidRoomOwner = 2,
        NullInputParameters = 3,
        OwnerNotInGroup = 4,
        NotFoundFreeDalmevelUser = 5,
        OwnerNotInRoom = 6,
        UserNotFound = 7,
        UserNotInGroup = 8,
        NotAssignedDalmevelUser = 9,
        LocationTagNotFound = 10,
        ContractIsFinished = 11,
        Exception = 12,
        InternalServerError = 13,
        InvalidGroup = 14,
        NoUserAvailable = 15,
        NodHourAssigned = 16,
        NodMarakezAssigned = 17,
        QuotaAssigined = 18,
        RoomUnavailable = 19,
        /// <summary>
        /// The numbering skips 20 here, so StatusIsNotValid is 21 and the later codes count on from
        /// it.
        /// </summary>
        StatusIsNotValid = 21,
        UnavailableResourceOrLCParameter = 22,
        UserMapEmpty = 23,
        UserMemberMapEmpty = 24,
        UserUnableToReceiveCall = 25
    }
}
