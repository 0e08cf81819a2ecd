using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// How many participants are shown, as limited by bandwidth, by CPU and by the user's own
    /// setting. Mapped to ParticipantLimitModel by name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestParticipantsLimit : IEvdaFenRequest
    {
        public UInt32 BandwidthLimit;
        public UInt32 CpuLimit;
        public UInt32 ManualLimit;
    }
}
