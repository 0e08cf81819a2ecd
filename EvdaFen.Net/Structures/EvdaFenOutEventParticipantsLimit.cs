/*
 * Three uint limits in order: bandwidth, CPU and user.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventParticipantsLimit
    {
        public uint BandwidthLimit;
        public uint CpuLimit;
        public uint UserLimit;
    }
}
