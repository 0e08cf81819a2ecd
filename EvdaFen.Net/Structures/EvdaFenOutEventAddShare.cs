/*
 * Carries one URI of at most 256 characters in an inline buffer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventAddShare
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string URI;
    }
}
