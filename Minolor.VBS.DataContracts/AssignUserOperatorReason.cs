/*
 * Outcome codes for assigning an operator: Exception is -1, Failed is 0 and Success is 1, so
 * default(AssignUserOperatorReason) equals Failed.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum AssignUserOperatorReason
    {
        Exception = -1,
        Failed = 0,
        Success = 1,
        CurrentUserMobileNotFound = 2,
        InputParametersIsNull = 3,
        NumberNotInCallCenter = 4,
        OutOfRangeException = 5,
        LocationTagNoutFound = 6,
        ContractIsFinished = 7,
        InternalServerError = 8
    }
}
