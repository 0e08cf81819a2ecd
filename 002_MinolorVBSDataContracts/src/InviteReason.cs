using System;

namespace Minolor.VBS.DataContracts
{
    /// <summary>
    /// Numbered codes sent to the client; keep existing values stable.
    /// </summary>
    public enum InviteReason
    {
        Success = 1,
        NotFoundFreeDalmevelUser = 2,
        NullInputParameters = 3,
        LocationTagNotFound = 4,
        ContractIsFinished = 5,
        Exception = 6,
    }
}
