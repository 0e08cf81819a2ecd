/*
 * A participant count followed by exactly 16 inline EvdaFenDynamicWatchView entries.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventSetDynamicWatchVideoSource : IEvdaFenInEvent
    {
        public uint numParticipants;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] 
        public EvdaFenDynamicWatchView[] dynamicViews;
    }
}
