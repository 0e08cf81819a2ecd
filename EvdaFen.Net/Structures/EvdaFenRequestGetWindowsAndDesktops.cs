using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The application windows and system desktops that can be shared. Names and desktop ids sit
    /// in slots of URI_LEN bytes; ids and rectangles are indexed the same way.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetWindowsAndDesktops : IEvdaFenRequest
    {
        public UInt32 numApplicationWindows;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_NUM_APP_WINDOWS)]
        private Byte[] appWindowAppName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_NUM_APP_WINDOWS)]
        public IntPtr[] appWindowId;
        public UInt32 numSystemDesktops;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_SHARE_DISPLAY_DEVICE)]
        private Byte[] sysDesktopName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_SHARE_DISPLAY_DEVICE)]
        private Byte[] sysDesktopId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_SHARE_DISPLAY_DEVICE)]
        public DalmevelRect[] sysDesktopRect;

        public String[] GetAppWindowAppName()
        {
            return Common.BytesToStringArray(appWindowAppName);
        }

        public String[] GetSysDesktopName()
        {
            return Common.BytesToStringArray(sysDesktopName);
        }

        public String[] GetSysDesktopID()
        {
            return Common.BytesToStringArray(sysDesktopId);
        }
    }
}
