/*
 * Outcome codes for the callers queue, with just three members: Success, Exception and
 * InternalServerError.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum CallersQueueReason
    {
        Success = 1,
        Exception = 11,
        InternalServerError = 12
    }
}
