using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// A private chat message from the participant with this URI; name and text are NUL-ended
    /// UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventPrivateChat
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.MAX_URI_LEN)]
        public String uri;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.USERID_SIZE)]
        private Byte[] displayName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_CHAT_MESSAGE_LEN)]
        private Byte[] message;

        public String GetDisplayName()
        {
            return Common.BytesToString(displayName, Constants.USERID_SIZE);
        }

        public String GetMessage()
        {
            return Common.BytesToString(message, Constants.MAX_CHAT_MESSAGE_LEN);
        }
    }
}
