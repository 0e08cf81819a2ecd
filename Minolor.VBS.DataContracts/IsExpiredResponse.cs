/*
 * Immutable result of an expiry check. It records whether the call succeeded, whether the item has
 * expired, the remaining time as a TimeSpan and a reason. IsExpired and RemainingTime are stored
 * as passed, and nothing here ties them together.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class IsExpiredResponse : ModelBase<int>
    {
        public IsExpiredResponse(bool success, bool isExpired, TimeSpan remainingTime, IsExpiredReason reason)
        {
            Reason = reason;
            Success = success;
            IsExpired = isExpired;
            RemainingTime = remainingTime;
        }

        public bool Success {get; private set;}
        public bool IsExpired {get; private set;}
        public IsExpiredReason Reason { get; private set; }
        public TimeSpan RemainingTime { get; private set; }
    }
}
