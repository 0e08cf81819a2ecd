/*
 * Lists the outcome codes for updating a member, with 1 as the only success.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Numbering jumps from 6 to 10; keep existing values stable.
    /// </summary>
    public enum UpdateMemberNewReason
    {
        Success = 1,
        UserNotFound = 2,
        ParametersNull = 3,
        ServerException = 4,
        ZeroRoomForSeat = 5,
        RoomIsFinished = 6,
        Exception= 10,
        Error = 11,
        GroupAllocationFailed = 12,
        /// <summary>
        /// Codes 13 and 14 tell an empty member id apart from one that is not above zero.
        /// </summary>
        MemberIdIsNullOrEmpty = 13,
        MemberIdNotGreaterThanZero = 14,
        MemberNotExist = 15,
        SaveMemberFailed = 16
    }
}
