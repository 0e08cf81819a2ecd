/*
 * Signed-out record: the cause enum, a raw uint error, and a guest-login flag.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventSignedOut
    {
        public EvdaFenSignedOutCause cause;
        public uint error;
        public DalmevelBool guestLogin;
    }
}
