/*
 * Result of an SMS send: a success flag plus a SendSmsReason, both set once through the
 * constructor.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class SendSmsResponse : ModelBase<int>
    {
        #region Constructors (1) 

        public SendSmsResponse(bool success, SendSmsReason reason)
        {
            // The reason may hold an alias such as DuplicateRequest, which compares equal to
            // LockTry.
            Reason = reason;
            Success = success;
        }

        #endregion Constructors 

        #region Properties (2) 

        public SendSmsReason Reason { get; private set; }
        public bool Success { get; private set; }

        #endregion Properties 
    }
}
