/*
 * Outcome codes for creating a call-center queue, numbered 1 to 6 without gaps.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum CreateCallCenterQueueReason
    {
        Success = 1,
        Failed = 2,
        NullInputParameters = 3,
        ContractFinished = 4,
        Exception = 5,
        ExceptionOccurred = 6
    }
}
