/*
 * Pairs a success flag with a RemoveMemberReason code; both are set once in the constructor and
 * have private setters.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class RemoveMemberResponse : ModelBase<int>
    {
        #region Constructors (1) 

        public RemoveMemberResponse(bool success, RemoveMemberReason reason)
        {
            // The flag and the reason are stored independently, so the constructor accepts any
            // combination of the two.
            Reason = reason;
            Success = success;
        }

        #endregion Constructors 

        #region Properties (2) 

        public RemoveMemberReason Reason { get; private set; }
        public bool Success { get; private set; }

        #endregion Properties 
    }

    /// <summary>
    /// Values run 1 to 3 and then jump to 10, leaving 4 to 9 unused.
    /// </summary>
    public enum RemoveMemberReason
    {
        Success = 1,
        ServerException = 2,
        ParametersNull = 3,
        Exception = 10
    }
}
