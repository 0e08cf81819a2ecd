using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// A message for the user: its code, and its text as NUL-ended UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventUserMessage
    {
        public EvdaFenUserMessageType messageType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_USER_MESSAGE_STRING_SIZE)]
        private Byte[] messageString;

        public String GetMessageString()
        {
            return Common.BytesToString(messageString, Constants.MAX_USER_MESSAGE_STRING_SIZE);
        }
    }
}
