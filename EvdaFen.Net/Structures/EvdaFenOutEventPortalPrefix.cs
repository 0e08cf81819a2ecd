/*
 * Pairs an EvdaFenError with a portal prefix of at most 16 characters held inline.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPortalPrefix
    {
        public EvdaFenError result; /**< The error code. */
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string portalPrefix; /**< Portal URI prefix. */
    }
}
