/*
 * Result of adding a member, holding a success flag and an optional failure reason; both stay
 * fixed after construction.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class AddMemberResponse : ModelBase<int>
    {
        /// <summary>
        /// failReason defaults to null, so a successful result normally carries no Reason.
        /// </summary>
        public AddMemberResponse(bool isSuccessfull, AddMemberReason? failReason = null)
        {
            Reason = failReason;
            Successfull = isSuccessfull;
        }


        public bool Successfull {get; private set;}
        public AddMemberReason? Reason {get; private set;}
    }
}
