/*
 * Outcome codes for adding a member; every value is explicit, Success is 1, and 9 is unused
 * between ServerException and Exception.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum AddMemberNewReason
    {
        Success = 1,
        UserNotFound = 2,
        ParametersNull = 3,
        MembersIsFinished = 4,
        SeatInvalid = 5,
        SeatIsFinished = 6,
        GroupIsInvalid = 7,
        ServerException = 8,
        Exception = 10,
        AddMemberNewThrowException = 11
    }
}
