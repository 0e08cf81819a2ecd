/*
 * Carries one raw uint error code.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLinked
    {
        public uint error;
    }
}
