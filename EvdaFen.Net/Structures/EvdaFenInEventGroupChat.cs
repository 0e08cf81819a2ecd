using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// A chat message to everyone in the conference, as NUL-ended UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenInEventGroupChat : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_CHAT_MESSAGE_LEN)]
        private Byte[] message;

        public void SetMessage(String text)
        {
            message = Common.StringToBytes(text, Constants.MAX_CHAT_MESSAGE_LEN);
        }
    }
}
