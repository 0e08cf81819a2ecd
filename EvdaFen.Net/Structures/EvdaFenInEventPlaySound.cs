/*
 * The sound data goes as a pointer to a null-terminated ANSI string, not an inline buffer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventPlaySound : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string soundData;
    }
}
