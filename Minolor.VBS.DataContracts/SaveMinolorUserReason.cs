/*
 * Outcome codes for saving a user; values run 1 to 4, then 10 and 11.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public enum SaveMinolorUserReason
    {
        Success = 1,
        UserExists = 2,
        ParametersNull = 3,
        ServerException = 4,
        Exception=10,
        InvalidOperation = 11
    }
}
