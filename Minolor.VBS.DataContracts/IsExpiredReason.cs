/*
 * Outcome codes for an expiry check; Expired (4) and NothExpired (5) carry the answer, apart from
 * Success (1).
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum IsExpiredReason
    {
        Success = 1,
        ServerException = 2,
        Exception = 3,
        Expired = 4,
        NothExpired = 5
    }
}
