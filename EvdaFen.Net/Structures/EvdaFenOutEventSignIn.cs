/*
 * Sign-in record: an active eid number, three DalmevelBool flags, the sign-in type enum and a
 * DalmevelBool secured flag.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventSignIn
    {
        public uint activeEid;
        public DalmevelBool guestLogin;
        public DalmevelBool showDialpad;
        public DalmevelBool showStartmeeting;
        public EvdaFenSignInEnum signinType;
        public DalmevelBool signinSecured;
    }
}
