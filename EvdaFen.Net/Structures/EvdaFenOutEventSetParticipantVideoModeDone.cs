/*
 * Reports a participant video mode result: a 257-character URI, the mode, and a DalmevelBool
 * isSet.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventSetParticipantVideoModeDone
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string uri;
        public EvdaFenParticipantVideoMode videoMode;
        public DalmevelBool isSet;
    }
}
