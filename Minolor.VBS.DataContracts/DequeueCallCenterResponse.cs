/*
 * Immutable result of taking a caller off a call center queue: a success flag, a reason and the
 * dequeued mobile number.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class DequeueCallCenterResponse : ModelBase<int>
    {
        public DequeueCallCenterResponse(bool success, DequeueCallCenterReason reason, string mobileNumber)
        {
            Reason = reason;
            Success = success;
            MobileNumber = mobileNumber;
        }


        public bool Success {get; private set;}
        public string MobileNumber {get; private set;}
        public DequeueCallCenterReason Reason { get; private set; }


        /// <summary>
        /// Returns the mobile number, or an empty string when it is null, so the result never
        /// prints as null.
        /// </summary>
        public override string ToString()
        {
            return MobileNumber ?? string.Empty;
        }
    }
}
