/*
 * Carries a window count followed by a 16448-byte block of 64 name slots of 257 bytes each, read
 * back as strings.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenSharableWindowWhiteList : IEvdaFenRequest
    {
        private UInt32 numWindows;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_NUM_SHARABLE_WINDOWS_WHITE_LIST)]
        private Byte[] windowName;

        public String[] GetWindowName()
        {
            return Common.BytesToStringArray(windowName);
        }
    }
}
