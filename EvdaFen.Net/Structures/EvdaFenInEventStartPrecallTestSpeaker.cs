/*
 * Input record whose soundData is marshaled as a pointer to a null-terminated ANSI string.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventStartPrecallTestSpeaker : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string soundData;
    }
}
