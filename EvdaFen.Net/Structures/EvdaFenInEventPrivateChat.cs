using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// A chat message to the one participant with this URI, as NUL-ended UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenInEventPrivateChat : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.MAX_URI_LEN)]
        public String uri;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_CHAT_MESSAGE_LEN)]
        private Byte[] message;

        public void SetMessage(String text)
        {
            message = Common.StringToBytes(text, Constants.MAX_CHAT_MESSAGE_LEN);
        }
    }
}
