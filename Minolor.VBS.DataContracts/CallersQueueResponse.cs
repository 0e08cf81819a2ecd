/*
 * Immutable result of a callers-queue request: a success flag, a reason, and the collection of
 * CallerInfo entries in the queue, all set by the constructor.
 */
using System;
using Minolor.Common.Collections;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class CallersQueueResponse : ModelBase<int>
    {
        /// <summary>
        /// Defaults are reason Exception and a null list, so new CallersQueueResponse(false)
        /// describes a failure with no list.
        /// </summary>
        public CallersQueueResponse(bool success, CallersQueueReason reason=CallersQueueReason.Exception, ObservableCollection<CallerInfo> result = null)
        {
            Reason = reason;
            Success = success;
            CallersQueueList = result;
        }


        public bool Success {get; private set;}
        public CallersQueueReason Reason {get; private set;}
        public ObservableCollection<CallerInfo> CallersQueueList { get; private set; }
    }
}
