/*
 * Outcome codes for fetching room groups, numbered 1 to 4 without gaps.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum GetRoomGroupReason
    {
        Success = 1,
        ServerException = 2,
        Exception = 3,
        Failure = 4
    }
}
