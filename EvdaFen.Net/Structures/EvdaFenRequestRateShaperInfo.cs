using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Send-side rate shaper counters for video and application data, at normal and retransmit
    /// priority. Mapped to RateShaperInfoModel by name, so the names follow that model.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestRateShaperInfo : IEvdaFenRequest
    {
        public UInt32 DelayVideoPriorytyNormal;
        public UInt32 NumPacketsVideoPriorytyNormal;
        public UInt32 NumFramesVideoPriorytyNormal;
        public UInt32 NumDroppedVideoPriorytyNormal;
        public UInt32 DelayVideoPriorutyRetransmit;
        public UInt32 NumPacketsVideoPriorutyRetransmit;
        public UInt32 NumFramesVideoPriorutyRetransmit;
        public UInt32 NumDroppedVideoPriorutyRetransmit;
        public UInt32 DelayAppPriorityNormal;
        public UInt32 NumPacketsAppPriorityNormal;
        public UInt32 NumFramesAppPriorityNormal;
        public UInt32 NumDroppedAppPriorityNormal;
        public UInt32 DelayAppPriorityRetransmit;
        public UInt32 NumPacketsAppPriorityRetransmit;
        public UInt32 NumFramesAppPriorityRetransmit;
        public UInt32 NumDroppedAppPriorityRetransmit;
    }
}
