using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The caption of the conference or call being set up, as NUL-ended UTF-8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventStartProgress
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.DISPLAY_CONFERENCE_SIZE)]
        private Byte[] caption;

        public String GetCaption()
        {
            return Common.BytesToString(caption, Constants.DISPLAY_CONFERENCE_SIZE);
        }
    }
}
