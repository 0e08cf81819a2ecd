/*
 * Content share event: share type, a pointer-sized window handle, a desktop ID of up to 127
 * characters and a DalmevelRect window size.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventShare : IEvdaFenInEvent
    {
        public Enums.EvdaFenContentsShareType shareType;
        public IntPtr window;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string desktopId;
        public DalmevelRect windowSize;
    }
}
