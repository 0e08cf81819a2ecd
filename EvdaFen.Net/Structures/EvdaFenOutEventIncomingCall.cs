using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The display name of the user who is calling, as NUL-ended UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventIncomingCall
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.USERID_SIZE)]
        private Byte[] invitingUser;

        public String GetInvitingUser()
        {
            return Common.BytesToString(invitingUser, Constants.USERID_SIZE);
        }
    }
}
