/*
 * Result of a member update: a success flag and an UpdateMemberNewReason, both set only by the
 * constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class UpdateMemberNewResponse : ModelBase<int>
    {
        #region Constructors (1) 

        public UpdateMemberNewResponse(bool success, UpdateMemberNewReason reason)
        {
            Reason = reason;
            Success = success;
        }

        #endregion Constructors 

        #region Properties (2) 

        public UpdateMemberNewReason Reason { get; private set; }
        public bool Success { get; private set; }

        #endregion Properties 
    }
}
