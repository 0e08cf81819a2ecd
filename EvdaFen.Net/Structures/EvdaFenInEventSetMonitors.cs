/*
 * A monitor count followed by an inline array of exactly two unsigned values.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetMonitors : IEvdaFenInEvent
    {
        public uint numMonitors;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] 
        public uint[] seqMon;
    }
}
