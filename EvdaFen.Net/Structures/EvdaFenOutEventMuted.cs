/*
 * Pairs a DalmevelBool mute state with a raw uint error code.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventMuted
    {
        public DalmevelBool isMuted;
        public uint errorCode;
    }
}
