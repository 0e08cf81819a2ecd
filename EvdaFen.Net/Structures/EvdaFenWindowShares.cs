using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The shares open in the conference. currApp is the one-based share on display, 0 for none;
    /// newApp asks for another one the same way. The names sit in slots of URI_LEN bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenWindowShares
    {
        public UInt32 numApp;
        public UInt32 currApp;
        public Int32 newApp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_REMOTE_SHARE_APP)]
        private Byte[] remoteAppName;

        public String[] GetRemoteAppName()
        {
            return Common.BytesToStringArray(remoteAppName);
        }
    }
}
