using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Frame carries only the first payload byte, as in EvdaFenInEventVideoFrame.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventVideoFrameReceived
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string participantURI;
        public EvdaFenMediaControlType mediaType;
        public uint sourceId;
        public uint viewPriority;
        /// <summary>
        /// Holds the watchData value from the watch request. It is private, so outside code cannot
        /// read it.
        /// </summary>
        private IntPtr watchData;
        public EvdaFenInEventVideoFrame frame;
    }
}
