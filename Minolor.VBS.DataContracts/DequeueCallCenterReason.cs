/*
 * Outcome codes for dequeuing from a call-center queue; values run 1 to 8 and then jump to 11
 * through 14 for the exception-style cases, leaving 9 and 10 unused.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum DequeueCallCenterReason
    {
        Success = 1,
        QueueIsEmpty = 2,
        NullInputParameters = 3,
        UserNotFound = 4,
        NotFoundFreeDalmevelUser = 5,
        UserNotOnline = 6,
        LocationTagNotFound = 7,
        ContractIsFinished = 8,
        Exception = 11,
        InternalServerError = 12,
        ExceptionOccurred = 13,
        DequeueCallCenterException = 14
    }
}
