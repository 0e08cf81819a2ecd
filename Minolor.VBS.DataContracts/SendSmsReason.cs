/*
 * SMS send outcomes; DuplicateRequest, InvalidNumber and SmsServerError share values with LockTry,
 * MobileLength and ServerError, and Exception is -1.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum SendSmsReason
    {
        Exception = -1,
        Success = 1,
        SMSAMANAKSENT = 2,
        NullParameters = 3,
        ServerError = 4,
        MobileLength = 5,
        LockTry = 6,
        DuplicateRequest = LockTry,
        InvalidNumber = MobileLength,
        SmsServerError = ServerError
    }
}
