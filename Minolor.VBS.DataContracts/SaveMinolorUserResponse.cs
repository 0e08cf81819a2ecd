/*
 * Carries a success flag and a SaveMinolorUserReason, both fixed by the constructor because the
 * setters are private.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class SaveMinolorUserResponse : ModelBase<int>
    {
        #region Constructors (1) 

        public SaveMinolorUserResponse(bool success, SaveMinolorUserReason reason)
        {
            Reason = reason;
            Success = success;
        }

        #endregion Constructors 

        #region Properties (2) 

        public SaveMinolorUserReason Reason { get; private set; }
        public bool Success { get; private set; }

        #endregion Properties 
    }
}
