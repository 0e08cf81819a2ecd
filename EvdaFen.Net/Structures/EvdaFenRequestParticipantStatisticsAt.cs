using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The statistics of the participant at index; result is DALMEVEL_FALSE when there is none.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestParticipantStatisticsAt : IEvdaFenRequest
    {
        public UInt32 index;
        public DalmevelBool result;
        public EvdaFenParticipantStatistics statistics;
    }
}
