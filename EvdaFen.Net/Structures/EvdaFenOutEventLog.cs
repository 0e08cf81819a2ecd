/*
 * Carries one log message in a 2048-character inline buffer, not a pointer.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLog
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public string message;
    }
}
